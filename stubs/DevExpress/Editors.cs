// Stand-in for the DevExpress WinForms controls that the radio program's form uses; DevExpress is
// not served by any registry here. Built on System.Windows.Forms' DataGridView, it holds only the
// types and members that the form and its InitializeComponent call. This file: the repository
// items (cell editor settings), the in-place editors and the base of the grid and the tree.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of a cell editor, shared by every cell that uses it.</summary>
    public class RepositoryItem : Component
    {
        public bool ReadOnly { get; set; }

        /// <summary>Raised when an edited cell is left, with the cell's editor as sender; Cancel keeps the cell in edit.</summary>
        public event CancelEventHandler Validating;

        internal void RaiseValidating(Control editor, CancelEventArgs e)
        {
            if (Validating != null) Validating(editor, e);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        private readonly List<object> items = new List<object>();

        public List<object> Items
        {
            get { return items; }
        }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>The text editor that a cell shows while it is edited.</summary>
    public class TextEdit : DataGridViewTextBoxEditingControl
    {
    }

    /// <summary>The drop-down editor that a cell shows while it is edited; text outside its list stays as it is.</summary>
    public class ComboBoxEdit : DataGridViewComboBoxEditingControl
    {
    }

    /// <summary>The base of the grid and the tree: a DataGridView whose cells edit through repository items.</summary>
    public class EditorContainer : DataGridView
    {
        public EditorContainer()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>The editor of a cell: its column's, unless the container picks another.</summary>
        internal virtual RepositoryItem GetEditor(int rowIndex, GridColumn column)
        {
            return column.ColumnEdit;
        }

        internal RepositoryItem GetEditor(int rowIndex, int columnIndex)
        {
            return GetEditor(rowIndex, (GridColumn)Columns[columnIndex]);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            RepositoryItem item = GetEditor(e.RowIndex, e.ColumnIndex);
            e.Cancel = item != null && item.ReadOnly;
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            RepositoryItem item = GetEditor(e.RowIndex, e.ColumnIndex);
            if (item != null && EditingControl != null) item.RaiseValidating(EditingControl, e);
            base.OnCellValidating(e);
        }

        /// <summary>Focus leaves the in-place editor, so a cell still in edit is committed first.</summary>
        public new bool Focus()
        {
            EndEdit();
            return base.Focus();
        }
    }

    /// <summary>A cell that edits through the editor of its repository item.</summary>
    internal class EditCell : DataGridViewTextBoxCell
    {
        private RepositoryItem Item
        {
            get { return ((EditorContainer)DataGridView).GetEditor(RowIndex, ColumnIndex); }
        }

        public override Type EditType
        {
            get { return Item is RepositoryItemComboBox ? typeof(ComboBoxEdit) : typeof(TextEdit); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            Control editor = DataGridView.EditingControl;
            RepositoryItemComboBox combo = Item as RepositoryItemComboBox;
            if (combo != null)
            {
                ((ComboBoxEdit)editor).Items.Clear();
                ((ComboBoxEdit)editor).Items.AddRange(combo.Items.ToArray());
            }
            editor.Text = Convert.ToString(initialFormattedValue);
        }
    }
}
