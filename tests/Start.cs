using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UglyToad.PdfPig;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The shared start-up step: meets each licence class's refusal before any test runs, and
/// records whether the first call threw and the second did not.
/// </summary>
public abstract class Start
{
    public static readonly Dictionary<string, bool[]> Refusals = new Dictionary<string, bool[]>();

    static Start()
    {
        Action[] aSetters =
        {
            MireTra.Foreign.Word.FAAsposeLicence.setLicence, MireTra.Foreign.Cells.FAAsposeLicence.setLicence,
            MireTra.Foreign.Slides.FAAsposeLicence.setLicence, MireTra.Foreign.PDF.FAAsposeLicence.setLicence,
            MireTra.Foreign.Email.FAAsposeLicence.setLicence, MireTra.Foreign.Images.FAAsposeLicence.setLicence,
            MireTra.Foreign.PST.FAAsposeLicence.setLicence
        };
        foreach (Action aSet in aSetters)
        {
            Refusals[aSet.Method.DeclaringType.FullName] = new[] { throws(aSet), throws(aSet) };
        }
    }

    private static bool throws(Action a)
    {
        try
        {
            a();
            return false;
        }
        catch (InvalidOperationException)
        {
            return true;
        }
    }

    /// <summary>
    /// Copies a file of tests/data into a new folder, since the helpers write beside their input.
    /// </summary>
    protected static string copy(string sName)
    {
        string sDir = Path.Combine(Path.GetTempPath(), "fa_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(sDir);
        string sPath = Path.Combine(sDir, sName);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", sName), sPath);
        return sPath;
    }

    protected static string[] pdfPages(string sPath)
    {
        using (PdfDocument oDoc = PdfDocument.Open(sPath))
        {
            return oDoc.GetPages().Select(p => string.Join(" ", p.GetWords().Select(w => w.Text))).ToArray();
        }
    }

    /// <summary>
    /// Waits for the printer stand-in (cups-pdf) to write the job of that name to ~/PDF, and
    /// returns its file, or null.
    /// </summary>
    protected static string printed(string sJobName)
    {
        string sDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
        for (int i = 0; i < 60; i++)
        {
            string sFile = Directory.Exists(sDir) ? Directory.GetFiles(sDir, sJobName + "*.pdf").FirstOrDefault() : null;
            if (sFile != null)
            {
                Thread.Sleep(500);
                return sFile;
            }
            Thread.Sleep(500);
        }
        return null;
    }

    protected static string jobName(string sPrefix)
    {
        return sPrefix + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);
    }
}
