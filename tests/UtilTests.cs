/*
 * Tests the Util path and file helpers: unique names counted from 001, sanitising of drive colons
 * and bad characters, parent folder creation, and size lookup and deletion on present and missing
 * files.
 */
using System.IO;
using MireTra.Foreign;
using Xunit;

public class UtilTests : Start
{
    [Fact]
    public void getUniqueNameCountsFromTheFirstPathWithTheNewExtension()
    {
        string sPath = copy("plain.eml");
        string sDir = Path.GetDirectoryName(sPath);
        // The expected unique name is joined with a backslash, so the expected values mix
        // separators.
        Assert.Equal(sDir + "\\plain001.pdf", Util.getUniqueName(sPath, "pdf"));
        File.WriteAllText(sDir + "/plain001.eml", "");
        Assert.Equal(sDir + "\\plain002.eml", Util.getUniqueName(sPath));
        // A path that does not yet exist comes back unchanged.
        Assert.Equal(sDir + "/free.eml", Util.getUniqueName(sDir + "/free.eml"));
    }

    [Fact]
    public void fileHelpersMakeNamesSafeCreateParentsMeasureAndDelete()
    {
        Assert.Equal("C_\\a_b_c", Util.makeFileSystemSafe("C:\\a:b\0c"));
        string sPath = copy("plain.eml");
        string sNew = Path.Combine(Path.GetDirectoryName(sPath), "sub", "file.txt");
        Util.createSubDirectoryInPath(sNew);
        Assert.True(Directory.Exists(Path.GetDirectoryName(sNew)));
        Assert.False(Directory.Exists(sNew));
        Assert.Equal(new FileInfo(sPath).Length, Util.getMemSize(sPath));
        Assert.True(Util.deleteFile(sPath));
        // A missing file reports a size of 0, and deleting it again returns false.
        Assert.Equal(0, Util.getMemSize(sPath));
        Assert.False(Util.deleteFile(sPath));
    }
}
