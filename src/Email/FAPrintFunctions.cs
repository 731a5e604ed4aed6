using System.Drawing.Printing;

namespace MireTra.Foreign.Email
{
    public static class FAPrintFunctions
    {
        /// <summary>
        /// Prints a mail by converting it to a temporary PDF and deleting that file afterwards; an
        /// exception leaves the file behind.
        /// </summary>
        public static void print(string sPath, System.Drawing.Printing.PrinterSettings ps)
        {
            FAAsposeLicence.setLicence();
            string sTempPDF = MireTra.Foreign.Email.FAConvertFunctions.toPDF(sPath);

            MireTra.Foreign.PDF.FAPrintFunctions.print(sTempPDF, ps);

            Util.deleteFile(sTempPDF);
        }
    }
}
