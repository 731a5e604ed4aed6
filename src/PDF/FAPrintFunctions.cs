/*
 * Prints a PDF with the PDF viewer facade. Files above 100 pages or 3,000,000 bytes take the
 * large-document print; other files are bound and printed with or without the given page settings.
 * Resolution, auto-scaling and the spool job name come from the printer settings where present.
 * The viewer is closed in a finally block.
 */
using Aspose.Pdf.Facades;
using System.Drawing.Printing;
using System.IO;

namespace MireTra.Foreign.PDF
{
    public static class FAPrintFunctions
    {
        public static void print(string sPath, PrinterSettings ps)
        {
            FAAsposeLicence.setLicence();

            bool bResolutionSet = true;
            int nPageCount = MireTra.Foreign.PDF.FAReadFunctions.getPageCount(sPath);
            long nMemSize = Util.getMemSize(sPath);
            PdfViewer oViewer = new PdfViewer();
            oViewer.PrintPageDialog = false;

            if (ps != null)
            {
                try
                {
                    // Reading the printer resolution can throw; the flag then stops the small-file
                    // path from printing with these settings.
                    oViewer.Resolution = ps.DefaultPageSettings.PrinterResolution.X;
                }
                catch
                {
                    bResolutionSet = false;
                }

                if (ps.GetType().Name == typeof(Util.FAPrinterSettings).Name)
                {
                    oViewer.AutoResize = ((Util.FAPrinterSettings)ps).pdf_autoscale;
                }
            }

            if (ps != null && ps.GetType() == typeof(Util.FAPrinterSettings))
            {
                oViewer.PrinterJobName = ((Util.FAPrinterSettings)ps).document_spooler_name;
            }
            else
            {
                oViewer.PrinterJobName = Path.GetFileNameWithoutExtension(sPath);
            }

            try
            {
                // Either limit is enough: a 40-page file of 5,000,000 bytes takes the
                // large-document path because of its size.
                if (nPageCount > 100 || nMemSize > 3000000)
                {

                    if (ps != null && ps.DefaultPageSettings != null)
                    {
                        oViewer.PrintLargePdf(sPath, ps.DefaultPageSettings, ps);
                    }
                    else
                    {
                        oViewer.PrintLargePdf(sPath, ps);
                    }
                }
                else
                {
                    oViewer.BindPdf(sPath);
                    if (ps != null && ps.DefaultPageSettings != null && bResolutionSet != false)
                    {
                        // The page settings are used only when they exist and the resolution was
                        // read without error; otherwise the viewer's defaults apply.
                        oViewer.PrintDocumentWithSettings(ps.DefaultPageSettings, ps);
                    }
                    else
                    {
                        oViewer.PrintDocument();
                    }
                }
            }
            finally
            {
                oViewer.Close();
            }
        }
    }
}
