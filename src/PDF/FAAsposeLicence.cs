/*
 * Loads the Aspose.Pdf licence from Aspose.Total.lic once per process; the flag is set first, so
 * repeat calls skip it.
 */
using Aspose.Pdf;

namespace MireTra.Foreign.PDF
{
    public static class FAAsposeLicence
    {
        private static bool bSet = false;

        public static void setLicence()
        {
            if (!bSet)
            {
                bSet = true;
                Aspose.Pdf.License l = new Aspose.Pdf.License();
                l.SetLicense("Aspose.Total.lic");
            }
        }
    }
}
