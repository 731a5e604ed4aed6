using Aspose.Slides;
using Aspose.Slides.Export;

namespace MireTra.Foreign.Slides
{
    public static class FAConvertFunctions
    {
        /// <summary>
        /// With no PDF path, the PDF goes beside the presentation with a .pdf extension, numbered
        /// to avoid an existing file.
        /// </summary>
        public static string toPDF(string sPath, string sPDFPath = "")
        {
            FAAsposeLicence.setLicence();
            using (Aspose.Slides.Presentation oPresentation = new Aspose.Slides.Presentation(sPath))
            {
                string sOutput = sPDFPath;

                if (sPDFPath == "")
                {
                    sOutput = Util.getUniqueName(sPath, ".pdf");
                }

                oPresentation.Save(sOutput, Aspose.Slides.Export.SaveFormat.Pdf);

                return sOutput;
            }
        }
    }
}
