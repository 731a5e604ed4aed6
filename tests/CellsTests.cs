/*
 * Each test runs a conversion, page count or print function on the book.xlsx fixture and checks
 * the result through the text of the PDF's pages, a page's shape, or the number of completed jobs
 * that lpstat reports for FAPrinter.
 */
using System.Diagnostics;
using MireTra.Foreign;
using MireTra.Foreign.Cells;
using UglyToad.PdfPig;
using Xunit;

public class CellsTests : Start
{
    [Fact]
    public void toPDFWritesEverySheetsRowsInWorkbookOrder()
    {
        string sPDF = FAConvertFunctions.toPDF(copy("book.xlsx"));
        // With no output path given, the PDF is named after the workbook with a three-digit
        // counter, book001.pdf here.
        Assert.EndsWith("book001.pdf", sPDF);
        string[] aPages = pdfPages(sPDF);
        // Four pages in all: the first holds the small table, and Row 1 to Row 120 run from the
        // second page to the end of the fourth.
        Assert.Equal(4, aPages.Length);
        Assert.Equal("Apple Price Pear 2.5 TRUE 5", aPages[0]);
        Assert.StartsWith("Row 1 10 Row 2 20", aPages[1]);
        Assert.EndsWith("Row 120 1200", aPages[3]);
    }

    [Fact]
    public void getPageCountCountsPagesOfAllSheets()
    {
        Assert.Equal(4, FAReadFunctions.getPageCount(copy("book.xlsx")));
    }

    [Fact]
    public void printSendsTheWorkbookAsOneJob()
    {
        Util.FAPrinterSettings ps = new Util.FAPrinterSettings();
        ps.document_spooler_name = jobName("book");
        FAPrintFunctions.print(copy("book.xlsx"), ps);
        Assert.Equal(4, pdfPages(printed(ps.document_spooler_name)).Length);
    }

    [Fact]
    public void printOfChosenSheetsSendsAJobPerSheetWithThePrintersSettings()
    {
        string sBook = copy("book.xlsx");
        Util.FAPrinterSettings ps = new Util.FAPrinterSettings();
        ps.DefaultPageSettings.Landscape = true;
        ps.document_spooler_name = jobName("sheet");
        FAPrintFunctions.print(sBook, ps, new[] { 3 });
        // Printing only sheet 3 names the job with the spooler name followed by _3_3; its first
        // page starting with Row 1 shows it is the long sheet.
        string sPrinted = printed(ps.document_spooler_name + "_3_3");
        using (PdfDocument oDoc = PdfDocument.Open(sPrinted))
        {
            Assert.StartsWith("Row 1 10", pdfPages(sPrinted)[0]);
            // The Landscape setting must reach the print, so the first page comes out wider than
            // it is tall.
            Assert.True(oDoc.GetPage(1).Width > oDoc.GetPage(1).Height);
        }
        int nBefore = completedJobs();
        // An empty sheet list with plain PrinterSettings still sends jobs; the count below expects
        // exactly three more.
        FAPrintFunctions.print(sBook, new System.Drawing.Printing.PrinterSettings(), new int[0]);
        Assert.Equal(nBefore + 3, completedJobs());
    }

    /// <summary>
    /// Waits three seconds so the jobs can finish, then counts the lines lpstat prints. The
    /// trailing newline adds one empty element (two jobs, "a\nb\n", split into 3), so only the
    /// difference between two counts is meaningful.
    /// </summary>
    private static int completedJobs()
    {
        System.Threading.Thread.Sleep(3000);
        Process p = Process.Start(new ProcessStartInfo("lpstat", "-W completed -o FAPrinter") { RedirectStandardOutput = true, UseShellExecute = false });
        return p.StandardOutput.ReadToEnd().Split('\n').Length;
    }
}
