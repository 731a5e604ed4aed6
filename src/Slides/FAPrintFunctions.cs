/*
 * Prints a presentation through the slides library. When the settings are exactly the project's
 * subclass, its spool name is used as the job name; otherwise the plain settings are used.
 */
using Aspose.Slides;
using System.Drawing.Printing;

namespace MireTra.Foreign.Slides
{
    public static class FAPrintFunctions
    {
        public static void print(string sPath, System.Drawing.Printing.PrinterSettings ps)
        {
            FAAsposeLicence.setLicence();
            using (Presentation p = new Presentation(sPath))
            {
                if (ps.GetType() == typeof(Util.FAPrinterSettings))
                {
                    p.Print(ps, ((Util.FAPrinterSettings)ps).document_spooler_name);
                }
                else
                {
                    p.Print(ps);
                }
            }
        }
    }
}
