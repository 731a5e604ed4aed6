/*
 * Converts a mail file to PDF by saving the loaded message as MHTML into a memory stream and
 * handing that stream to the Word converter's mhtmlToPDF, whose returned path becomes the result.
 */
using Aspose.Email.Mail;
using System.IO;

namespace MireTra.Foreign.Email
{
    public static class FAConvertFunctions
    {
        public static string toPDF(string sPath, string sPDFPath = "")
        {
            FAAsposeLicence.setLicence();

            MailMessage mp = MailMessage.Load(sPath);

            string sOutput = "";
            if (sPDFPath != "")
            {
                sOutput = sPDFPath;
            }
            else
            {
                // With no PDF path, the mail's own path is passed on, and mhtmlToPDF decides the
                // output name from it.
                sOutput = sPath;
            }
            using (MemoryStream output = new MemoryStream())
            {
                mp.Save(output, SaveOptions.CreateSaveOptions(MailMessageSaveType.MHtmlFormat));
                sOutput = MireTra.Foreign.Word.FAConvertFunctions.mhtmlToPDF(output, sOutput);
            }
            return sOutput;
        }
    }
}
