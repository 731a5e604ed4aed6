// Plain stand-in for the Outlook mailbox (.pst) reader of Aspose.Email: no served package reads
// .pst files, and a reader would outgrow all of its callers, so a folder stands in for the mailbox:
// its directories are the mail folders and its .msg files their messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Email.Outlook;

namespace Aspose.Email.Outlook.Pst
{
    public class MessageInfo
    {
        internal string Path;
    }

    public class FolderInfo
    {
        private DirectoryInfo oDir;

        internal FolderInfo(string sPath)
        {
            oDir = new DirectoryInfo(sPath);
        }

        public string DisplayName
        {
            get { return oDir.Name; }
        }

        public bool HasSubFolders
        {
            get { return oDir.GetDirectories().Length > 0; }
        }

        public List<MessageInfo> GetContents()
        {
            return oDir.GetFiles("*.msg").OrderBy(f => f.Name).Select(f => new MessageInfo { Path = f.FullName }).ToList();
        }

        public List<FolderInfo> EnumerateFolders()
        {
            return oDir.GetDirectories().OrderBy(d => d.Name).Select(d => new FolderInfo(d.FullName)).ToList();
        }
    }

    public class PersonalStorage : IDisposable
    {
        public static PersonalStorage FromFile(string sPath, bool bReadOnly)
        {
            return new PersonalStorage { RootFolder = new FolderInfo(sPath) };
        }

        public FolderInfo RootFolder { get; private set; }

        public MapiMessage ExtractMessage(MessageInfo oInfo)
        {
            return MapiMessage.FromFile(oInfo.Path);
        }

        /// <summary>
        /// Nothing is held open.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
