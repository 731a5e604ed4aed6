/*
 * File-system helpers shared by the converters and printers: directory creation, name cleaning,
 * file size, unique output names and deletion that does not throw. It also holds a
 * printer-settings subclass that carries extra options, which the print and convert code reads
 * after exact type tests.
 */
using System.Drawing.Printing;
using System.IO;

namespace MireTra.Foreign
{
    public static class Util
    {
        public static void createSubDirectoryInPath(string sPath)
        {
            // Only the directory part is used, so a file path or a prefix such as dir\a_ creates
            // dir, while dir\sub\ creates dir\sub itself.
            string sDir = Path.GetDirectoryName(sPath);
            DirectoryInfo dInfo = new DirectoryInfo(sDir + "\\");
            if (!dInfo.Exists)
            {
                dInfo.Create();
            }
        }

        public static string makeFileSystemSafe(string s)
        {
            foreach (char c in Path.GetInvalidPathChars())
            {
                s = s.Replace(c, '_');
            }
            // Colons are replaced as well, so Re: Notes becomes Re_ Notes.
            return s.Replace(':', '_');
        }

        public static long getMemSize(string sPath)
        {
            FileInfo fi = new FileInfo(sPath);
            if (fi.Exists)
            {
                return fi.Length;
            }
            // A missing file counts as 0 bytes.
            return 0;
        }

        public static string getUniqueName(string sPath, string sNewExtention ="")
        {
            int nIter = 1;
            string sCurrFile = sPath;
            // The name changes only while the current path exists; for a.xlsx with .pdf, the
            // existing source gives a001.pdf, then a002.pdf while that exists. A path that does
            // not exist is returned unchanged.
            while (File.Exists(sPath))
            {
                string sDir = Path.GetDirectoryName(sCurrFile);
                string sName = Path.GetFileNameWithoutExtension(sCurrFile);
                string sExt = sNewExtention;
                if (sExt == "")
                {
                    sExt = Path.GetExtension(sCurrFile);
                }
                else if (!sExt.StartsWith("."))
                {
                    sExt = "." + sExt;
                }
                sPath = sDir + "\\" + sName + nIter.ToString("D3") + sExt;
                nIter++;
            }
            return sPath;
        }

        public static bool deleteFile(string sPath)
        {
            FileInfo f = new FileInfo(sPath);
            bool bReturn = false;
            if (f.Exists)
            {
                try
                {
                    // Set the attributes of the file to normal in case it's read-only.
                    f.Attributes = FileAttributes.Normal;
                    // Any failure to delete is swallowed and reported as false.
                    f.Delete();

                    bReturn = true;
                }
                catch
                {
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Options read by the print and convert code; an empty string or zero means the CAD
        /// converter keeps its default or uses the image's size.
        /// </summary>
        public class FAPrinterSettings : System.Drawing.Printing.PrinterSettings
        {
            public bool slides_print_comments = false;
            public bool pdf_autoscale = false;
            public int x_pixels = 0;
            public int y_pixels = 0;
            public bool pdf_set_margins_0 = true;
            public string document_spooler_name = "";
            public string pen_color = "";
            public string background_color = "";
        }
    }
}
