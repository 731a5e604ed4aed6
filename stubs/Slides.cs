// Stand-in for Aspose.Slides: reads .pptx presentations with Open XML, a page of text per slide,
// saved or printed through the stand-in renderer.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace Aspose.Slides
{
    public class Presentation
    {
        public Presentation(string sPath) { throw new NotImplementedException(); }
        public List<string> Slides { get; }
        public void Save(string sPath, Aspose.Slides.Export.SaveFormat eFormat) { throw new NotImplementedException(); }
        public void Print(PrinterSettings ps) { throw new NotImplementedException(); }
        public void Print(PrinterSettings ps, string sName) { throw new NotImplementedException(); }
    }
}

namespace Aspose.Slides.Export
{
    public enum SaveFormat { Pdf }
}
