using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Tools
{
    /// <summary>
    /// Buttons of an alert; each value is the Windows Forms one it stands for.
    /// </summary>
    public enum Choice
    {
        YesNo = (int)MessageBoxButtons.YesNo
    }

    /// <summary>
    /// Icon of an alert; each value is the Windows Forms one it stands for.
    /// </summary>
    public enum IconType
    {
        Information = (int)MessageBoxIcon.Information
    }

    /// <summary>
    /// Alerts shown as message boxes, and the dragging shared by the movable controls.
    /// </summary>
    public static class SysUtil
    {
        /// <summary>
        /// Shows the text in a message box with the caption and an OK button.
        /// </summary>
        public static DialogResult ShowAlert(string p_strCaption, string p_strMessage)
        {
            return MessageBox.Show(p_strMessage, p_strCaption);
        }

        /// <summary>
        /// The company name is not shown; the caption names the product.
        /// </summary>
        public static DialogResult ShowAlert(string p_strCompany, string p_strCaption, string p_strMessage)
        {
            return ShowAlert(p_strCaption, p_strMessage);
        }

        public static DialogResult ShowAlert(string p_strCompany, string p_strCaption, string p_strMessage, Choice p_Choice, IconType p_IconType)
        {
            return MessageBox.Show(p_strMessage, p_strCaption, (MessageBoxButtons)p_Choice, (MessageBoxIcon)p_IconType);
        }

        /// <summary>
        /// Moves the form holding the control while the left button drags from p_ptDragStart.
        /// </summary>
        internal static void DragForm(Control p_Control, Point p_ptDragStart, MouseEventArgs e)
        {
            Form objForm = p_Control.FindForm();
            if (e.Button == MouseButtons.Left && objForm != null)
            {
                objForm.Location = new Point(objForm.Left + e.X - p_ptDragStart.X, objForm.Top + e.Y - p_ptDragStart.Y);
            }
        }
    }
}
