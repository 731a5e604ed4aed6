using System.IO;
using System.Linq;
using MireTra.Foreign.Images;
using UglyToad.PdfPig;
using Xunit;

public class ImagesTests : Start
{
    [Fact]
    public void simpleImageToPDFGivesAPageOfThePixelSizeWithTheJpegAsItIs()
    {
        string sJpeg = copy("photo.jpg");
        string sGiven = sJpeg + ".given.pdf";
        Assert.Equal(sGiven, FAConvertFunctions.simpleImageToPDF(sJpeg, sGiven));
        string sNamed = FAConvertFunctions.simpleImageToPDF(copy("tall.png"));
        Assert.EndsWith("tall001.pdf", sNamed);
        using (PdfDocument oDoc = PdfDocument.Open(sGiven))
        {
            UglyToad.PdfPig.Content.Page oPage = oDoc.GetPage(1);
            Assert.Equal(40, oPage.Width);
            Assert.Equal(30, oPage.Height);
            Assert.Equal(File.ReadAllBytes(sJpeg), oPage.GetImages().Single().RawBytes.ToArray());
        }
        using (PdfDocument oDoc = PdfDocument.Open(sNamed))
        {
            Assert.Equal(1200, oDoc.GetPage(1).Width);
        }
    }
}
