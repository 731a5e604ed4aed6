/*
 * Loads the Aspose.Cells licence from Aspose.Total.lic once per process; the flag is set before
 * the load, so later calls always skip it.
 */
using Aspose.Cells;

namespace MireTra.Foreign.Cells
{
    public static class FAAsposeLicence
    {
        private static bool bSet = false;

        public static void setLicence()
        {
            if (!bSet)
            {
                bSet = true;
                Aspose.Cells.License l = new Aspose.Cells.License();
                l.SetLicense("Aspose.Total.lic");
            }
        }
    }
}
