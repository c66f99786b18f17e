/*
 * Lets a label drag its form. The press point is stored, and while Movable is set each mouse move
 * hands that point to SysUtil.DragForm.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Tools.SysLabel
{
    /// <summary>
    /// Label that drags its form when Movable.
    /// </summary>
    public class SysLabel : Label
    {
        private Point m_ptDragStart;

        public bool Movable { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Stored on every press, even when the label is not Movable.
            m_ptDragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Movable)
            {
                SysUtil.DragForm(this, m_ptDragStart, e);
            }
        }
    }
}
