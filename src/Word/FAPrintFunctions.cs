/*
 * Prints a Word file through Aspose.Words with the given PrinterSettings, or writes it as
 * PostScript when printing to a file.
 */
using System.IO;
using System.Drawing.Printing;
using Aspose.Words;
using Aspose.Words.Saving;

namespace MireTra.Foreign.Word
{
    public static class FAPrintFunctions
    {
        #region Printing

        //! Prints a Word file.
        public static void print(string sPath, PrinterSettings ps)
        {
            FAAsposeLicence.setLicence();
            Document doc = new Document(sPath);
            if (ps.PrintToFile)
            {
                // Print-to-file saves PostScript to PrintFileName and sends nothing to a printer.
                doc.Save(ps.PrintFileName, SaveFormat.Ps);
                return;
            }

            string sDocName = "";
            // The exact type comparison means a subclass of FAPrinterSettings gets the file name
            // as its job name.
            if (ps.GetType() == typeof(Util.FAPrinterSettings))
                sDocName = ((Util.FAPrinterSettings)ps).document_spooler_name;
            else
                sDocName =  Path.GetFileNameWithoutExtension(sPath);
            doc.Print(ps, sDocName);
        }

        #endregion
    }
}
