/*
 * Exercises the PDF read and print helpers on copied sample files: page counting, printing through
 * the spooler under a chosen or file-derived job name, printing a long PDF to a PostScript file,
 * and autoscaling an oversized page. Spooled output is located with the shared printed helper and
 * read back as words with PdfPig, while PostScript output is checked through its DSC comments.
 */
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MireTra.Foreign;
using MireTra.Foreign.PDF;
using UglyToad.PdfPig;
using Xunit;

public class PdfTests : Start
{
    [Fact]
    public void getPageCountReadsThePDF()
    {
        Assert.Equal(2, FAReadFunctions.getPageCount(copy("mixed.pdf")));
    }

    [Fact]
    public void smallPDFPrintsItsWordsAndImagesUnderTheSpoolerNameOrTheFileName()
    {
        Util.FAPrinterSettings ps = new Util.FAPrinterSettings();
        ps.document_spooler_name = jobName("pdf");
        FAPrintFunctions.print(copy("mixed.pdf"), ps);
        string sPrinted = printed(ps.document_spooler_name);
        Assert.Equal(new[] { "Alpha page one", "Beta page two" }, pdfPages(sPrinted));
        using (PdfDocument oDoc = PdfDocument.Open(sPrinted))
        {
            Assert.NotEmpty(oDoc.GetPage(2).GetImages());
        }
        string sCopy = copy("mixed.pdf");
        // Renaming to a fresh job name lets the second print, which gets no settings, be found by
        // its file name alone.
        string sRenamed = sCopy.Replace("mixed.pdf", jobName("mixed") + ".pdf");
        File.Move(sCopy, sRenamed);
        FAPrintFunctions.print(sRenamed, null);
        Assert.Equal(2, pdfPages(printed(Path.GetFileNameWithoutExtension(sRenamed))).Length);
    }

    [Fact]
    public void largePDFPrintsEveryPageToAFile()
    {
        string sPDF = copy("mixed.pdf") + ".large.pdf";
        // This is 4646 lines, which the assertion expects to fill exactly 101 pages, or 46 lines
        // per page.
        string sText = string.Join("\n", Enumerable.Range(1, 46 * 101).Select(n => "line " + n));
        MireTra.Foreign.Word.FAConvertFunctions.toPDF(new MemoryStream(Encoding.ASCII.GetBytes(sText)), sPDF);
        PrinterSettings ps = new PrinterSettings();
        ps.PrintToFile = true;
        ps.PrintFileName = sPDF + ".ps";
        FAPrintFunctions.print(sPDF, ps);
        Assert.Contains("%%Pages: 101", File.ReadAllText(ps.PrintFileName));
    }

    [Fact]
    public void autoscaleFitsAPageLargerThanThePaper()
    {
        string sPDF = MireTra.Foreign.Images.FAConvertFunctions.simpleImageToPDF(copy("tall.png"));
        Util.FAPrinterSettings ps = new Util.FAPrinterSettings();
        ps.PrintToFile = true;
        ps.PrintFileName = sPDF + ".fit.ps";
        ps.pdf_autoscale = true;
        FAPrintFunctions.print(sPDF, ps);
        ps.PrintFileName = sPDF + ".full.ps";
        ps.pdf_autoscale = false;
        FAPrintFunctions.print(sPDF, ps);
        // The autoscaled output must be more than 20 points shorter in inked height than the
        // unscaled one.
        Assert.True(inkHeight(sPDF + ".fit.ps") < inkHeight(sPDF + ".full.ps") - 20);
    }

    private static int inkHeight(string sPS)
    {
        // %%BoundingBox lists llx lly urx ury, so group 1 is the lower y and group 2 the upper y;
        // for example, 72 and 720 give a height of 648.
        Match m = Regex.Match(File.ReadAllText(sPS), @"%%BoundingBox: \d+ (\d+) \d+ (\d+)");
        return int.Parse(m.Groups[2].Value) - int.Parse(m.Groups[1].Value);
    }
}
