// Stand-in for Aspose.Imaging: Photoshop, TIFF, DXF and other raster images, each saved as a
// one-page PDF through the stand-in renderer. DXF drawings get a plain rasteriser that draws their
// LINE entities only; DWG files are not read.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Aspose.Imaging.FileFormats.Cad;
using Aspose.Imaging.FileFormats.Psd;
using Aspose.Imaging.FileFormats.Tiff;
using Aspose.Imaging.ImageOptions;
using Aspose.Rendering;

namespace Aspose.Imaging
{
    public struct Color
    {
        internal System.Drawing.Color Value;

        /// <summary>
        /// System.Drawing's colour names.
        /// </summary>
        public static Color FromName(string sName)
        {
            return new Color { Value = System.Drawing.Color.FromName(sName) };
        }
    }

    public class Image : IDisposable
    {
        internal Bitmap Picture;

        public int Width { get; protected set; }
        public int Height { get; protected set; }

        /// <summary>
        /// Chooses the reader by content: Photoshop, TIFF, ASCII DXF, else any image that
        /// System.Drawing reads.
        /// </summary>
        public static Image Load(string sPath)
        {
            byte[] aData = File.ReadAllBytes(sPath);
            string sHead = Encoding.ASCII.GetString(aData, 0, Math.Min(aData.Length, 256));
            Image oImage;
            if (sHead.StartsWith("8BPS"))
            {
                oImage = new PsdImage(aData);
            }
            else if (sHead.StartsWith("II*\0") || sHead.StartsWith("MM\0*"))
            {
                oImage = new TiffImage();
            }
            else if (sHead.TrimStart().StartsWith("0") && sHead.Contains("SECTION"))
            {
                // Only ASCII DXF counts as a drawing here. Binary DXF and DWG go on to
                // System.Drawing below, which throws on them, whereas Aspose.Imaging loads both as
                // CAD images.
                return new CadImage(Encoding.ASCII.GetString(aData));
            }
            else
            {
                oImage = new Image();
            }
            oImage.Picture = oImage.Picture ?? new Bitmap(new MemoryStream(aData));
            oImage.Width = oImage.Picture.Width;
            oImage.Height = oImage.Picture.Height;
            return oImage;
        }

        /// <summary>
        /// A one-page PDF of the picture, Width x Height points.
        /// </summary>
        public virtual void Save(string sPath, PdfOptions oOptions)
        {
            savePicture(sPath, Width, Height);
        }

        internal void savePicture(string sPath, int nWidth, int nHeight)
        {
            Page oPage = new Page(nWidth, nHeight);
            oPage.addImage(Picture, 0, 0, nWidth, nHeight);
            Renderer.savePdf(new List<Page> { oPage }, sPath);
        }

        public void Dispose()
        {
            Picture?.Dispose();
        }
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
        public Color BackgroundColor { get; set; } = Color.FromName("White");
        public Color DrawColor { get; set; } = Color.FromName("Black");
        public float PageWidth { get; set; }
        public float PageHeight { get; set; }
    }
}

namespace Aspose.Imaging.FileFormats.Psd
{
    public class PsdImage : Image
    {
        /// <summary>
        /// One entry per layer record of the layer info section.
        /// </summary>
        public object[] Layers { get; }

        /// <summary>
        /// Reads the merged image data: 8-bit RGB or grey, raw or RLE (PackBits).
        /// </summary>
        internal PsdImage(byte[] aData)
        {
            int nChannels = number(aData, 12, 2);
            int nHeight = number(aData, 14, 4);
            int nWidth = number(aData, 18, 4);
            // Colour mode 1 counts as grey, and every other mode is read as RGB with 8-bit
            // channels, so CMYK or 16-bit files are taken as though RGB. Aspose.Imaging converts
            // those modes.
            bool bGrey = number(aData, 24, 2) == 1;
            int nAt = 26;
            nAt += 4 + number(aData, nAt, 4);
            nAt += 4 + number(aData, nAt, 4);
            int nLayersEnd = nAt + 4 + number(aData, nAt, 4);
            int nLayerCount = number(aData, nAt, 4) > 0 && number(aData, nAt + 4, 4) > 0 ? (short)number(aData, nAt + 8, 2) : 0;
            // Layers holds one null per layer record here, whereas Aspose.Imaging fills it with
            // layer objects.
            Layers = new object[Math.Abs(nLayerCount)];
            nAt = nLayersEnd;
            bool bRLE = number(aData, nAt, 2) == 1;
            nAt += 2;
            byte[][] aPlanes = new byte[nChannels][];
            int nRowBytes = nAt + nChannels * nHeight * 2;
            for (int c = 0; c < nChannels; c++)
            {
                aPlanes[c] = new byte[nWidth * nHeight];
                for (int y = 0; y < nHeight; y++)
                {
                    if (!bRLE)
                    {
                        Array.Copy(aData, nAt + (c * nHeight + y) * nWidth, aPlanes[c], y * nWidth, nWidth);
                        continue;
                    }
                    int nEnd = nRowBytes + number(aData, nAt + (c * nHeight + y) * 2, 2);
                    int nX = y * nWidth;
                    while (nRowBytes < nEnd)
                    {
                        int nCount = (sbyte)aData[nRowBytes++];
                        if (nCount >= 0)
                        {
                            Array.Copy(aData, nRowBytes, aPlanes[c], nX, nCount + 1);
                            nRowBytes += nCount + 1;
                            nX += nCount + 1;
                        }
                        else if (nCount > -128)
                        {
                            for (int i = 0; i < 1 - nCount; i++)
                            {
                                aPlanes[c][nX++] = aData[nRowBytes];
                            }
                            nRowBytes++;
                        }
                    }
                }
            }
            Picture = new Bitmap(nWidth, nHeight, PixelFormat.Format24bppRgb);
            BitmapData oBits = Picture.LockBits(new System.Drawing.Rectangle(0, 0, nWidth, nHeight), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte[] aPixels = new byte[oBits.Stride * nHeight];
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    for (int c = 0; c < 3; c++)
                    {
                        // Bitmap rows hold blue, green, red.
                        aPixels[y * oBits.Stride + x * 3 + c] = aPlanes[bGrey ? 0 : 2 - c][y * nWidth + x];
                    }
                }
            }
            Marshal.Copy(aPixels, 0, oBits.Scan0, aPixels.Length);
            Picture.UnlockBits(oBits);
        }

