using Aspose.Cells;

namespace MireTra.Foreign.Cells
{
    public static class FAConvertFunctions
    {
        /// <summary>
        /// With no PDF path the output name comes from the workbook path itself, only changed to
        /// avoid an existing file; the extension is kept.
        /// </summary>
        public static string toPDF(string sPath, string sPDFPath = "")
        {
            FAAsposeLicence.setLicence();
            Aspose.Cells.Workbook oWorkbook = new Aspose.Cells.Workbook(sPath);

            string sOutput = sPDFPath;

            if (sPDFPath == "")
            {
                sOutput = Util.getUniqueName(sPath);
            }

            oWorkbook.Save(sOutput, Aspose.Cells.SaveFormat.Pdf);

            return sOutput;
        }
    }
}
