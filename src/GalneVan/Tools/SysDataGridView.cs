using System.Windows.Forms;

namespace GalneVan.Tools.SysDataGridView
{
    /// <summary>
    /// DataGridView whose columns sort only when AllowSort is set, and which shows only the first
    /// PagingSize rows when PagingSize is above zero.
    /// </summary>
    public class SysDataGridView : DataGridView
    {
        public bool AllowSort { get; set; }

        public int PagingSize { get; set; }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            if (!AllowSort)
            {
                e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            for (int i = e.RowIndex; PagingSize > 0 && i < e.RowIndex + e.RowCount; i++)
            {
                Rows[i].Visible = i < PagingSize;
            }
        }
    }
}
