/*
 * Moves the radio settings between the form's channel grid and settings tree and the byte image
 * bin_config, and handles the form's menu, toolbar and editor events. GUItoCFG packs each of the
 * 16 channel rows into a 16-byte record starting at offset 16, and each tree setting, looked up by
 * its numeric key, into a fixed offset. SetChannelGUI does the reverse for one record. Most values
 * are stored as the position of their text in the matching combo box list, so the lists and the
 * byte layout must agree on both sides. The frequency editor checks its text against
 * current_frqstep, which the step combo sets, and Paste runs GUItoCFG, copies a record inside
 * bin_config and then runs CFGtoGUI.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using System.IO.Ports;

namespace Teltera
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Writes the current grid and tree values into bin_config in place. Bytes not named here
        /// keep whatever the image held before, and some settings below also leave their byte
        /// unchanged when the text is not found.
        /// </summary>
        private void GUItoCFG()
        {
            string RX_Freq, TX_Freq, str_Tone;
            int i = 0, channel = 0;

            // Fill Channels
            for (channel = 0; channel < 16; channel++)
            {
                // Dots are dropped, so "152500.00" becomes the eight digits "15250000". An empty
                // cell gives an empty string, which marks the channel as unused in the next step.
                RX_Freq = dt_Channels.Rows[channel]["RX_frq"].ToString().Replace(".", "");
                TX_Freq = dt_Channels.Rows[channel]["TX_frq"].ToString().Replace(".", "");
                
                // If Channel Empty
                if (RX_Freq == string.Empty || TX_Freq == string.Empty) 
                {
                    // Only the eight frequency bytes are set to 0xFF, which SetChannelGUI reads as
                    // an empty channel. Power, band and tones are still written below.
                    for ( i = 0; i < 8; i++)
                        bin_config[16 + channel * 16 + i] = 0xff;
                }
                else
                {
                    for (i = 0; i < 4; i++)
                    {
                        // Frequencies are stored as packed BCD, one pair of decimal digits per
                        // byte, least significant byte first. Digits "15250000" become bytes
                        // 0x00,0x00,0x25,0x15 at offsets 0..3. A text with fewer than two
                        // decimals ("152500.5") is padded with zeros to its 8 digits.
                        bin_config[16 + channel * 16 + 3 - i] = ToChineseDecHex(RX_Freq.PadRight(8, '0').Substring(i * 2, 2));
                        // Each pair must be two digits, because ToChineseDecHex parses them one
                        // character at a time and a non-digit throws.
                        bin_config[16 + channel * 16 + 7 - i] = ToChineseDecHex(TX_Freq.PadRight(8, '0').Substring(i * 2, 2));
                    }
                }
                //  Output power selection, it’s 5~7bits + 4, TX_Pwr
                int power = (repositoryItemComboBox_Pwr.Items.IndexOf(dt_Channels.Rows[channel]["TX_Pwr"].ToString()) + 4);
                // The power list position plus 4 goes into bits 5..7. Positions 0, 1 and 2 give 4,
                // 5 and 6 (binary 100, 101, 110), and SetChannelGUI reads bits 5..6 back as the
                // same positions. A value missing from the list gives -1 + 4 = 3, which reads back
                // as position 0.
                bin_config[16 + channel * 16 + 13] = SetBits(5, 3, bin_config[16 + channel * 16 + 13], (byte)power);
                
                //// Set Channel band (B4) Band
                int band = repositoryItemComboBox_Band.Items.IndexOf(dt_Channels.Rows[channel]["Band"].ToString());
                // The band position, expected to be 0 or 1, goes into bit 4. SetBits clears only
                // that bit first, so the power bits written just above are kept.
                bin_config[16 + channel * 16 + 13] = SetBits(4, 1, bin_config[16 + channel * 16 + 13], (byte)band);

                // Decoder
                str_Tone = dt_Channels.Rows[channel]["Decoder"].ToString();
                if (str_Tone.StartsWith("CTCSS"))
                {
                    int ctcss_index = repositoryItemComboBox_Coder.Items.IndexOf(str_Tone);
                    // Only list positions 1..49 are written. Any other match leaves bytes 10 and
                    // 11 as they were.
                    if (ctcss_index > 0 && ctcss_index < 50)
                    {
                        // Dropping the dot and the six characters "CTCSS " leaves the tone in
                        // tenths of a hertz: "CTCSS 67.0" gives "670".
                        string ctcss_num = repositoryItemComboBox_Coder.Items[ctcss_index].ToString().Replace(".", "").Substring(6);
                        uint ctcss_val = uint.Parse(ctcss_num);
                        // 670 is 0x029E, so byte 11 gets 0x02 and byte 10 gets 0x9E, low byte
                        // first. This matches how SetChannelGUI reads it back.
                        bin_config[16 + channel * 16 + 11] = (byte)(ctcss_val >> 8);
                        bin_config[16 + channel * 16 + 10] = (byte)(ctcss_val & 0xff);
                    }
                }
                else
                {
                    // A decoder that is not a CTCSS entry is stored as 0xFFFF, which SetChannelGUI
                    // shows as the first list entry.
                    bin_config[16 + channel * 16 + 11] = 0xff;
                    bin_config[16 + channel * 16 + 10] = 0xff;
                }

                // Coder
                str_Tone = dt_Channels.Rows[channel]["Coder"].ToString();
                // The coder works like the decoder, but uses byte 8 for the low half and byte 9
                // for the high half.
                if (str_Tone.StartsWith("CTCSS"))
                {
                    int ctcss_index = repositoryItemComboBox_Coder.Items.IndexOf(str_Tone);
                    if (ctcss_index > 0 && ctcss_index < 50)
                    {
                        string ctcss_num = repositoryItemComboBox_Coder.Items[ctcss_index].ToString().Replace(".", "").Substring(6);
                        uint ctcss_val = uint.Parse(ctcss_num);
                        bin_config[16 + channel * 16 + 9] = (byte)(ctcss_val >> 8);
                        bin_config[16 + channel * 16 + 8] = (byte)(ctcss_val & 0xff);
                    }
                }
                else
                {
                    bin_config[16 + channel * 16 + 9] = 0xff;
                    bin_config[16 + channel * 16 + 8] = 0xff;
                }
            }

            // Fill parameters
            // SQL Lev 11
            int sql = repositoryItemComboBox_SQL.Items.IndexOf(dt_Tree.Rows.Find(11)["Value"]);
            // Rows.Find looks up a tree row by its numeric key, so each key used here must exist
            // or the indexer on the null row throws. Most settings store the list position, and an
            // unmatched value gives -1, which is stored as 0xFF.
            bin_config[308] = (byte)(sql);

            // TXtout 12
            int txtout = repositoryItemComboBox_TXtout.Items.IndexOf(dt_Tree.Rows.Find(12)["Value"]);
            // This setting is stored one above its list position, so the first entry becomes 1 and
            // an unmatched value becomes 0.
            bin_config[304] = (byte)(txtout+1);

            // TOT 13
            int tot = repositoryItemComboBox_TOTalert.Items.IndexOf(dt_Tree.Rows.Find(13)["Value"]);
            bin_config[305] = (byte)(tot);

            // Speech 14
            int speech = repositoryItemComboBox_Speech.Items.IndexOf(dt_Tree.Rows.Find(14)["Value"]);
            bin_config[303] = (byte)(speech);

            // PowerSave 15
            int powersave = repositoryItemComboBox_PowerSave.Items.IndexOf(dt_Tree.Rows.Find(15)["Value"]);
            bin_config[309] = (byte)(powersave);

            // ToneInterval 16
            int toneinterval = repositoryItemComboBox_ToneInterval.Items.IndexOf(dt_Tree.Rows.Find(16)["Value"]);
            // This setting is also stored as position + 1.
            bin_config[288] = (byte)(toneinterval+1);

            // PTT Side Tone 17
            int pttsidetone = repositoryItemComboBox_PTTSideTone.Items.IndexOf(dt_Tree.Rows.Find(17)["Value"]);
            bin_config[283] = (byte)(pttsidetone);
  
            //// Promgrammable Key 1 Up X21
            int k1_up = repositoryItemComboBox_Keys.Items.IndexOf(dt_Tree.Rows.Find(21)["Value"]);
            // List positions 1..5 set the function byte to 1 and put the position in the high
            // nibble of byte 470, so position 3 gives 0x30. Other positions are mapped to function
            // codes through the switch, with 470 set to 0xFF. A position outside 0..11 leaves byte
            // 285 unchanged.
            if(k1_up > 0 && k1_up < 6)
            {
                bin_config[285] = 0x01;
                bin_config[470] = (byte)(k1_up << 4);
            }
            else
            {
                switch(k1_up)
                {
                    case 0: bin_config[285] = 0; break;
                    case 6: bin_config[285] = 4; break;
                    case 7: bin_config[285] = 6; break;
                    case 8: bin_config[285] = 7; break;
                    case 9: bin_config[285] = 8; break;
                    case 10: bin_config[285] = 11; break;
                    case 11: bin_config[285] = 14; break;
                }
                bin_config[470] = 0xff;
            }

            //// Promgrammable Key 1 Down X22
            int k1_down = repositoryItemComboBox_Keys.Items.IndexOf(dt_Tree.Rows.Find(22)["Value"]);
            // Uses the same mapping as key 1 up, on bytes 286 and 471.
            if (k1_down > 0 && k1_down < 6)
            {
                bin_config[286] = 0x01;
                bin_config[471] = (byte)(k1_down << 4);
            }
            else
            {
                switch (k1_down)
                {
                    case 0: bin_config[286] = 0; break;
                    case 6: bin_config[286] = 4; break;
                    case 7: bin_config[286] = 6; break;
                    case 8: bin_config[286] = 7; break;
                    case 9: bin_config[286] = 8; break;
                    case 10: bin_config[286] = 11; break;
                    case 11: bin_config[286] = 14; break;
                }
                bin_config[471] = 0xff;
            }

            //// Promgrammable Key 2 Up X23
            int k2_up = repositoryItemComboBox_Keys.Items.IndexOf(dt_Tree.Rows.Find(23)["Value"]);
            // Uses the same mapping again, on bytes 287 and 472.
            if (k2_up > 0 && k2_up < 6)
            {
                bin_config[287] = 0x01;
                bin_config[472] = (byte)(k2_up << 4);
            }
            else
            {
                switch (k2_up)
                {
                    case 0: bin_config[287] = 0; break;
                    case 6: bin_config[287] = 4; break;
                    case 7: bin_config[287] = 6; break;
                    case 8: bin_config[287] = 7; break;
                    case 9: bin_config[287] = 8; break;
                    case 10: bin_config[287] = 11; break;
                    case 11: bin_config[287] = 14; break;
                }
                bin_config[472] = 0xff;
            }

            // Alert Tone encode
            byte[] alerts = { 0x2E, 0x3E, 0x42, 0x46, 0x55, 0x59 };

            // Low Alert Tone 31
            int alert_low = repositoryItemComboBox_Tone_encode.Items.IndexOf(dt_Tree.Rows.Find(31)["Value"]);
            // The alerts table is indexed directly by the combo position; an unmatched value (-1),
            // such as the empty setting of a form that had no Read or Open, leaves the byte as it
            // was, as for the keys.
            if (alert_low >= 0) bin_config[289] = alerts[alert_low];
            // The byte after each alert code is set to 0, whatever is selected.
            bin_config[290] = 0x00;

            // High Alert Tone 32
            int alert_high = repositoryItemComboBox_Tone_encode.Items.IndexOf(dt_Tree.Rows.Find(32)["Value"]);
            if (alert_high >= 0) bin_config[291] = alerts[alert_high];
            bin_config[292] = 0x00;

            // VOX Control 41
            int vox_control = repositoryItemComboBox_VOX_control.Items.IndexOf(dt_Tree.Rows.Find(41)["Value"]);
            bin_config[313] = (byte)(vox_control);

            // VOX Level 42
            int vox_level = repositoryItemComboBox_VOX_level.Items.IndexOf(dt_Tree.Rows.Find(42)["Value"]);
            bin_config[314] = (byte)(vox_level);

            // VOX Delay 43
            int vox_delay = repositoryItemComboBox_VOX_delay.Items.IndexOf(dt_Tree.Rows.Find(43)["Value"]);
            bin_config[315] = (byte)(vox_delay);

            // Unit ID 51
            // Text that is not a number 0..255, such as the empty setting of a form that had no
            // Read or Open, is stored as 0.
            byte.TryParse(dt_Tree.Rows.Find(51)["Value"].ToString(), out bin_config[357]);


            // GROUP CALL 52
            byte.TryParse(dt_Tree.Rows.Find(52)["Value"].ToString(), out bin_config[359]);
        }

        /// <summary>
        /// Fills grid row number from one channel record laid out as GUItoCFG writes it. channel
        /// must hold at least 14 bytes, because byte 13 carries the power and band bits.
        /// </summary>
        private void SetChannelGUI(int number, byte[] channel)
        {
            // A channel counts as empty when either frequency half is all 0xFF. Since all four
            // bytes are equal, the test does not depend on BitConverter's byte order. Coder and
            // Decoder cells keep their earlier text in this case.
            if (BitConverter.ToUInt32(channel, 0) == 0xffffffff || BitConverter.ToUInt32(channel, 4) == 0xffffffff)
            {
                dt_Channels.Rows[number]["RX_frq"] = "";
                dt_Channels.Rows[number]["TX_frq"] = "";
                dt_Channels.Rows[number]["TX_Pwr"] = "";
                dt_Channels.Rows[number]["Band"] = "";
            }
            else
            {
                // The cells are cleared first because the loop appends to them; otherwise the new
                // digits would be added to the old text.
                dt_Channels.Rows[number]["RX_frq"] = "";
                dt_Channels.Rows[number]["TX_frq"] = "";
                // One-byte arrays let each byte be passed to ToHex on its own, and they are reused
                // on all four passes.
                byte[] ch_digit = new byte[1];
                byte[] tx_ch_digit = new byte[1];
                for (int i = 0; i < 4; i++)
                { // Чтение данных сохранение их в номере канала, 4 бита используем используем
                    // Bytes 0..3 hold RX and bytes 4..7 hold TX, as GUItoCFG writes them.
                    // Reading walks from the most significant byte down, so "15","25","00","00"
                    // gives "152500.00" (kHz) after the dot is inserted following the third byte.
                    ch_digit[0] = channel[3-i];
                    tx_ch_digit[0] = channel[7-i];
                    dt_Channels.Rows[number]["RX_frq"] += ToHex(ch_digit); //конвертируем и записываем
                    if (i == 2)
                        dt_Channels.Rows[number]["RX_frq"] += "."; // после 3 байт добавляем "."

                    dt_Channels.Rows[number]["TX_frq"] += ToHex(tx_ch_digit);
                    if (i == 2)
                        dt_Channels.Rows[number]["TX_frq"] += ".";
                }

                // TX_Pwr	5~7bits
                int TX_Pwr = (channel[13] >> 5) & 0x03;
                // Bits 5..6 give 0..3, and bit 7 is not read. The value 3 has no list entry and is
                // shown as position 0.
                if (TX_Pwr > 2) TX_Pwr = 0;
                dt_Channels.Rows[number]["TX_Pwr"] = repositoryItemComboBox_Pwr.Items[TX_Pwr];

                // Coder - building CTCSS frq tone
                byte[] ctcss = new byte[2];
                // Both 0x0000 and 0xFFFF mean no tone, and both show list item 0.
                if ((channel[8] == 0 && channel[9] == 0) || (channel[8] == 0xFF && channel[9] == 0xFF))
                {
                    dt_Channels.Rows[number]["Coder"] = repositoryItemComboBox_Coder.Items[0];
                }
                else
                {
                    ctcss[0] = channel[8];
                    ctcss[1] = channel[9];
                    // BitConverter uses the machine's byte order, which on little-endian machines
                    // puts the low byte first. Bytes 0x9E and 0x02 give 670, shown as "CTCSS 67.0"
                    // by inserting the dot before the last digit.
                    string tone = BitConverter.ToUInt16(ctcss, 0).ToString();
                    dt_Channels.Rows[number]["Coder"] = string.Format("CTCSS {0}", tone.Insert(tone.Length - 1, "."));
                }

                // Decoder - building CTCSS frq tone
                if ((channel[10] == 0 && channel[11] == 0) || (channel[10] == 0xFF && channel[11] == 0xFF))
                {
                    dt_Channels.Rows[number]["Decoder"] = repositoryItemComboBox_Coder.Items[0];
                }
                else
                {
                    // The ctcss buffer is reused for the decoder bytes 10 and 11.
                    ctcss[0] = channel[10];
                    ctcss[1] = channel[11];
                    string tone = BitConverter.ToUInt16(ctcss, 0).ToString();
                    dt_Channels.Rows[number]["Decoder"] = string.Format("CTCSS {0}", tone.Insert(tone.Length - 1, "."));
                }

                // Band 												B4
                int band = (channel[13] >> 4) & 0x01;
                // Bit 4 yields 0 or 1, so the band list needs at least two items.
                dt_Channels.Rows[number]["Band"] = repositoryItemComboBox_Band.Items[band];
            }
        }

        /// <summary>
        /// Clears numbits bits starting at offset, then ORs in setvalue shifted to that offset. For
        /// example, SetBits(5, 3, 0xFF, 4) clears bits 5..7 to give 0x1F, then ORs in 0x80 to give
        /// 0x9F. A numbits outside 1..7 clears nothing. setvalue is shifted without a mask, so it
        /// must fit in numbits bits.
        /// </summary>
        private byte SetBits(int offset, int numbits, byte value, byte setvalue)
        {
            switch (numbits)
            {
                case 1: value &= (byte)~(0x01 << offset); break;
                case 2: value &= (byte)~(0x03 << offset); break;
                case 3: value &= (byte)~(0x07 << offset); break;
                case 4: value &= (byte)~(0x0f << offset); break;
                case 5: value &= (byte)~(0x1f << offset); break;
                case 6: value &= (byte)~(0x3f << offset); break;
                case 7: value &= (byte)~(0x7f << offset); break;
            }

            value |= (byte)(setvalue << offset); return value;
        }

        // Get index of item in combobox for calculation
        private int GetItemIndex(string[] items, string myitem)
        {
            // Returns the first exact match. An item that is not found yields 0, the first
            // position, rather than a not-found marker.
            int retindex = 0;
            for (int i = 0; i < items.Length; i++)
                if (items[i] == myitem)
                    return i;
            return retindex;
        }

        // convert to chinese ASCII, cause date is well for work in 12 Data bytes
        private Byte ToChineseASCII(byte ch_ch)
        {
            // Maps '0'..'9' to 0..9, 'A'..'Z' to 10..35, '-' to 36 and '/' to 37. Space and any
            // other byte, lowercase letters included, become 38 (0x26).
            byte ch_val = 0x26;
            if (ch_ch >= 0x30 && ch_ch <= 0x39) // 0-9
            {
                ch_val = (byte)(ch_ch - 0x30);
            }
            else if (ch_ch >= 0x41 && ch_ch <= 0x5A) // A-Z
            {
                ch_val = (byte)(ch_ch - 0x37);
            }
            else if (ch_ch == 0x2D) // -
            {
                ch_val = 0x24;
            }
            else if (ch_ch == 0x2F) // /
            {
                ch_val = 0x25;
            }
            else if (ch_ch == 0x20) // SPACE
            {
                ch_val = 0x26;
            }
            return ch_val;
        }

        // convert form chinese ASCII
        private Byte FromChineseASCII(byte ch_ch)
        {
            // Reverses ToChineseASCII for codes 0..38, and any code above 0x26 becomes a space. A
            // round trip therefore turns lowercase and other characters into spaces.
            byte ch_val = 0x20;
            if (ch_ch >= 0x00 && ch_ch <= 0x09) // 0-9
            {
                ch_val = (byte)(ch_ch + 0x30);
            }
            else if (ch_ch >= 0x0A && ch_ch <= 0x23) // A-Z
            {
                ch_val = (byte)(ch_ch + 0x37);
            }
            else if (ch_ch == 0x24) // -
            {
                ch_val = 0x2D;
            }
            else if (ch_ch == 0x25) // /
            {
                ch_val = 0x2F;
            }
            else if (ch_ch == 0x26) // SPACE
            {
                ch_val = 0x20;
            }
            return ch_val;
        }

        // convert dex to hex for chinese codes
        private Byte ToChineseDecHex(string dec_str)
        {
            // Packs two decimal digits into one BCD byte: "25" gives (2 << 4) + 5 = 0x25. Only the
            // first two characters are read. A shorter string or a non-digit throws.
            byte hex = 0;
            hex += (byte)(byte.Parse(dec_str.Substring(0, 1)) << 4);
            hex += byte.Parse(dec_str.Substring(1, 1));
            return hex;
        }

        private void tslb_Info_Click(object sender, EventArgs e)
        {
             // Opens the web address through the shell's default handler.
             System.Diagnostics.Process.Start("http://www.radio-vendor.example");
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadCfg();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveCfg();    
        }  

        // Auto Proverka tixoi hitron
        private void repositoryItemTextEdit_Frq_Validating(object sender, CancelEventArgs e)
        {
            // Clears every error the provider shows, not only this editor's, before checking
            // again.
            errorProvider1.Clear();
            DevExpress.XtraEditors.TextEdit txtedt = (DevExpress.XtraEditors.TextEdit)sender;

            // Empty text is accepted, since an empty frequency marks an unused channel for
            // GUItoCFG.
            if (txtedt.Text.Trim() == string.Empty)
                return;

            System.Globalization.NumberFormatInfo myInfo = new System.Globalization.NumberFormatInfo();
            myInfo.NumberDecimalSeparator = ".";
            // Parsing uses "." as the decimal separator whatever the system culture is, so ","
            // fails. Text that is not digits with one dot is refused with an error.
            decimal frq;
            if (!decimal.TryParse(txtedt.Text, System.Globalization.NumberStyles.AllowDecimalPoint, myInfo, out frq))
            {
                errorProvider1.SetError(txtedt, "Неверный формат частоты");
                e.Cancel = true;
                return;
            }

            // The text is in kHz, as SetChannelGUI shows it, so the range is compared in kHz.
            if (frq < 151700M || frq > 156000M)
            {
                errorProvider1.SetError(txtedt, "Частота выходит за границы диапазона 151.7 - 156 МГц");
                e.Cancel = true;
            }
            // Check sched ciferok posle point
            if ((frq % current_frqstep) > 0)
            {
                // With a 12.5 kHz step, 152500.00 % 12.5 is 0 and passes, while 152506.25 leaves
                // 6.25 and is refused. current_frqstep must not be 0, or the remainder throws.
                // Both checks run, so this message replaces the range message when both fail.
                errorProvider1.SetError(txtedt, "Частота не соответствует шагу сетки " + current_frqstep);
                e.Cancel = true;
            }

        }

        private void gridControl1_Validating(object sender, CancelEventArgs e)
        {
        }

        private void gridControl1_Validated(object sender, EventArgs e)
        {
        }

        private void repositoryItemComboBox_FrqStep_Validating(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit cmbbx = (DevExpress.XtraEditors.ComboBoxEdit)sender;
      
            // With no list entry chosen, validation is cancelled and current_frqstep keeps its
            // previous value.
            if (cmbbx.SelectedIndex < 0)
            {
                e.Cancel = true;
            }
            else
            {
                System.Globalization.NumberFormatInfo myInfo = new System.Globalization.NumberFormatInfo();
                myInfo.NumberDecimalSeparator = ".";
                // The unit suffix is removed and the rest is parsed with "." as the separator
                // whatever the culture, so "12.5 кГц" sets the step to 12.5.
                current_frqstep = decimal.Parse(cmbbx.SelectedItem.ToString().Replace(" кГц", ""), myInfo);
            }
        }

        private void tsbt_Copy_Click(object sender, EventArgs e)
        {
            int[] selected_rows = gridView1.GetSelectedRows();
            // Only the first selected row is used. Row handles outside 0..15, negative ones
            // included, are ignored.
            int selected_row = selected_rows[0];

            if (selected_row < 0 || selected_row > 15) return;
            // Only the row number is kept. Its record is read from bin_config at paste time, after
            // GUItoCFG, so later edits to the source row are included.
            copied_channel = selected_row;
            tsbt_Paste.Enabled = true;
        }

        private void tsbt_Paste_Click(object sender, EventArgs e)
        {
            // copied_channel must name a row chosen by an earlier Copy.
            if (copied_channel < 0 || copied_channel > 15) return;
            int[] selected_rows = gridView1.GetSelectedRows();
            int selected_row = selected_rows[0];
            if (selected_row < 0 || selected_row > 15) return;

            // The grid and the tree are first taken into the image, as Save and Write do; then all
            // 16 bytes of the channel record are copied there and the grid is rebuilt from it.
            GUItoCFG();
            // An empty source channel carries its 0xFF frequency bytes, so the target becomes
            // empty too.
            for (int i = 0; i < 16; i++)
                bin_config[16 + selected_row * 16 + i] = bin_config[16 + copied_channel * 16 + i];
            CFGtoGUI();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("О программе!");
        }

        private void tsbt_Help_Click(object sender, EventArgs e)
        {
            // Help shows the same message as the About menu item.
            MessageBox.Show("О программе!");
        }
    }
}
