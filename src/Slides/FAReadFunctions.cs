/*
 * Returns the number of slides as the page count and disposes the presentation afterwards.
 */
using Aspose.Slides;

namespace MireTra.Foreign.Slides
{
    public static class FAReadFunctions
    {
        public static int getPageCount (string sPath)
        {
            FAAsposeLicence.setLicence();
            using (Presentation p = new Presentation(sPath))
            {
                return p.Slides.Count;
            }
        }
    }
}
