// Stand-in renderer shared by every Aspose stand-in: pages of placed text and images, written to
// PDF with PdfPig and printed with System.Drawing.Printing. It draws nothing else: no styles,
// tables, shapes, colours or fonts other than DejaVu Sans.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;

namespace Aspose.Rendering
{
    /// <summary>
    /// Text at a baseline position, or an image in a rectangle; points, from the top-left corner.
    /// </summary>
    internal class PageItem
    {
        public float X, Y, W, H, Size;
        public string Text;
        public Image Image;
        public byte[] Jpeg;
    }

    internal class Page
    {
        public float Width, Height;
        public List<PageItem> Items = new List<PageItem>();

        public Page(float nWidth, float nHeight)
        {
            Width = nWidth;
            Height = nHeight;
        }

        public void addText(string sText, float nX, float nY, float nSize = Renderer.FontSize)
        {
            Items.Add(new PageItem { Text = sText, X = nX, Y = nY, Size = nSize });
        }

        /// <summary>
        /// Places a copy of the image's active frame, or the JPEG's own bytes when given.
        /// </summary>
        public void addImage(Image oImage, float nX, float nY, float nW, float nH, byte[] aJpeg = null)
        {
            Items.Add(new PageItem { Image = new Bitmap(oImage), Jpeg = aJpeg, X = nX, Y = nY, W = nW, H = nH });
        }
    }

    internal static class Renderer
    {
        public const float FontSize = 11, LineHeight = 14, Margin = 72;
        public const string FontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

        /// <summary>
        /// Lays lines out on pages of the given size: word wrap by character count, fixed line
        /// height. No lines give no page.
        /// </summary>
        public static List<Page> layout(IEnumerable<string> lLines, float nWidth, float nHeight, float nLeft = Margin, float nTop = Margin, float nRight = Margin, float nBottom = Margin)
        {
            List<Page> lPages = new List<Page>();
            int nChars = Math.Max(1, (int)((nWidth - nLeft - nRight) / (FontSize * 0.55f)));
            Page oPage = null;
            float nY = 0;
            foreach (string sLine in lLines)
            {
                foreach (string sPart in wrap(sLine, nChars))
                {
                    if (oPage == null || nY + LineHeight > nHeight - nBottom)
                    {
                        oPage = new Page(nWidth, nHeight);
                        lPages.Add(oPage);
                        nY = nTop;
                    }
                    nY += LineHeight;
                    oPage.addText(sPart, nLeft, nY);
                }
            }
            return lPages;
        }

        private static List<string> wrap(string sLine, int nChars)
        {
            List<string> lParts = new List<string>();
            string sRest = clean(sLine).TrimEnd();
            while (sRest.Length > nChars)
            {
                int nCut = sRest.LastIndexOf(' ', nChars);
                if (nCut <= 0)
                {
                    nCut = nChars;
                }
                lParts.Add(sRest.Substring(0, nCut));
                sRest = sRest.Substring(nCut).TrimStart();
            }
            lParts.Add(sRest);
            return lParts;
        }

        private static string clean(string s)
        {
            s = s.Replace("\t", "    ");
            char[] aChars = s.ToCharArray();
            for (int i = 0; i < aChars.Length; i++)
            {
                if (char.IsControl(aChars[i]) || char.IsSurrogate(aChars[i]))
                {
                    aChars[i] = ' ';
                }
            }
            return new string(aChars);
        }

