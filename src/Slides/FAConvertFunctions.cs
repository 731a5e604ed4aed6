using Aspose.Slides;
using Aspose.Slides.Export;

namespace MireTra.Foreign.Slides
{
    public static class FAConvertFunctions
    {
        /// <summary>
        /// With no PDF path, the output path is the presentation path made unique, keeping its
        /// original extension.
        /// </summary>
        public static string toPDF(string sPath, string sPDFPath = "")
        {
            FAAsposeLicence.setLicence();
            Aspose.Slides.Presentation oPresentation = new Aspose.Slides.Presentation(sPath);

            string sOutput = sPDFPath;

            if (sPDFPath == "")
            {
                sOutput = Util.getUniqueName(sPath);
            }

            oPresentation.Save(sOutput, Aspose.Slides.Export.SaveFormat.Pdf);

            return sOutput;
        }
    }
}
