// Stand-in for Aspose.Cells: reads .xlsx workbooks with Open XML and lays each sheet out as a text
// line per row (cell values joined by two spaces) on pages of the stand-in renderer.
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using Aspose.Rendering;
using Page = Aspose.Rendering.Page;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Aspose.Cells
{
    public enum SaveFormat
    {
        Pdf
    }

    public enum PageOrientationType
    {
        Portrait,
        Landscape
    }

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
        internal List<string> Rows = new List<string>();

        public PageSetup PageSetup { get; } = new PageSetup();

        /// <summary>
        /// Letter paper, turned for landscape; a sheet with no cells has no page.
        /// </summary>
        internal List<Page> pages()
        {
            bool bLandscape = PageSetup.Orientation == PageOrientationType.Landscape;
            // The page is always US Letter here (612 by 792 points, or turned for landscape),
            // whereas Aspose.Cells takes the paper size from the sheet's page setup.
            return Renderer.layout(Rows, bLandscape ? 792 : 612, bLandscape ? 612 : 792, (float)PageSetup.LeftMarginInch * 72, (float)PageSetup.TopMarginInch * 72, (float)PageSetup.RightMarginInch * 72, (float)PageSetup.BottomMarginInch * 72);
        }
    }

    public class WorksheetCollection : List<Worksheet>
    {
    }

    public class Workbook
    {
        internal string FileName;

        public Workbook(string sPath)
        {
            FileName = Path.GetFileNameWithoutExtension(sPath);
            // Only .xlsx packages open here, through Open XML, whereas Aspose.Cells also reads
            // .xls and other spreadsheet formats.
            using (SpreadsheetDocument oDoc = SpreadsheetDocument.Open(new MemoryStream(File.ReadAllBytes(sPath)), false))
            {
                WorkbookPart oPart = oDoc.WorkbookPart;
                SharedStringTable oStrings = oPart.SharedStringTablePart?.SharedStringTable;
                foreach (Sheet oSheet in oPart.Workbook.Sheets.Elements<Sheet>())
                {
                    Worksheet oWorksheet = new Worksheet();
                    WorksheetPart oSheetPart = (WorksheetPart)oPart.GetPartById(oSheet.Id);
                    foreach (Row oRow in oSheetPart.Worksheet.Descendants<Row>().Where(r => r.Elements<Cell>().Any()))
                    {
                        IEnumerable<Cell> lCells = oRow.Elements<Cell>().OrderBy(c => column(c.CellReference));
                        oWorksheet.Rows.Add(string.Join("  ", lCells.Select(c => value(c, oStrings))));
                    }
                    Worksheets.Add(oWorksheet);
                }
            }
        }

        /// <summary>
        /// The column number of a reference such as "AB12".
        /// </summary>
        private static int column(string sReference)
        {
            int nColumn = 0;
            foreach (char c in (sReference ?? "").TakeWhile(char.IsLetter))
            {
                nColumn = nColumn * 26 + char.ToUpperInvariant(c) - 'A' + 1;
            }
            return nColumn;
        }

        /// <summary>
        /// The shown value: shared and inline strings, booleans, and numbers or formula results
        /// as stored.
        /// </summary>
        private static string value(Cell oCell, SharedStringTable oStrings)
        {
            // Numbers and formula results come back as their stored text with no number format
            // applied, whereas Aspose.Cells shows the formatted value.
            string sValue = oCell.CellValue?.Text ?? "";
            if (oCell.DataType == null)
            {
                return sValue;
            }
            if (oCell.DataType.Value == CellValues.SharedString)
            {
                return oStrings.ElementAt(int.Parse(sValue)).InnerText;
            }
            if (oCell.DataType.Value == CellValues.InlineString)
            {
                return oCell.InlineString.InnerText;
            }
            if (oCell.DataType.Value == CellValues.Boolean)
            {
                return sValue == "1" ? "TRUE" : "FALSE";
            }
            return sValue;
        }

        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        /// <summary>
        /// The pages of every sheet, in workbook order.
        /// </summary>
        internal List<Page> pages()
        {
            return Worksheets.SelectMany(w => w.pages()).ToList();
        }

        public void Save(string sPath, SaveFormat eFormat)
        {
            // The format argument is ignored and a PDF is always written, whereas Aspose.Cells
            // writes the format asked for.
            Renderer.savePdf(pages(), sPath);
        }
    }
}

namespace Aspose.Cells.Rendering
{
    public class ImageOrPrintOptions
    {
        public bool PrintWithStatusDialog { get; set; }

        /// <summary>
        /// Raised for every page printed.
        /// </summary>
        public event QueryPageSettingsEventHandler CustomQueryPageSettingsEventHandler;

        internal QueryPageSettingsEventHandler query
        {
            get { return CustomQueryPageSettingsEventHandler; }
        }
    }

    public class WorkbookRender
    {
        private Workbook oWorkbook;
        private ImageOrPrintOptions oOptions;

        public WorkbookRender(Workbook workbook, ImageOrPrintOptions options)
        {
            oWorkbook = workbook;
            oOptions = options;
        }

        public int PageCount
        {
            get { return oWorkbook.pages().Count; }
        }

        public void ToPrinter(PrinterSettings ps)
        {
            Renderer.print(oWorkbook.pages(), ps, oWorkbook.FileName, null, false, oOptions.query);
        }

        public void ToPrinter(string sPrinterName, string sJobName)
        {
            PrinterSettings ps = new PrinterSettings();
            ps.PrinterName = sPrinterName;
            Renderer.print(oWorkbook.pages(), ps, sJobName, null, false, oOptions.query);
        }
    }

    public class SheetRender
    {
        private Worksheet oSheet;
        private ImageOrPrintOptions oOptions;

        public SheetRender(Worksheet sheet, ImageOrPrintOptions options)
        {
            oSheet = sheet;
            oOptions = options;
        }

        /// <summary>
        /// One job for the sheet, with its page setup applied: orientation, colour, margins and
        /// copies.
        /// </summary>
        public void ToPrinter(string sPrinterName, string sJobName)
        {
            PrinterSettings ps = new PrinterSettings();
            ps.PrinterName = sPrinterName;
            ps.Copies = (short)oSheet.PageSetup.PrintCopies;
            PageSettings pgs = new PageSettings(ps);
            pgs.Landscape = oSheet.PageSetup.Orientation == PageOrientationType.Landscape;
            pgs.Color = !oSheet.PageSetup.BlackAndWhite;
            pgs.Margins = new Margins((int)(oSheet.PageSetup.LeftMarginInch * 100), (int)(oSheet.PageSetup.RightMarginInch * 100), (int)(oSheet.PageSetup.TopMarginInch * 100), (int)(oSheet.PageSetup.BottomMarginInch * 100));
            Renderer.print(oSheet.pages(), ps, sJobName, pgs, false, oOptions.query);
        }
    }
}
