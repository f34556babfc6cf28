/*
 * Tests drive MainForm the way its user would, reaching its private fields and methods by name
 * through FormDriver. They check the start state, a save and reopen of the configuration image
 * through a temp file, the check on frequency cells, the editors of the settings tree, and copy
 * and paste of a channel. Each test opens its own form and disposes of it. The tests run one at a
 * time because every form opens the lowest serial port.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using Xunit;

namespace RadioConfig.Tests
{
    public class FormTests
    {
        [Fact]
        public void StartShowsTheChannelGridTheSettingsTreeAndTheLockedRadioType()
        {
            using (var form = FormDriver.Start())
            {
                var numbers = form.Get<DataTable>("dt_Channels").Rows.Cast<DataRow>().Select(row => row["Number"]);
                // The boxed numbers 1 to 16 must match the Number values in row order.
                Assert.Equal(Enumerable.Range(1, 16).Cast<object>(), numbers);
                Assert.Equal(16, form.Get<GridControl>("gridControl1").RowCount);
                // The tree shows all 22 nodes because every node starts expanded.
                Assert.Equal(22, form.Get<TreeList>("treeList1").RowCount);
                var type = form.Get<ToolStripComboBox>("tscb_TRXtype");
                Assert.Equal(1, type.SelectedIndex);
                Assert.False(type.Enabled);
            }
        }

        [Fact]
        public void SavedImageOpensWithTheSameChannelsAndSettings()
        {
            // The temp file stands between the two forms, so the second form sees only the saved
            // bytes.
            string file = Path.GetTempFileName();
            string[] saved;
            using (var form = FormDriver.Start())
            {
                FormDriver.Fill(form);
                // What SaveCfg does once its dialog has given the file name.
                form.Call("GUItoCFG");
                // The snapshot is taken after GUItoCFG, so the second form is compared with the
                // values that were encoded.
                File.WriteAllBytes(file, form.Get<byte[]>("bin_config"));
                saved = FormDriver.Shown(form);
            }
            using (var form = FormDriver.Start())
            {
                // What LoadCfg does once its dialog has given the file name.
                File.ReadAllBytes(file).CopyTo(form.Get<byte[]>("bin_config"), 0);
                // CopyTo overwrote the array the form already holds, so CFGtoGUI decodes the
                // loaded bytes; CopyTo throws if the file is longer than that array.
                form.Call("CFGtoGUI");
                Assert.Equal(saved, FormDriver.Shown(form));

                // Key code 01 with a function nibble past the 12-item list shows the first item.
                form.Get<byte[]>("bin_config")[0x11d] = 0x01;
                // The only nonzero nibble of 0xC0 is 12, one past index 11, the last index of a
                // 12-item list.
                form.Get<byte[]>("bin_config")[0x1d6] = 0xC0;
                form.Call("CFGtoGUI");
                Assert.Equal("0", form.Get<DataTable>("dt_Tree").Rows.Find(21)["Value"]);
            }
            File.Delete(file);
        }

        [Fact]
        public void FrequencyCellRefusesOffStepAndOutOfRangeValuesUntilItIsRight()
        {
            using (var form = FormDriver.Start())
            {
                FormDriver.Fill(form);
                var grid = form.Get<GridControl>("gridControl1");
                var errors = form.Get<ErrorProvider>("errorProvider1");
                grid.CurrentCell = grid[1, 0];
                Assert.True(grid.BeginEdit(true));
                // Each pair is a refused text and a fragment its error message must contain.
                foreach (var refused in new[] { ("151710.00", "шагу"), ("150000.00", "диапазона"), ("151712,50", "формат"), ("abc", "формат") })
                {
                    grid.EditingControl.Text = refused.Item1;
                    // A refused value makes EndEdit return false and keeps the same TextEdit open,
                    // so the next text goes into the same editor.
                    Assert.False(grid.EndEdit());
                    Assert.IsType<TextEdit>(grid.EditingControl);
                    Assert.Contains(refused.Item2, errors.GetError(grid.EditingControl));
                }
                grid.EditingControl.Text = "151712.5";
                // The Read and Write handlers commit a cell still in edit this way.
                grid.Focus();
                Assert.False(grid.IsCurrentCellInEditMode);
                Assert.Equal("151712.5", form.Get<DataTable>("dt_Channels").Rows[0]["RX_frq"]);
                form.Call("GUItoCFG");
                // Bytes 16 to 19 hold the digits of 15171250 as the pairs 50, 12, 17, 15, with the
                // lowest pair first.
                Assert.Equal(new byte[] { 0x50, 0x12, 0x17, 0x15 }, form.Get<byte[]>("bin_config").Skip(16).Take(4));

                grid.CurrentCell = grid[2, 0];
                Assert.True(grid.BeginEdit(true));
                // An empty frequency is accepted, unlike the refused texts above.
                grid.EditingControl.Text = "";
                Assert.True(grid.EndEdit());
            }
        }

        [Fact]
        public void SettingsTreeGivesGroupsAndNamesNoEditorAndSettingsTheirList()
        {
            using (var form = FormDriver.Start())
            {
                // The settings tab is selected before the tree's cells are edited.
                form.Get<XtraTabControl>("xtraTabControl1").SelectedIndex = 1;
                var tree = form.Get<TreeList>("treeList1");
                tree.CurrentCell = tree[1, 0];
                // The value cell of the first row cannot be edited.
                Assert.False(tree.BeginEdit(true));
                tree.CurrentCell = tree[0, 2];
                // The name cell of a setting cannot be edited either; only its value cell opens an
                // editor.
                Assert.False(tree.BeginEdit(true));

                tree.CurrentCell = tree[1, 2];
                Assert.True(tree.BeginEdit(true));
                var box = Assert.IsType<ComboBoxEdit>(tree.EditingControl);
                // The drop-down for key 12 has 40 items, so index 39 is its last, "600 c".
                Assert.Equal(40, box.Items.Count);
                box.SelectedIndex = 39;
                Assert.True(tree.EndEdit());
                Assert.Equal("600 c", form.Get<DataTable>("dt_Tree").Rows.Find(12)["Value"]);
            }
        }

        [Fact]
        public void CopiedChannelIsPastedOverAnother()
        {
            using (var form = FormDriver.Start())
            {
                FormDriver.Fill(form);
                // The settings as a start leaves them, with no Read or Open.
                foreach (DataRow row in form.Get<DataTable>("dt_Tree").Rows) row["Value"] = "";
                string[] before = FormDriver.Shown(form);
                var grid = form.Get<GridControl>("gridControl1");
                var paste = form.Get<ToolStripButton>("tsbt_Paste");
                grid.CurrentCell = grid[0, 0];
                // Paste is only checked as enabled after Copy.
                form.Get<ToolStripButton>("tsbt_Copy").PerformClick();
                Assert.True(paste.Enabled);
                grid.CurrentCell = grid[0, 4];
                paste.PerformClick();
                var channels = form.Get<DataTable>("dt_Channels");
                // Every field but the first, Number, is copied, so row 4 keeps its own number.
                Assert.Equal(channels.Rows[0].ItemArray.Skip(1), channels.Rows[4].ItemArray.Skip(1));
                // Edits not yet saved are what is pasted, and the other rows keep theirs.
                Assert.Equal(before.Take(16).Where((row, i) => i != 4), FormDriver.Shown(form).Take(16).Where((row, i) => i != 4));
            }
        }
    }
}
