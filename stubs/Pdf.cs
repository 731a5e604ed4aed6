// Stand-in for Aspose.Pdf: page counts read with PdfPig, PDF printing through the stand-in
// renderer (each page's words at their positions and its images, nothing more), and the generator
// that lays images on pages.
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using Aspose.Rendering;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace Aspose.Pdf.Facades
{
    public class PdfFileInfo : System.IDisposable
    {
        public PdfFileInfo(string sPath)
        {
            using (PdfDocument oDoc = PdfDocument.Open(File.ReadAllBytes(sPath)))
            {
                NumberOfPages = oDoc.NumberOfPages;
            }
        }

        public int NumberOfPages { get; }

        /// <summary>
        /// The file was read and closed on opening; nothing is held.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class PdfViewer
    {
        private List<Rendering.Page> lPages = new List<Rendering.Page>();

        /// <summary>
        /// PrintPageDialog and Resolution are stored but never read here, whereas Aspose.Pdf's
        /// viewer shows the print dialog and renders at the given resolution.
        /// </summary>
        public bool PrintPageDialog { get; set; }
        public int Resolution { get; set; }
        public bool AutoResize { get; set; }
        public string PrinterJobName { get; set; }

        /// <summary>
        /// Reads every page into memory, so the file itself is not held open.
        /// </summary>
        public void BindPdf(string sPath)
        {
            lPages.Clear();
            using (PdfDocument oDoc = PdfDocument.Open(File.ReadAllBytes(sPath)))
            {
                foreach (UglyToad.PdfPig.Content.Page oIn in oDoc.GetPages())
                {
                    Rendering.Page oPage = new Rendering.Page((float)oIn.Width, (float)oIn.Height);
                    // Only words and images reach the page, and lines, fills and font styles are
                    // not drawn, whereas Aspose.Pdf prints the whole page content.
                    foreach (Word oWord in oIn.GetWords())
                    {
                        Letter oFirst = oWord.Letters[0];
                        oPage.addText(oWord.Text, (float)oFirst.StartBaseLine.X, (float)(oIn.Height - oFirst.StartBaseLine.Y), (float)(oFirst.PointSize > 0 ? oFirst.PointSize : oWord.BoundingBox.Height));
                    }
                    foreach (IPdfImage oImage in oIn.GetImages())
                    {
                        byte[] aJpeg = null;
                        byte[] aBytes;
                        if (!oImage.TryGetPng(out aBytes))
                        {
                            aJpeg = oImage.RawBytes.ToArray();
                            aBytes = aJpeg;
                        }
                        using (System.Drawing.Image oPicture = System.Drawing.Image.FromStream(new MemoryStream(aBytes)))
                        {
                            UglyToad.PdfPig.Core.PdfRectangle oBounds = oImage.BoundingBox;
                            oPage.addImage(oPicture, (float)oBounds.Left, (float)(oIn.Height - oBounds.Top), (float)oBounds.Width, (float)oBounds.Height, aJpeg);
                        }
                    }
                    lPages.Add(oPage);
                }
            }
        }

        public void PrintDocument()
        {
            Renderer.print(lPages, new PrinterSettings(), PrinterJobName, null, AutoResize);
        }

        public void PrintDocumentWithSettings(PageSettings pgs, PrinterSettings ps)
        {
            Renderer.print(lPages, ps, PrinterJobName, pgs, AutoResize);
        }

        public void PrintLargePdf(string sPath, PageSettings pgs, PrinterSettings ps)
        {
            BindPdf(sPath);
            PrintDocumentWithSettings(pgs, ps);
        }

        /// <summary>
        /// With no printer settings the default printer takes the job.
        /// </summary>
        public void PrintLargePdf(string sPath, PrinterSettings ps)
        {
            BindPdf(sPath);
            PrintDocumentWithSettings(null, ps ?? new PrinterSettings());
        }

        public void Close()
        {
            lPages.Clear();
        }
    }
}

namespace Aspose.Pdf.Generator
{
    public enum ImageFileType
    {
        Unknown,
        Bmp,
        Jpeg,
        Png,
        Gif
    }

    public class Rectangle
    {
        public Rectangle(float x1, float y1, float x2, float y2)
        {
            Width = x2 - x1;
            Height = y2 - y1;
        }

        public float Width { get; }
        public float Height { get; }
    }

    public class PageInfo
    {
        public float PageWidth { get; set; }
        public float PageHeight { get; set; }
    }

    public class ImageInfo
    {
        public string File { get; set; }
        public ImageFileType ImageFileType { get; set; }
    }

    public class Section
    {
        public PageInfo PageInfo { get; } = new PageInfo();
        public List<Image> Paragraphs { get; } = new List<Image>();
    }

    public class Sections : List<Section>
    {
        public Section Add()
        {
            Section oSection = new Section();
            Add(oSection);
            return oSection;
        }
    }

    public class Image
    {
        public Image(Section oSection)
        {
        }

        public ImageInfo ImageInfo { get; } = new ImageInfo();
    }

    public class Pdf
    {
        public Sections Sections { get; } = new Sections();

        /// <summary>
        /// A page per section, each image filling it: a JPEG is embedded as it is, any other
        /// image is decoded with System.Drawing.
        /// </summary>
        public void Save(string sPath)
        {
            List<Rendering.Page> lPages = new List<Rendering.Page>();
            foreach (Section oSection in Sections)
            {
                Rendering.Page oPage = new Rendering.Page(oSection.PageInfo.PageWidth, oSection.PageInfo.PageHeight);
                foreach (Image oImage in oSection.Paragraphs)
                {
                    byte[] aBytes = File.ReadAllBytes(oImage.ImageInfo.File);
                    byte[] aJpeg = oImage.ImageInfo.ImageFileType == ImageFileType.Jpeg ? aBytes : null;
                    using (System.Drawing.Image oPicture = System.Drawing.Image.FromStream(new MemoryStream(aBytes)))
                    {
                        // Every image is stretched over the whole page from its corner, so a
                        // second image in a section covers the first. Aspose.Pdf's generator flows
                        // a section's paragraphs one after another.
                        oPage.addImage(oPicture, 0, 0, oPage.Width, oPage.Height, aJpeg);
                    }
                }
                lPages.Add(oPage);
            }
            Renderer.savePdf(lPages, sPath);
        }
    }
}