        public static void savePdf(IList<Page> lPages, string sPath)
        {
            using (PdfDocumentBuilder oBuilder = new PdfDocumentBuilder())
            {
                PdfDocumentBuilder.AddedFont oFont = oBuilder.AddTrueTypeFont(File.ReadAllBytes(FontFile));
                foreach (Page oPage in lPages)
                {
                    PdfPageBuilder oOut = oBuilder.AddPage(oPage.Width, oPage.Height);
                    foreach (PageItem oItem in oPage.Items)
                    {
                        if (oItem.Text != null)
                        {
                            if (oItem.Text.Trim().Length > 0)
                            {
                                oOut.AddText(oItem.Text, oItem.Size, new PdfPoint(oItem.X, oPage.Height - oItem.Y), oFont);
                            }
                            continue;
                        }
                        PdfRectangle oRect = new PdfRectangle(oItem.X, oPage.Height - oItem.Y - oItem.H, oItem.X + oItem.W, oPage.Height - oItem.Y);
                        if (oItem.Jpeg != null)
                        {
                            oOut.AddJpeg(oItem.Jpeg, oRect);
                        }
                        else
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                oItem.Image.Save(ms, ImageFormat.Png);
                                oOut.AddPng(ms.ToArray(), oRect);
                            }
                        }
                    }
                }
                File.WriteAllBytes(sPath, oBuilder.Build());
            }
        }

        /// <summary>
        /// Prints the pages as one job named sJobName; bFit scales each page to the printable area.
        /// </summary>
        public static void print(IList<Page> lPages, PrinterSettings ps, string sJobName, PageSettings pgs = null, bool bFit = false, QueryPageSettingsEventHandler oQuery = null)
        {
            int nPage = 0;
            using (PrintDocument pd = new PrintDocument())
            {
                pd.PrintController = new StandardPrintController();
                pd.DocumentName = sJobName;
                if (ps.PrintToFile && Path.DirectorySeparatorChar == '/')
                {
                    // The file is written by native code, which MONO_IOMAP does not reach.
                    ps.PrintFileName = ps.PrintFileName.Replace('\\', '/');
                }
                pd.PrinterSettings = ps;
                if (pgs != null)
                {
                    pd.DefaultPageSettings = pgs;
                }
                if (oQuery != null)
                {
                    pd.QueryPageSettings += oQuery;
                }
                pd.PrintPage += (sender, e) =>
                {
                    if (nPage == 0)
                    {
                        keepJobName(sJobName);
                    }
                    Graphics g = e.Graphics;
                    g.PageUnit = GraphicsUnit.Point;
                    if (nPage < lPages.Count)
                    {
                        RectangleF oArea = e.PageSettings.PrintableArea;
                        drawPage(g, lPages[nPage], !bFit ? RectangleF.Empty : oArea.IsEmpty ? e.PageBounds : oArea);
                    }
                    nPage++;
                    e.HasMorePages = nPage < lPages.Count;
                };
                pd.Print();
            }
        }

        private static void drawPage(Graphics g, Page oPage, RectangleF oArea)
        {
            if (!oArea.IsEmpty)
            {
                // Hundredths of an inch; Mono gives no printable area, so the paper stands for it.
                float nScale = Math.Min(oArea.Width * 0.72f / oPage.Width, oArea.Height * 0.72f / oPage.Height);
                g.TranslateTransform(oArea.X * 0.72f, oArea.Y * 0.72f);
                g.ScaleTransform(nScale, nScale);
            }
            foreach (PageItem oItem in oPage.Items)
            {
                if (oItem.Text != null)
                {
                    using (Font oFont = new Font("DejaVu Sans", oItem.Size, GraphicsUnit.World))
                    {
                        g.DrawString(oItem.Text, oFont, Brushes.Black, oItem.X, oItem.Y - oItem.Size);
                    }
                }
                else
                {
                    g.DrawImage(oItem.Image, oItem.X, oItem.Y, oItem.W, oItem.H);
                }
            }
        }

        /// <summary>
        /// Mono's Unix printing keeps the job name in a copy of its document record, so CUPS would
        /// get "Untitled"; this writes the name into the stored record itself.
        /// </summary>
        private static void keepJobName(string sJobName)
        {
            Type tServices = typeof(PrintDocument).Assembly.GetType("System.Drawing.Printing.PrintingServicesUnix");
            FieldInfo fInfo = tServices?.GetField("doc_info", BindingFlags.Static | BindingFlags.NonPublic);
            Hashtable hDocs = fInfo?.GetValue(null) as Hashtable;
            if (hDocs == null)
            {
                return;
            }
            foreach (object oDoc in hDocs.Values)
            {
                oDoc.GetType().GetField("title", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.SetValue(oDoc, sJobName);
            }
        }
    }
}
