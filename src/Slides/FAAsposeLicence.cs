/*
 * Loads the Aspose.Slides licence from Aspose.Total.lic once per process; the flag is set first,
 * so repeat calls always skip the load.
 */
using Aspose.Slides;

namespace MireTra.Foreign.Slides
{
    public static class FAAsposeLicence
    {
        private static bool bSet = false;

        public static void setLicence()
        {
            if (!bSet)
            {
                bSet = true;
                Aspose.Slides.License l = new Aspose.Slides.License();
                l.SetLicense("Aspose.Total.lic");
            }
        }
    }
}
