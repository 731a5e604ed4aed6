/*
 * Each test converts, prints or reads an image fixture (JPEG, PNG, TIFF, PSD or DXF) and checks
 * the PDF's page count and point size, the embedded image's bytes or pixel colours, or the pages
 * of a print job. pictureOf opens a one-page PDF and decodes its single image so that pixels can
 * be compared.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using MireTra.Foreign;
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
        // An output path that is given is returned unchanged; without one, the name gets a
        // three-digit counter, tall001.pdf.
        Assert.Equal(sGiven, FAConvertFunctions.simpleImageToPDF(sJpeg, sGiven));
        string sNamed = FAConvertFunctions.simpleImageToPDF(copy("tall.png"));
        Assert.EndsWith("tall001.pdf", sNamed);
        using (PdfDocument oDoc = PdfDocument.Open(sGiven))
        {
            UglyToad.PdfPig.Content.Page oPage = oDoc.GetPage(1);
            Assert.Equal(40, oPage.Width);
            Assert.Equal(30, oPage.Height);
            // The 40 by 30 pixel photo gives a 40 by 30 point page, and the JPEG is embedded byte
            // for byte, not re-encoded.
            Assert.Equal(File.ReadAllBytes(sJpeg), oPage.GetImages().Single().RawBytes.ToArray());
        }
        using (PdfDocument oDoc = PdfDocument.Open(sNamed))
        {
            Assert.Equal(1200, oDoc.GetPage(1).Width);
        }
    }

    [Fact]
    public void layeredImageToPDFPutsAllFramesOnOnePageWhenAsked()
    {
        string sTiff = copy("frames.tif");
        // With false as the second argument, every frame of the three-frame TIFF goes onto one
        // page, so the PDF has a single page.
        Assert.Equal(sTiff + ".one.pdf", FAConvertFunctions.layeredImageToPDF(sTiff, false, sTiff + ".one.pdf"));
        Assert.Equal(1, MireTra.Foreign.PDF.FAReadFunctions.getPageCount(sTiff + ".one.pdf"));
    }

    [Fact]
    public void psdImageToPDFShowsTheMergedImage()
    {
        Bitmap oRLE = pictureOf(FAConvertFunctions.psdImageToPDF(copy("layered.psd")), 60, 40);
        // The merged PSD image puts blue at the top left and red near the bottom right of the 60
        // by 40 picture.
        Assert.Equal(Color.Blue.ToArgb(), oRLE.GetPixel(5, 5).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), oRLE.GetPixel(50, 30).ToArgb());
        string sRaw = copy("flat.psd");
        // A green channel of 127 to 129 allows for rounding in the flat.psd picture.
        Assert.InRange(pictureOf(FAConvertFunctions.psdImageToPDF(sRaw, sRaw + ".pdf"), 30, 20).GetPixel(3, 3).G, 127, 129);
    }

    [Fact]
    public void cadImageToPDFTakesColoursAndSizeFromFAPrinterSettings()
    {
        string sDxf = copy("plan.dxf");
        Bitmap oPlain = pictureOf(FAConvertFunctions.cadImageToPDF(sDxf), 100, 50);
        Assert.Equal(Color.White.ToArgb(), oPlain.GetPixel(50, 10).ToArgb());
        // With no settings, the background is white and the drawing black, on a 100 by 50 page.
        Assert.Equal(Color.Black.ToArgb(), oPlain.GetPixel(50, 25).ToArgb());
        Util.FAPrinterSettings ps = new Util.FAPrinterSettings();
        ps.background_color = "Yellow";
        ps.pen_color = "Blue";
        Bitmap oColoured = pictureOf(FAConvertFunctions.cadImageToPDF(sDxf, sDxf + ".colour.pdf", ps), 100, 50);
        // The colour names in background_color and pen_color replace the white and black.
        Assert.Equal(Color.Yellow.ToArgb(), oColoured.GetPixel(50, 10).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), oColoured.GetPixel(50, 25).ToArgb());
        ps.x_pixels = 200;
        ps.y_pixels = 300;
        // x_pixels and y_pixels set the page to 200 by 300; pictureOf fails if the size differs.
        pictureOf(FAConvertFunctions.cadImageToPDF(sDxf, sDxf + ".sized.pdf", ps), 200, 300);
    }

    [Fact]
    public void printFunctionsSendTheirPagesAndRemoveTheTemporaryPDF()
    {
        string sTiff = copy("frames.tif");
        Action<string, System.Drawing.Printing.PrinterSettings>[] aPrints = { FAPrintFunctions.printTiffFramePerPage, FAPrintFunctions.printTiffAllFrames, FAPrintFunctions.printSimpleImage };
        // Expected pages for the three-frame TIFF: one per frame, all frames on one page, and only
        // the first image as a simple image.
        int[] aPages = { 3, 1, 1 };
        for (int i = 0; i < aPrints.Length; i++)
        {
            Util.FAPrinterSettings ps = new Util.FAPrinterSettings();
            ps.document_spooler_name = jobName("image");
            aPrints[i](sTiff, ps);
            Assert.Equal(aPages[i], pdfPages(printed(ps.document_spooler_name)).Length);
        }
        Util.FAPrinterSettings oPsd = new Util.FAPrinterSettings();
        oPsd.document_spooler_name = jobName("psd");
        FAPrintFunctions.printPsdImage(copy("layered.psd"), oPsd);
        Assert.NotNull(printed(oPsd.document_spooler_name));
        Util.FAPrinterSettings oCad = new Util.FAPrinterSettings();
        oCad.document_spooler_name = jobName("cad");
        FAPrintFunctions.printCadImage(copy("plan.dxf"), oCad);
        Assert.NotNull(printed(oCad.document_spooler_name));
        // Only the TIFF is left in its folder, so every PDF made for printing it was deleted.
        Assert.Single(Directory.GetFiles(Path.GetDirectoryName(sTiff)));
    }

    [Fact]
    public void readFunctionsCountPagesByExtensionAndMapImageTypes()
    {
        // Counts follow the file type: two for the PSD, one per frame (three) for the TIFF, and
        // three for the DXF.
        Assert.Equal(2, FAReadFunctions.getPageCount(copy("layered.psd")));
        Assert.Equal(3, FAReadFunctions.getPageCount(copy("frames.tif")));
        Assert.Equal(3, FAReadFunctions.getPageCount(copy("plan.dxf")));
        // This test writes no file of that name; the .png ending alone gives one page.
        Assert.Equal(1, FAReadFunctions.getPageCount(copy("frames.tif") + ".png"));
        Assert.Equal(60, FAReadFunctions.getImageDimensions(copy("layered.psd")).Width);
        Assert.Equal(40, FAReadFunctions.getImageDimensions(copy("layered.psd")).Height);
        // The extension is matched without regard to case, and TIFF maps to the Png type; PSD is
        // Unknown.
        Assert.Equal(Aspose.Pdf.Generator.ImageFileType.Png, FAReadFunctions.getSimpleImageType("a.TIF"));
        Assert.Equal(Aspose.Pdf.Generator.ImageFileType.Jpeg, FAReadFunctions.getSimpleImageType("a.jpeg"));
        Assert.Equal(Aspose.Pdf.Generator.ImageFileType.Unknown, FAReadFunctions.getSimpleImageType("a.psd"));
    }

    /// <summary>
    /// The one page's size, checked, and its one image decoded.
    /// </summary>
    private static Bitmap pictureOf(string sPDF, int nWidth, int nHeight)
    {
        // The assertions fail unless there is exactly one page of the given point size and exactly
        // one image, since Single throws on more; that image is read as PNG into a Bitmap for
        // pixel checks.
        using (PdfDocument oDoc = PdfDocument.Open(sPDF))
        {
            UglyToad.PdfPig.Content.Page oPage = oDoc.GetPage(1);
            Assert.Equal(1, oDoc.NumberOfPages);
            Assert.Equal(nWidth, oPage.Width);
            Assert.Equal(nHeight, oPage.Height);
            byte[] aPng;
            Assert.True(oPage.GetImages().Single().TryGetPng(out aPng));
            return new Bitmap(new MemoryStream(aPng));
        }
    }
}
