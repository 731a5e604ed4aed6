/*
 * Reads image facts for the conversion and print code: pixel dimensions, the PDF generator's image
 * type chosen by extension, and frame or layer counts for PSD, TIFF and CAD files. getPageCount
 * picks the counter by extension and counts any other file as one page without opening it.
 * Dimensions fall back to System.Drawing when the imaging library cannot load the file.
 */
using Aspose.Imaging;
using Aspose.Imaging.FileFormats.Cad;
using Aspose.Imaging.FileFormats.Psd;
using Aspose.Imaging.FileFormats.Tiff;
using Aspose.Pdf.Generator;
using Aspose.Words;
using System;
using System.IO;

namespace MireTra.Foreign.Images
{
    public static class FAReadFunctions
    {
        public static Aspose.Pdf.Generator.Rectangle getImageDimensions(string sPath)
        {
            FAAsposeLicence.setLicence();
            Aspose.Pdf.Generator.Rectangle oReturn = null;
            try
            {
                // Any exception from the imaging library sends the load to System.Drawing; if that
                // load also fails, its exception propagates to the caller.
                using (Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(sPath))
                {
                    oReturn = new Aspose.Pdf.Generator.Rectangle(0, 0, image.Width, image.Height);
                }
            }
            catch
            {
                using (System.Drawing.Image oImage = System.Drawing.Image.FromFile(sPath))
                {
                    oReturn = new Aspose.Pdf.Generator.Rectangle(0, 0, oImage.Width, oImage.Height);
                }
            }
            return oReturn;
        }

        public static Aspose.Pdf.Generator.ImageFileType getSimpleImageType(string sPath)
        {
            // The extension is lower-cased with its dot removed, so photo.JPG gives jpg; a file
            // without an extension gives an empty string and Unknown.
            string sExt = Path.GetExtension(sPath).ToLower().Replace(".", "");

            switch (sExt)
            {
                case "bmp":
                    return Aspose.Pdf.Generator.ImageFileType.Bmp;
                case "jpeg":
                case "jpg":
                    return Aspose.Pdf.Generator.ImageFileType.Jpeg;
                case "png":
                    return Aspose.Pdf.Generator.ImageFileType.Png;
                case "gif":
                case "giff":
                    return Aspose.Pdf.Generator.ImageFileType.Gif;
                case "tif":
                case "tiff":
                    return Aspose.Pdf.Generator.ImageFileType.Png;
            }

            return Aspose.Pdf.Generator.ImageFileType.Unknown;
        }

        public static int getPSDLayerCount (string sPath)
        {
            FAAsposeLicence.setLicence();
            // The starting 1 is replaced once the load succeeds; a failed load, or a file that is
            // not a PSD, throws instead of returning it.
            int nReturn = 1;
            using (PsdImage psdImage = (PsdImage)Aspose.Imaging.Image.Load(sPath))
            {
                nReturn = psdImage.Layers.Length;
            }

            return nReturn;
        }

        public static int getTiffLayerCount(string sPath)
        {
            FAAsposeLicence.setLicence();
            int nReturn = 1;
            using (TiffImage tiffImage = (TiffImage)Aspose.Imaging.Image.Load(sPath))
            {
                nReturn = tiffImage.Frames.Length;
            }

            return nReturn;
        }

        public static int getCadLayerCount(string sPath)
        {
            FAAsposeLicence.setLicence();
            int nReturn = 1;
            using (CadImage cadImage = (CadImage)Aspose.Imaging.Image.Load(sPath))
            {
                nReturn = cadImage.Layers.Count;
            }

            return nReturn;
        }

        /// <summary>
        /// For example, scan.tif with 4 frames gives 4, plan.dxf gives its layer count, and
        /// photo.png gives 1.
        /// </summary>
        public static int getPageCount(string sPath)
        {
            string sExt = Path.GetExtension(sPath).ToLower().Replace(".", "");
            switch (sExt)
            {
                case "psd":
                    return getPSDLayerCount(sPath);
                case "tif":
                case "tiff":
                    return getTiffLayerCount(sPath);
                case "dwg":
                case "dxf":
                    return getCadLayerCount(sPath);
            }
            return 1;
        }
    }
}
