/*
 * Converts documents, MHTML streams and raster images into PDF files with Aspose.Words, and
 * returns the path that was written. Most overloads follow one pattern: apply the licence, choose
 * an output path through Util.getUniqueName, load a Document with the needed LoadOptions, then
 * save it with default PdfSaveOptions. The image conversion instead builds a new Document with a
 * DocumentBuilder and inserts one picture per image frame.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using Aspose.Words;
using Aspose.Words.Saving;
using Aspose.Words.Drawing;

namespace MireTra.Foreign.Word
{
    public static class FAConvertFunctions
    {
        public static string toPDF(string sPath)
        {
            FAAsposeLicence.setLicence();
            LoadOptions lO = new LoadOptions();
            // Delegates to the LoadOptions overload with default options, which derives the PDF
            // path from sPath.
            return toPDF(sPath, lO);
        }

        public static string toPDF(Stream s, string sOutPath)
        {
            FAAsposeLicence.setLicence();

            // The caller's path is used as given, with no extension appended, so it should already
            // name the PDF.
            sOutPath = Util.getUniqueName(sOutPath, "");

            LoadOptions lO = new LoadOptions();
            // The stream is read as plain ASCII text rather than as a Word document, so its
            // content becomes text in the PDF.
            lO.LoadFormat = LoadFormat.Text;
            lO.Encoding = Encoding.ASCII;
            Document doc = new Document(s, lO);
            PdfSaveOptions pdfSO = new PdfSaveOptions();
            doc.Save(sOutPath, pdfSO);

            return sOutPath;
        }

        public static string toPDF(string sPath, LoadOptions lO)
        {
            FAAsposeLicence.setLicence();
            // The PDF goes beside the input with a .pdf extension, numbered to avoid an existing
            // file.
            string sPDFPath = Util.getUniqueName(sPath, ".pdf");

            Document doc = new Document(sPath, lO);
            PdfSaveOptions pdfSO = new PdfSaveOptions();
            doc.Save(sPDFPath, pdfSO);

            return sPDFPath;
        }

        public static string toPDF(string sPath, string sOutPath)
        {
            FAAsposeLicence.setLicence();
            sOutPath = Util.getUniqueName(sOutPath, "");

            Document doc = new Document(sPath);
            PdfSaveOptions pdfSO = new PdfSaveOptions();
            doc.Save(sOutPath, pdfSO);

            return sOutPath;
        }

        //! Converts an MHTML MemoryStream into a PDF file.
        //! Returns the path of the generated pdf file.
        public static string mhtmlToPDF(MemoryStream ms, string sPath)
        {
            FAAsposeLicence.setLicence();
            LoadOptions lO = new LoadOptions();
            // The .pdf suffix is added only when missing, and the check is case-sensitive:
            // "report" gives "report.pdf" and "a.pdf" stays as it is, but "A.PDF" becomes
            // "A.PDF.pdf".
            string sPDFPath = Util.getUniqueName(
                                sPath +
                                (sPath.EndsWith(".pdf") ? "" : ".pdf"),
                                ""
                              );
            lO.LoadFormat = LoadFormat.Mhtml;
            Document doc = new Document(ms, lO);
            PdfSaveOptions pdfSO = new PdfSaveOptions();
            doc.Save(sPDFPath, pdfSO);

            return sPDFPath;
        }

        //! Deals with reading tiff images that has multiple
        //! frames in one image.
        //! The flag bFramePerPage controls to put all images
        //! in one page (if false) or create a separated page for each frame (if true).
        //!
        //! Returns the path of the generated pdf file.
        public static string smallImageToPDF(string sPath, bool bFramePerPage, string sPDFName = "")
        {
            Document doc = new Document();
            DocumentBuilder builder = new DocumentBuilder(doc);

            using (Image image = Image.FromFile(sPath))
            {
                // Only the first frame dimension the image reports is used; a single-frame image
                // gives a frameCount of 1 and one pass.
                var frameDimensions = new FrameDimension(image.FrameDimensionsList[0]);
                int frameCount = image.GetFrameCount(frameDimensions);
                for (int frameIdx = 0; frameIdx < frameCount; frameIdx++)
                {
                    // The first frame stays in the initial section. With bFramePerPage, each later
                    // frame opens a new section on a new page; otherwise every frame lands in the
                    // same section.
                    if (bFramePerPage && frameIdx != 0)
                        builder.InsertBreak(BreakType.SectionBreakNewPage);

                    image.SelectActiveFrame(frameDimensions, frameIdx);

                    // The page size comes from the frame's pixel size and resolution. When frames
                    // share one section, each pass overwrites it, so the last frame's size
                    // applies.
                    PageSetup ps = builder.PageSetup;
                    ps.PageWidth = ConvertUtil.PixelToPoint(image.Width, image.HorizontalResolution);
                    ps.PageHeight = ConvertUtil.PixelToPoint(image.Height, image.VerticalResolution);

                    // The picture is anchored at the page's top-left corner with the page's width
                    // and height, so it covers the whole page.
                    builder.InsertImage(image, RelativeHorizontalPosition.Page, 0, RelativeVerticalPosition.Page, 0, ps.PageWidth, ps.PageHeight, WrapType.Square);
                }
            }

            string sResPDF = sPDFName;
            // An empty sPDFName puts the PDF next to the image, named after the full file name
            // plus .pdf, e.g. scan.tif becomes scan.tif.pdf before getUniqueName is applied.
            if (sPDFName == "")
                sResPDF = Util.getUniqueName(sPath + ".pdf", "");
            doc.Save(sResPDF);

            return sResPDF;
        }
    }
}
