using System.Drawing.Imaging;
using Aspose.Words;
using Aspose.Words.Saving;

namespace MireTra.Foreign.Word
{
    public static class FAReadFunctions
    {
        //! Returns the number of pages of the given Word Document.
        public static int getPageCount(string sPath)
        {
            FAAsposeLicence.setLicence();
            // PageCount triggers layout of the whole document, so large files cost time here.
            Document doc = new Document(sPath);
            return doc.PageCount;
        }
    }
}
