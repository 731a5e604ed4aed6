/*
 * Turns images into PDFs in three ways. Layered images go through the Word converter. Simple
 * raster formats are placed on a one-section PDF sized to the image, using the PDF generator. PSD
 * and CAD files are loaded and saved directly with imaging PDF options. The last three take a
 * missing output path as the source name with .pdf, and pass a given path through getUniqueName
 * too, so an existing file is not overwritten and a numbered name is returned instead.
 */
using Aspose.Imaging;
using Aspose.Imaging.FileFormats.Cad;
using Aspose.Imaging.FileFormats.Psd;
using Aspose.Imaging.FileFormats.Tiff;
using Aspose.Imaging.ImageOptions;
using System.IO;

namespace MireTra.Foreign.Images
{
    public static class FAConvertFunctions
    {
        public static string layeredImageToPDF(string sPath, bool bLayerPerPage, string sPDFPath = "")
        {
            FAAsposeLicence.setLicence();

            // Only the imaging licence is set here; the conversion and the naming of the output
            // are left to smallImageToPDF.
            return MireTra.Foreign.Word.FAConvertFunctions.smallImageToPDF(sPath, bLayerPerPage, sPDFPath);
        }

        public static string simpleImageToPDF(string sPath, string sPDFPath = "")
        {
            // The PDF licence is used because the page is built with the PDF generator rather than
            // the imaging library.
            MireTra.Foreign.PDF.FAAsposeLicence.setLicence();

            Aspose.Pdf.Generator.ImageFileType eType = FAReadFunctions.getSimpleImageType(sPath);
            Aspose.Pdf.Generator.Rectangle oBounds = FAReadFunctions.getImageDimensions(sPath);

            Aspose.Pdf.Generator.Pdf oPDF = new Aspose.Pdf.Generator.Pdf();
            Aspose.Pdf.Generator.Section oSection = oPDF.Sections.Add();

            Aspose.Pdf.Generator.Image oImage = new Aspose.Pdf.Generator.Image(oSection);
            // The section's page width and height are set to the image's pixel width and height
            // from getImageDimensions, so an 800 by 600 image gives page values of 800 and 600.
            oSection.PageInfo.PageWidth = oBounds.Width;
            oSection.PageInfo.PageHeight = oBounds.Height;
            oSection.Paragraphs.Add(oImage);
            oImage.ImageInfo.File = sPath;
            oImage.ImageInfo.ImageFileType = eType;

            if (sPDFPath == "")
            {
                sPDFPath = Util.getUniqueName(sPath, ".pdf");
            }
            else
            {
                // A given path that already exists is numbered, so out.pdf becomes out001.pdf.
                sPDFPath = Util.getUniqueName(sPDFPath);
            }

            oPDF.Save(sPDFPath);

            return sPDFPath;
        }

        public static string psdImageToPDF(string sPath, string sPDFPath="")
        {
            FAAsposeLicence.setLicence();

            using (Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(sPath))
            {
                PdfOptions pdfOptions = new PdfOptions();

                if (sPDFPath == "")
                {
                    sPDFPath = Util.getUniqueName(sPath, ".pdf");
                }
                else
                {
                    sPDFPath = Util.getUniqueName(sPDFPath);
                }

                // The result of getUniqueName is returned, so callers must use the returned path
                // rather than the one they passed in.
                image.Save(sPDFPath, pdfOptions);
            }

            return sPDFPath;
        }

        public static string cadImageToPDF(string sPath, string sPDFPath = "", System.Drawing.Printing.PrinterSettings ps = null)
        {
            FAAsposeLicence.setLicence();

            using (Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(sPath))
            {
                CadRasterizationOptions rasterizationOptions = new CadRasterizationOptions();
                // Colours and page size come only from the project settings subclass; with null or
                // plain settings, default rasterization options are used.
                if (ps != null && ps.GetType() == typeof(Util.FAPrinterSettings))
                {
                    Util.FAPrinterSettings ps1 = (Util.FAPrinterSettings)ps;

                    // An empty colour string keeps the default; a colour name is looked up by
                    // StringToAsposeColor.
                    if (ps1.background_color != "")
                    {
                        rasterizationOptions.BackgroundColor = FAUtilFunctions.StringToAsposeColor(ps1.background_color);
                        
                    }
                    if (ps1.pen_color != "")
                    {
                        rasterizationOptions.DrawColor = FAUtilFunctions.StringToAsposeColor(ps1.pen_color);
                    }
                    if (ps1.x_pixels != 0)
                    {
                        rasterizationOptions.PageWidth = ps1.x_pixels;
                    }
                    else
                    {
                        // With no x_pixels set, the page width is the image width, and the height
                        // below its height.
                        rasterizationOptions.PageWidth = image.Width;
                    }
                    if (ps1.y_pixels != 0)
                    {
                        rasterizationOptions.PageHeight = ps1.y_pixels;
                    }
                    else
                    {
                        rasterizationOptions.PageHeight = image.Height;
                    }
                }

                PdfOptions pdfOptions = new PdfOptions();
                // The rasterization options tell the PDF save how to draw the vector drawing onto
                // the page.
                pdfOptions.VectorRasterizationOptions = rasterizationOptions;

                if (sPDFPath == "")
                {
                    sPDFPath = Util.getUniqueName(sPath, ".pdf");
                }
                else
                {
                    sPDFPath = Util.getUniqueName(sPDFPath);
                }

                image.Save(sPDFPath, pdfOptions);
            }

            return sPDFPath;
        }
    }
}
