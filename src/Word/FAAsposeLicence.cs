using Aspose.Words;

namespace MireTra.Foreign.Word
{
    /// <summary>
    /// Licences Aspose.Words for the Word conversion helpers.
    /// </summary>
    public static class FAAsposeLicence
    {
        private static bool bSet = false;

        public static void setLicence()
        {
            if (!bSet)
            {
                bSet = true;
                Aspose.Words.License l = new Aspose.Words.License();
                l.SetLicense("Aspose.Total.lic");
            }
        }
    }
}
