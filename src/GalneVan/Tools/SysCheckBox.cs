using System.Windows.Forms;

namespace GalneVan.Tools.SysCheckBox
{
    /// <summary>
    /// The CheckBox used by the GalneVan forms; it adds nothing to the Windows Forms control.
    /// </summary>
    public class SysCheckBox : CheckBox
    {
    }
}
