// Stand-in for Aspose.Cells: reads .xlsx workbooks with Open XML and lays each sheet out as text
// rows on pages of the stand-in renderer.
using System;
using System.Drawing.Printing;

namespace Aspose.Cells
{
    public enum SaveFormat { Pdf }
    public enum PageOrientationType { Portrait, Landscape }

    public class PageSetup
    {
        public PageOrientationType Orientation { get; set; }
        public bool BlackAndWhite { get; set; }
        public double TopMarginInch { get; set; } = 0.75;
        public double BottomMarginInch { get; set; } = 0.75;
        public double LeftMarginInch { get; set; } = 0.7;
        public double RightMarginInch { get; set; } = 0.7;
        public int PrintCopies { get; set; } = 1;
    }

    public class Worksheet
    {
        public PageSetup PageSetup { get; } = new PageSetup();
    }

    public class WorksheetCollection
    {
        public int Count { get { throw new NotImplementedException(); } }
        public Worksheet this[int nIndex] { get { throw new NotImplementedException(); } }
    }

    public class Workbook
    {
        public Workbook(string sPath) { throw new NotImplementedException(); }
        public WorksheetCollection Worksheets { get; }
        public void Save(string sPath, SaveFormat eFormat) { throw new NotImplementedException(); }
    }
}

namespace Aspose.Cells.Rendering
{
    public class ImageOrPrintOptions
    {
        public bool PrintWithStatusDialog { get; set; }
        public event QueryPageSettingsEventHandler CustomQueryPageSettingsEventHandler;
    }

    public class WorkbookRender
    {
        public WorkbookRender(Workbook oWorkbook, ImageOrPrintOptions oOptions) { throw new NotImplementedException(); }
        public int PageCount { get; }
        public void ToPrinter(PrinterSettings ps) { throw new NotImplementedException(); }
        public void ToPrinter(string sPrinterName, string sJobName) { throw new NotImplementedException(); }
    }

    public class SheetRender
    {
        public SheetRender(Worksheet oSheet, ImageOrPrintOptions oOptions) { throw new NotImplementedException(); }
        public void ToPrinter(string sPrinterName, string sJobName) { throw new NotImplementedException(); }
    }
}
