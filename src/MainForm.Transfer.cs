/*
 * Moves a 512-byte configuration image between a serial port, binary files and the form's editors.
 * At load the form builds a 16-row channel table and a settings tree, lists the serial ports and
 * opens the first one. ReadTRXcfg and WriteTRXcfg handshake with an echo frame, then copy
 * bin_config in 64-byte reads or 16-byte writes, each addressed by a two-byte offset. bin_config
 * is the shared state: CFGtoGUI spreads it into channel rows and tree values after a device read
 * or a file load, and GUItoCFG refills it before a save or a write. Each transfer reopens the
 * port, closes it again in its finally block and reports the outcome in a message box.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.IO.Ports;
using System.IO;

namespace Teltera
{
    public partial class MainForm : Form
    {
        #region var

        private IContainer components = null;
        public Queue cmd_que = new Queue();

        public bool isConnected = false;

        /// <summary>
        /// Supplies the frames sent below: cmd_ECHO for the handshake and the port probe, and
        /// cmd_Read and cmd_Write for block transfers, whose bytes 1 and 2 are overwritten with the
        /// block address.
        /// </summary>
        public TxFrames tx_Frames = new TxFrames();
        public Queue rx_bytes = new Queue();

        /// <summary>
        /// Holds the whole configuration image at addresses 0x000 to 0x1FF. Device reads, file
        /// loads, CFGtoGUI and the writers all work on this one array in place, and its size
        /// matches the literal 512 used by the transfer loops.
        /// </summary>
        public byte[] bin_config = new byte[512];
        public decimal current_frqstep = 12.5M;
        public int copied_channel = -1;

        #endregion

        #region Init

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Shows item 1 of the transceiver type list and locks it, so that list must hold at
            // least two items.
            tscb_TRXtype.Text = tscb_TRXtype.Items[1].ToString();
            tscb_TRXtype.Enabled = false;

            //добавляем 16 каналов в таблицу
            for (int i = 0; i < 16; i++)
            {
               // Creates the channel rows numbered 1 to 16; CFGtoGUI later passes channel indexes
               // 0 to 15 to SetChannelGUI.
               DataRow dr = dt_Channels.NewRow();
               dr["Number"] = i + 1;
               dt_Channels.Rows.Add(dr);
            }
            // Builds the 40 time-out choices 15, 30, ... 600, each with a suffix, so item k reads
            // (k+1)*15. CFGtoGUI derives that index from the byte at 0x130 minus one.
            for (int i = 15; i <= 600; i += 15)
            {
                repositoryItemComboBox_TXtout.Items.Add(i.ToString() + " c");
            }

             // dt_Tree must be filled before anything looks rows up by ID, because the Rows.Find
             // calls in CFGtoGUI depend on these rows.
             SetTreeSource();
            treeList1.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.Default;

            // Each name returned here becomes a dropdown item. With no ports, the read and write
            // buttons are disabled and a placeholder item is added, which the dropdown click
            // handler ignores.
            string[] ports = SerialPort.GetPortNames();

            if (ports.Length == 0)
            {
                toolStripStatusLabelPort.Image = Properties.Resources._24_ball_r;
                toolStripStatusLabelPort.Text = "Нет портов";
                toolStripDropDownButtonPort.Text = " ";
                toolStripDropDownButtonPort.DropDownItems.Add("Установите драйвер USB-COM");
                toolStripDropDownButtonPort.ToolTipText = "Установите драйвер USB-COM";
                tsbt_WriteTRX.Enabled = false;
                tsbt_ReadTRX.Enabled = false;
            }
            else
            {
                // Ports are sorted by the length of their name, then by the name, so COM10 comes
                // after COM9 rather than after COM1, and /dev/ttyS10 after /dev/ttyS9; the name is
                // part of the key, so no two ports share one.
                SortedList s = new SortedList();
                // The key pads the length to three digits, so COM9 becomes "004COM9" and COM10
                // becomes "005COM10", and plain string order puts COM9 first.
                foreach (string p in ports) s.Add(p.Length.ToString("D3") + p, p);
                int i = 0;
                foreach (DictionaryEntry x in s)
                {
                    // Writes the sorted names back over ports, so ports[0] below is the first name
                    // in sorted order.
                    ports[i] = (string)x.Value;
                    toolStripDropDownButtonPort.DropDownItems.Add(ports[i++]);
                }
                toolStripDropDownButtonPort.Text = ports[0];
                // SetupPort runs before InitPort because a port's name can be set only while it is
                // closed. The port is left open here, and the status icon is not updated because
                // no echo probe is sent until a port is picked from the dropdown.
                SetupPort();
                InitPort();
            }
        }

        /// <summary>
        /// Builds the settings tree as rows of caption, empty value, ID and the ID of the heading
        /// the row sits under, with 0 for the headings 10, 20, 30, 40 and 50.
        /// treeList1_CustomNodeCellEdit picks each editor by ID, and CFGtoGUI finds rows with
        /// Rows.Find on these IDs, so ID has to be the table's primary key and IDs must stay
        /// unique.
        /// </summary>
        private void SetTreeSource()
        {
            #region
            dt_Tree.Rows.Add(new object[] { "Общие установки", "", 10, 0 });
            dt_Tree.Rows.Add(new object[] { "Шумоподавитель", "", 11, 10 });
            dt_Tree.Rows.Add(new object[] { "Максимальное время передачи, с", "", 12, 10 });
            dt_Tree.Rows.Add(new object[] { "Предупреждение об окончании передачи, с", "", 13, 10 });
            dt_Tree.Rows.Add(new object[] { "Голосовое оповещение", "", 14, 10 });
            dt_Tree.Rows.Add(new object[] { "Режим сохранения энергии", "", 15, 10 });
            dt_Tree.Rows.Add(new object[] { "Длительность тонального вызова, с", "", 16, 10 });
            dt_Tree.Rows.Add(new object[] { "Звуковая индикация", "", 17, 10 });
            dt_Tree.Rows.Add(new object[] { "Назначение кнопок", "", 20, 0 });
            dt_Tree.Rows.Add(new object[] { "Верхняя кнопка", "", 21, 20 });
            dt_Tree.Rows.Add(new object[] { "Средняя кнопка", "", 22, 20 });
            dt_Tree.Rows.Add(new object[] { "Нижняя кнопка", "", 23, 20 });
            dt_Tree.Rows.Add(new object[] { "Параметры двухтонального  вызова", "", 30, 0 });
            dt_Tree.Rows.Add(new object[] { "Первый тон, Гц", "", 31, 30 });
            dt_Tree.Rows.Add(new object[] { "Второй тон, Гц", "", 32, 30 });
            dt_Tree.Rows.Add(new object[] { "Режим голосового управления", "", 40, 0 });
            dt_Tree.Rows.Add(new object[] { "Разрешение голосового управления", "", 41, 40 });
            dt_Tree.Rows.Add(new object[] { "Уровень  сигнала", "", 42, 40 });
            dt_Tree.Rows.Add(new object[] { "Задержка срабатывания", "", 43, 40 });
            dt_Tree.Rows.Add(new object[] { "Сканирование", "", 50, 0 });
            dt_Tree.Rows.Add(new object[] { "Удержание канала, с", "", 51, 50 });
            dt_Tree.Rows.Add(new object[] { "Продолжить сканирование после передачи через, с", "", 52, 50 });

            #endregion
        }

        #endregion

        #region TreeList
        /// <summary>
        /// Chooses the value editor for each tree row from its ID. The headings share one text
        /// editor, settings 21 to 23 share the key list, and 31 and 32 share the tone list; an ID
        /// not listed keeps the column's default editor. The ID cell is unboxed straight to int, so
        /// that column must hold int values.
        /// </summary>
        private void treeList1_CustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
             if (e.Column.FieldName == "Value")
             {
                int id = (int)e.Node["ID"];
                if (id > 0)
                {
                       switch (id)
                       {
                           case 10:
                           case 20:
                           case 30:
                           case 40:
                           case 50:
                                e.RepositoryItem = repositoryItemTextEdit_RO;
                                break;
                           case 11:
                                e.RepositoryItem = repositoryItemComboBox_SQL;
                                break;
                           case 12:
                                e.RepositoryItem = repositoryItemComboBox_TXtout;
                                break;
                           case 13:
                                e.RepositoryItem = repositoryItemComboBox_TOTalert;
                                break;
                           case 14:
                                e.RepositoryItem = repositoryItemComboBox_Speech;
                                break;
                           case 15:
                                e.RepositoryItem = repositoryItemComboBox_PowerSave;
                                break;
                           case 16:
                                e.RepositoryItem = repositoryItemComboBox_ToneInterval;
                                break;
                           case 17:
                                e.RepositoryItem = repositoryItemComboBox_PTTSideTone;
                                break;	
                           case 21:
                           case 22:
                           case 23:
                                e.RepositoryItem = repositoryItemComboBox_Keys;
                                break;	
                           case 31:
                           case 32:
                                e.RepositoryItem = repositoryItemComboBox_Tone_encode;
                                break;		
                           case 41:
                                e.RepositoryItem = repositoryItemComboBox_VOX_control;
                                break;	
                           case 42:
                                e.RepositoryItem = repositoryItemComboBox_VOX_level;
                                break;	
                           case 43:
                                e.RepositoryItem = repositoryItemComboBox_VOX_delay;
                                break;	
                           case 51:
                           case 52:
                                e.RepositoryItem = repositoryItemTextEdit_Time_Sec;
                                break;									
                       }
                }
            }
        }

        private void treeList1_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            // Uses index 1 for an expanded node and 0 for a collapsed one, so the state image
            // follows each expand or collapse.
            e.NodeImageIndex = e.Node.Expanded ? 1 : 0;
        }

        #endregion

        #region ReadWriteCfg

        private void tsbt_Save_Click(object sender, EventArgs e)
        {
            SaveCfg();
        }

        private void tsbt_Open_Click(object sender, EventArgs e)
        {
            LoadCfg();
        }

        /// <summary>
        /// GUItoCFG runs only after the dialog is confirmed, so the file holds the editors' values
        /// at save time. FileMode.Create replaces any existing file with exactly the 512 bytes of
        /// bin_config.
        /// </summary>
        private void SaveCfg()
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                GUItoCFG();
                using (BinaryWriter binWriter = new BinaryWriter(File.Open(saveFileDialog1.FileName, FileMode.Create)))
                {
                    binWriter.Write(bin_config);
                    binWriter.Close();
                }
            }
        }

        private void LoadCfg()
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Read copies at most 512 bytes and does not read past that. A shorter file fills
                // only its own length, and the rest of bin_config keeps its previous contents.
                using (BinaryReader binReader = new BinaryReader(File.Open(openFileDialog1.FileName, FileMode.Open)))
                {
                    binReader.Read(bin_config, 0, bin_config.Length);
                    binReader.Close();
                }
                // After the stream is closed, CFGtoGUI spreads the loaded image into the channel
                // grid and the tree.
                CFGtoGUI();
            }
        }

        #endregion

        #region Port

        /// <summary>
        /// Reopens the port from scratch: an open port is closed, the port is opened, and both
        /// buffers are emptied so stale bytes are not taken for a reply. When opening fails it
        /// shows the error and returns false; ReadTRXcfg and WriteTRXcfg call it without checking
        /// that result.
        /// </summary>
        private bool  InitPort()
        {
            try
            {
                if (mPort.IsOpen) mPort.Close();
                mPort.Open();
                mPort.DiscardInBuffer();
                mPort.DiscardOutBuffer();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
                return false;
            }
            return true;
        }

        private void ClosePort()
        {
           if (mPort != null && mPort.IsOpen)  mPort.Close();
        }

        private void DiscardInBuffer()
        {
            if (mPort.IsOpen) mPort.DiscardInBuffer();
        }

        /// <summary>
        /// Takes the port name from the dropdown text. Setting the name of an open SerialPort
        /// throws, so the callers close the port first; any failure here only shows the message.
        /// </summary>
        private void SetupPort()
        {
           try
           {
               mPort.PortName= toolStripDropDownButtonPort.Text;
           }
           catch (Exception ex)
           {
               ShowError(ex.Message);
           }
        }
        /// <summary>
        /// Returns a new array holding mybytes1 followed by mybytes2 and leaves both inputs
        /// unchanged. WriteTRXcfg can therefore patch the address bytes of the result without
        /// touching the header array it passed in.
        /// </summary>
        private byte[] Concat(byte[] mybytes1, byte[] mybytes2)
        {
           byte[] concat = new byte[mybytes1.Length + mybytes2.Length];
           int i = 0;
            foreach (byte mybyte in mybytes1) concat[i++] = mybyte;
            foreach (byte mybyte in mybytes2) concat[i++] = mybyte;
            return concat;
        }

        /// <summary>
        /// Encodes mystring with Encoding.Default into exactly bts_len bytes. A 3-byte encoding
        /// with bts_len 5 gives those 3 bytes and two zeros; a 7-byte encoding is cut to its first
        /// 5 bytes and then has no terminating zero.
        /// </summary>
        private byte[] GetBytesNT(string mystring, int bts_len)
        {
           byte[] concat = new byte[bts_len];
            System.Text.Encoding enc = System.Text.Encoding.Default;
            byte[] _bts_name = enc.GetBytes(mystring);
              for (int i = 0; i < bts_len; i++)
                if (i < _bts_name.Length) concat[i] = _bts_name[i];
                else concat[i] = 0;
              return concat;
        }

        public string ToHex(byte[] bincmd)
        {
            return ToHex(bincmd, false);
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, so {0x06, 0xAB} gives "06AB", or "06 AB "
        /// when sprt is true, with a space after every byte including the last. Because each byte
        /// takes exactly two characters, StartsWith("06") on the result tests the first byte alone.
        /// Null gives an empty string.
        /// </summary>
        public string ToHex(byte[] bincmd, bool sprt)
        {
            string ReturnString = "";
            if (bincmd == null) return ReturnString;
            for (int i = 0; i < bincmd.Length; ++i)
            {
                ReturnString += bincmd[i].ToString("X2");
                if (sprt) ReturnString += " ";
            }
            return ReturnString;
        }

        /// <summary>
        /// Formats a dump of 16 bytes per line: a four-digit hex offset, each byte in hex followed
        /// by a space, then four spaces and the bytes as characters. A short last line gets three
        /// spaces for each missing byte, so its character column lines up. For 20 bytes this gives
        /// lines at 0000 and 0010, the second holding 4 bytes and 12 blanks, and the trailing line
        /// break is removed.
        /// </summary>
        private string ToHexWnd(byte[] bincmd)
        {
            string ReturnString = "";
            if (bincmd == null) return ReturnString;
            for (int i = 0; i * 16 < bincmd.Length; i++)
            {
                ReturnString += (i * 16).ToString("X4") + ":  ";
                string ascii = "    ";
                for (int j = 0; j < 16; j++)
                {
                    if (i * 16 + j < bincmd.Length)
                    {
                        ReturnString += bincmd[i * 16 + j].ToString("X2") + " ";
                        ascii += ToASCII(bincmd[i * 16 + j]);
                    }
                    else
                    {
                        ReturnString += "   ";
                    }
                }
                ReturnString += ascii + "\r\n";
            }
            if (ReturnString.Substring(ReturnString.Length - 2, 2) == "\r\n") ReturnString = ReturnString.Substring(0, ReturnString.Length - 2);
            return ReturnString;
        }

        /// <summary>
        /// Control characters, such as 0x00 to 0x1F and 0x7F to 0x9F, print as a dot; any other
        /// byte is cast straight to the char with the same code.
        /// </summary>
        private string ToASCII(byte mybyte)
        {
            string returnstr = "";
            if (Char.IsControl((Char)mybyte)) returnstr = "."; else returnstr += (Char)mybyte;
            return returnstr;
        }

        private void SetConnected(bool isconn)
        {
            isConnected = isconn;
        }

        #endregion

        #region Comm
        /// <summary>
        /// Switching ports closes the old port before SetupPort renames it, then reopens the port
        /// and probes it with cmd_ECHO under a 200 ms read timeout. A first reply byte of 0x06
        /// turns the status icon green; a timeout, any other exception or any other reply byte
        /// leads to the red icon. The port stays open afterwards.
        /// </summary>
        private void toolStripDropDownButtonPort_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Text.StartsWith("Установите драйвер USB-COM"))  return;
            toolStripDropDownButtonPort.Text = e.ClickedItem.Text;
            ClosePort();
            SetupPort();
            // If reopening fails, the handler returns and the icon keeps its previous image.
            if (!InitPort()) return;
                try
                {
                    mPort.ReadTimeout = 200;
                    byte[] outbytes = tx_Frames.cmd_ECHO;
                    mPort.Write(outbytes, 0, outbytes.Length);
                    byte[] inbytes = new byte[1];
                    mPort.Read(inbytes, 0, 1);
                    if (ToHex(inbytes).StartsWith("06"))
                    {
                        toolStripStatusLabelPort.Image = Properties.Resources._24_ball_g;
                        return;
                    }
                }
                catch (Exception)
                {
                }
                toolStripStatusLabelPort.Image = Properties.Resources._24_ball_r;
        }

        private void ShowError(string error)
        {
            MessageBox.Show(error, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowInfo(string info)
        {
            MessageBox.Show("[i] " + info, "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
        

        private void mPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {

        }

        private void toolStripStatusLabelPort_Click(object sender, EventArgs e)
        {

        }

        private void tsbt_ReadTRX_Click(object sender, EventArgs e)
        {
            // Focus moves to the grid and the form is repainted first, because the transfer below
            // runs on this thread with Thread.Sleep waits and the window gets no other repaint
            // until it ends. The editors are refreshed only when the whole read succeeds; after a
            // failed read, bin_config may already hold some new blocks while the editors still
            // show the old values.
            gridControl1.Focus();
            this.Refresh();

            if (ReadTRXcfg())
            {
                CFGtoGUI();
                ShowInfo("Конфигурация прочитана");
            }
            else ShowError("Ошибка чтения");
        }

        private void tsbt_WriteTRX_Click(object sender, EventArgs e)
        {
            // Uses the same focus change and repaint as the read handler.
            gridControl1.Focus();
            this.Refresh();

            // GUItoCFG copies the editors into bin_config before WriteTRXcfg sends it, because the
            // writer sends only bin_config.
            GUItoCFG();
            if (WriteTRXcfg())
                ShowInfo("Конфигурация записана");
            else ShowError("Ошибка записи");
        }

        /// <summary>
        /// Reads the 512-byte image into bin_config. It first repeats cmd_ECHO, 30 ms apart, until
        /// a reply starts with 0x06, then requests eight 64-byte blocks at offsets 0, 64, ... 448.
        /// Every exit, including each early return false inside try, passes through finally, which
        /// resets the progress bar, closes the port and restores the cursor.
        /// </summary>
        private bool ReadTRXcfg()
        {
            bool ret = false;
            InitPort();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                toolStripProgressBar1.Enabled = true;
                toolStripProgressBar1.Maximum = 512;
                mPort.ReadTimeout = 1000;

                byte[] outbytes = tx_Frames.cmd_ECHO;
                byte[] inbytes;
                // retr is tested after each echo and read. Starting at 8, the loop returns false
                // on the ninth pass, so eight replies are checked against 0x06. When no byte
                // arrives, inbytes stays {0}, which fails the test and sends the echo again.
                int retr = 8;
                do
                {
                    mPort.Write(outbytes, 0, outbytes.Length);
                    System.Threading.Thread.Sleep(30);
                    inbytes = new byte[1];
                    if (mPort.BytesToRead > 0) mPort.Read(inbytes, 0, 1);
                    if (retr-- == 0) return false;
                }
                while (!ToHex(inbytes).StartsWith("06"));

                for (int counter = 0; counter < 512; counter += 64)
                {
                    outbytes = tx_Frames.cmd_Read;
                    // The block offset goes big-endian into bytes 1 and 2, so offset 448 (0x1C0)
                    // gives 0x01 and 0xC0.
                    outbytes[1] = (byte)(counter >> 8);
                    outbytes[2] = (byte)(counter & 0x00FF);
                    mPort.Write(outbytes, 0, outbytes.Length);
                    inbytes = new byte[68];
                    // Waits through up to 33 sleeps of 10 ms, about 330 ms, for the whole 68-byte
                    // reply, then gives up with false.
                    retr = 33;
                    while (mPort.BytesToRead < 68)
                    {
                        if (retr-- == 0) return false;
                        System.Threading.Thread.Sleep(10);
                    }
                    mPort.Read(inbytes, 0, 68);

                    // A reply whose first byte is not 0x57 throws. The catch below shows the
                    // exception text, and the caller's error box then appears as a second message.
                    if (!ToHex(inbytes).StartsWith("57")) throw new Exception("cmd_Read" + ToHex(outbytes));

                    // Skips the 4 leading reply bytes and stores reply bytes 4 to 67 at the block
                    // offset, so block 448 fills bin_config[448..511].
                    for (int i = 0; i < 64; i++) bin_config[counter + i] = inbytes[i + 4];
                    // The bar reaches at most 448 against a maximum of 512, and finally sets it
                    // back to 0.
                    toolStripProgressBar1.Value = counter;
                }
                ret = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                ret = false;
            }
            finally
            {
                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Enabled = false;
                ClosePort();
                Cursor.Current = Cursors.Default;
            }
            return ret;
        }

        /// <summary>
        /// Sends bin_config to the device after the same echo handshake as ReadTRXcfg. The data
        /// goes out as 32 frames, each the cmd_Write header followed by 16 data bytes, addressed by
        /// its offset in bytes 1 and 2 and answered by one byte that must be 0x06. The same finally
        /// block restores the bar, the port and the cursor on every exit.
        /// </summary>
        private bool WriteTRXcfg()
        {
            bool ret = false;
            InitPort();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                toolStripProgressBar1.Enabled = true;
                toolStripProgressBar1.Maximum = 512;
                mPort.ReadTimeout = 1000;

                byte[] outbytes = tx_Frames.cmd_ECHO;
                byte[] inbytes;
                int retr = 8;
                do
                {
                    mPort.Write(outbytes, 0, outbytes.Length);
                    System.Threading.Thread.Sleep(30);
                    inbytes = new byte[1];
                    if(mPort.BytesToRead >0) mPort.Read(inbytes, 0, 1);
                    if (retr-- == 0)  return false;
                }
                while (!ToHex(inbytes).StartsWith("06"));

                byte[] bytes16 = new byte[16];
                for (int counter = 0; counter < 512; counter += 16)
                {
                    // bytes16 is refilled for each block, so offset 0x1F0 sends
                    // bin_config[0x1F0..0x1FF]. The cmd_Write header needs at least three bytes,
                    // because bytes 1 and 2 of the joined frame are overwritten with the offset.
                    for (int i = 0; i < 16; i++) bytes16[i] = bin_config[counter + i];
                    outbytes = Concat(tx_Frames.cmd_Write, bytes16);
                    outbytes[1] = (byte)(counter >> 8);
                    outbytes[2] = (byte)(counter & 0x00FF);
                    mPort.Write(outbytes, 0, outbytes.Length);
                    inbytes = new byte[1];
                    retr = 33;
                    // Waits up to about 330 ms for the single reply byte of each block. A reply
                    // other than 0x06 throws and is reported by the catch below.
                    while (mPort.BytesToRead < 1)
                    {
                        if (retr-- == 0) return false;
                        System.Threading.Thread.Sleep(10);
                    }
                    mPort.Read(inbytes, 0, 1);

                    if (!ToHex(inbytes).StartsWith("06")) throw new Exception("cmd_ECHO" + ToHex(outbytes));

                    toolStripProgressBar1.Value = counter;
                }
                ret = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                ret = false;
            }
            finally
            {
                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Enabled = false;
                ClosePort();
                Cursor.Current = Cursors.Default;
            }
            return ret;
        }

        #region BIN_GUI_BIN
        /// <summary>
        /// Spreads bin_config into the editors: first 16 channel blocks of 16 bytes starting at
        /// 0x10, then single setting bytes written into tree rows by ID. Most settings are bounded
        /// before they index a combo list, and an out-of-range byte shows item 0, so each list
        /// needs at least its largest allowed index plus one items. The key and tone bytes go
        /// through lookup tables instead, and rows 51 and 52 take raw bytes.
        /// </summary>
        private void CFGtoGUI()
        {
            byte[] bytes16 = new byte[16];
            for (int i = 0; i < 16; i++)
            {
                // Channel i reads bin_config[0x10 + 0x10*i] and the 15 bytes after it, so channel
                // 0 is 0x10..0x1F and channel 15 is 0x100..0x10F. The same bytes16 array is passed
                // on each pass.
                for (int j = 0; j < 16; j++)  bytes16[j] = bin_config[0x10 + i * 0x10 + j];
                SetChannelGUI(i, bytes16);
            }

            // The byte at 0x134 can index items 0 to 10 for row 11, so that list needs 11 items.
            int sql = bin_config[0x134];
            if (sql > 10) sql = 0;  //черти что иначе 
            dt_Tree.Rows.Find(11)["Value"] = repositoryItemComboBox_SQL.Items[sql];

            //Tot 15..600 s, 40 entries
            int tot = bin_config[0x130] - 1;
            // A stored 4 gives index 3, which shows 60. A stored 0 gives -1 and falls back to the
            // first item, 15.
            if (tot < 0 || tot > 39) tot = 0;  //черти что иначе 
             dt_Tree.Rows.Find(12)["Value"] = repositoryItemComboBox_TXtout.Items[tot];

             int tot_alarm = bin_config[0x131];
             if (tot_alarm > 10) tot_alarm = 0;  //черти что иначе 
             dt_Tree.Rows.Find(13)["Value"] = repositoryItemComboBox_TOTalert.Items[tot_alarm];

            int speech = bin_config[0x12f];
            if (speech > 1) speech = 0;  //черти что иначе 
             dt_Tree.Rows.Find(14)["Value"] = repositoryItemComboBox_Speech.Items[speech];

             int psave = bin_config[0x135];
             if (psave > 1) psave = 0;  //черти что иначе 
             dt_Tree.Rows.Find(15)["Value"] = repositoryItemComboBox_PowerSave.Items[psave];

             // Row 16 stores its choice plus one, so bytes 1 to 10 give items 0 to 9, and 0 or
             // anything above 10 gives item 0.
             int dtmf_inter = bin_config[0x120]-1;
             if (dtmf_inter < 0 || dtmf_inter >9 ) dtmf_inter = 0;  //черти что иначе 
             dt_Tree.Rows.Find(16)["Value"] = repositoryItemComboBox_ToneInterval.Items[dtmf_inter];

             int ptt_id = bin_config[0x11b];
             if (ptt_id > 1) ptt_id = 0;  //черти что иначе 
             dt_Tree.Rows.Find(17)["Value"] = repositoryItemComboBox_PTTSideTone.Items[ptt_id];


            //Key1...3
            int key= 0;
            // A function code of 0x01 takes the item index from the high nibble of the matching
            // byte at 0x1D6..0x1D8; 0xFF there, or a nibble past the 12-item key list, gives
            // item 0.
            switch (bin_config[0x11d])
            {
                case 0x00: key = 0; break;
                // With code 0x01, a sub-byte of 0x35 gives item 3, and items 1 to 5 can come only
                // through this case. Codes 0x04 to 0x0E map to the fixed items 6 to 11, and 0x00
                // or any unknown code gives item 0.
                case 0x01: if (bin_config[0x1d6] == 0xFF) key = 0; else key = bin_config[0x1d6] >> 4;break;
                case 0x04: key = 6; break;
                case 0x06: key = 7; break;
                case 0x07: key = 8; break;
                case 0x08: key = 9; break;
                case 0x0B: key = 10; break;
                case 0x0E: key = 11; break;
                default: key = 0; break;
            }
            if (key > 11) key = 0;  //черти что иначе 
            dt_Tree.Rows.Find(21)["Value"] = repositoryItemComboBox_Keys.Items[key];

            // The middle key repeats the mapping with function byte 0x11E and sub-byte 0x1D7.
            key = 0;
            switch (bin_config[0x11e])
            {
                case 0x00: key = 0; break;
                case 0x01: if (bin_config[0x1d7] == 0xFF) key = 0; else key = bin_config[0x1d7] >> 4; break;
                case 0x04: key = 6; break;
                case 0x06: key = 7; break;
                case 0x07: key = 8; break;
                case 0x08: key = 9; break;
                case 0x0B: key = 10; break;
                case 0x0E: key = 11; break;
                default: key = 0; break;
            }
            if (key > 11) key = 0;  //черти что иначе 
            dt_Tree.Rows.Find(22)["Value"] = repositoryItemComboBox_Keys.Items[key];

            // The bottom key uses function byte 0x11F and sub-byte 0x1D8.
            key = 0;
            switch (bin_config[0x11f])
            {
                case 0x00: key = 0; break;
                case 0x01: if (bin_config[0x1d8] == 0xFF) key = 0; else key = bin_config[0x1d8] >> 4;break;
                case 0x04: key = 6; break;
                case 0x06: key = 7; break;
                case 0x07: key = 8; break;
                case 0x08: key = 9; break;
                case 0x0B: key = 10; break;
                case 0x0E: key = 11; break;
                default: key = 0; break;
            }
            if (key > 11) key = 0;  //черти что иначе 
            dt_Tree.Rows.Find(23)["Value"] = repositoryItemComboBox_Keys.Items[key];

            //DTMF
            int dtmf = 0;
            // Row 31 maps the six listed bytes to items 0 to 5 in order, and any other byte shows
            // item 0, so the tone list needs six items.
            switch (bin_config[0x121])
            {
                case 0x2E: dtmf = 0; break;
                case 0x3E: dtmf = 1; break;
                case 0x42: dtmf = 2; break;
                case 0x46: dtmf = 3; break;
                case 0x55: dtmf = 4; break;
                case 0x59: dtmf = 5; break;
                default: dtmf = 0; break;
            }
            dt_Tree.Rows.Find(31)["Value"] = repositoryItemComboBox_Tone_encode.Items[dtmf];

            // Row 32 uses the same table on the byte at 0x123.
            dtmf = 0;
            switch (bin_config[0x123])
            {
                case 0x2E: dtmf = 0; break;
                case 0x3E: dtmf = 1; break;
                case 0x42: dtmf = 2; break;
                case 0x46: dtmf = 3; break;
                case 0x55: dtmf = 4; break;
                case 0x59: dtmf = 5; break;
                default: dtmf = 0; break;
            }
            dt_Tree.Rows.Find(32)["Value"] = repositoryItemComboBox_Tone_encode.Items[dtmf];

            //VOX
            int vox = bin_config[0x139];
            // The three bytes at 0x139, 0x13A and 0x13B allow indexes up to 1, 9 and 5, so their
            // lists need 2, 10 and 6 items.
            if (vox > 1) vox = 0;
            dt_Tree.Rows.Find(41)["Value"] = repositoryItemComboBox_VOX_control.Items[vox];

            vox = bin_config[0x13a];
            if (vox > 9) vox = 0;
            dt_Tree.Rows.Find(42)["Value"] = repositoryItemComboBox_VOX_level.Items[vox];

            vox = bin_config[0x13b];
            if (vox > 5) vox = 0;
            dt_Tree.Rows.Find(43)["Value"] = repositoryItemComboBox_VOX_delay.Items[vox];

            // Rows 51 and 52 get the raw bytes at 0x165 and 0x167, any value from 0 to 255 with no
            // bounds check, and show them in the seconds text editor chosen in
            // treeList1_CustomNodeCellEdit.
            dt_Tree.Rows.Find(51)["Value"] = bin_config[0x165];
            dt_Tree.Rows.Find(52)["Value"] = bin_config[0x167];
         }
        #endregion
    }
}
