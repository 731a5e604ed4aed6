/*
 * Tests the Word helpers: DOCX and plain-text streams to PDF, MHTML to PDF, multi-frame TIFF to
 * PDF per frame or on one page, printing to a PostScript file or a spooler job, and page counting
 * by layout. Outputs are read back as words through pdfPages, so the assertions compare extracted
 * text, page counts and page sizes in points.
 */
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using MireTra.Foreign;
using MireTra.Foreign.Word;
using UglyToad.PdfPig;
using Xunit;

public class WordTests : Start
{
    [Fact]
    public void docxToPDFHoldsEveryParagraphUnderAUniqueName()
    {
        string sDocx = copy("letter.docx");
        string sPDF = FAConvertFunctions.toPDF(sDocx);
        Assert.EndsWith("letter001.pdf", sPDF);
        string sText = string.Join("\n", pdfPages(sPDF));
        Assert.Contains("First paragraph of the letter.", sText);
        Assert.Contains("Second paragraph, café included.", sText);
    }

    [Fact]
    public void textStreamToPDFIsReadAsASCIIFromItsStart()
    {
        string sOut = Path.ChangeExtension(copy("letter.docx"), ".pdf");
        MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes("line one\nline two é"));
        // Starting at position 5 checks that the stream is read from its start, because the
        // assertions still expect the text from "line one".
        ms.Position = 5;
        Assert.Equal(sOut, FAConvertFunctions.toPDF(ms, sOut));
        string sText = pdfPages(sOut)[0];
        Assert.Contains("line one", sText);
        // é is two UTF-8 bytes, and each is read as ASCII and becomes ?, which gives two question
        // marks.
        Assert.Contains("line two ??", sText);
    }

    [Fact]
    public void mhtmlToPDFShowsTheHtmlTextAndAddsOneExtension()
    {
        string sPath = copy("page.mhtml");
        string sPDF = FAConvertFunctions.mhtmlToPDF(new MemoryStream(File.ReadAllBytes(sPath)), sPath.Replace(".mhtml", ".pdf"));
        Assert.EndsWith("page.pdf", sPDF);
        string sText = pdfPages(sPDF)[0];
        Assert.Contains("Quarterly note", sText);
        Assert.Contains("Sales rose by 5 & costs fell.", sText);
    }

    [Fact]
    public void smallImageToPDFSizesPagesFromFramePixelsAndDPI()
    {
        string sTiff = copy("frames.tif");
        string sPerPage = FAConvertFunctions.smallImageToPDF(sTiff, true);
        // With false, all three frames go onto a single page, written to the given path instead of
        // the input name plus .pdf.
        string sAll = FAConvertFunctions.smallImageToPDF(sTiff, false, sTiff + ".all.pdf");
        Assert.Equal(sTiff + ".pdf", sPerPage);
        using (PdfDocument oDoc = PdfDocument.Open(sPerPage))
        {
            Assert.Equal(3, oDoc.NumberOfPages);
            UglyToad.PdfPig.Content.Page oPage = oDoc.GetPage(3);
            // Page size in points is pixels divided by DPI times 72, compared to one decimal
            // place; for instance, a 170 by 110 pixel frame at 200 DPI would give 61.2 by 39.6.
            Assert.Equal(61.2, oPage.Width, 1);
            Assert.Equal(39.6, oPage.Height, 1);
            Assert.Single(oPage.GetImages());
        }
        using (PdfDocument oDoc = PdfDocument.Open(sAll))
        {
            Assert.Equal(1, oDoc.NumberOfPages);
            Assert.Equal(3, oDoc.GetPage(1).GetImages().Count());
        }
    }

    [Fact]
    public void printWritesPostScriptToTheFileOrSendsTheJobToThePrinter()
    {
        string sDocx = copy("letter.docx");
        Util.FAPrinterSettings ps = new Util.FAPrinterSettings();
        ps.PrintToFile = true;
        ps.PrintFileName = sDocx + ".ps";
        FAPrintFunctions.print(sDocx, ps);
        string sPS = File.ReadAllText(ps.PrintFileName);
        Assert.StartsWith("%!PS", sPS);
        Assert.Contains("%%Pages: 1", sPS);

        ps.PrintToFile = false;
        ps.document_spooler_name = jobName("word");
        FAPrintFunctions.print(sDocx, ps);
        Assert.Contains("First paragraph", string.Join("", pdfPages(printed(ps.document_spooler_name))));
    }

    [Fact]
    public void getPageCountFollowsTheLayout()
    {
        string sText = copy("letter.docx") + ".txt";
        File.WriteAllLines(sText, Enumerable.Range(1, 100).Select(n => "line " + n));
        // The 100 short lines are expected to lay out as three pages.
        Assert.Equal(3, FAReadFunctions.getPageCount(sText));
        Assert.Equal(1, FAReadFunctions.getPageCount(copy("letter.docx")));
    }
}
