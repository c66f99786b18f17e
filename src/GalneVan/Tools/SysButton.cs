using System.Windows.Forms;

namespace GalneVan.Tools.SysButton
{
    /// <summary>
    /// The Button used by the GalneVan forms; it adds nothing to the Windows Forms control.
    /// </summary>
    public class SysButton : Button
    {
    }
}
