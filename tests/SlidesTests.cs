/*
 * Checks the slides helpers on a three-slide deck: conversion to a uniquely named PDF with one
 * page per slide at the slide size, slide counting, and printing under either the spooler name or
 * the file name.
 */
using System.Drawing.Printing;
using MireTra.Foreign;
using MireTra.Foreign.Slides;
using UglyToad.PdfPig;
using Xunit;

public class SlidesTests : Start
{
    [Fact]
    public void toPDFGivesAPagePerSlideOfTheSlideSize()
    {
        string sPDF = FAConvertFunctions.toPDF(copy("deck.pptx"));
        Assert.EndsWith("deck001.pdf", sPDF);
        Assert.Equal(new[] { "Opening Why we meet", "Numbers", "Closing" }, pdfPages(sPDF));
        using (PdfDocument oDoc = PdfDocument.Open(sPDF))
        {
            // 720 by 540 points is a 10 by 7.5 inch slide at 72 points per inch.
            Assert.Equal(720, oDoc.GetPage(1).Width);
            Assert.Equal(540, oDoc.GetPage(1).Height);
        }
    }

    [Fact]
    public void getPageCountCountsSlides()
    {
        Assert.Equal(3, FAReadFunctions.getPageCount(copy("deck.pptx")));
    }

    [Fact]
    public void printUsesTheSpoolerNameOrTheFileName()
    {
        string sDeck = copy("deck.pptx");
        Util.FAPrinterSettings ps = new Util.FAPrinterSettings();
        ps.document_spooler_name = jobName("slides");
        FAPrintFunctions.print(sDeck, ps);
        Assert.Equal(3, pdfPages(printed(ps.document_spooler_name)).Length);
        string sRenamed = sDeck.Replace("deck.pptx", jobName("deck") + ".pptx");
        System.IO.File.Copy(sDeck, sRenamed);
        // Plain PrinterSettings carry no spooler name, so the job is expected under the renamed
        // file's base name.
        FAPrintFunctions.print(sRenamed, new PrinterSettings());
        Assert.Equal("Closing", pdfPages(printed(System.IO.Path.GetFileNameWithoutExtension(sRenamed)))[2]);
    }
}
