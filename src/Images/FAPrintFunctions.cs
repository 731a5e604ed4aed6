/*
 * Prints images by converting each one to a temporary PDF and sending that PDF to the PDF printer.
 * The temporary file is deleted in a finally block, so it is removed even when printing throws.
 * TIFFs go through the Word converter, either one frame per page or all frames together. Simple,
 * CAD and PSD images use this namespace's converters. The CAD path passes no printer settings, so
 * the drawing is rasterized with default options.
 */
using Aspose.Imaging;
using Aspose.Imaging.FileFormats.Cad;
using Aspose.Imaging.FileFormats.Psd;
using Aspose.Imaging.FileFormats.Tiff;
using System.Drawing.Printing;

namespace MireTra.Foreign.Images
{
    public static class FAPrintFunctions
    {
        public static void printTiffFramePerPage(string sPath, System.Drawing.Printing.PrinterSettings ps)
        {
            FAAsposeLicence.setLicence();
            // Passing true asks smallImageToPDF for one page per frame; printTiffAllFrames passes
            // false for the other layout.
            string sTempPDF = MireTra.Foreign.Word.FAConvertFunctions.smallImageToPDF(sPath, true);

            try
            {
                MireTra.Foreign.PDF.FAPrintFunctions.print(sTempPDF, ps);
            }
            finally
            {
                Util.deleteFile(sTempPDF);
            }
        }

        public static void printTiffAllFrames(string sPath, System.Drawing.Printing.PrinterSettings ps)
        {
            FAAsposeLicence.setLicence();
            string sTempPDF = MireTra.Foreign.Word.FAConvertFunctions.smallImageToPDF(sPath, false);

            try
            {
                MireTra.Foreign.PDF.FAPrintFunctions.print(sTempPDF, ps);
            }
            finally
            {
                Util.deleteFile(sTempPDF);
            }
        }

        public static void printSimpleImage(string sPath, System.Drawing.Printing.PrinterSettings ps)
        {
            FAAsposeLicence.setLicence();
            // The temporary PDF is placed beside the source under a unique name, so an existing
            // PDF there is left untouched by the later deletion.
            string sTempPDF = FAConvertFunctions.simpleImageToPDF(sPath);

            try
            {
                MireTra.Foreign.PDF.FAPrintFunctions.print(sTempPDF, ps);
            }
            finally
            {
                Util.deleteFile(sTempPDF);
            }
        }

        public static void printCadImage(string sPath, System.Drawing.Printing.PrinterSettings ps)
        {
            FAAsposeLicence.setLicence();

            string sTempPDF = FAConvertFunctions.cadImageToPDF(sPath);

            try
            {
                MireTra.Foreign.PDF.FAPrintFunctions.print(sTempPDF, ps);
            }
            finally
            {
                Util.deleteFile(sTempPDF);
            }
        }

        public static void printPsdImage (string sPath, System.Drawing.Printing.PrinterSettings ps)
        {
            FAAsposeLicence.setLicence();
            string sTempPDF = FAConvertFunctions.psdImageToPDF(sPath);

            try
            {
                MireTra.Foreign.PDF.FAPrintFunctions.print(sTempPDF, ps);
            }
            finally
            {
                Util.deleteFile(sTempPDF);
            }
        }
    }
}
