using System.Drawing.Printing;

namespace MireTra.Foreign.Email
{
    public static class FAPrintFunctions
    {
        /// <summary>
        /// Prints a mail by converting it to a temporary PDF and deleting that file afterwards, also
        /// when printing fails.
        /// </summary>
        public static void print(string sPath, System.Drawing.Printing.PrinterSettings ps)
        {
            FAAsposeLicence.setLicence();
            string sTempPDF = MireTra.Foreign.Email.FAConvertFunctions.toPDF(sPath);

            try
            {
                MireTra.Foreign.PDF.FAPrintFunctions.print(sTempPDF, ps);
            }
            finally
            {
                Util.deleteFile(sTempPDF);
            }
        }
    }
}
