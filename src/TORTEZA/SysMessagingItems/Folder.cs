namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A folder of a scanned mailbox, as the host puts it on the folder tree.
    /// </summary>
    public class Folder
    {
        public FolderID m_objFolderID = new FolderID();
        public string m_strMailboxName;
    }

    /// <summary>
    /// Identifies a folder by the mailbox it belongs to.
    /// </summary>
    public class FolderID
    {
        public MailboxID m_objMailboxId = new MailboxID();
    }

    /// <summary>
    /// Identifies a mailbox by the reader of its source file and its ID in that file.
    /// </summary>
    public class MailboxID
    {
        public string m_strReaderID;
        public string m_strMailboxID;
    }
}
