using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Tools.SysPanel
{
    /// <summary>
    /// Panel that can double buffer, draw a border and a curled bottom-right corner, and drag its
    /// form when Movable.
    /// </summary>
    public class SysPanel : Panel
    {
        /// <summary>
        /// Border colours; None draws no border.
        /// </summary>
        public enum BorderColor
        {
            None, Black, Gray, Blue
        }

        private Point m_ptDragStart;

        public bool Movable { get; set; }

        public bool IsCurledEdge { get; set; }

        public BorderColor PanelBorderColor { get; set; }

        public bool DoubleBuffer
        {
            get { return DoubleBuffered; }
            set { DoubleBuffered = value; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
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

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (PanelBorderColor != BorderColor.None)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.FromName(PanelBorderColor.ToString()), ButtonBorderStyle.Solid);
            }
            if (IsCurledEdge)
            {
                // The corner is folded over a 12 pixel square.
                Point[] corner = { new Point(Width - 12, Height), new Point(Width, Height - 12), new Point(Width - 12, Height - 12) };
                e.Graphics.FillPolygon(SystemBrushes.ControlDark, corner);
            }
        }
    }
}
