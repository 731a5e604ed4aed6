// Stand-in for the Outlook mailbox reader of Aspose.Email: no served package reads .pst files, so a
// folder of .msg files and subfolders stands in for the mailbox.
using System;
using System.Collections.Generic;
using Aspose.Email.Outlook;

namespace Aspose.Email.Outlook.Pst
{
    public class MessageInfo
    {
    }

    public class FolderInfo
    {
        public string DisplayName { get; }
        public bool HasSubFolders { get; }
        public List<MessageInfo> GetContents() { throw new NotImplementedException(); }
        public List<FolderInfo> EnumerateFolders() { throw new NotImplementedException(); }
    }

    public class PersonalStorage : IDisposable
    {
        public static PersonalStorage FromFile(string sPath, bool bReadOnly) { throw new NotImplementedException(); }
        public FolderInfo RootFolder { get; }
        public MapiMessage ExtractMessage(MessageInfo oInfo) { throw new NotImplementedException(); }
        public void Dispose() { }
    }
}
