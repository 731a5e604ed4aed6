/*
 * Returns a PDF's page count from the file-info facade, which is disposed after reading.
 */
using Aspose.Pdf.Facades;

namespace MireTra.Foreign.PDF
{
    public static class FAReadFunctions
    {
        public static int getPageCount(string sPath)
        {
            FAAsposeLicence.setLicence();
            using (PdfFileInfo oInfo = new PdfFileInfo(sPath))
            {
                return oInfo.NumberOfPages;
            }
        }
    }
}
