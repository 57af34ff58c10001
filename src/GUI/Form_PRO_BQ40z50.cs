/*
 * Provides a test form for a smart-battery device over the shared MetaData.Communicator. The form
 * offers raw word, buffer and block reads and writes, plus a SHA-1 challenge check that compares a
 * host-computed digest with the one read back from the device. Each communicator handler turns off
 * its group boxes, parses hex or decimal text, calls the communicator and reports the outcome in
 * labelResult. Every path then re-enables the groups through the shared EXIT label. One instance
 * is registered under key 0 in a static dictionary so other code can find it through
 * GetSelectForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.Utility;
using SHA1 = Fennovel.BP.Utility.SHA.SHA_1;

namespace Fennovel.BP.SmartBattery.GUI
{
	internal partial class Form_PRO_BQ40z50 : Form
	{

		/// <summary>
		/// Registry of open forms, created lazily by the first constructor call; only key 0 is ever
		/// added.
		/// </summary>
		private static Dictionary<int, Form_PRO_BQ40z50> dict;

		private readonly Enabler enabler = new Enabler(true);

		public Form_PRO_BQ40z50()
		{
			this.InitializeComponent();

			// SHA1_Init runs after InitializeComponent because it configures grids and a text box
			// that the designer code creates.
			this.SHA1_Init();

			if (dict == null) dict = new Dictionary<int, Form_PRO_BQ40z50>();
			// Dictionary.Add throws ArgumentException if key 0 is already present.
			dict.Add(0, this);

		}
		public static Form_PRO_BQ40z50 GetSelectForm(int ChannelIndex)
		{

			// The argument is overwritten with 0, so every caller gets the form registered by the
			// constructor, or null before any instance exists.
			ChannelIndex = 0;

			if (dict == null) return null;
			if (!dict.Keys.Contains(ChannelIndex)) return null;

			return dict[ChannelIndex];

		}

		public void UpdateLanguage()
		{
			this.tabControl1.SetFont(Configure.TextFont.Pro_SH366002.TabControl);
			this.tabPage1.SetText(Configure.Text.Pro_SH366002.Tab1);
		}

		public static void HideAll() => Form_PRO_BQ40z50.dict.HideAll();

		public bool IsEnabled
		{
			set
			{

				// Returns early when the enabler reports no change, so the base Enabled and the
				// child groups are only touched on a real transition.
				if (!this.enabler.IsEnabledChanged(value)) return;

				base.Enabled = value;

				this.Communicator_Enabled = value;
				this.SHA1_Enabled = value;
			}
			get => this.enabler.IsEnabled;
		}

		/// <summary>
		/// Read on every use, so a handler uses whichever channel MainForm has selected at that
		/// moment.
		/// </summary>
		private int ChannelIndex => MainForm.CurrentChanIndex;

		#region Communicator

		private bool Communicator_Enabled { set { this.groupBox_RWWORD.Enabled = value; this.groupBox_RBUFFER.Enabled = value; this.groupBox_WBUFFER.Enabled = value; } }
		private async void button_WORD_Read_Click(object sender, EventArgs e)
		{
			this.Communicator_Enabled = false;

			byte cmd = 0x00;
			string strin;

			strin = this.textBox_ReadWORD_CMD.Text;
			// Every "0x" occurrence is removed after lowercasing, so "0x0D", "0X0d" and "0d" all
			// parse to 0x0D as hex.
			if (strin.ToLower().IndexOf("0x") != -1) strin = strin.ToLower().Replace("0x", "");
			if (!byte.TryParse(strin, System.Globalization.NumberStyles.HexNumber, null, out cmd))
			{
				this.textBox_ReadWORD_CMD.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Read WORD CMD input wrong!");
				goto EXIT;
			}
			else this.textBox_ReadWORD_CMD.BackColor = Configure.Color.Normal;

			bool result = await MetaData.Communicator.ReadWordAsync(this.ChannelIndex, cmd);

			// The word is fetched even when the read failed, but it is only shown on success; on
			// failure the data box keeps its previous text.
			ushort dat = MetaData.Communicator.GetDualByte();
			string strult = "Read WORD ";
			if (!result) strult += "Fail";
			else
			{
				strult += "Success";
				this.textBox_ReadWORD_Data.Text = "0x" + dat.ToString("X4");
			}
			this.textBox_ReadWORD_Data.BackColor = Configure.Color.Normal;
			this.labelResult.SetText(strult);

			EXIT:
			this.Communicator_Enabled = true;
		}

		private async void button_WORD_Write_Click(object sender, EventArgs e)
		{

			this.Communicator_Enabled = false;

			byte cmd = 0x00;
			string strin;

			// The command comes from the same text box that the Read WORD handler uses, and the
			// data comes from the read result box, so a value just read can be edited and written
			// back.
			strin = this.textBox_ReadWORD_CMD.Text;
			if (strin.ToLower().IndexOf("0x") != -1) strin = strin.ToLower().Replace("0x", "");
			if (!byte.TryParse(strin, System.Globalization.NumberStyles.HexNumber, null, out cmd))
			{
				this.textBox_ReadWORD_CMD.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Write WORD CMD input wrong!");
				goto EXIT;
			}
			else this.textBox_ReadWORD_CMD.BackColor = Configure.Color.Normal;

			ushort data = 0x00;
			strin = this.textBox_ReadWORD_Data.Text;
			if (strin.ToLower().IndexOf("0x") != -1) strin = strin.ToLower().Replace("0x", "");
			// The data must fit in 16 bits of hex, for example "0x1F40" gives 0x1F40, while
			// "12345" overflows ushort and is rejected.
			if (!ushort.TryParse(strin, System.Globalization.NumberStyles.HexNumber, null, out data))
			{
				this.textBox_ReadWORD_Data.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Write WORD Data input wrong!");
				goto EXIT;
			}
			else this.textBox_ReadWORD_Data.BackColor = Configure.Color.Normal;

			bool result = await MetaData.Communicator.WriteWordAsync(this.ChannelIndex, cmd, data);

			if (!result)
			{
				this.labelResult.SetText("Write WORD Fail");
			}
			else this.labelResult.SetText("Write WORD Success");

			EXIT:
			this.Communicator_Enabled = true;
		}


		private async void button_Buffer_Read_Click(object sender, EventArgs e)
		{
			this.Communicator_Enabled = false;

			byte cmd = 0x00;
			string strin;

			strin = this.textBox_ReadBuffer_CMD.Text;
			if (strin.ToLower().IndexOf("0x") != -1) strin = strin.ToLower().Replace("0x", "");
			if (!byte.TryParse(strin, System.Globalization.NumberStyles.HexNumber, null, out cmd))
			{
				this.textBox_ReadBuffer_CMD.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Read Buffer CMD input wrong!");
				goto EXIT;
			}
			else this.textBox_ReadBuffer_CMD.BackColor = Configure.Color.Normal;

			byte length = 33;
			strin = this.textBox_ReadBuffer_Len.Text;
			// Length is parsed as decimal, not hex. Values above 32 are rejected, so the accepted
			// range is 0 to 32.
			if (!byte.TryParse(strin, out length) || length > 32)
			{
				this.textBox_ReadBuffer_Len.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Read Buffer Length sould between 0 ~ 32!");
				goto EXIT;
			}
			else this.textBox_ReadBuffer_Len.BackColor = Configure.Color.Normal;

			bool result = await MetaData.Communicator.ReadBufferAsync(this.ChannelIndex, cmd, length);

			string strult = "Read Buffer ";
			if (!result) strult += "Fail";
			else
			{

				strult += "Success";

				StringBuilder sb = new StringBuilder(100);

				// Bytes are shown as space-separated two-digit hex, for example {0x01, 0xAB}
				// becomes "01 AB ".
				foreach (byte b in MetaData.Communicator.GetBuffer())
				{
					sb.Append(b.ToString("X2") + " ");
				}

				this.textBox_ReadBuffer_Buf.Text = sb.ToString();

			}

			this.textBox_ReadBuffer_Buf.BackColor = Configure.Color.Normal;
			this.labelResult.SetText(strult);

			EXIT:
			this.Communicator_Enabled = true;
		}

		private async void button_Buffer_Write_Click(object sender, EventArgs e)
		{
			this.Communicator_Enabled = false;

			byte cmd = 0x00;
			string strin;

			strin = this.textBox_WriteBuffer_CMD.Text;
			if (strin.ToLower().IndexOf("0x") != -1) strin = strin.ToLower().Replace("0x", "");
			if (!byte.TryParse(strin, System.Globalization.NumberStyles.HexNumber, null, out cmd))
			{
				this.textBox_WriteBuffer_CMD.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Write Buffer CMD input wrong!");
				goto EXIT;
			}
			else this.textBox_WriteBuffer_CMD.BackColor = Configure.Color.Normal;

			byte length = 33;
			strin = this.textBox_WriteBuffer_Len.Text;
			if (!byte.TryParse(strin, out length) || length > 32)
			{
				this.textBox_WriteBuffer_Len.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Write Buffer Length sould between 0 ~ 32!");
				goto EXIT;
			}
			else this.textBox_WriteBuffer_Len.BackColor = Configure.Color.Normal;

			byte[] buffer;
			try
			{
				// The text must be single-space-separated hex bytes. Empty text, a trailing or
				// doubled space, or a value above FF makes byte.Parse throw, and the catch reports
				// the error.
				buffer = this.textBox_WriteBuffer_Buf.Text.Split(' ').Select(x => byte.Parse(x, System.Globalization.NumberStyles.HexNumber)).ToArray();
			}
			catch (Exception)
			{
				this.textBox_WriteBuffer_Buf.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Write Buffer buf input wrong!");
				goto EXIT;
			}
			this.textBox_WriteBuffer_Buf.BackColor = Configure.Color.Normal;

			// The parsed bytes are fitted to the requested length: extra bytes are dropped and
			// missing ones are zero-filled, so "01 02" with length 4 sends {01, 02, 00, 00}.
			if (buffer.Length != length)
			{
				System.Array.Resize(ref buffer, length);
			}

			bool result = await MetaData.Communicator.WriteBufferAsync(this.ChannelIndex, cmd, buffer);

			if (!result)
			{
				this.labelResult.SetText("Write Buffer Fail");
			}
			else this.labelResult.SetText("Write Buffer Success");

			EXIT:
			this.Communicator_Enabled = true;
		}
		private async void button_WriteBlock_Click(object sender, EventArgs e)
		{
			this.Communicator_Enabled = false;

			byte cmd = 0x00;
			string strin;

			strin = this.textBox_WriteBlock_CMD.Text;
			if (strin.ToLower().IndexOf("0x") != -1) strin = strin.ToLower().Replace("0x", "");
			if (!byte.TryParse(strin, System.Globalization.NumberStyles.HexNumber, null, out cmd))
			{
				this.textBox_WriteBlock_CMD.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Write Buffer CMD input wrong!");
				goto EXIT;
			}
			else this.textBox_WriteBlock_CMD.BackColor = Configure.Color.Normal;

			byte length = 33;
			strin = this.textBox_WriteBlock_Len.Text;
			// Unlike the buffer handlers, only byte parsing is checked here, so any length from 0
			// to 255 reaches WriteBlockAsync.
			if (!byte.TryParse(strin, out length))
			{
				this.textBox_WriteBlock_Len.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Write Buffer Length sould between 0 ~ 32!");
				goto EXIT;
			}
			else this.textBox_WriteBlock_Len.BackColor = Configure.Color.Normal;

			byte[] buffer;
			try
			{
				buffer = this.textBox_WriteBlock_Buf.Text.Split(' ').Select(x => byte.Parse(x, System.Globalization.NumberStyles.HexNumber)).ToArray();
			}
			catch (Exception)
			{
				this.textBox_WriteBlock_Buf.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Write Buffer buf input wrong!");
				goto EXIT;
			}
			this.textBox_WriteBlock_Buf.BackColor = Configure.Color.Normal;

			if (buffer.Length != length)
			{
				System.Array.Resize(ref buffer, length);
			}

			bool result = await MetaData.Communicator.WriteBlockAsync(this.ChannelIndex, cmd, buffer);

			if (!result)
			{
				this.labelResult.SetText("Write Buffer Fail");
			}
			else this.labelResult.SetText("Write Buffer Success");

			EXIT:
			this.Communicator_Enabled = true;
		}
		private async void button_ReadBlock_Click(object sender, EventArgs e)
		{
			this.Communicator_Enabled = false;

			ushort cmd = 0x00;
			string strin;

			strin = this.textBox_ReadBlock_CMD.Text;
			if (strin.ToLower().IndexOf("0x") != -1) strin = strin.ToLower().Replace("0x", "");
			// The block command is parsed as a 16-bit value, so entries up to FFFF are accepted,
			// and the length is limited only to 0–255.
			if (!ushort.TryParse(strin, System.Globalization.NumberStyles.HexNumber, null, out cmd))
			{
				this.textBox_ReadBlock_CMD.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Read Buffer CMD input wrong!");
				goto EXIT;
			}
			else this.textBox_ReadBlock_CMD.BackColor = Configure.Color.Normal;

			byte length = 33;
			strin = this.textBox_ReadBlock_Len.Text;
			if (!byte.TryParse(strin, out length))
			{
				this.textBox_ReadBlock_Len.BackColor = Configure.Color.Error;
				this.labelResult.SetText("Read Buffer Length sould between 0 ~ 32!");
				goto EXIT;
			}
			else this.textBox_ReadBlock_Len.BackColor = Configure.Color.Normal;

			bool result = await MetaData.Communicator.ReadBlockAsync(this.ChannelIndex, cmd, length);

			string strult = "Read Buffer ";
			if (!result) strult += "Fail";
			else
			{

				strult += "Success";

				StringBuilder sb = new StringBuilder(100);

				foreach (byte b in MetaData.Communicator.GetBuffer())
				{
					sb.Append(b.ToString("X2") + " ");
				}

				this.textBox_ReadBlock_Buf.Text = sb.ToString();

			}

			this.textBox_ReadBlock_Buf.BackColor = Configure.Color.Normal;
			this.labelResult.SetText(strult);

			EXIT:
			this.Communicator_Enabled = true;
		}
		#endregion Communicator

		#region SHA1

		private void SHA1_Init()
		{
			// AutoSize is turned off first so that the fixed height of 24 takes effect.
			this.textBox_SHA1_Key.AutoSize = false;
			this.textBox_SHA1_Key.Height = 24;
			this.textBox_SHA1_Key.Font = new Font(new System.Drawing.FontFamily("Consolas"), 11F);

			// All three grids get the same one-row, 21-column layout, so cell index i in row 0
			// means the same position in each.
			this.DataGridView_Init(ref this.dataGridView_Message);
			this.DataGridView_Init(ref this.dataGridView_Host);
			this.DataGridView_Init(ref this.dataGridView_Guest);
		}
		private void DataGridView_Init(ref DataGridView grid1)
		{
			grid1.AutoGenerateColumns = false;
			grid1.RowHeadersVisible = false;

			grid1.Font = new Font(new System.Drawing.FontFamily("Consolas"), 9F);

			grid1.BackgroundColor = Form_PRO_BQ40z50.backgroundColor;
			grid1.AutoGenerateColumns = true;
			grid1.Columns.Add("CMD", "CMD");

			// Twenty byte columns share 95% of the grid width, and column 0 takes what is left
			// minus 3. For a width of 800 each byte column is 38 pixels, and the label column gets
			// 800 − 760 − 3 = 37.
			int width_Content = (int)(grid1.Width * 0.95 / 20.0);
			int width_Header = grid1.Width;

			for (int i = 1; i < 21; i++)
			{
				// Column i is headed "0x" + (84 − i) in hex, so headers run from 0x53 at i = 1
				// down to 0x40 at i = 20. The column name is a separate decimal string, "82" down
				// to "63".
				grid1.Columns.Add((83 - i).ToString(), "0x" + (84 - i).ToString("X2"));

				grid1.Columns[i].Width = width_Content;
				grid1.Columns[i].ReadOnly = true;
				grid1.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
				grid1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

				width_Header = width_Header - width_Content;
			}
			grid1.Columns[0].Width = width_Header - 3;
			grid1.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			grid1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

			grid1.AllowUserToAddRows = false;
			// New rows are disabled and exactly one row is added, so Rows[0] is the only data row
			// that the SHA-1 handlers read and write.
			grid1.Rows.Add();
			grid1.Rows[0].Cells[0].Value = "Hex";
			grid1.Rows[0].Cells[0].Style.BackColor = Form_PRO_BQ40z50.backgroundColor;
			grid1.Rows[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

			grid1.ReadOnly = false;
			grid1.SelectionMode = DataGridViewSelectionMode.CellSelect;

		}

		private bool SHA1_Enabled
		{
			set
			{
				this.button_SHA1_Generate.Enabled = value;
				this.button_SHA1_Clear.Enabled = value;
				this.button_SHA1_Authen.Enabled = value;
				this.textBox_SHA1_Key.Enabled = value;
			}
		}

		private void button_SHA1_Generate_Click(object sender, EventArgs e)
		{
			// The challenge is 20 random bytes from System.Random, written in order into cells
			// 1–20 of the message grid.
			Random rand = new Random();

			byte[] buffer = new byte[20];
			rand.NextBytes(buffer);
			using (DataGridViewRow grid1 = this.dataGridView_Message.Rows[0])
			{
				for (int i = 1; i < 21; i++)
				{
					grid1.Cells[i].Value = buffer[i - 1].ToString("X2");
				}
			}

		}

		private void button_SHA1_Clear_Click(object sender, EventArgs e)
		{
			using (DataGridViewRow grid1 = this.dataGridView_Message.Rows[0])
			{
				for (int i = 1; i < 21; i++)
				{
					grid1.Cells[i].Value = "";
				}
			}
		}

		private async void button_SHA1_Authen_Click(object sender, EventArgs e)
		{
			this.SHA1_Enabled = false;

			// Scanning is paused while the challenge runs, and every exit goes through EXIT, which
			// turns it back on.
			MainForm.IsScaningCurrent = false;

			string str_SHA1_Result = "SHA-1 Fail!";

			string strHexChar = this.textBox_SHA1_Key.Text.ToLower();
			// Removing every run of hex digits leaves any non-hex characters behind, so the key
			// passes only if nothing remains and it has exactly 32 characters.
			if ((Regex.Replace(strHexChar, "[a-f0-9]+", "").Length > 0) || (strHexChar.Length != 32))//check whether text is 16 bytes hex (32 chars)
			{
				this.textBox_SHA1_Key.BackColor = Configure.Color.Error;
				goto EXIT;
			}

			// Each character becomes one nibble value, so the 32 characters give 32 nibbles.
			byte[] chars = strHexChar.Select(x => byte.Parse(x.ToString(), System.Globalization.NumberStyles.HexNumber)).ToArray();
			byte[] buf_key = new byte[16];

			this.textBox_SHA1_Key.BackColor = Configure.Color.Normal;

			for (int i = 0; i < 16; i++)
				buf_key[i] = (byte)((chars[2 * i + 1] << 4) + chars[2 * i]);

			using (DataGridViewRow grid1 = this.dataGridView_Host.Rows[0])
			{
				for (int i = 1; i < 21; i++)
				{
					grid1.Cells[i].Value = "";
				}
			}

			using (DataGridViewRow grid1 = this.dataGridView_Guest.Rows[0])
			{
				for (int i = 1; i < 21; i++)
				{
					grid1.Cells[i].Value = "";
				}
			}

			byte[] buf_mes = new byte[20];
			using (DataGridViewRow grid1 = this.dataGridView_Message.Rows[0])
			{
				for (int i = 1; i < 21; i++)
				{
					try
					{
						// Message cells are stored in reverse, so cell 1 (header 0x53) goes to
						// buf_mes[19] and cell 20 (header 0x40) goes to buf_mes[0]. A null cell
						// value makes ToString throw, which is caught and marked as an error like
						// a bad hex entry.
						if (!byte.TryParse(grid1.Cells[i].Value.ToString(), System.Globalization.NumberStyles.HexNumber, null, out buf_mes[20 - i]))
						{
							grid1.Cells[i].Style.BackColor = Configure.Color.Error;
							goto EXIT;
						}
					}
					catch
					{
						grid1.Cells[i].Style.BackColor = Configure.Color.Error;
						goto EXIT;
					}
					grid1.Cells[i].Style.BackColor = Configure.Color.Normal;
				}
			}

			SHA1 sha1 = new SHA1(ChannelIndex);
			byte[] buf_result = new byte[20];
			// If the calculation fails, the grids stay cleared and the label shows the default
			// "SHA-1 Fail!".
			if (sha1.PerformCalculate(buf_mes, buf_key, out buf_result))
			{

				using (DataGridViewRow grid1 = this.dataGridView_Host.Rows[0])
				{
					for (int i = 1; i < 21; i++)
					{
						grid1.Cells[i].Value = buf_result[i - 1].ToString("X2");
					}
				}

				//send data to chip
				int checksum = buf_mes.Sum(x => x);
				// The low byte of the sum is subtracted from 0xFF. For example, a byte sum of
				// 0x123 keeps 0x23, so the checksum is 0xFF − 0x23 = 0xDC.
				checksum = 0xff - (byte)checksum;

				// The 20 message bytes are sent with the checksum appended as byte 20, as a
				// 21-byte buffer to command 0x40, after writing 0x01 to command 0x61.
				byte[] buf_result1 = new byte[21];
				Array.Copy(buf_mes, buf_result1, 20);
				buf_result1[20] = (byte)checksum;

				await MetaData.Communicator.WriteByteAsync(ChannelIndex, (byte)0x61, 0x01);
				await MetaData.Communicator.WriteBufferAsync(ChannelIndex, 0x40, buf_result1);

				// Util.Delay gives the device one second to compute its digest before the response
				// registers are read.
				Util.Delay(TimeSpan.FromSeconds(1));

				Array.Clear(buf_result1, 0, buf_result1.Length);

				// Each response byte is read one at a time from commands 0x40 to 0x53 into
				// buf_result1[0..19]. The results of the read calls are not checked.
				for (int i = 0; i < 20; i++)
				{
					await MetaData.Communicator.ReadByteAsync(ChannelIndex, (byte)(0x40 + i));
					buf_result1[i] = MetaData.Communicator.GetByte();
				}


				using (DataGridViewRow grid1 = this.dataGridView_Guest.Rows[0])
				{
					for (int i = 0; i < 20; i++)
					{
						// The device response is shown reversed, so cell 1 shows the byte read
						// from 0x53. That byte is compared with buf_result[0], the first host
						// digest byte. The first mismatch is marked red and ends the check,
						// leaving the later cells unfilled.
						grid1.Cells[i + 1].Value = buf_result1[20 - (i + 1)].ToString("X2");

						if (buf_result1[20 - (i + 1)] != buf_result[i])
						{
							grid1.Cells[i + 1].Style.BackColor = Configure.Color.Error;
							goto EXIT;
						}
						else
						{
							grid1.Cells[i + 1].Style.BackColor = Configure.Color.Normal;
						}

					}
				}
				// Reached only when all 20 reversed response bytes match the host digest.
				str_SHA1_Result = "SHA-1 Success!";
			}

			EXIT:
			MainForm.IsScaningCurrent = true;
			this.labelResult_SHA1.SetText(str_SHA1_Result);

			this.SHA1_Enabled = true;
		}
		#endregion SHA1

		/// <summary>
		/// Shared by the grid backgrounds and the "Hex" label cell.
		/// </summary>
		private static readonly System.Drawing.Color backgroundColor = Color.WhiteSmoke;
		private const double width_Header = 0.05;
	}

}
