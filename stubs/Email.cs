// Stand-in for Aspose.Email: mails read with MimeKit (.eml) or MsgReader (.msg) and saved as MHTML,
// and Outlook messages whose attachments can be saved and removed.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Aspose.Email.Outlook;
using MimeKit;
using MsgReader.Outlook;

namespace Aspose.Email.Mime
{
    public class HeaderCollection : NameValueCollection
    {
    }
}

namespace Aspose.Email.Mail
{
    public enum MailMessageSaveType
    {
        MHtmlFormat
    }

    public class SaveOptions
    {
        public static SaveOptions CreateSaveOptions(MailMessageSaveType eType)
        {
            return new SaveOptions();
        }
    }

    public class MailMessage
    {
        private string sFrom, sTo, sSubject, sDate;

        public string Body { get; private set; }
        public string HtmlBody { get; private set; }
        public Aspose.Email.Mime.HeaderCollection Headers { get; } = new Aspose.Email.Mime.HeaderCollection();

        public bool IsBodyHtml
        {
            get { return HtmlBody != null; }
        }

        public BodyContentType BodyType
        {
            get { return IsBodyHtml ? BodyContentType.Html : BodyContentType.PlainText; }
        }

        /// <summary>
        /// Reads an Outlook .msg (a compound file) or a MIME .eml; a .msg gives the transport
        /// headers it kept.
        /// </summary>
        public static MailMessage Load(string sPath)
        {
            byte[] aData = File.ReadAllBytes(sPath);
            MailMessage oMail = new MailMessage();
            HeaderList lHeaders;
            if (MapiMessage.isCompoundFile(aData))
            {
                using (Storage.Message oMsg = new Storage.Message(new MemoryStream(aData), FileAccess.Read, false))
                {
                    oMail.sFrom = oMsg.Sender?.DisplayName + " <" + oMsg.Sender?.Email + ">";
                    oMail.sTo = string.Join(", ", oMsg.Recipients.Select(r => r.DisplayName + " <" + r.Email + ">"));
                    oMail.sSubject = oMsg.Subject;
                    oMail.sDate = oMsg.SentOn?.ToString("R");
                    oMail.Body = oMsg.BodyText;
                    oMail.HtmlBody = oMsg.BodyHtml;
                    lHeaders = HeaderList.Load(new MemoryStream(Encoding.UTF8.GetBytes((oMsg.TransportMessageHeaders ?? "").Trim() + "\r\n\r\n")));
                }
            }
            else
            {
                MimeMessage oMime = MimeMessage.Load(new MemoryStream(aData));
                oMail.sFrom = oMime.From.ToString();
                oMail.sTo = oMime.To.ToString();
                oMail.sSubject = oMime.Subject;
                oMail.sDate = oMime.Headers[HeaderId.Date];
                oMail.Body = oMime.TextBody;
                oMail.HtmlBody = oMime.HtmlBody;
                lHeaders = oMime.Headers;
            }
            foreach (Header oHeader in lHeaders)
            {
                oMail.Headers.Add(oHeader.Field, oHeader.Value);
            }
            if (oMail.Body == null && oMail.HtmlBody != null)
            {
                oMail.Body = Aspose.Words.Document.htmlToText(oMail.HtmlBody);
            }
            return oMail;
        }

        /// <summary>
        /// Writes MHTML: one HTML part showing From, To, Subject, Date and the body.
        /// </summary>
        public void Save(Stream s, SaveOptions oOptions)
        {
            StringBuilder sb = new StringBuilder("<html><body>");
            foreach (string[] aField in new[] { new[] { "From", sFrom }, new[] { "To", sTo }, new[] { "Subject", sSubject }, new[] { "Date", sDate } })
            {
                sb.Append("<p><b>" + aField[0] + ":</b> " + WebUtility.HtmlEncode(aField[1] ?? "") + "</p>");
            }
            sb.Append("<hr>");
            sb.Append(HtmlBody ?? WebUtility.HtmlEncode(Body ?? "").Replace("\n", "<br>"));
            sb.Append("</body></html>");
            // Attachments and inline images are not carried into the output, unlike Aspose.Email's
            // MHTML, which embeds the message's linked resources.
            MimeMessage oOut = new MimeMessage();
            oOut.Subject = sSubject ?? "";
            oOut.Body = new Multipart("related") { new TextPart("html") { Text = sb.ToString() } };
            oOut.WriteTo(s);
        }
    }
}

namespace Aspose.Email.Outlook
{
    public enum BodyContentType
    {
        PlainText,
        Html
    }

    public class MapiAttachment
    {
        internal int Index;
        private object oAttachment;

        internal MapiAttachment(object oItem, int nIndex)
        {
            oAttachment = oItem;
            Index = nIndex;
        }

        /// <summary>
        /// From the file name; ".msg" for an attached message.
        /// </summary>
        public string Extension
        {
            get
            {
                Storage.Attachment oFile = oAttachment as Storage.Attachment;
                return oFile == null ? ".msg" : Path.GetExtension(oFile.FileName ?? "");
            }
        }

        public void Save(string sPath)
        {
            Storage.Attachment oFile = oAttachment as Storage.Attachment;
            if (oFile == null)
            {
                ((Storage.Message)oAttachment).Save(sPath);
            }
            else
            {
                File.WriteAllBytes(sPath, oFile.Data);
            }
        }
    }

    public class MapiMessage
    {
        private byte[] aData;
        private Storage.Message oMsg;

        public List<MapiAttachment> Attachments { get; } = new List<MapiAttachment>();

        internal static bool isCompoundFile(byte[] aBytes)
        {
            return aBytes.Length > 4 && aBytes[0] == 0xD0 && aBytes[1] == 0xCF && aBytes[2] == 0x11 && aBytes[3] == 0xE0;
        }

        /// <summary>
        /// The file is read into memory, so the same path can be saved over.
        /// </summary>
        public static MapiMessage FromFile(string sPath)
        {
            MapiMessage oMessage = new MapiMessage();
            oMessage.aData = File.ReadAllBytes(sPath);
            oMessage.oMsg = new Storage.Message(new MemoryStream(oMessage.aData), FileAccess.Read, false);
            for (int i = 0; i < oMessage.oMsg.Attachments.Count; i++)
            {
                oMessage.Attachments.Add(new MapiAttachment(oMessage.oMsg.Attachments[i], i));
            }
            return oMessage;
        }

        /// <summary>
        /// The received time, else the sent time.
        /// </summary>
        public DateTime DeliveryTime
        {
            get { return (oMsg.ReceivedOn ?? oMsg.SentOn ?? DateTimeOffset.MinValue).DateTime; }
        }

        /// <summary>
        /// Writes the message with only the attachments still listed.
        /// </summary>
        public void Save(string sPath)
        {
            using (Storage.Message oCopy = new Storage.Message(new MemoryStream(aData.ToArray()), FileAccess.ReadWrite, false))
            {
                List<object> lAll = oCopy.Attachments.ToList();
                for (int i = lAll.Count - 1; i >= 0; i--)
                {
                    if (!Attachments.Any(a => a.Index == i))
                    {
                        oCopy.DeleteAttachment(lAll[i]);
                    }
                }
                oCopy.Save(sPath);
            }
        }
    }
}
