using System.Windows.Forms;

namespace GalneVan.Tools.SysComboBox
{
    /// <summary>
    /// The ComboBox used by the GalneVan forms; it adds nothing to the Windows Forms control.
    /// </summary>
    public class SysComboBox : ComboBox
    {
    }
}
