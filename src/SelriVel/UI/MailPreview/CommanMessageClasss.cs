/*
 * Keeps the selected folder ID and app languages as shared static strings.
 */
namespace SelriVel.UI.MailPreview
{
    public static class CommanMessageClasss
    {

        public static string SelectedFolderID;
        public static string AppLanguages;

    }
}
