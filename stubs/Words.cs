// Stand-in for Aspose.Words: reads .docx (Open XML), text and MHTML (MimeKit) into sections of
// paragraphs and images, then saves, prints or counts their pages through the stand-in renderer.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Rendering;
using Aspose.Words.Drawing;
using Aspose.Words.Saving;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Words
{
    public enum LoadFormat
    {
        Auto,
        Text,
        Mhtml
    }

    public enum SaveFormat
    {
        /// <summary>
        /// Only PostScript here, whereas Aspose.Words' SaveFormat has many members, such as Pdf and
        /// Docx.
        /// </summary>
        Ps
    }

    public enum BreakType
    {
        SectionBreakNewPage
    }

    public class LoadOptions
    {
        public LoadFormat LoadFormat { get; set; }
        public Encoding Encoding { get; set; }
    }

    public class PageSetup
    {
        public double PageWidth { get; set; } = 612;
        public double PageHeight { get; set; } = 792;
    }

    public static class ConvertUtil
    {
        public static double PixelToPoint(double nPixels, double nResolution)
        {
            return nPixels * 72 / nResolution;
        }
    }

    internal class Section
    {
        public PageSetup Setup = new PageSetup();
        public List<string> Paragraphs = new List<string>();
        public Page Images = new Page(0, 0);
    }

    public class Document
    {
        internal List<Section> Sections = new List<Section> { new Section() };

        public Document()
        {
        }

        public Document(string sPath) : this(sPath, new LoadOptions())
        {
        }

        public Document(string sPath, LoadOptions lO)
        {
            using (FileStream fs = File.OpenRead(sPath))
            {
                load(fs, lO);
            }
        }

        public Document(Stream s, LoadOptions lO)
        {
            load(s, lO);
        }

        private void load(Stream s, LoadOptions lO)
        {
            MemoryStream ms = new MemoryStream();
            if (s.CanSeek)
            {
                s.Position = 0;
            }
            s.CopyTo(ms);
            byte[] aData = ms.ToArray();
            List<string> lParagraphs = Sections[0].Paragraphs;
            LoadFormat eFormat = lO.LoadFormat;
            if (eFormat == LoadFormat.Auto)
            {
                if (aData.Length > 3 && aData[0] == 'P' && aData[1] == 'K' && aData[2] == 3 && aData[3] == 4)
                {
                    using (WordprocessingDocument oDocx = WordprocessingDocument.Open(new MemoryStream(aData), false))
                    {
                        foreach (DocumentFormat.OpenXml.Wordprocessing.Paragraph p in oDocx.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>())
                        {
                            lParagraphs.Add(p.InnerText);
                        }
                    }
                    return;
                }
                if (Array.IndexOf(aData, (byte)0) >= 0)
                {
                    // Binary files other than .docx, such as .doc, are refused here, whereas
                    // Aspose.Words reads them.
                    throw new NotSupportedException("Only .docx, text and MHTML documents are read.");
                }
                string sHead = Encoding.ASCII.GetString(aData, 0, Math.Min(aData.Length, 4096));
                eFormat = Regex.IsMatch(sHead, "^MIME-Version:", RegexOptions.Multiline | RegexOptions.IgnoreCase) ? LoadFormat.Mhtml : LoadFormat.Text;
            }
            string sText;
            if (eFormat == LoadFormat.Mhtml)
            {
                MimeKit.MimeMessage oMessage = MimeKit.MimeMessage.Load(new MemoryStream(aData));
                sText = oMessage.HtmlBody == null ? oMessage.TextBody ?? "" : htmlToText(oMessage.HtmlBody);
            }
            else
            {
                sText = (lO.Encoding ?? Encoding.UTF8).GetString(aData).TrimStart('\uFEFF');
            }
            lParagraphs.AddRange(sText.Replace("\r\n", "\n").Split('\n', '\r'));
        }

        /// <summary>
        /// Block tags become line breaks, other tags are dropped and entities decoded.
        /// </summary>
        internal static string htmlToText(string sHtml)
        {
            RegexOptions eOptions = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            sHtml = Regex.Replace(sHtml, "<(script|style|head)\\b.*?</\\1\\s*>", "", eOptions);
            sHtml = Regex.Replace(sHtml, "\\s+", " ");
            sHtml = Regex.Replace(sHtml, "<(br|/?(p|div|tr|li|h[1-6]|table|ul|ol|pre|blockquote))\\b[^>]*>", "\n", eOptions);
            sHtml = Regex.Replace(sHtml, "<[^>]*>", "");
            return string.Join("\n", sHtml.Split('\n').Select(s => WebUtility.HtmlDecode(s).Trim()).Where(s => s.Length > 0));
        }

        internal List<Page> pages()
        {
            List<Page> lPages = new List<Page>();
            foreach (Section oSection in Sections)
            {
                float nWidth = (float)oSection.Setup.PageWidth;
                float nHeight = (float)oSection.Setup.PageHeight;
                List<Page> lSection = Renderer.layout(oSection.Paragraphs, nWidth, nHeight);
                if (lSection.Count == 0)
                {
                    lSection.Add(new Page(nWidth, nHeight));
                }
                lSection[0].Items.InsertRange(0, oSection.Images.Items);
                lPages.AddRange(lSection);
            }
            return lPages;
        }

        public int PageCount
        {
            get { return pages().Count; }
        }

        /// <summary>
        /// Always writes PDF, whatever the extension, whereas Aspose.Words picks the format from
        /// the extension.
        /// </summary>
        public void Save(string sPath)
        {
            Renderer.savePdf(pages(), sPath);
        }

        /// <summary>
        /// The options are ignored here, unlike Aspose.Words, which applies them.
        /// </summary>
        public void Save(string sPath, PdfSaveOptions pdfSO)
        {
            Save(sPath);
        }

        /// <summary>
        /// PostScript is written by printing to the file through the default printer.
        /// </summary>
        public void Save(string sPath, SaveFormat eFormat)
        {
            // eFormat is ignored here, and the output goes through a printer, whereas Aspose.Words
            // writes PostScript itself.
            PrinterSettings ps = new PrinterSettings();
            ps.PrintToFile = true;
            ps.PrintFileName = Path.GetFullPath(sPath);
            Renderer.print(pages(), ps, Path.GetFileNameWithoutExtension(sPath));
        }

        public void Print(PrinterSettings ps, string sDocumentName)
        {
            Renderer.print(pages(), ps, sDocumentName);
        }
    }

    public class DocumentBuilder
    {
        private Document oDoc;

        public DocumentBuilder(Document doc)
        {
            oDoc = doc;
        }

        private Section current
        {
            get { return oDoc.Sections[oDoc.Sections.Count - 1]; }
        }

        public PageSetup PageSetup
        {
            get { return current.Setup; }
        }

        /// <summary>
        /// A new section keeps the page size of the one before it.
        /// </summary>
        public void InsertBreak(BreakType eType)
        {
            Section oSection = new Section();
            oSection.Setup.PageWidth = PageSetup.PageWidth;
            oSection.Setup.PageHeight = PageSetup.PageHeight;
            oDoc.Sections.Add(oSection);
        }

        public void InsertImage(System.Drawing.Image image, RelativeHorizontalPosition eHorizontal, double nLeft, RelativeVerticalPosition eVertical, double nTop, double nWidth, double nHeight, WrapType eWrap)
        {
            // The position kinds and the wrap type are ignored: the image goes at nLeft, nTop from
            // the top-left of the section's first page.
            current.Images.addImage(image, (float)nLeft, (float)nTop, (float)nWidth, (float)nHeight);
        }
    }
}

namespace Aspose.Words.Drawing
{
    public enum RelativeHorizontalPosition
    {
        Page
    }

    public enum RelativeVerticalPosition
    {
        Page
    }

    public enum WrapType
    {
        Square
    }
}

namespace Aspose.Words.Saving
{
    public class PdfSaveOptions
    {
    }
}
