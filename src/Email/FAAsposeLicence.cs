/*
 * Loads the Aspose.Email licence from Aspose.Total.lic once per process; the flag is set first, so
 * repeat calls always skip the load.
 */
using Aspose.Email;

namespace MireTra.Foreign.Email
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
