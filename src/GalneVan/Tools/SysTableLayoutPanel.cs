using System.Windows.Forms;

namespace GalneVan.Tools.SysTableLayout
{
    /// <summary>
    /// The TableLayoutPanel used by the GalneVan forms; it adds nothing to the Windows Forms control.
    /// </summary>
    public class SysTableLayoutPanel : TableLayoutPanel
    {
    }
}
