using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Tools.SysGroupBox
{
    /// <summary>
    /// GroupBox whose border is drawn in GroupBoxBorderColor; Color.Empty keeps the usual border.
    /// </summary>
    public class SysGroupBox : GroupBox
    {
        public Color GroupBoxBorderColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (GroupBoxBorderColor != Color.Empty)
            {
                using (Pen pen = new Pen(GroupBoxBorderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, Font.Height / 2, Width - 1, Height - Font.Height / 2 - 1);
                }
            }
        }
    }
}
