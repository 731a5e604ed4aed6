/*
 * Loads the Aspose.Imaging licence from Aspose.Total.lic once per process; the flag is set first,
 * so repeat calls always skip the load.
 */
using Aspose.Imaging;

namespace MireTra.Foreign.Images
{
    public static class FAAsposeLicence
    {
        private static bool bSet = false;

        public static void setLicence()
        {
            if (!bSet)
            {
                bSet = true;
                Aspose.Imaging.License l = new Aspose.Imaging.License();
                l.SetLicense("Aspose.Total.lic");
            }
        }
    }
}
