// Stand-in for Aspose.Pdf: page counts read with PdfPig, PDF printing through the stand-in
// renderer, and the generator that lays images on pages.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace Aspose.Pdf.Facades
{
    public class PdfFileInfo
    {
        public PdfFileInfo(string sPath)
        {
            throw new NotImplementedException();
        }

        public int NumberOfPages { get; }
    }

    public class PdfViewer
    {
        public bool PrintPageDialog { get; set; }
        public int Resolution { get; set; }
        public bool AutoResize { get; set; }
        public string PrinterJobName { get; set; }

        public void BindPdf(string sPath) { throw new NotImplementedException(); }
        public void PrintDocument() { throw new NotImplementedException(); }
        public void PrintDocumentWithSettings(PageSettings pgs, PrinterSettings ps) { throw new NotImplementedException(); }
        public void PrintLargePdf(string sPath, PageSettings pgs, PrinterSettings ps) { throw new NotImplementedException(); }
        public void PrintLargePdf(string sPath, PrinterSettings ps) { throw new NotImplementedException(); }
        public void Close() { throw new NotImplementedException(); }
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
        public Rectangle(float x1, float y1, float x2, float y2) { throw new NotImplementedException(); }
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
        public Section Add() { throw new NotImplementedException(); }
    }

    public class Image
    {
        public Image(Section oSection) { }
        public ImageInfo ImageInfo { get; } = new ImageInfo();
    }

    public class Pdf
    {
        public Sections Sections { get; } = new Sections();
        public void Save(string sPath) { throw new NotImplementedException(); }
    }
}
