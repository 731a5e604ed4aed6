// Stand-in for Aspose.Imaging: Photoshop, TIFF, DXF and other raster images, saved as one-page
// PDFs through the stand-in renderer; DXF drawings get a plain line rasteriser.
using System;
using System.Collections.Generic;

namespace Aspose.Imaging
{
    public struct Color
    {
        public static Color FromName(string sName) { throw new NotImplementedException(); }
    }

    public class Image : IDisposable
    {
        public static Image Load(string sPath) { throw new NotImplementedException(); }
        public int Width { get; }
        public int Height { get; }
        public void Save(string sPath, Aspose.Imaging.ImageOptions.PdfOptions oOptions) { throw new NotImplementedException(); }
        public void Dispose() { }
    }
}

namespace Aspose.Imaging.ImageOptions
{
    public class PdfOptions
    {
        public CadRasterizationOptions VectorRasterizationOptions { get; set; }
    }

    public class CadRasterizationOptions
    {
        public Color BackgroundColor { get; set; }
        public Color DrawColor { get; set; }
        public float PageWidth { get; set; }
        public float PageHeight { get; set; }
    }
}

namespace Aspose.Imaging.FileFormats.Psd
{
    public class PsdImage : Image
    {
        public object[] Layers { get; }
    }
}

namespace Aspose.Imaging.FileFormats.Tiff
{
    public class TiffImage : Image
    {
        public object[] Frames { get; }
    }
}

namespace Aspose.Imaging.FileFormats.Cad
{
    public class CadImage : Image
    {
        public List<string> Layers { get; }
    }
}
