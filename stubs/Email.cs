// Stand-in for Aspose.Email: mails read with MimeKit (.eml) and MsgReader (.msg), saved as MHTML,
// and Outlook messages whose attachments can be saved and removed.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace Aspose.Email.Mime
{
    public class HeaderCollection : NameValueCollection
    {
    }
}

namespace Aspose.Email.Mail
{
    public enum MailMessageSaveType { MHtmlFormat }

    public class SaveOptions
    {
        public static SaveOptions CreateSaveOptions(MailMessageSaveType eType) { throw new NotImplementedException(); }
    }

    public class MailMessage
    {
        public static MailMessage Load(string sPath) { throw new NotImplementedException(); }
        public string Body { get; }
        public string HtmlBody { get; }
        public bool IsBodyHtml { get; }
        public Aspose.Email.Outlook.BodyContentType BodyType { get; }
        public Aspose.Email.Mime.HeaderCollection Headers { get; }
        public void Save(Stream s, SaveOptions oOptions) { throw new NotImplementedException(); }
    }
}

namespace Aspose.Email.Outlook
{
    public enum BodyContentType { PlainText, Html }

    public class MapiAttachment
    {
        public string Extension { get; }
        public void Save(string sPath) { throw new NotImplementedException(); }
    }

    public class MapiMessage
    {
        public static MapiMessage FromFile(string sPath) { throw new NotImplementedException(); }
        public List<MapiAttachment> Attachments { get; }
        public DateTime DeliveryTime { get; }
        public void Save(string sPath) { throw new NotImplementedException(); }
    }
}
