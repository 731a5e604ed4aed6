/*
 * Counts a workbook's printed pages by loading it fully and building a workbook renderer with
 * default options, whose page count is returned.
 */
using Aspose.Cells;
using Aspose.Cells.Rendering;

namespace MireTra.Foreign.Cells
{
    public static class FAReadFunctions
    {
        public static int getPageCount(string sPath)
        {
            FAAsposeLicence.setLicence();

            Workbook workbook = new Workbook(sPath);

            ImageOrPrintOptions iops = new ImageOrPrintOptions();
            WorkbookRender wbr = new WorkbookRender(workbook, iops);

            return wbr.PageCount;
        }
    }
}
