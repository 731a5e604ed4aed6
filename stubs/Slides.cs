// Stand-in for Aspose.Slides: reads .pptx presentations with Open XML, a page per slide with a
// text line per paragraph, saved or printed through the stand-in renderer.
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using Aspose.Rendering;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Slides
{
    public class Presentation : System.IDisposable
    {
        private float nWidth, nHeight;
        private string sName;

        public Presentation(string sPath)
        {
            sName = Path.GetFileNameWithoutExtension(sPath);
            using (PresentationDocument oDoc = PresentationDocument.Open(new MemoryStream(File.ReadAllBytes(sPath)), false))
            {
                PresentationPart oPart = oDoc.PresentationPart;
                DocumentFormat.OpenXml.Presentation.Presentation oPresentation = oPart.Presentation;
                // EMU: 12,700 to the point.
                nWidth = oPresentation.SlideSize.Cx / 12700f;
                nHeight = oPresentation.SlideSize.Cy / 12700f;
                foreach (DocumentFormat.OpenXml.Presentation.SlideId oId in oPresentation.SlideIdList.Elements<DocumentFormat.OpenXml.Presentation.SlideId>())
                {
                    SlidePart oSlide = (SlidePart)oPart.GetPartById(oId.RelationshipId);
                    Slides.Add(oSlide.Slide.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>().Select(p => string.Concat(p.Descendants<DocumentFormat.OpenXml.Drawing.Text>().Select(t => t.Text))).ToList());
                }
            }
        }

        /// <summary>
        /// Each slide's text, a line per paragraph.
        /// </summary>
        public List<List<string>> Slides { get; } = new List<List<string>>();

        /// <summary>
        /// A page per slide; text that overflows the slide is not shown.
        /// </summary>
        private List<Page> pages()
        {
            return Slides.Select(l => Renderer.layout(l, nWidth, nHeight).FirstOrDefault() ?? new Page(nWidth, nHeight)).ToList();
        }

        public void Save(string sPath, Aspose.Slides.Export.SaveFormat eFormat)
        {
            Renderer.savePdf(pages(), sPath);
        }

        public void Print(PrinterSettings ps)
        {
            Print(ps, sName);
        }

        public void Print(PrinterSettings ps, string sName)
        {
            Renderer.print(pages(), ps, sName);
        }

        /// <summary>
        /// The file was read whole and closed on loading; nothing is held.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace Aspose.Slides.Export
{
    public enum SaveFormat
    {
        Pdf
    }
}