        private static int number(byte[] aData, int nAt, int nBytes)
        {
            int n = 0;
            for (int i = 0; i < nBytes; i++)
            {
                n = (n << 8) | aData[nAt + i];
            }
            return n;
        }
    }
}

namespace Aspose.Imaging.FileFormats.Tiff
{
    public class TiffImage : Image
    {
        /// <summary>
        /// One entry per page frame.
        /// </summary>
        public object[] Frames
        {
            // Each frame is a null entry here, so only the count is usable, whereas Aspose.Imaging
            // gives frame objects.
            get { return new object[Picture.GetFrameCount(FrameDimension.Page)]; }
        }
    }
}

namespace Aspose.Imaging.FileFormats.Cad
{
    public class CadImage : Image
    {
        private List<double[]> lLines = new List<double[]>();
        private double nMinX, nMinY;

        /// <summary>
        /// The names in the LAYER table.
        /// </summary>
        public List<string> Layers { get; } = new List<string>();

        /// <summary>
        /// Reads an ASCII DXF: the LAYER table and the LINE entities, whose bounds give the
        /// drawing's extents.
        /// </summary>
        internal CadImage(string sText)
        {
            string[] aLines = sText.Replace("\r\n", "\n").Split('\n');
            string sSection = "", sTable = "", sEntity = "";
            double[] aLine = null;
            for (int i = 0; i + 1 < aLines.Length; i += 2)
            {
                string sCode = aLines[i].Trim();
                string sValue = aLines[i + 1].Trim();
                if (sCode == "0")
                {
                    sEntity = sValue;
                    // Only LINE entities are kept, and circles, arcs, polylines and text are
                    // dropped, whereas Aspose.Imaging rasterises them too.
                    aLine = sValue == "LINE" && sSection == "ENTITIES" ? new double[4] : null;
                    if (aLine != null)
                    {
                        lLines.Add(aLine);
                    }
                }
                else if (sCode == "2" && sEntity == "SECTION")
                {
                    sSection = sValue;
                }
                else if (sCode == "2" && sEntity == "TABLE")
                {
                    sTable = sValue;
                }
                else if (sCode == "2" && sEntity == "LAYER" && sTable == "LAYER")
                {
                    Layers.Add(sValue);
                }
                else if (aLine != null && (sCode == "10" || sCode == "20" || sCode == "11" || sCode == "21"))
                {
                    aLine[(sCode[1] - '0') * 2 + (sCode[0] - '1')] = double.Parse(sValue, CultureInfo.InvariantCulture);
                }
            }
            IEnumerable<double> lX = lLines.SelectMany(l => new[] { l[0], l[2] }).DefaultIfEmpty(0);
            IEnumerable<double> lY = lLines.SelectMany(l => new[] { l[1], l[3] }).DefaultIfEmpty(0);
            nMinX = lX.Min();
            nMinY = lY.Min();
            Width = Math.Max(1, (int)Math.Ceiling(lX.Max() - nMinX));
            Height = Math.Max(1, (int)Math.Ceiling(lY.Max() - nMinY));
        }

        /// <summary>
        /// A page of PageWidth x PageHeight (else the drawing's size), filled with the background
        /// colour, with the lines drawn in the draw colour and scaled to fit.
        /// </summary>
        public override void Save(string sPath, PdfOptions oOptions)
        {
            CadRasterizationOptions oRaster = oOptions.VectorRasterizationOptions ?? new CadRasterizationOptions();
            int nWidth = oRaster.PageWidth > 0 ? (int)oRaster.PageWidth : Width;
            int nHeight = oRaster.PageHeight > 0 ? (int)oRaster.PageHeight : Height;
            float nScale = Math.Min((float)nWidth / Width, (float)nHeight / Height);
            Picture = new Bitmap(nWidth, nHeight);
            using (Graphics g = Graphics.FromImage(Picture))
            using (Pen oPen = new Pen(oRaster.DrawColor.Value))
            {
                g.Clear(oRaster.BackgroundColor.Value);
                foreach (double[] l in lLines)
                {
                    // The drawing's y axis points up.
                    g.DrawLine(oPen, (float)(l[0] - nMinX) * nScale, nHeight - (float)(l[1] - nMinY) * nScale, (float)(l[2] - nMinX) * nScale, nHeight - (float)(l[3] - nMinY) * nScale);
                }
            }
            savePicture(sPath, nWidth, nHeight);
        }
    }
}
