using System.Windows.Forms;

namespace GalneVan.Tools.SysPictureBox
{
    /// <summary>
    /// The PictureBox used by the GalneVan forms; it adds nothing to the Windows Forms control.
    /// </summary>
    public class SysPictureBox : PictureBox
    {
    }
}
