/*
 * Unpacks attachments from Outlook message files into numbered files beside the message, and reads
 * a mail's body or its headers. extractMail builds a prefix from the message's folder and name and
 * hands the attachments to extractAttachments. Every attachment that is itself a .msg is opened
 * again through extractMail, then stripped of its attachments, so nested messages unpack level by
 * level.
 */
using Aspose.Email.Outlook;
using Aspose.Email.Outlook.Pst;
using Aspose.Email.Mail;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MireTra.Foreign.Email
{
    public static class FAReadFunctions
    {
        public static void extractMail(string sPathOfMessage, bool bClearAttachmentsAfterExtract)
        {
            MapiMessage mp = MapiMessage.FromFile(sPathOfMessage);

            extractMail(mp, sPathOfMessage);

            if (bClearAttachmentsAfterExtract)
            {
                FAReadFunctions.clearAttachments(sPathOfMessage);
            }
        }

        public static void extractMail(MapiMessage mp, string sMSGPath)
        {
            if (mp.Attachments.Count > 0)
            {
                string sPath = Path.GetDirectoryName(sMSGPath);
                // Ensures exactly one separator, so for dir\a.msg the prefix becomes dir\a_.
                if (!sPath.EndsWith("\\"))
                {
                    sPath = sPath + "\\";
                }

                sPath = sPath + Path.GetFileNameWithoutExtension(sMSGPath);
                extractAttachments(mp.Attachments.ToArray(), sPath + "_");
            }
        }

        public static void clearAttachments(string sMailPath)
        {
            MapiMessage mapiMessage = MapiMessage.FromFile(sMailPath);
            mapiMessage.Attachments.Clear();
            mapiMessage.Save(sMailPath);
        }

        public static void extractAttachments(MapiAttachment[] atts, string sStartPath)
        {
            int nDigits;
            int nIndex;
            string sExt;
            bool bIsMsg;
            string sName;

            // The digit width is the length of the count plus one, so 12 attachments give 3 digits
            // and the names dir\a_001 to dir\a_012, each followed by its own extension.
            nDigits = atts.Length.ToString().Length + 1;
            for (nIndex = 0; nIndex < atts.Length; nIndex++)
            {
                sExt = atts[nIndex].Extension;
                // The extension is cleaned of invalid file name characters and given a leading
                // dot, so a bare pdf becomes .pdf.
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    sExt = sExt.Replace(c, '_');
                }
                if (!sExt.StartsWith("."))
                {
                    sExt = "." + sExt;
                }
                bIsMsg = sExt.ToLower() == ".msg";
                Util.createSubDirectoryInPath(sStartPath);
                sName = sStartPath + (nIndex + 1).ToString("D" + nDigits.ToString()) + sExt;
                atts[nIndex].Save(sName);
                if (bIsMsg)
                {
                    // The saved nested message becomes the new prefix and then loses its
                    // attachments; for example, a_003.msg holding 2 attachments yields a_003_01
                    // and a_003_02.
                    extractMail(sName, true);
                }
            }
        }

        public static string getMailBody(string sPath)
        {
            FAAsposeLicence.setLicence();
            MailMessage mp = MailMessage.Load(sPath);

            // Returns the plain body when the body type says plain text or the mail is not HTML;
            // otherwise it returns the HTML body.
            if (mp.BodyType == Aspose.Email.Outlook.BodyContentType.PlainText || !mp.IsBodyHtml)
            {
                return mp.Body;
            }
            return mp.HtmlBody;
        }

        public static string[] getMailHeaders(string sPath, bool attachmentNames)
        {
            FAAsposeLicence.setLicence();
            List<string> lReturn = new List<string>();

            MailMessage mp = MailMessage.Load(sPath);

            Aspose.Email.Mime.HeaderCollection hc = mp.Headers;

            // Each value of a repeated header becomes its own key=value entry, so two Received
            // headers give two entries.
            foreach (string sKey in hc.AllKeys)
            {
                foreach (string sValue in hc.GetValues(sKey))
                {
                    lReturn.Add(sKey + "=" + sValue);
                }
            }

            return lReturn.ToArray();
        }
    }
}
