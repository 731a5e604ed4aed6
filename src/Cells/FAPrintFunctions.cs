/*
 * Prints a workbook either whole, through a workbook renderer, or sheet by sheet, through one
 * sheet renderer per chosen sheet. When given the project's own settings subclass, the
 * whole-workbook overload stores the settings in a static field and hooks a per-page callback, so
 * each page takes the settings' default page settings; it also names the spool job from the
 * subclass. The per-sheet overload copies orientation, colour, margins and copy count from the
 * printer settings onto each chosen worksheet and sends that sheet as its own job, named from the
 * file or the subclass.
 */
using Aspose.Cells;
using Aspose.Cells.Rendering;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;

namespace MireTra.Foreign.Cells
{
    public static class FAPrintFunctions
    {
        /// <summary>
        /// Shared between print and perPage: it is set just before rendering so the callback can
        /// read it, and being static it keeps the settings from the most recent call.
        /// </summary>
        private static PrinterSettings pCurrent = null;

        /// <summary>
        /// Runs for each page the renderer queries and gives that page the default page settings of
        /// the stored printer settings.
        /// </summary>
        private static void perPage(object sender, QueryPageSettingsEventArgs args)
        {
            args.PageSettings = pCurrent.DefaultPageSettings;
        }

        public static void print(string sPath, PrinterSettings ps)
        {
            FAAsposeLicence.setLicence();
            Workbook workbook = new Workbook(sPath);
            ImageOrPrintOptions iops = new ImageOrPrintOptions();
            iops.PrintWithStatusDialog = false;

            WorkbookRender wbr;

            // Exact type test, so only FAPrinterSettings itself takes this branch; a further
            // subclass is printed as plain settings.
            if (ps.GetType() == typeof(Util.FAPrinterSettings))
            {
                pCurrent = ps;
                iops.CustomQueryPageSettingsEventHandler += perPage;
                wbr = new WorkbookRender(workbook, iops);
                wbr.ToPrinter(ps.PrinterName, ((Util.FAPrinterSettings)ps).document_spooler_name);
            }
            else
            {
                wbr = new WorkbookRender(workbook, iops);
                wbr.ToPrinter(ps);
            }
        }

        public static void print(string sPath, PrinterSettings ps, int[] sheetsToPrint)
        {
            FAAsposeLicence.setLicence();
            Workbook workbook = new Workbook(sPath);
            WorksheetCollection collection = workbook.Worksheets;

            List<int> lSheets = new List<int>(sheetsToPrint);

            ImageOrPrintOptions iops = new ImageOrPrintOptions();
            iops.PrintWithStatusDialog = false;

            for (int i = 0; i < collection.Count; i++)
            {
                // An empty array prints every sheet; otherwise the numbers are 1-based, so {1, 3}
                // prints the first and third sheets and skips the rest.
                if (sheetsToPrint.Length == 0 || lSheets.Contains(i + 1))
                {
                    SheetRender r = new SheetRender(setWorkSheetSettings(collection[i], ps), iops);
                    string sJobName;

                    if (ps.GetType() == typeof(Util.FAPrinterSettings))
                    {
                        sJobName = ((Util.FAPrinterSettings)ps).document_spooler_name;
                    }
                    else
                    {
                        sJobName = Path.GetFileNameWithoutExtension(sPath);
                    }
                    // For a file Report.xlsx with 3 sheets, the second sheet's job is named
                    // Report_2/3.
                    sJobName = sJobName + "_" + (i + 1) + "/" + collection.Count;
                    r.ToPrinter(ps.PrinterName, sJobName);
                }
            }
        }

        private static Worksheet setWorkSheetSettings(Worksheet ws, System.Drawing.Printing.PrinterSettings ps)
        {
            ws.PageSetup.Orientation = (ps.DefaultPageSettings.Landscape) ? PageOrientationType.Landscape : PageOrientationType.Portrait;
            ws.PageSetup.BlackAndWhite = !ps.DefaultPageSettings.Color;
            Margins m = ps.DefaultPageSettings.Margins;
            double nMarginInch;
            // PrinterSettings margins are in hundredths of an inch, so a bottom margin of 50
            // becomes 0.5 inch.
            nMarginInch = (m.Bottom == 0) ? 0 : m.Bottom / 100.0;
            ws.PageSetup.BottomMarginInch = nMarginInch;
            nMarginInch = (m.Top == 0) ? 0 : m.Top / 100.0;
            ws.PageSetup.TopMarginInch = nMarginInch;
            nMarginInch = (m.Left == 0) ? 0 : m.Left / 100.0;
            ws.PageSetup.LeftMarginInch = nMarginInch;
            nMarginInch = (m.Right == 0) ? 0 : m.Right / 100.0;
            ws.PageSetup.RightMarginInch = nMarginInch;
            ws.PageSetup.PrintCopies = ps.Copies;
            return ws;
        }
    }
}
