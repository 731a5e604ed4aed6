/*
 * Builds a small folder tree of .msg files, runs extractTo on it, and checks the mirrored output.
 * Messages are named by delivery time, a name clash gets a numeric suffix, attachment text is
 * saved beside its message, and the saved outer message has no attachments left.
 */
using System.IO;
using MireTra.Foreign.PST;
using Xunit;

public class PstTests : Start
{
    [Fact]
    public void extractToMirrorsTheFoldersAndNamesMessagesByDeliveryTime()
    {
        string sBox = Path.Combine(Path.GetDirectoryName(copy("inner.msg")), "Mailbox");
        Directory.CreateDirectory(Path.Combine(sBox, "Inbox", "Sub"));
        File.Copy(copy("inner.msg"), Path.Combine(sBox, "Inbox", "a.msg"));
        File.Copy(copy("inner.msg"), Path.Combine(sBox, "Inbox", "b.msg"));
        File.Copy(copy("outer.msg"), Path.Combine(sBox, "Inbox", "Sub", "c.msg"));
        string sOut = Path.Combine(Path.GetDirectoryName(sBox), "out");
        FAReadFunctions.extractTo(sBox, sOut);

        string sInbox = Path.Combine(sOut, "Mailbox", "Inbox");
        Assert.True(File.Exists(Path.Combine(sInbox, "2020_01_05_09_03_07_0042.msg")));
        // a.msg and b.msg are the same message, so the second gets 001 appended to the same
        // timestamp name.
        Assert.True(File.Exists(Path.Combine(sInbox, "2020_01_05_09_03_07_0042001.msg")));
        Assert.Equal("inner note", File.ReadAllText(Path.Combine(sInbox, "2020_01_05_09_03_07_0042_01.txt")));
        string sSub = Path.Combine(sInbox, "Sub");
        Assert.Equal("outer report", File.ReadAllText(Path.Combine(sSub, "2020_01_06_09_03_07_0042_01.txt")));
        Assert.Empty(Aspose.Email.Outlook.MapiMessage.FromFile(Path.Combine(sSub, "2020_01_06_09_03_07_0042.msg")).Attachments);
    }
}
