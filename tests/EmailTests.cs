/*
 * Each test runs a mail function on the plain.eml, html.eml or outer.msg fixtures and checks the
 * PDF text of the converted mail, the job that printing sends, the attachment files written beside
 * a message, or the body and header strings read from it.
 */
using System.IO;
using MireTra.Foreign;
using MireTra.Foreign.Email;
using Xunit;

public class EmailTests : Start
{
    [Fact]
    public void toPDFShowsTheHeaderFieldsAndTheEscapedBody()
    {
        string sPDF = FAConvertFunctions.toPDF(copy("plain.eml"));
        // With no output path given, the PDF name is the whole mail file name with .pdf appended.
        Assert.EndsWith("plain.eml.pdf", sPDF);
        // The header fields come before the body, and the body's < and & come out as plain
        // characters in the page text.
        Assert.EndsWith("Subject: Plain news Date: Tue, 5 Jan 2021 10:00:00 +0000 Hello Bob, prices < 5 & rising.", pdfPages(sPDF)[0]);
        string sMsg = copy("outer.msg");
        string sPage = pdfPages(FAConvertFunctions.toPDF(sMsg, sMsg + ".pdf"))[0];
        Assert.Contains("Subject: Outer Date:", sPage);
        Assert.EndsWith("Outer body", sPage);
    }

    [Fact]
    public void printSendsTheMailAndRemovesTheTemporaryPDF()
    {
        string sMail = copy("html.eml");
        Util.FAPrinterSettings ps = new Util.FAPrinterSettings();
        ps.document_spooler_name = jobName("mail");
        FAPrintFunctions.print(sMail, ps);
        Assert.Contains("Hello Bob, see the chart.", pdfPages(printed(ps.document_spooler_name))[0]);
        // Only the mail itself is left in its folder, so the PDF made for printing was deleted
        // after the job was sent.
        Assert.Single(Directory.GetFiles(Path.GetDirectoryName(sMail)));
    }

    [Fact]
    public void extractMailNumbersAttachmentsAndUnpacksAttachedMessages()
    {
        string sMsg = copy("outer.msg");
        string sDir = Path.GetDirectoryName(sMsg);
        FAReadFunctions.extractMail(sMsg, false);
        // Attachments are numbered in order after the message's base name: outer_01 is a text
        // file, and the attached message becomes outer_02.msg.
        Assert.Equal("outer report", File.ReadAllText(Path.Combine(sDir, "outer_01.txt")));
        // The attached message is unpacked in turn, its attachment taking the nested name
        // outer_02_01; the saved outer_02.msg then has no attachments, even though false was
        // passed.
        Assert.Equal("inner note", File.ReadAllText(Path.Combine(sDir, "outer_02_01.txt")));
        Assert.Empty(attachmentsOf(Path.Combine(sDir, "outer_02.msg")));
        // With false, the outer message keeps both of its attachments.
        Assert.Equal(2, attachmentsOf(sMsg).Count);

        // With true, the attachments are removed from the message itself, while its body stays as
        // it was.
        FAReadFunctions.extractMail(sMsg, true);
        Assert.Empty(attachmentsOf(sMsg));
        Assert.Equal("Outer body", FAReadFunctions.getMailBody(sMsg).Trim());
    }

    private static System.Collections.Generic.List<Aspose.Email.Outlook.MapiAttachment> attachmentsOf(string sPath)
    {
        return Aspose.Email.Outlook.MapiMessage.FromFile(sPath).Attachments;
    }

    [Fact]
    public void getMailBodyGivesTheTextOrTheHtml()
    {
        // A plain mail gives its text body as is, with line breaks, and an HTML mail gives its raw
        // HTML rather than text.
        Assert.Equal("Hello Bob,\nprices < 5 & rising.\n", FAReadFunctions.getMailBody(copy("plain.eml")));
        Assert.Equal("<p>Hello <b>Bob</b>,</p><p>see the chart.</p>\n", FAReadFunctions.getMailBody(copy("html.eml")));
    }

    [Fact]
    public void getMailHeadersGivesAnEntryPerValue()
    {
        string[] aHeaders = FAReadFunctions.getMailHeaders(copy("plain.eml"), false);
        Assert.Contains("Received=from relay1", aHeaders);
        Assert.Contains("Received=from relay2", aHeaders);
        Assert.Contains("Subject=Plain news", aHeaders);
        // Headers come as Name=Value strings, a repeated header such as Received giving one entry
        // per value; for outer.msg exactly these two entries, in this order.
        Assert.Equal(new[] { "Received=from a", "X-Mailer=Kit" }, FAReadFunctions.getMailHeaders(copy("outer.msg"), false));
    }
}
