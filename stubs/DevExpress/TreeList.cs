// Stand-in for the DevExpress tree list (see Editors.cs): a grid whose rows are the nodes of a
// self-referencing table, indented by level. Nodes start expanded; a click on the state image of a
// node with children, or a double click elsewhere on its row, collapses or expands it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public enum ShowButtonModeEnum
    {
        Default
    }

    public class TreeListNode
    {
        private readonly TreeList tree;
        internal readonly DataRow Row;

        internal TreeListNode(TreeList tree, DataRow row)
        {
            this.tree = tree;
            Row = row;
        }

        /// <summary>The value of a field of the node's row.</summary>
        public object this[string fieldName]
        {
            get { return Row[fieldName]; }
        }

        public bool Expanded
        {
            get { return !tree.Collapsed.Contains(Row); }
        }
    }

    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        internal GetCustomNodeCellEditEventArgs(TreeListColumn column, TreeListNode node, RepositoryItem repositoryItem)
        {
            Column = column;
            Node = node;
            RepositoryItem = repositoryItem;
        }

        public TreeListColumn Column { get; private set; }
        public TreeListNode Node { get; private set; }
        /// <summary>The editor of the cell; the handler may set another.</summary>
        public RepositoryItem RepositoryItem { get; set; }
    }

    public class GetStateImageEventArgs : EventArgs
    {
        internal GetStateImageEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
        /// <summary>The index in StateImageList of the image drawn before the node; -1 draws none.</summary>
        public int NodeImageIndex { get; set; }
    }

    public class TreeList : EditorContainer
    {
        private const int Indent = 18;
        private DataView view;
        internal readonly List<DataRow> Collapsed = new List<DataRow>();

        public TreeList()
        {
            RowHeadersVisible = false;
        }

        /// <summary>The table whose rows are the nodes: KeyFieldName holds a node's key, ParentFieldName its parent's.</summary>
        public new DataTable DataSource
        {
            get { return view.Table; }
            set
            {
                view = new DataView(value);
                base.DataSource = view;
            }
        }

        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public ImageList StateImageList { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        /// <summary>Raised for a cell of a node to let the handler pick its editor.</summary>
        public event EventHandler<GetCustomNodeCellEditEventArgs> CustomNodeCellEdit;
        /// <summary>Raised for a node with children to let the handler pick its state image.</summary>
        public event EventHandler<GetStateImageEventArgs> GetStateImage;

        internal override RepositoryItem GetEditor(int rowIndex, GridColumn column)
        {
            GetCustomNodeCellEditEventArgs e = new GetCustomNodeCellEditEventArgs((TreeListColumn)column, NodeAt(rowIndex), column.ColumnEdit);
            if (CustomNodeCellEdit != null) CustomNodeCellEdit(this, e);
            return e.RepositoryItem;
        }

        private TreeListNode NodeAt(int rowIndex)
        {
            return new TreeListNode(this, ((DataRowView)Rows[rowIndex].DataBoundItem).Row);
        }

        private DataRow ParentNode(DataRow row)
        {
            foreach (DataRow r in view.Table.Rows)
                if (r[KeyFieldName].Equals(row[ParentFieldName])) return r;
            return null;
        }

        private bool HasChildNodes(DataRow row)
        {
            foreach (DataRow r in view.Table.Rows)
                if (row[KeyFieldName].Equals(r[ParentFieldName])) return true;
            return false;
        }

        private int Level(DataRow row)
        {
            DataRow parent = ParentNode(row);
            return parent == null ? 0 : Level(parent) + 1;
        }

        private bool Shown(DataRow row)
        {
            DataRow parent = ParentNode(row);
            return parent == null || !Collapsed.Contains(parent) && Shown(parent);
        }

        private void Toggle(int rowIndex)
        {
            DataRow row = NodeAt(rowIndex).Row;
            if (!HasChildNodes(row)) return;
            if (!Collapsed.Remove(row)) Collapsed.Add(row);
            // The rows under a collapsed node are filtered out by their (numeric) keys.
            List<string> hidden = new List<string>();
            foreach (DataRow r in view.Table.Rows)
                if (!Shown(r)) hidden.Add(Convert.ToString(r[KeyFieldName], CultureInfo.InvariantCulture));
            view.RowFilter = hidden.Count == 0 ? "" : "NOT (" + KeyFieldName + " IN (" + string.Join(",", hidden) + "))";
        }

        private int ImageRight(int rowIndex)
        {
            return (Level(NodeAt(rowIndex).Row) + 1) * Indent;
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.RowIndex >= 0 && e.ColumnIndex == 0 && e.X < ImageRight(e.RowIndex)) Toggle(e.RowIndex);
        }

        protected override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDoubleClick(e);
            if (e.RowIndex >= 0 && (e.ColumnIndex != 0 || e.X >= ImageRight(e.RowIndex))) Toggle(e.RowIndex);
        }

        /// <summary>The first column shows the node indented by its level, after its state image.</summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.RowIndex < 0 || e.ColumnIndex != 0) return;
            TreeListNode node = NodeAt(e.RowIndex);
            int left = e.CellBounds.X + ImageRight(e.RowIndex);
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
            if (HasChildNodes(node.Row) && StateImageList != null)
            {
                GetStateImageEventArgs image = new GetStateImageEventArgs(node);
                if (GetStateImage != null) GetStateImage(this, image);
                if (image.NodeImageIndex >= 0)
                    e.Graphics.DrawImage(StateImageList.Images[image.NodeImageIndex], left - Indent, e.CellBounds.Y + (e.CellBounds.Height - StateImageList.ImageSize.Height) / 2);
            }
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font,
                new Rectangle(left, e.CellBounds.Y, e.CellBounds.Right - left, e.CellBounds.Height),
                selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>A column of the tree: a grid column (see Grid.cs).</summary>
    public class TreeListColumn : GridColumn
    {
    }
}

namespace DevExpress.XtraTreeList.Blending
{
    public class XtraTreeListBlending : Component
    {
    }
}
