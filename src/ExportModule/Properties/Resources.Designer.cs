namespace ExportModule.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The images of the program, read from ExportModule.Properties.Resources.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ExportModule.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap folder16 { get { return (Bitmap)ResourceManager.GetObject("folder16"); } }
        internal static Bitmap Inbox { get { return (Bitmap)ResourceManager.GetObject("Inbox"); } }
        internal static Bitmap Mailbox { get { return (Bitmap)ResourceManager.GetObject("Mailbox"); } }
        internal static Bitmap notes16 { get { return (Bitmap)ResourceManager.GetObject("notes16"); } }
        internal static Bitmap Search { get { return (Bitmap)ResourceManager.GetObject("Search"); } }
        internal static Bitmap SentItems { get { return (Bitmap)ResourceManager.GetObject("SentItems"); } }
        internal static Bitmap tasks16 { get { return (Bitmap)ResourceManager.GetObject("tasks16"); } }
        internal static Bitmap Root_Folder { get { return (Bitmap)ResourceManager.GetObject("Root_Folder"); } }
        internal static Bitmap journal16 { get { return (Bitmap)ResourceManager.GetObject("journal16"); } }
        internal static Bitmap Drafts { get { return (Bitmap)ResourceManager.GetObject("Drafts"); } }
        internal static Bitmap DeletedItems { get { return (Bitmap)ResourceManager.GetObject("DeletedItems"); } }
        internal static Bitmap valid { get { return (Bitmap)ResourceManager.GetObject("valid"); } }
        internal static Bitmap Invalid { get { return (Bitmap)ResourceManager.GetObject("Invalid"); } }
    }
}
