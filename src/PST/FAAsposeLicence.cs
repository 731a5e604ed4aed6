/*
 * Loads the Aspose.Email licence from Aspose.Total.lic once per process; the flag is set first, so
 * repeat calls skip it.
 */
using Aspose.Email;

namespace MireTra.Foreign.PST
{
    public static class FAAsposeLicence
    {
        private static bool bSet = false;

        public static void setLicence()
        {
            if (!bSet)
            {
                bSet = true;
                Aspose.Email.License l = new Aspose.Email.License();
                l.SetLicense("Aspose.Total.lic");
            }
        }
    }
}
