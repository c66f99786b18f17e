using System.Windows.Forms;

namespace GalneVan.Tools.SysTreeView
{
    /// <summary>
    /// TreeView whose TextDrawMode is the draw mode of its nodes.
    /// </summary>
    public class SysTreeView : TreeView
    {
        public TreeViewDrawMode TextDrawMode
        {
            get { return DrawMode; }
            set { DrawMode = value; }
        }
    }
}
