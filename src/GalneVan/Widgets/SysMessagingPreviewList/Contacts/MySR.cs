/*
 * Draws tool strips in the standard system style, but without their border.
 */
using System.Windows.Forms;
using System.CodeDom.Compiler;
using System.Resources;

namespace GalneVan.Widgets.SysMessagingPreviewList.Contacts
{
    public class MySR : ToolStripSystemRenderer
    {
        public MySR()
        {
        }

        /// <summary>
        /// The body is empty and the base method is never called, so no border is painted.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }

 
}
