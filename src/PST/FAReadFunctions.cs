/*
 * Unpacks a PST file into a folder tree that mirrors its folders. Each message is saved as a .msg
 * named from its delivery time, its attachments are extracted beside it, and then they are removed
 * from the saved file. extractFolder recurses through the subfolders, passing each folder's path
 * on as the next root.
 */
using Aspose.Email.Outlook.Pst;
using System.IO;

namespace MireTra.Foreign.PST
{
    public static class FAReadFunctions
    {
        public static void extractTo(string sPath, string sRootFolder)
        {
            FAAsposeLicence.setLicence();

            using (PersonalStorage pstFile = PersonalStorage.FromFile(sPath, false))
            {
                extractFolder(pstFile, pstFile.RootFolder, sRootFolder);
            }
        }

        private static void extractFolder(PersonalStorage p, FolderInfo f, string sRoot)
        {
            // Folder names are cleaned twice: makeFileSystemSafe replaces path characters and
            // colons, then toFolderName replaces file name characters.
            string sName = toFolderName(Util.makeFileSystemSafe(f.DisplayName));
            if (!sRoot.EndsWith("\\"))
            {
                sRoot = sRoot + "\\";
            }

            sName = sRoot + sName + "\\";
            Util.createSubDirectoryInPath(sName);

            foreach (MessageInfo mSubMessage in f.GetContents())
            {
                var mp = p.ExtractMessage(mSubMessage);

                var theTime = mp.DeliveryTime;

                // A delivery at 09:05:07.042 ends the name with _09_05_07_0042.msg; milliseconds
                // are padded to four digits and the year is unpadded.
                string sTime = theTime.Year + "_"
                             + theTime.Month.ToString("D2") + "_"
                             + theTime.Day.ToString("D2") + "_"
                             + theTime.Hour.ToString("D2") + "_"
                             + theTime.Minute.ToString("D2") + "_"
                             + theTime.Second.ToString("D2") + "_"
                             + theTime.Millisecond.ToString("D4");

                sTime = sTime + ".msg";
                sTime = Util.makeFileSystemSafe(sTime);

                // Messages with the same delivery time get numbered names, so a second
                // ..._0042.msg becomes ..._0042001.msg.
                sTime = Util.getUniqueName(sName + sTime);

                Util.createSubDirectoryInPath(sTime);

                mp.Save(sTime);

                // Attachments go to files prefixed with the message's name, after which the saved
                // .msg is rewritten without them.
                MireTra.Foreign.Email.FAReadFunctions.extractMail(mp, sTime);
                MireTra.Foreign.Email.FAReadFunctions.clearAttachments(sTime);
            }

            if (f.HasSubFolders)
            {
                foreach (FolderInfo subF in f.EnumerateFolders())
                {
                    extractFolder(p, subF, sName);
                }
            }
        }

        private static string toFolderName(string s)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                s = s.Replace(c, '_');
            }
            // A name made only of spaces and dots has its dots replaced, so .. becomes __ and
            // cannot stand for the parent folder.
            if (s.Trim(' ', '.').Length == 0)
            {
                s = s.Replace('.', '_');
            }
            return s;
        }
    }
}
