// Stand-in for the DevExpress grid (see Editors.cs): the grid control, its view and its columns.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid
{
    /// <summary>Shows the rows of its DataSource in the columns of its view.</summary>
    public class GridControl : EditorContainer
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>The columns and the focused row of a grid control.</summary>
    public class GridView : Component
    {
        public GridControl GridControl { get; set; }

        public DataGridViewColumnCollection Columns
        {
            get { return GridControl.Columns; }
        }

        /// <summary>The focused row, or -1 when there is none.</summary>
        public int[] GetSelectedRows()
        {
            return new int[] { GridControl.CurrentCellAddress.Y };
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column that shows the data field FieldName and edits it through ColumnEdit.</summary>
    public class GridColumn : DataGridViewTextBoxColumn
    {
        public GridColumn()
        {
            CellTemplate = new EditCell();
        }

        public string FieldName
        {
            get { return DataPropertyName; }
            set { DataPropertyName = value; }
        }

        public string Caption
        {
            get { return HeaderText; }
            set { HeaderText = value; }
        }

        public RepositoryItem ColumnEdit { get; set; }
    }
}

namespace DevExpress.XtraGrid.Blending
{
    public class XtraGridBlending : Component
    {
    }
}
