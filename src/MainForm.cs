using System.Data;
using System.IO.Ports;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Blending;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Blending;
using DevExpress.XtraTreeList.Columns;

namespace Teltera
{
    public partial class MainForm : Form
    {
        private StatusStrip statusStripMain;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private ToolStripStatusLabel toolStripStatusLabelPort;
        private ToolStripDropDownButton toolStripDropDownButtonPort;
        private GridControl gridControl1;
        private GridView gridView1;
        private TreeList treeList1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private XtraTreeListBlending xtraTreeListBlending1;
        private ImageList imageListTree;
        private XtraGridBlending xtraGridBlending1;
        private RepositoryItemComboBox repositoryItemComboBox_Coder;
        private ToolStrip toolStrip_TRXio;
        private ToolStripContainer toolStripContainer1;
        private ToolStripButton tsbt_ReadTRX;
        private ToolStripButton tsbt_WriteTRX;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripLabel tslb_Info;
        /// <summary>
        /// This DataSet holds both the channel table and the tree table, so saving or loading the
        /// set moves channels and device settings together.
        /// </summary>
        private DataSet ds_Settings;
        private DataColumn dataColumn1;
        private DataColumn dataColumn3;
        private DataColumn dataColumn4;
        private DataColumn dataColumn5;
        private DataColumn dataColumn6;
        private DataColumn dataColumn7;
        /// <summary>
        /// This is the only public field. The channel grid binds to it, and code outside this form
        /// can read or replace channel rows through it, so its column set is a contract with those
        /// callers.
        /// </summary>
        public DataTable dt_Channels;
        /// <summary>
        /// Rows of this table feed the settings tree; its name and value columns map to colName1
        /// and colValue.
        /// </summary>
        private DataTable dt_Tree;
        private DataColumn dataColumn9;
        private DataColumn dataColumn10;
        private TreeListColumn colName1;
        private TreeListColumn colValue;
        private RepositoryItemComboBox repositoryItemComboBox_FrqStep;
        private RepositoryItemComboBox repositoryItemComboBox_Tone;
        private RepositoryItemComboBox repositoryItemComboBox_TXtout;
        private RepositoryItemComboBox repositoryItemComboBox_Scan;
        private RepositoryItemComboBox repositoryItemComboBox_VOX_level;
        private RepositoryItemComboBox repositoryItemComboBox_PowerSave;
        private RepositoryItemComboBox repositoryItemComboBox_ChanView;
        private RepositoryItemTextEdit repositoryItemTextEdit_Welcome;
        private RepositoryItemComboBox repositoryItemComboBox_KBblock;
        private RepositoryItemComboBox repositoryItemComboBox_Light;
        /// <summary>
        /// This is the one serial port the radio is read from and written to. Only one read or
        /// write should have it open at a time, since the operating system grants a port to a
        /// single open handle.
        /// </summary>
        private SerialPort mPort;
        private RepositoryItemComboBox repositoryItemComboBox_Pwr;
        /// <summary>
        /// This editor is for read-only cells that show values without letting the user change
        /// them.
        /// </summary>
        private RepositoryItemTextEdit repositoryItemTextEdit_RO;
        private RepositoryItemTextEdit repositoryItemTextEdit_Frq;
        private RepositoryItemComboBox repositoryItemComboBox_SQL;
        private RepositoryItemComboBox repositoryItemComboBox_Beep;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// This bar reports progress during radio transfers and should be reset when a transfer
        /// fails, so a stale value is not left showing.
        /// </summary>
        private ToolStripProgressBar toolStripProgressBar1;
        /// <summary>
        /// This marks invalid cells, for example frequencies typed into the text editor for the RX
        /// and TX columns.
        /// </summary>
        private ErrorProvider errorProvider1;
        private RepositoryItemComboBox repositoryItemComboBox_Band;
        private DataColumn dataColumn11;
        private GridColumn colNumber;
        private GridColumn colRX_Frq;
        private GridColumn colTX_Frq;
        private GridColumn colDecoder;
        private GridColumn colCoder;
        private GridColumn colBand;
        private GridColumn colTX_Pwr;
        private DataColumn dataColumn2;
        private DataColumn dataColumn8;
        private RepositoryItemTextEdit repositoryItemTextEdit_Time_Sec;
        private RepositoryItemComboBox repositoryItemComboBox_Keys;
        private RepositoryItemTextEdit repositoryItemTextEdit_Tone_Hz;
        private RepositoryItemComboBox repositoryItemComboBox_Speech;
        private RepositoryItemComboBox repositoryItemComboBox_PTTSideTone;
        private RepositoryItemComboBox repositoryItemComboBox_VOX_control;
        private RepositoryItemComboBox repositoryItemComboBox_VOX_delay;
        private RepositoryItemComboBox repositoryItemComboBox_Tone_encode;
        private RepositoryItemComboBox repositoryItemComboBox_TOTalert;
        private RepositoryItemComboBox repositoryItemComboBox_ToneInterval;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripButton tsbt_Open;
        private ToolStripSplitButton tssbt_OpenTpl;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton tsbt_Save;
        private ToolStripButton tsbt_SaveAs;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton tsbt_Copy;
        private ToolStripButton tsbt_Paste;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tsbt_Help;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolStripLabel1;
        /// <summary>
        /// The radio type chosen here decides which template and value ranges apply, so it should
        /// be set before reading from or writing to a radio.
        /// </summary>
        private ToolStripComboBox tscb_TRXtype;
        private ToolStripSeparator toolStripSeparator5;

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, because that call comes from
            // Dispose() on the user's thread; on the finalizer path other managed objects may
            // already be gone. The null check covers a form that never created a component
            // container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // base.Dispose runs on both paths and must stay last, so the form's own handle and
            // child controls are released after the owned components, whatever the value of
            // disposing.
            base.Dispose(disposing);
        }
    }
}
