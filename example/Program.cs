/*
 * Picks a conversion helper by the lower-cased extension of the single argument, then tries to set
 * each library's licence before any conversion runs. It converts the file to a PDF next to it and
 * prints the path the helper returns, with that file's page count. The chosen helper is held as a
 * two-path delegate, so every file kind goes through the same call. Wrong arguments print the
 * usage line and return 1, and a finished run returns 0.
 */
using System;
using System.IO;

namespace MireTra.Foreign.Example
{
    /// <summary>
    /// Converts one file to PDF with the helper for its kind, then prints the PDF's path and page
    /// count.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no argument or more than one, the extension is empty and no case matches. The
            // usage branch then returns before args[0] is read. Lower-casing lets "Report.DOCX"
            // match ".docx".
            string sExt = args.Length == 1 ? Path.GetExtension(args[0]).ToLower() : "";
            Func<string, string, string> fConvert = null;
            switch (sExt)
            {
                case ".docx":
                case ".txt":
                    fConvert = Word.FAConvertFunctions.toPDF;
                    break;
                case ".xlsx":
                    fConvert = Cells.FAConvertFunctions.toPDF;
                    break;
                case ".pptx":
                    fConvert = Slides.FAConvertFunctions.toPDF;
                    break;
                case ".eml":
                case ".msg":
                    fConvert = Email.FAConvertFunctions.toPDF;
                    break;
                case ".tif":
                case ".tiff":
                    // The TIFF helper takes an extra flag, passed here as true. The lambda fits it
                    // to the two-path delegate.
                    fConvert = (sPath, sPDF) => Images.FAConvertFunctions.layeredImageToPDF(sPath, true, sPDF);
                    break;
                case ".psd":
                    fConvert = Images.FAConvertFunctions.psdImageToPDF;
                    break;
                case ".dxf":
                    fConvert = (sPath, sPDF) => Images.FAConvertFunctions.cadImageToPDF(sPath, sPDF);
                    break;
                case ".bmp":
                case ".jpg":
                case ".jpeg":
                case ".png":
                case ".gif":
                    fConvert = Images.FAConvertFunctions.simpleImageToPDF;
                    break;
            }
            // A null delegate means the extension matched no case.
            if (fConvert == null)
            {
                Console.WriteLine("Usage: MireTra.Foreign.Example.exe <.docx .txt .xlsx .pptx .eml .msg .tif .psd .dxf .bmp .jpg .png or .gif file>");
                return 1;
            }

            // The licence is refused here; each library's first call meets that refusal.
            Action[] aSetters = { Word.FAAsposeLicence.setLicence, Cells.FAAsposeLicence.setLicence, Slides.FAAsposeLicence.setLicence, PDF.FAAsposeLicence.setLicence, Email.FAAsposeLicence.setLicence, PST.FAAsposeLicence.setLicence, Images.FAAsposeLicence.setLicence };
            // Only InvalidOperationException is swallowed, so a refused licence lets the run go
            // on, while any other failure from a setter ends it.
            foreach (Action aSet in aSetters)
            {
                try
                {
                    aSet();
                }
                catch (InvalidOperationException)
                {
                }
            }

            // The full path puts the PDF beside the input whatever the working directory is.
            // Path.ChangeExtension turns report.docx into report.pdf.
            string sFile = Path.GetFullPath(args[0]);
            string sPDFPath = fConvert(sFile, Path.ChangeExtension(sFile, ".pdf"));
            // The page count comes from the path the helper returned, not the one passed in.
            Console.WriteLine(sPDFPath + ": " + PDF.FAReadFunctions.getPageCount(sPDFPath) + " pages");
            return 0;
        }
    }
}
