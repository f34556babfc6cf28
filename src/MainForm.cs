/*
 * Builds the main window of a radio programming tool: a menu and toolbar on top, a status strip
 * with port controls at the bottom, and two tabs in between. The "Каналы" tab holds a grid bound
 * to dt_Channels, and the "Настройки" tab holds a tree bound to dt_Tree. Both tables live in
 * ds_Settings, so edits in either view change those tables directly. Menu items and toolbar
 * buttons share handlers: Save and Save As go to one handler on the menu and to another on the
 * toolbar. Serial input arrives through mPort's DataReceived event, which SerialPort raises off
 * the UI thread.
 */
using System.Data;
using System.ComponentModel;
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
        /// <summary>
        /// Shared by the Decoder and Coder columns, so both offer the same list: "Нет" followed by
        /// the CTCSS tones.
        /// </summary>
        private RepositoryItemComboBox repositoryItemComboBox_Coder;
        private ToolStrip toolStrip_TRXio;
        private ToolStripContainer toolStripContainer1;
        private ToolStripButton tsbt_ReadTRX;
        private ToolStripButton tsbt_WriteTRX;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripLabel tslb_Info;
        private DataSet ds_Settings;
        private DataColumn dataColumn1;
        private DataColumn dataColumn3;
        private DataColumn dataColumn4;
        private DataColumn dataColumn5;
        private DataColumn dataColumn6;
        private DataColumn dataColumn7;
        /// <summary>
        /// Public, unlike the other fields, so code outside the form can reach the channel rows.
        /// </summary>
        public DataTable dt_Channels;
        /// <summary>
        /// Rows form the tree through ID and ParentID, and ID is the primary key, so adding a row
        /// with an existing ID throws.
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
        /// Created with the components container, so it is disposed along with the form.
        /// </summary>
        private SerialPort mPort;
        private RepositoryItemComboBox repositoryItemComboBox_Pwr;
        /// <summary>
        /// Read-only editor used by both the grid's Number column and the tree's Name column, so
        /// only values stay editable.
        /// </summary>
        private RepositoryItemTextEdit repositoryItemTextEdit_RO;
        /// <summary>
        /// Used by both the RX and TX frequency columns, so its Validating handler checks both.
        /// </summary>
        private RepositoryItemTextEdit repositoryItemTextEdit_Frq;
        private RepositoryItemComboBox repositoryItemComboBox_SQL;
        private RepositoryItemComboBox repositoryItemComboBox_Beep;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Starts disabled.
        /// </summary>
        private ToolStripProgressBar toolStripProgressBar1;
        /// <summary>
        /// Never blinks and is attached to the form itself.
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
        /// <summary>
        /// Starts disabled.
        /// </summary>
        private ToolStripButton tsbt_Paste;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tsbt_Help;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolStripLabel1;
        /// <summary>
        /// DropDownList style limits the choice to the listed types. No item is selected here, so
        /// SelectedIndex starts at -1.
        /// </summary>
        private ToolStripComboBox tscb_TRXtype;
        private ToolStripSeparator toolStripSeparator5;

        /// <summary>
        /// Creates every control first and configures them afterwards. Number, ID and ParentID are
        /// typed int; the other columns keep the DataTable default of string. The grid and tree
        /// FieldName, KeyFieldName and ParentFieldName strings must match the column names exactly,
        /// or those columns show nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStripMain = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator = new ToolStripSeparator();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.pasteToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.toolStrip_TRXio = new ToolStrip();
            this.tsbt_Open = new ToolStripButton();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.tsbt_Save = new ToolStripButton();
            this.tsbt_SaveAs = new ToolStripButton();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.tsbt_Copy = new ToolStripButton();
            this.tsbt_Paste = new ToolStripButton();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.tsbt_Help = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripLabel1 = new ToolStripLabel();
            this.tscb_TRXtype = new ToolStripComboBox();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.tsbt_ReadTRX = new ToolStripButton();
            this.tsbt_WriteTRX = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.tslb_Info = new ToolStripLabel();
            this.statusStripMain = new StatusStrip();
            this.toolStripStatusLabelPort = new ToolStripStatusLabel();
            this.toolStripDropDownButtonPort = new ToolStripDropDownButton();
            this.toolStripProgressBar1 = new ToolStripProgressBar();
            this.toolStripContainer1 = new ToolStripContainer();
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage1 = new XtraTabPage();
            this.xtraTabPage2 = new XtraTabPage();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.colNumber = new GridColumn();
            this.colRX_Frq = new GridColumn();
            this.colTX_Frq = new GridColumn();
            this.colDecoder = new GridColumn();
            this.colCoder = new GridColumn();
            this.colBand = new GridColumn();
            this.colTX_Pwr = new GridColumn();
            this.treeList1 = new TreeList();
            this.colName1 = new TreeListColumn();
            this.colValue = new TreeListColumn();
            this.imageListTree = new ImageList(this.components);
            this.ds_Settings = new DataSet();
            this.dt_Channels = new DataTable();
            this.dataColumn1 = new DataColumn();
            this.dataColumn3 = new DataColumn();
            this.dataColumn4 = new DataColumn();
            this.dataColumn5 = new DataColumn();
            this.dataColumn6 = new DataColumn();
            this.dataColumn7 = new DataColumn();
            this.dataColumn11 = new DataColumn();
            this.dt_Tree = new DataTable();
            this.dataColumn9 = new DataColumn();
            this.dataColumn10 = new DataColumn();
            this.dataColumn2 = new DataColumn();
            this.dataColumn8 = new DataColumn();
            this.repositoryItemTextEdit_RO = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit_Frq = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit_Time_Sec = new RepositoryItemTextEdit();
            this.repositoryItemComboBox_Coder = new RepositoryItemComboBox();
            this.repositoryItemComboBox_Band = new RepositoryItemComboBox();
            this.repositoryItemComboBox_Pwr = new RepositoryItemComboBox();
            this.repositoryItemComboBox_SQL = new RepositoryItemComboBox();
            this.repositoryItemComboBox_TXtout = new RepositoryItemComboBox();
            this.repositoryItemComboBox_TOTalert = new RepositoryItemComboBox();
            this.repositoryItemComboBox_Speech = new RepositoryItemComboBox();
            this.repositoryItemComboBox_PowerSave = new RepositoryItemComboBox();
            this.repositoryItemComboBox_ToneInterval = new RepositoryItemComboBox();
            this.repositoryItemComboBox_PTTSideTone = new RepositoryItemComboBox();
            this.repositoryItemComboBox_Keys = new RepositoryItemComboBox();
            this.repositoryItemComboBox_Tone_encode = new RepositoryItemComboBox();
            this.repositoryItemComboBox_VOX_control = new RepositoryItemComboBox();
            this.repositoryItemComboBox_VOX_level = new RepositoryItemComboBox();
            this.repositoryItemComboBox_VOX_delay = new RepositoryItemComboBox();
            this.mPort = new SerialPort(this.components);
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.errorProvider1 = new ErrorProvider(this.components);
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Text = "&Файл";
            this.openToolStripMenuItem.Text = "&Открыть";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.saveToolStripMenuItem.Text = "&Сохранить";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.saveAsToolStripMenuItem.Text = "Сохранить &как";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Text = "В&ыход";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.editToolStripMenuItem.Text = "&Правка";
            this.copyToolStripMenuItem.Text = "&Копировать";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.tsbt_Copy_Click);
            this.pasteToolStripMenuItem.Text = "&Вставить";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.tsbt_Paste_Click);
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Text = "&Справка";
            this.aboutToolStripMenuItem.Text = "&О программе";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip_TRXio
            // 
            this.toolStrip_TRXio.Items.AddRange(new ToolStripItem[] {
            this.tsbt_Open,
            this.toolStripSeparator7,
            this.tsbt_Save,
            this.tsbt_SaveAs,
            this.toolStripSeparator8,
            this.tsbt_Copy,
            this.tsbt_Paste,
            this.toolStripSeparator9,
            this.tsbt_Help,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.tscb_TRXtype,
            this.toolStripSeparator5,
            this.tsbt_ReadTRX,
            this.tsbt_WriteTRX,
            this.toolStripSeparator6,
            this.tslb_Info});
            this.tsbt_Open.Text = "Открыть";
            this.tsbt_Open.Click += new System.EventHandler(this.tsbt_Open_Click);
            this.tsbt_Save.Text = "Сохранить";
            this.tsbt_Save.Click += new System.EventHandler(this.tsbt_Save_Click);
            this.tsbt_SaveAs.Text = "Сохранить как";
            this.tsbt_SaveAs.Click += new System.EventHandler(this.tsbt_Save_Click);
            this.tsbt_Copy.Text = "Копировать";
            this.tsbt_Copy.Click += new System.EventHandler(this.tsbt_Copy_Click);
            this.tsbt_Paste.Enabled = false;
            this.tsbt_Paste.Text = "Вставить";
            this.tsbt_Paste.Click += new System.EventHandler(this.tsbt_Paste_Click);
            this.tsbt_Help.Text = "Справка";
            this.tsbt_Help.Click += new System.EventHandler(this.tsbt_Help_Click);
            this.toolStripLabel1.Text = "Радиостанция:";
            this.tscb_TRXtype.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tscb_TRXtype.Size = new System.Drawing.Size(80, 23);
            this.tscb_TRXtype.Items.AddRange(new object[] {
            "Тип 1",
            "Тип 2"});
            this.tsbt_ReadTRX.Text = "Читать";
            this.tsbt_ReadTRX.Click += new System.EventHandler(this.tsbt_ReadTRX_Click);
            this.tsbt_WriteTRX.Text = "Записать";
            this.tsbt_WriteTRX.Click += new System.EventHandler(this.tsbt_WriteTRX_Click);
            this.tslb_Info.IsLink = true;
            this.tslb_Info.Text = "radio-vendor.example";
            this.tslb_Info.Click += new System.EventHandler(this.tslb_Info_Click);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabelPort,
            this.toolStripDropDownButtonPort,
            this.toolStripProgressBar1});
            this.toolStripStatusLabelPort.Image = Properties.Resources._24_ball_r;
            this.toolStripStatusLabelPort.Text = "Порт";
            this.toolStripStatusLabelPort.Click += new System.EventHandler(this.toolStripStatusLabelPort_Click);
            this.toolStripDropDownButtonPort.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.toolStripDropDownButtonPort_DropDownItemClicked);
            this.toolStripProgressBar1.Enabled = false;
            // 
            // ds_Settings: dt_Channels holds the grid's 16 channels, dt_Tree the settings tree
            // 
            this.ds_Settings.Tables.AddRange(new DataTable[] {
            this.dt_Channels,
            this.dt_Tree});
            this.dataColumn1.ColumnName = "Number";
            this.dataColumn1.DataType = typeof(int);
            this.dataColumn3.ColumnName = "RX_frq";
            this.dataColumn4.ColumnName = "TX_frq";
            this.dataColumn5.ColumnName = "Decoder";
            this.dataColumn6.ColumnName = "Coder";
            this.dataColumn7.ColumnName = "Band";
            this.dataColumn11.ColumnName = "TX_Pwr";
            this.dt_Channels.Columns.AddRange(new DataColumn[] {
            this.dataColumn1,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7,
            this.dataColumn11});
            this.dt_Channels.TableName = "dt_Channels";
            this.dataColumn9.ColumnName = "Name";
            this.dataColumn10.ColumnName = "Value";
            this.dataColumn2.ColumnName = "ID";
            this.dataColumn2.DataType = typeof(int);
            this.dataColumn8.ColumnName = "ParentID";
            this.dataColumn8.DataType = typeof(int);
            this.dt_Tree.Columns.AddRange(new DataColumn[] {
            this.dataColumn9,
            this.dataColumn10,
            this.dataColumn2,
            this.dataColumn8});
            this.dt_Tree.PrimaryKey = new DataColumn[] { this.dataColumn2 };
            this.dt_Tree.TableName = "dt_Tree";
            // 
            // repository items: the cell editors of the grid and the tree
            // 
            this.repositoryItemTextEdit_RO.ReadOnly = true;
            this.repositoryItemTextEdit_Frq.Validating += new CancelEventHandler(this.repositoryItemTextEdit_Frq_Validating);
            this.repositoryItemComboBox_Coder.Items.AddRange(new object[] {
            "Нет",
            "CTCSS 67.0", "CTCSS 71.9", "CTCSS 74.4", "CTCSS 77.0", "CTCSS 79.7", "CTCSS 82.5", "CTCSS 85.4", "CTCSS 88.5",
            "CTCSS 91.5", "CTCSS 94.8", "CTCSS 97.4", "CTCSS 100.0", "CTCSS 103.5", "CTCSS 107.2", "CTCSS 110.9", "CTCSS 114.8",
            "CTCSS 118.8", "CTCSS 123.0", "CTCSS 127.3", "CTCSS 131.8", "CTCSS 136.5", "CTCSS 141.3", "CTCSS 146.2", "CTCSS 151.4",
            "CTCSS 156.7", "CTCSS 162.2", "CTCSS 167.9", "CTCSS 173.8", "CTCSS 179.9", "CTCSS 186.2", "CTCSS 192.8", "CTCSS 203.5",
            "CTCSS 210.7", "CTCSS 218.1", "CTCSS 225.7", "CTCSS 233.6", "CTCSS 241.8", "CTCSS 250.3"});
            this.repositoryItemComboBox_Band.Items.AddRange(new object[] { "1", "2" });
            this.repositoryItemComboBox_Pwr.Items.AddRange(new object[] { "1", "2", "3" });
            this.repositoryItemComboBox_SQL.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            this.repositoryItemComboBox_TOTalert.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            this.repositoryItemComboBox_Speech.Items.AddRange(new object[] { "Выкл", "Вкл" });
            this.repositoryItemComboBox_PowerSave.Items.AddRange(new object[] { "Выкл", "Вкл" });
            this.repositoryItemComboBox_ToneInterval.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            this.repositoryItemComboBox_PTTSideTone.Items.AddRange(new object[] { "Выкл", "Вкл" });
            this.repositoryItemComboBox_Keys.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11" });
            this.repositoryItemComboBox_Tone_encode.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6" });
            this.repositoryItemComboBox_VOX_control.Items.AddRange(new object[] { "Выкл", "Вкл" });
            this.repositoryItemComboBox_VOX_level.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            this.repositoryItemComboBox_VOX_delay.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5" });
            // 
            // gridControl1: the channel grid
            // 
            this.gridControl1.DataSource = this.dt_Channels;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Validating += new CancelEventHandler(this.gridControl1_Validating);
            this.gridControl1.Validated += new System.EventHandler(this.gridControl1_Validated);
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.colNumber,
            this.colRX_Frq,
            this.colTX_Frq,
            this.colDecoder,
            this.colCoder,
            this.colBand,
            this.colTX_Pwr});
            this.colNumber.Caption = "№";
            this.colNumber.FieldName = "Number";
            this.colNumber.ColumnEdit = this.repositoryItemTextEdit_RO;
            this.colRX_Frq.Caption = "Приём, кГц";
            this.colRX_Frq.FieldName = "RX_frq";
            this.colRX_Frq.ColumnEdit = this.repositoryItemTextEdit_Frq;
            this.colTX_Frq.Caption = "Передача, кГц";
            this.colTX_Frq.FieldName = "TX_frq";
            this.colTX_Frq.ColumnEdit = this.repositoryItemTextEdit_Frq;
            this.colDecoder.Caption = "Декодер";
            this.colDecoder.FieldName = "Decoder";
            this.colDecoder.ColumnEdit = this.repositoryItemComboBox_Coder;
            this.colCoder.Caption = "Кодер";
            this.colCoder.FieldName = "Coder";
            this.colCoder.ColumnEdit = this.repositoryItemComboBox_Coder;
            this.colBand.Caption = "Полоса";
            this.colBand.FieldName = "Band";
            this.colBand.ColumnEdit = this.repositoryItemComboBox_Band;
            this.colTX_Pwr.Caption = "Мощность";
            this.colTX_Pwr.FieldName = "TX_Pwr";
            this.colTX_Pwr.ColumnEdit = this.repositoryItemComboBox_Pwr;
            // 
            // treeList1: the settings tree; its state images are the two placeholder balls
            // 
            this.imageListTree.Images.AddRange(new System.Drawing.Image[] {
            Properties.Resources._24_ball_r,
            Properties.Resources._24_ball_g});
            this.treeList1.Columns.AddRange(new TreeListColumn[] {
            this.colName1,
            this.colValue});
            this.colName1.Caption = "Параметр";
            this.colName1.FieldName = "Name";
            this.colName1.ColumnEdit = this.repositoryItemTextEdit_RO;
            this.colValue.Caption = "Значение";
            this.colValue.FieldName = "Value";
            this.treeList1.DataSource = this.dt_Tree;
            this.treeList1.Dock = DockStyle.Fill;
            this.treeList1.KeyFieldName = "ID";
            this.treeList1.ParentFieldName = "ParentID";
            this.treeList1.StateImageList = this.imageListTree;
            this.treeList1.CustomNodeCellEdit += new System.EventHandler<GetCustomNodeCellEditEventArgs>(this.treeList1_CustomNodeCellEdit);
            this.treeList1.GetStateImage += new System.EventHandler<GetStateImageEventArgs>(this.treeList1_GetStateImage);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.xtraTabPage1.Controls.Add(this.gridControl1);
            this.xtraTabPage1.Text = "Каналы";
            this.xtraTabPage2.Controls.Add(this.treeList1);
            this.xtraTabPage2.Text = "Настройки";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.xtraTabControl1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStripMain);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip_TRXio);
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStripMain);
            // 
            // mPort, errorProvider1
            // 
            this.mPort.DataReceived += new SerialDataReceivedEventHandler(this.mPort_DataReceived);
            this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1200, 600);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = Properties.Resources.ELP;
            this.MainMenuStrip = this.menuStripMain;
            this.Text = "Программирование радиостанции";
            this.Load += new System.EventHandler(this.MainForm_Load);
        }


        /// <summary>
        /// imageListTree, mPort and errorProvider1 belong to components, so they are released here;
        /// controls in the Controls collection are released by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When called from the finalizer, disposing is false and only the base cleanup runs,
            // because managed objects may already be gone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
