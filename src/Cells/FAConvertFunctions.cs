using Aspose.Cells;

namespace MireTra.Foreign.Cells
{
    public static class FAConvertFunctions
    {
        /// <summary>
        /// With no PDF path the PDF goes beside the workbook with a .pdf extension, numbered to
        /// avoid an existing file.
        /// </summary>
        public static string toPDF(string sPath, string sPDFPath = "")
        {
            FAAsposeLicence.setLicence();
            Aspose.Cells.Workbook oWorkbook = new Aspose.Cells.Workbook(sPath);

            string sOutput = sPDFPath;

            if (sPDFPath == "")
            {
                sOutput = Util.getUniqueName(sPath, ".pdf");
            }

            oWorkbook.Save(sOutput, Aspose.Cells.SaveFormat.Pdf);

            return sOutput;
        }
    }
}
