using System.Windows.Forms;
namespace Fennovel.BP.SmartBattery.GUI {
	partial class Form_MTools {
		private TabControl tabControl1;
		private TabPage tabPage_Numeral;
		private Button button_CRCCLR;
		private Label label43;
		private TextBox textBox_CRCResult;
		private Label label33;
		private TextBox textBox_CRC39;
		private Label label34;
		private TextBox textBox_CRC38;
		private Label label35;
		private TextBox textBox_CRC37;
		private Label label36;
		private TextBox textBox_CRC36;
		private Label label37;
		private TextBox textBox_CRC35;
		private Label label38;
		private TextBox textBox_CRC34;
		private Label label39;
		private TextBox textBox_CRC33;
		private Label label40;
		private TextBox textBox_CRC32;
		private Label label41;
		private TextBox textBox_CRC31;
		private Label label42;
		private TextBox textBox_CRC30;
		private Label label23;
		private TextBox textBox_CRC29;
		private Label label24;
		private TextBox textBox_CRC28;
		private Label label25;
		private TextBox textBox_CRC27;
		private Label label26;
		private TextBox textBox_CRC26;
		private Label label27;
		private TextBox textBox_CRC25;
		private Label label28;
		private TextBox textBox_CRC24;
		private Label label29;
		private TextBox textBox_CRC23;
		private Label label30;
		private TextBox textBox_CRC22;
		private Label label31;
		private TextBox textBox_CRC21;
		private Label label32;
		private TextBox textBox_CRC20;
		private Label label13;
		private TextBox textBox_CRC19;
		private Label label14;
		private TextBox textBox_CRC18;
		private Label label15;
		private TextBox textBox_CRC17;
		private Label label16;
		private TextBox textBox_CRC16;
		private Label label17;
		private TextBox textBox_CRC15;
		private Label label18;
		private TextBox textBox_CRC14;
		private Label label19;
		private TextBox textBox_CRC13;
		private Label label20;
		private TextBox textBox_CRC12;
		private Label label21;
		private TextBox textBox_CRC11;
		private Label label22;
		private TextBox textBox_CRC10;
		private Label labelCRC9;
		private TextBox textBox_CRC9;
		private Label labelCRC8;
		private TextBox textBox_CRC8;
		private Label labelCRC7;
		private TextBox textBox_CRC7;
		private Label labelCRC6;
		private TextBox textBox_CRC6;
		private Label labelCRC5;
		private TextBox textBox_CRC5;
		private Label labelCRC4;
		private TextBox textBox_CRC4;
		private Label labelCRC3;
		private TextBox textBox_CRC3;
		private Label labelCRC2;
		private TextBox textBox_CRC2;
		private Label labelCRC1;
		private TextBox textBox_CRC1;
		private Label labelCRC0;
		private TextBox textBox_CRC0;
		private GroupBox groupBox_Numercal_ASCIIHEX;
		private Label label2;
		private TextBox textBox_ConvertASCII;
		private Button button_HEX2ASCII;
		private TextBox textBox_ConvertHEX;
		private Button button_ASCII2HEX;
		private Label label1;
		private GroupBox groupBox_Numercal_HexBinDec;
		private TextBox textBox_Dec2Dec;
		private Button button_ClrAll;
		private TextBox textBox_Dec2Hex;
		private TextBox textBox_Dec2Bin;
		private Label label_to_hex1;
		private TextBox textBox_Bin2Hex;
		private Label label_to_bin1;
		private TextBox textBox_Bin2Dec;
		private TextBox textBox_Hex2Hex;
		private TextBox textBox_Bin2Bin;
		private TextBox textBox_Hex2Dec;
		private TextBox textBox_Hex2Bin;
		private Label label_to_dec1;
		private Label label9;
		private TextBox textBox_CheckSum;
		private Label label_to_hex2;
		private Label label_to_dec2;
		private Label label_to_bin2;
		private Label label_input_bin;
		private Label label_input_hex;
		private Label label_input_dec;
		private Label label_ChecksumTitle;
		private TabPage tabPage_MToolsAFI;
		private Panel panel_MToolsAFI;
		private TabPage tabPage_MToolsFactory;
		private Panel panel_MToolsFactory;
		private TabPage tabPage_MToolsIAP;
		private Panel panel_MToolsIAP;
		private TabPage tabPage_ConfigAFI;
		private Panel panel_ConfigAFI;
		private TabPage tabPage_MToolsHub;
		private Panel panel_MToolsHub;
		private TabPage tabPage_ConvertAFI;
		private Panel panel_ConvertAFI;
		private TabPage tabPage_AFIRewrite;
		private Panel panel_AFIRewrite;
		private TabPage tabPage_Checksum;

		private void InitializeComponent() {
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage_Numeral = new System.Windows.Forms.TabPage();
			this.groupBox_Numercal_ASCIIHEX = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_ConvertASCII = new System.Windows.Forms.TextBox();
			this.button_HEX2ASCII = new System.Windows.Forms.Button();
			this.textBox_ConvertHEX = new System.Windows.Forms.TextBox();
			this.button_ASCII2HEX = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox_Numercal_HexBinDec = new System.Windows.Forms.GroupBox();
			this.label_to_hex2 = new System.Windows.Forms.Label();
			this.label_to_dec2 = new System.Windows.Forms.Label();
			this.label_to_bin2 = new System.Windows.Forms.Label();
			this.label_input_bin = new System.Windows.Forms.Label();
			this.label_input_hex = new System.Windows.Forms.Label();
			this.label_input_dec = new System.Windows.Forms.Label();
			this.textBox_Dec2Dec = new System.Windows.Forms.TextBox();
			this.button_ClrAll = new System.Windows.Forms.Button();
			this.textBox_Dec2Hex = new System.Windows.Forms.TextBox();
			this.textBox_Dec2Bin = new System.Windows.Forms.TextBox();
			this.label_to_hex1 = new System.Windows.Forms.Label();
			this.textBox_Bin2Hex = new System.Windows.Forms.TextBox();
			this.label_to_bin1 = new System.Windows.Forms.Label();
			this.textBox_Bin2Dec = new System.Windows.Forms.TextBox();
			this.textBox_Hex2Hex = new System.Windows.Forms.TextBox();
			this.textBox_Bin2Bin = new System.Windows.Forms.TextBox();
			this.textBox_Hex2Dec = new System.Windows.Forms.TextBox();
			this.textBox_Hex2Bin = new System.Windows.Forms.TextBox();
			this.label_to_dec1 = new System.Windows.Forms.Label();
			this.tabPage_Checksum = new System.Windows.Forms.TabPage();
			this.label_ChecksumTitle = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox_CheckSum = new System.Windows.Forms.TextBox();
			this.button_CRCCLR = new System.Windows.Forms.Button();
			this.label43 = new System.Windows.Forms.Label();
			this.textBox_CRCResult = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.textBox_CRC39 = new System.Windows.Forms.TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.textBox_CRC38 = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.textBox_CRC37 = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.textBox_CRC36 = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.textBox_CRC35 = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.textBox_CRC34 = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.textBox_CRC33 = new System.Windows.Forms.TextBox();
			this.label40 = new System.Windows.Forms.Label();
			this.textBox_CRC32 = new System.Windows.Forms.TextBox();
			this.label41 = new System.Windows.Forms.Label();
			this.textBox_CRC31 = new System.Windows.Forms.TextBox();
			this.label42 = new System.Windows.Forms.Label();
			this.textBox_CRC30 = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.textBox_CRC29 = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.textBox_CRC28 = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.textBox_CRC27 = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.textBox_CRC26 = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.textBox_CRC25 = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.textBox_CRC24 = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.textBox_CRC23 = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.textBox_CRC22 = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.textBox_CRC21 = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.textBox_CRC20 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox_CRC19 = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.textBox_CRC18 = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.textBox_CRC17 = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.textBox_CRC16 = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.textBox_CRC15 = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.textBox_CRC14 = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.textBox_CRC13 = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.textBox_CRC12 = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.textBox_CRC11 = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.textBox_CRC10 = new System.Windows.Forms.TextBox();
			this.labelCRC9 = new System.Windows.Forms.Label();
			this.textBox_CRC9 = new System.Windows.Forms.TextBox();
			this.labelCRC8 = new System.Windows.Forms.Label();
			this.textBox_CRC8 = new System.Windows.Forms.TextBox();
			this.labelCRC7 = new System.Windows.Forms.Label();
			this.textBox_CRC7 = new System.Windows.Forms.TextBox();
			this.labelCRC6 = new System.Windows.Forms.Label();
			this.textBox_CRC6 = new System.Windows.Forms.TextBox();
			this.labelCRC5 = new System.Windows.Forms.Label();
			this.textBox_CRC5 = new System.Windows.Forms.TextBox();
			this.labelCRC4 = new System.Windows.Forms.Label();
			this.textBox_CRC4 = new System.Windows.Forms.TextBox();
			this.labelCRC3 = new System.Windows.Forms.Label();
			this.textBox_CRC3 = new System.Windows.Forms.TextBox();
			this.labelCRC2 = new System.Windows.Forms.Label();
			this.textBox_CRC2 = new System.Windows.Forms.TextBox();
			this.labelCRC1 = new System.Windows.Forms.Label();
			this.textBox_CRC1 = new System.Windows.Forms.TextBox();
			this.labelCRC0 = new System.Windows.Forms.Label();
			this.textBox_CRC0 = new System.Windows.Forms.TextBox();
			this.tabPage_AFIRewrite = new System.Windows.Forms.TabPage();
			this.tabPage_ConfigAFI = new System.Windows.Forms.TabPage();
			this.panel_ConfigAFI = new System.Windows.Forms.Panel();
			this.tabPage_ConvertAFI = new System.Windows.Forms.TabPage();
			this.panel_ConvertAFI = new System.Windows.Forms.Panel();
			this.tabPage_MToolsHub = new System.Windows.Forms.TabPage();
			this.panel_MToolsHub = new System.Windows.Forms.Panel();
			this.tabPage_MToolsAFI = new System.Windows.Forms.TabPage();
			this.panel_MToolsAFI = new System.Windows.Forms.Panel();
			this.tabPage_MToolsFactory = new System.Windows.Forms.TabPage();
			this.panel_MToolsFactory = new System.Windows.Forms.Panel();
			this.tabPage_MToolsIAP = new System.Windows.Forms.TabPage();
			this.panel_MToolsIAP = new System.Windows.Forms.Panel();
			this.panel_AFIRewrite = new System.Windows.Forms.Panel();
			this.tabControl1.SuspendLayout();
			this.tabPage_Numeral.SuspendLayout();
			this.groupBox_Numercal_ASCIIHEX.SuspendLayout();
			this.groupBox_Numercal_HexBinDec.SuspendLayout();
			this.tabPage_Checksum.SuspendLayout();
			this.tabPage_AFIRewrite.SuspendLayout();
			this.tabPage_ConfigAFI.SuspendLayout();
			this.tabPage_ConvertAFI.SuspendLayout();
			this.tabPage_MToolsHub.SuspendLayout();
			this.tabPage_MToolsAFI.SuspendLayout();
			this.tabPage_MToolsFactory.SuspendLayout();
			this.tabPage_MToolsIAP.SuspendLayout();
			this.SuspendLayout();
			//
			// tabControl1
			//
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage_Numeral);
			this.tabControl1.Controls.Add(this.tabPage_Checksum);
			this.tabControl1.Controls.Add(this.tabPage_AFIRewrite);
			this.tabControl1.Controls.Add(this.tabPage_ConfigAFI);
			this.tabControl1.Controls.Add(this.tabPage_ConvertAFI);
			this.tabControl1.Controls.Add(this.tabPage_MToolsHub);
			this.tabControl1.Controls.Add(this.tabPage_MToolsAFI);
			this.tabControl1.Controls.Add(this.tabPage_MToolsFactory);
			this.tabControl1.Controls.Add(this.tabPage_MToolsIAP);
			this.tabControl1.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabControl1.ItemSize = new System.Drawing.Size(80, 24);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(846, 579);
			this.tabControl1.TabIndex = 0;
			//
			// tabPage_Numeral
			//
			this.tabPage_Numeral.Controls.Add(this.groupBox_Numercal_ASCIIHEX);
			this.tabPage_Numeral.Controls.Add(this.groupBox_Numercal_HexBinDec);
			this.tabPage_Numeral.Location = new System.Drawing.Point(4, 28);
			this.tabPage_Numeral.Name = "tabPage_Numeral";
			this.tabPage_Numeral.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Numeral.Size = new System.Drawing.Size(838, 547);
			this.tabPage_Numeral.TabIndex = 0;
			this.tabPage_Numeral.Text = "Numeral";
			this.tabPage_Numeral.UseVisualStyleBackColor = true;
			//
			// groupBox_Numercal_ASCIIHEX
			//
			this.groupBox_Numercal_ASCIIHEX.Controls.Add(this.label2);
			this.groupBox_Numercal_ASCIIHEX.Controls.Add(this.textBox_ConvertASCII);
			this.groupBox_Numercal_ASCIIHEX.Controls.Add(this.button_HEX2ASCII);
			this.groupBox_Numercal_ASCIIHEX.Controls.Add(this.textBox_ConvertHEX);
			this.groupBox_Numercal_ASCIIHEX.Controls.Add(this.button_ASCII2HEX);
			this.groupBox_Numercal_ASCIIHEX.Controls.Add(this.label1);
			this.groupBox_Numercal_ASCIIHEX.Font = new System.Drawing.Font("Consolas", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox_Numercal_ASCIIHEX.Location = new System.Drawing.Point(26, 220);
			this.groupBox_Numercal_ASCIIHEX.Name = "groupBox_Numercal_ASCIIHEX";
			this.groupBox_Numercal_ASCIIHEX.Size = new System.Drawing.Size(787, 167);
			this.groupBox_Numercal_ASCIIHEX.TabIndex = 118;
			this.groupBox_Numercal_ASCIIHEX.TabStop = false;
			this.groupBox_Numercal_ASCIIHEX.Text = "ASCII/HEX";
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(175, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 14);
			this.label2.TabIndex = 97;
			this.label2.Text = "ASCII";
			//
			// textBox_ConvertASCII
			//
			this.textBox_ConvertASCII.Font = new System.Drawing.Font("Consolas", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_ConvertASCII.Location = new System.Drawing.Point(49, 46);
			this.textBox_ConvertASCII.Multiline = true;
			this.textBox_ConvertASCII.Name = "textBox_ConvertASCII";
			this.textBox_ConvertASCII.Size = new System.Drawing.Size(295, 99);
			this.textBox_ConvertASCII.TabIndex = 95;
			//
			// button_HEX2ASCII
			//
			this.button_HEX2ASCII.Location = new System.Drawing.Point(359, 99);
			this.button_HEX2ASCII.Name = "button_HEX2ASCII";
			this.button_HEX2ASCII.Size = new System.Drawing.Size(37, 24);
			this.button_HEX2ASCII.TabIndex = 100;
			this.button_HEX2ASCII.Text = "<=";
			this.button_HEX2ASCII.UseVisualStyleBackColor = true;
			this.button_HEX2ASCII.Click += new System.EventHandler(this.button_HEX2ASCII_Click);
			//
			// textBox_ConvertHEX
			//
			this.textBox_ConvertHEX.Font = new System.Drawing.Font("Consolas", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_ConvertHEX.Location = new System.Drawing.Point(411, 46);
			this.textBox_ConvertHEX.Multiline = true;
			this.textBox_ConvertHEX.Name = "textBox_ConvertHEX";
			this.textBox_ConvertHEX.Size = new System.Drawing.Size(295, 99);
			this.textBox_ConvertHEX.TabIndex = 96;
			//
			// button_ASCII2HEX
			//
			this.button_ASCII2HEX.Location = new System.Drawing.Point(359, 57);
			this.button_ASCII2HEX.Name = "button_ASCII2HEX";
			this.button_ASCII2HEX.Size = new System.Drawing.Size(37, 24);
			this.button_ASCII2HEX.TabIndex = 99;
			this.button_ASCII2HEX.Text = "=>";
			this.button_ASCII2HEX.UseVisualStyleBackColor = true;
			this.button_ASCII2HEX.Click += new System.EventHandler(this.button_ASCII2HEX_Click);
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(527, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(28, 14);
			this.label1.TabIndex = 98;
			this.label1.Text = "HEX";
			//
			// groupBox_Numercal_HexBinDec
			//
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.label_to_hex2);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.label_to_dec2);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.label_to_bin2);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.label_input_bin);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.label_input_hex);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.label_input_dec);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.textBox_Dec2Dec);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.button_ClrAll);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.textBox_Dec2Hex);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.textBox_Dec2Bin);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.label_to_hex1);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.textBox_Bin2Hex);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.label_to_bin1);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.textBox_Bin2Dec);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.textBox_Hex2Hex);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.textBox_Bin2Bin);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.textBox_Hex2Dec);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.textBox_Hex2Bin);
			this.groupBox_Numercal_HexBinDec.Controls.Add(this.label_to_dec1);
			this.groupBox_Numercal_HexBinDec.Font = new System.Drawing.Font("Consolas", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox_Numercal_HexBinDec.Location = new System.Drawing.Point(26, 23);
			this.groupBox_Numercal_HexBinDec.Name = "groupBox_Numercal_HexBinDec";
			this.groupBox_Numercal_HexBinDec.Size = new System.Drawing.Size(787, 175);
			this.groupBox_Numercal_HexBinDec.TabIndex = 117;
			this.groupBox_Numercal_HexBinDec.TabStop = false;
			this.groupBox_Numercal_HexBinDec.Text = "Hex/Bin/Dec: Press Enter to Convert";
			//
			// label_to_hex2
			//
			this.label_to_hex2.AutoSize = true;
			this.label_to_hex2.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_to_hex2.Location = new System.Drawing.Point(377, 123);
			this.label_to_hex2.Name = "label_to_hex2";
			this.label_to_hex2.Size = new System.Drawing.Size(49, 14);
			this.label_to_hex2.TabIndex = 122;
			this.label_to_hex2.Text = "-> hex";
			//
			// label_to_dec2
			//
			this.label_to_dec2.AutoSize = true;
			this.label_to_dec2.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_to_dec2.Location = new System.Drawing.Point(202, 123);
			this.label_to_dec2.Name = "label_to_dec2";
			this.label_to_dec2.Size = new System.Drawing.Size(49, 14);
			this.label_to_dec2.TabIndex = 121;
			this.label_to_dec2.Text = "-> dec";
			//
			// label_to_bin2
			//
			this.label_to_bin2.AutoSize = true;
			this.label_to_bin2.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_to_bin2.Location = new System.Drawing.Point(377, 83);
			this.label_to_bin2.Name = "label_to_bin2";
			this.label_to_bin2.Size = new System.Drawing.Size(49, 14);
			this.label_to_bin2.TabIndex = 120;
			this.label_to_bin2.Text = "-> bin";
			//
			// label_input_bin
			//
			this.label_input_bin.AutoSize = true;
			this.label_input_bin.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_input_bin.Location = new System.Drawing.Point(6, 123);
			this.label_input_bin.Name = "label_input_bin";
			this.label_input_bin.Size = new System.Drawing.Size(77, 14);
			this.label_input_bin.TabIndex = 119;
			this.label_input_bin.Text = "input: bin";
			//
			// label_input_hex
			//
			this.label_input_hex.AutoSize = true;
			this.label_input_hex.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_input_hex.Location = new System.Drawing.Point(6, 82);
			this.label_input_hex.Name = "label_input_hex";
			this.label_input_hex.Size = new System.Drawing.Size(77, 14);
			this.label_input_hex.TabIndex = 118;
			this.label_input_hex.Text = "input: hex";
			//
			// label_input_dec
			//
			this.label_input_dec.AutoSize = true;
			this.label_input_dec.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_input_dec.Location = new System.Drawing.Point(6, 42);
			this.label_input_dec.Name = "label_input_dec";
			this.label_input_dec.Size = new System.Drawing.Size(77, 14);
			this.label_input_dec.TabIndex = 117;
			this.label_input_dec.Text = "input: dec";
			//
			// textBox_Dec2Dec
			//
			this.textBox_Dec2Dec.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_Dec2Dec.Location = new System.Drawing.Point(115, 39);
			this.textBox_Dec2Dec.Name = "textBox_Dec2Dec";
			this.textBox_Dec2Dec.Size = new System.Drawing.Size(81, 22);
			this.textBox_Dec2Dec.TabIndex = 101;
			this.textBox_Dec2Dec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Dec2Dec_KeyDown);
			//
			// button_ClrAll
			//
			this.button_ClrAll.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_ClrAll.Location = new System.Drawing.Point(694, 75);
			this.button_ClrAll.Name = "button_ClrAll";
			this.button_ClrAll.Size = new System.Drawing.Size(70, 30);
			this.button_ClrAll.TabIndex = 116;
			this.button_ClrAll.Text = "Clr All";
			this.button_ClrAll.UseVisualStyleBackColor = true;
			this.button_ClrAll.Click += new System.EventHandler(this.button_ClrAll_Click);
			//
			// textBox_Dec2Hex
			//
			this.textBox_Dec2Hex.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_Dec2Hex.Location = new System.Drawing.Point(283, 39);
			this.textBox_Dec2Hex.Name = "textBox_Dec2Hex";
			this.textBox_Dec2Hex.Size = new System.Drawing.Size(88, 22);
			this.textBox_Dec2Hex.TabIndex = 102;
			//
			// textBox_Dec2Bin
			//
			this.textBox_Dec2Bin.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_Dec2Bin.Location = new System.Drawing.Point(454, 39);
			this.textBox_Dec2Bin.Name = "textBox_Dec2Bin";
			this.textBox_Dec2Bin.Size = new System.Drawing.Size(225, 22);
			this.textBox_Dec2Bin.TabIndex = 103;
			//
			// label_to_hex1
			//
			this.label_to_hex1.AutoSize = true;
			this.label_to_hex1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_to_hex1.Location = new System.Drawing.Point(202, 43);
			this.label_to_hex1.Name = "label_to_hex1";
			this.label_to_hex1.Size = new System.Drawing.Size(49, 14);
			this.label_to_hex1.TabIndex = 106;
			this.label_to_hex1.Text = "-> hex";
			//
			// textBox_Bin2Hex
			//
			this.textBox_Bin2Hex.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_Bin2Hex.Location = new System.Drawing.Point(454, 120);
			this.textBox_Bin2Hex.Name = "textBox_Bin2Hex";
			this.textBox_Bin2Hex.Size = new System.Drawing.Size(225, 22);
			this.textBox_Bin2Hex.TabIndex = 111;
			//
			// label_to_bin1
			//
			this.label_to_bin1.AutoSize = true;
			this.label_to_bin1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_to_bin1.Location = new System.Drawing.Point(377, 43);
			this.label_to_bin1.Name = "label_to_bin1";
			this.label_to_bin1.Size = new System.Drawing.Size(49, 14);
			this.label_to_bin1.TabIndex = 108;
			this.label_to_bin1.Text = "-> bin";
			//
			// textBox_Bin2Dec
			//
			this.textBox_Bin2Dec.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_Bin2Dec.Location = new System.Drawing.Point(283, 120);
			this.textBox_Bin2Dec.Name = "textBox_Bin2Dec";
			this.textBox_Bin2Dec.Size = new System.Drawing.Size(88, 22);
			this.textBox_Bin2Dec.TabIndex = 110;
			//
			// textBox_Hex2Hex
			//
			this.textBox_Hex2Hex.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_Hex2Hex.Location = new System.Drawing.Point(115, 79);
			this.textBox_Hex2Hex.Name = "textBox_Hex2Hex";
			this.textBox_Hex2Hex.Size = new System.Drawing.Size(81, 22);
			this.textBox_Hex2Hex.TabIndex = 104;
			this.textBox_Hex2Hex.Text = "0x";
			this.textBox_Hex2Hex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Dec2Dec_KeyDown);
			//
			// textBox_Bin2Bin
			//
			this.textBox_Bin2Bin.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_Bin2Bin.Location = new System.Drawing.Point(115, 120);
			this.textBox_Bin2Bin.Name = "textBox_Bin2Bin";
			this.textBox_Bin2Bin.Size = new System.Drawing.Size(81, 22);
			this.textBox_Bin2Bin.TabIndex = 109;
			this.textBox_Bin2Bin.Text = "0b";
			this.textBox_Bin2Bin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Dec2Dec_KeyDown);
			//
			// textBox_Hex2Dec
			//
			this.textBox_Hex2Dec.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_Hex2Dec.Location = new System.Drawing.Point(283, 79);
			this.textBox_Hex2Dec.Name = "textBox_Hex2Dec";
			this.textBox_Hex2Dec.Size = new System.Drawing.Size(88, 22);
			this.textBox_Hex2Dec.TabIndex = 105;
			//
			// textBox_Hex2Bin
			//
			this.textBox_Hex2Bin.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_Hex2Bin.Location = new System.Drawing.Point(454, 79);
			this.textBox_Hex2Bin.Name = "textBox_Hex2Bin";
			this.textBox_Hex2Bin.Size = new System.Drawing.Size(225, 22);
			this.textBox_Hex2Bin.TabIndex = 107;
			//
			// label_to_dec1
			//
			this.label_to_dec1.AutoSize = true;
			this.label_to_dec1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_to_dec1.Location = new System.Drawing.Point(202, 83);
			this.label_to_dec1.Name = "label_to_dec1";
			this.label_to_dec1.Size = new System.Drawing.Size(49, 14);
			this.label_to_dec1.TabIndex = 112;
			this.label_to_dec1.Text = "-> dec";
			//
			// tabPage_Checksum
			//
			this.tabPage_Checksum.Controls.Add(this.label_ChecksumTitle);
			this.tabPage_Checksum.Controls.Add(this.label9);
			this.tabPage_Checksum.Controls.Add(this.textBox_CheckSum);
			this.tabPage_Checksum.Controls.Add(this.button_CRCCLR);
			this.tabPage_Checksum.Controls.Add(this.label43);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRCResult);
			this.tabPage_Checksum.Controls.Add(this.label33);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC39);
			this.tabPage_Checksum.Controls.Add(this.label34);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC38);
			this.tabPage_Checksum.Controls.Add(this.label35);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC37);
			this.tabPage_Checksum.Controls.Add(this.label36);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC36);
			this.tabPage_Checksum.Controls.Add(this.label37);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC35);
			this.tabPage_Checksum.Controls.Add(this.label38);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC34);
			this.tabPage_Checksum.Controls.Add(this.label39);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC33);
			this.tabPage_Checksum.Controls.Add(this.label40);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC32);
			this.tabPage_Checksum.Controls.Add(this.label41);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC31);
			this.tabPage_Checksum.Controls.Add(this.label42);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC30);
			this.tabPage_Checksum.Controls.Add(this.label23);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC29);
			this.tabPage_Checksum.Controls.Add(this.label24);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC28);
			this.tabPage_Checksum.Controls.Add(this.label25);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC27);
			this.tabPage_Checksum.Controls.Add(this.label26);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC26);
			this.tabPage_Checksum.Controls.Add(this.label27);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC25);
			this.tabPage_Checksum.Controls.Add(this.label28);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC24);
			this.tabPage_Checksum.Controls.Add(this.label29);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC23);
			this.tabPage_Checksum.Controls.Add(this.label30);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC22);
			this.tabPage_Checksum.Controls.Add(this.label31);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC21);
			this.tabPage_Checksum.Controls.Add(this.label32);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC20);
			this.tabPage_Checksum.Controls.Add(this.label13);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC19);
			this.tabPage_Checksum.Controls.Add(this.label14);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC18);
			this.tabPage_Checksum.Controls.Add(this.label15);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC17);
			this.tabPage_Checksum.Controls.Add(this.label16);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC16);
			this.tabPage_Checksum.Controls.Add(this.label17);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC15);
			this.tabPage_Checksum.Controls.Add(this.label18);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC14);
			this.tabPage_Checksum.Controls.Add(this.label19);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC13);
			this.tabPage_Checksum.Controls.Add(this.label20);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC12);
			this.tabPage_Checksum.Controls.Add(this.label21);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC11);
			this.tabPage_Checksum.Controls.Add(this.label22);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC10);
			this.tabPage_Checksum.Controls.Add(this.labelCRC9);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC9);
			this.tabPage_Checksum.Controls.Add(this.labelCRC8);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC8);
			this.tabPage_Checksum.Controls.Add(this.labelCRC7);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC7);
			this.tabPage_Checksum.Controls.Add(this.labelCRC6);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC6);
			this.tabPage_Checksum.Controls.Add(this.labelCRC5);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC5);
			this.tabPage_Checksum.Controls.Add(this.labelCRC4);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC4);
			this.tabPage_Checksum.Controls.Add(this.labelCRC3);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC3);
			this.tabPage_Checksum.Controls.Add(this.labelCRC2);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC2);
			this.tabPage_Checksum.Controls.Add(this.labelCRC1);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC1);
			this.tabPage_Checksum.Controls.Add(this.labelCRC0);
			this.tabPage_Checksum.Controls.Add(this.textBox_CRC0);
			this.tabPage_Checksum.Location = new System.Drawing.Point(4, 28);
			this.tabPage_Checksum.Name = "tabPage_Checksum";
			this.tabPage_Checksum.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Checksum.Size = new System.Drawing.Size(838, 547);
			this.tabPage_Checksum.TabIndex = 1;
			this.tabPage_Checksum.Text = "Checksum";
			this.tabPage_Checksum.UseVisualStyleBackColor = true;
			//
			// label_ChecksumTitle
			//
			this.label_ChecksumTitle.AutoSize = true;
			this.label_ChecksumTitle.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_ChecksumTitle.Location = new System.Drawing.Point(30, 23);
			this.label_ChecksumTitle.Name = "label_ChecksumTitle";
			this.label_ChecksumTitle.Size = new System.Drawing.Size(225, 19);
			this.label_ChecksumTitle.TabIndex = 251;
			this.label_ChecksumTitle.Text = "Press Enter to Calculate";
			//
			// label9
			//
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(148, 379);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(147, 14);
			this.label9.TabIndex = 250;
			this.label9.Text = "Result: (0xFF - SUM)";
			//
			// textBox_CheckSum
			//
			this.textBox_CheckSum.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CheckSum.Location = new System.Drawing.Point(313, 376);
			this.textBox_CheckSum.Name = "textBox_CheckSum";
			this.textBox_CheckSum.Size = new System.Drawing.Size(54, 22);
			this.textBox_CheckSum.TabIndex = 249;
			//
			// button_CRCCLR
			//
			this.button_CRCCLR.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_CRCCLR.Location = new System.Drawing.Point(491, 324);
			this.button_CRCCLR.Name = "button_CRCCLR";
			this.button_CRCCLR.Size = new System.Drawing.Size(95, 28);
			this.button_CRCCLR.TabIndex = 227;
			this.button_CRCCLR.Text = "Clr Input";
			this.button_CRCCLR.UseVisualStyleBackColor = true;
			this.button_CRCCLR.Click += new System.EventHandler(this.button_CRCCLR_MouseClick);
			//
			// label43
			//
			this.label43.AutoSize = true;
			this.label43.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label43.Location = new System.Drawing.Point(148, 331);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(140, 14);
			this.label43.TabIndex = 248;
			this.label43.Text = "Result: (CRC8 Code)";
			//
			// textBox_CRCResult
			//
			this.textBox_CRCResult.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRCResult.Location = new System.Drawing.Point(313, 327);
			this.textBox_CRCResult.Name = "textBox_CRCResult";
			this.textBox_CRCResult.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRCResult.TabIndex = 226;
			//
			// label33
			//
			this.label33.AutoSize = true;
			this.label33.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label33.Location = new System.Drawing.Point(741, 253);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(49, 14);
			this.label33.TabIndex = 247;
			this.label33.Text = "BYTE39";
			//
			// textBox_CRC39
			//
			this.textBox_CRC39.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC39.Location = new System.Drawing.Point(736, 273);
			this.textBox_CRC39.Name = "textBox_CRC39";
			this.textBox_CRC39.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC39.TabIndex = 224;
			this.textBox_CRC39.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label34
			//
			this.label34.AutoSize = true;
			this.label34.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label34.Location = new System.Drawing.Point(663, 253);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(49, 14);
			this.label34.TabIndex = 246;
			this.label34.Text = "BYTE38";
			//
			// textBox_CRC38
			//
			this.textBox_CRC38.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC38.Location = new System.Drawing.Point(658, 273);
			this.textBox_CRC38.Name = "textBox_CRC38";
			this.textBox_CRC38.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC38.TabIndex = 223;
			this.textBox_CRC38.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label35
			//
			this.label35.AutoSize = true;
			this.label35.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label35.Location = new System.Drawing.Point(585, 253);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(49, 14);
			this.label35.TabIndex = 245;
			this.label35.Text = "BYTE37";
			//
			// textBox_CRC37
			//
			this.textBox_CRC37.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC37.Location = new System.Drawing.Point(580, 273);
			this.textBox_CRC37.Name = "textBox_CRC37";
			this.textBox_CRC37.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC37.TabIndex = 221;
			this.textBox_CRC37.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label36
			//
			this.label36.AutoSize = true;
			this.label36.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label36.Location = new System.Drawing.Point(507, 253);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(49, 14);
			this.label36.TabIndex = 244;
			this.label36.Text = "BYTE36";
			//
			// textBox_CRC36
			//
			this.textBox_CRC36.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC36.Location = new System.Drawing.Point(502, 273);
			this.textBox_CRC36.Name = "textBox_CRC36";
			this.textBox_CRC36.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC36.TabIndex = 219;
			this.textBox_CRC36.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label37
			//
			this.label37.AutoSize = true;
			this.label37.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label37.Location = new System.Drawing.Point(429, 253);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(49, 14);
			this.label37.TabIndex = 243;
			this.label37.Text = "BYTE35";
			//
			// textBox_CRC35
			//
			this.textBox_CRC35.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC35.Location = new System.Drawing.Point(424, 273);
			this.textBox_CRC35.Name = "textBox_CRC35";
			this.textBox_CRC35.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC35.TabIndex = 218;
			this.textBox_CRC35.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label38
			//
			this.label38.AutoSize = true;
			this.label38.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label38.Location = new System.Drawing.Point(351, 253);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(49, 14);
			this.label38.TabIndex = 242;
			this.label38.Text = "BYTE34";
			//
			// textBox_CRC34
			//
			this.textBox_CRC34.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC34.Location = new System.Drawing.Point(346, 273);
			this.textBox_CRC34.Name = "textBox_CRC34";
			this.textBox_CRC34.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC34.TabIndex = 216;
			this.textBox_CRC34.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label39
			//
			this.label39.AutoSize = true;
			this.label39.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label39.Location = new System.Drawing.Point(273, 253);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(49, 14);
			this.label39.TabIndex = 241;
			this.label39.Text = "BYTE33";
			//
			// textBox_CRC33
			//
			this.textBox_CRC33.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC33.Location = new System.Drawing.Point(268, 273);
			this.textBox_CRC33.Name = "textBox_CRC33";
			this.textBox_CRC33.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC33.TabIndex = 215;
			this.textBox_CRC33.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label40
			//
			this.label40.AutoSize = true;
			this.label40.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label40.Location = new System.Drawing.Point(195, 253);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(49, 14);
			this.label40.TabIndex = 240;
			this.label40.Text = "BYTE32";
			//
			// textBox_CRC32
			//
			this.textBox_CRC32.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC32.Location = new System.Drawing.Point(190, 273);
			this.textBox_CRC32.Name = "textBox_CRC32";
			this.textBox_CRC32.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC32.TabIndex = 213;
			this.textBox_CRC32.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label41
			//
			this.label41.AutoSize = true;
			this.label41.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label41.Location = new System.Drawing.Point(117, 253);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(49, 14);
			this.label41.TabIndex = 239;
			this.label41.Text = "BYTE31";
			//
			// textBox_CRC31
			//
			this.textBox_CRC31.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC31.Location = new System.Drawing.Point(112, 273);
			this.textBox_CRC31.Name = "textBox_CRC31";
			this.textBox_CRC31.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC31.TabIndex = 212;
			this.textBox_CRC31.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label42
			//
			this.label42.AutoSize = true;
			this.label42.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label42.Location = new System.Drawing.Point(39, 253);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(49, 14);
			this.label42.TabIndex = 238;
			this.label42.Text = "BYTE30";
			//
			// textBox_CRC30
			//
			this.textBox_CRC30.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC30.Location = new System.Drawing.Point(34, 273);
			this.textBox_CRC30.Name = "textBox_CRC30";
			this.textBox_CRC30.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC30.TabIndex = 210;
			this.textBox_CRC30.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label23
			//
			this.label23.AutoSize = true;
			this.label23.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label23.Location = new System.Drawing.Point(741, 194);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(49, 14);
			this.label23.TabIndex = 237;
			this.label23.Text = "BYTE29";
			//
			// textBox_CRC29
			//
			this.textBox_CRC29.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC29.Location = new System.Drawing.Point(736, 214);
			this.textBox_CRC29.Name = "textBox_CRC29";
			this.textBox_CRC29.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC29.TabIndex = 209;
			this.textBox_CRC29.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label24
			//
			this.label24.AutoSize = true;
			this.label24.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label24.Location = new System.Drawing.Point(663, 194);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(49, 14);
			this.label24.TabIndex = 236;
			this.label24.Text = "BYTE28";
			//
			// textBox_CRC28
			//
			this.textBox_CRC28.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC28.Location = new System.Drawing.Point(658, 214);
			this.textBox_CRC28.Name = "textBox_CRC28";
			this.textBox_CRC28.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC28.TabIndex = 208;
			this.textBox_CRC28.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label25
			//
			this.label25.AutoSize = true;
			this.label25.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label25.Location = new System.Drawing.Point(585, 194);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(49, 14);
			this.label25.TabIndex = 235;
			this.label25.Text = "BYTE27";
			//
			// textBox_CRC27
			//
			this.textBox_CRC27.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC27.Location = new System.Drawing.Point(580, 214);
			this.textBox_CRC27.Name = "textBox_CRC27";
			this.textBox_CRC27.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC27.TabIndex = 206;
			this.textBox_CRC27.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label26
			//
			this.label26.AutoSize = true;
			this.label26.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label26.Location = new System.Drawing.Point(507, 194);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(49, 14);
			this.label26.TabIndex = 234;
			this.label26.Text = "BYTE26";
			//
			// textBox_CRC26
			//
			this.textBox_CRC26.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC26.Location = new System.Drawing.Point(502, 214);
			this.textBox_CRC26.Name = "textBox_CRC26";
			this.textBox_CRC26.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC26.TabIndex = 205;
			this.textBox_CRC26.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label27
			//
			this.label27.AutoSize = true;
			this.label27.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label27.Location = new System.Drawing.Point(429, 194);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(49, 14);
			this.label27.TabIndex = 233;
			this.label27.Text = "BYTE25";
			//
			// textBox_CRC25
			//
			this.textBox_CRC25.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC25.Location = new System.Drawing.Point(424, 214);
			this.textBox_CRC25.Name = "textBox_CRC25";
			this.textBox_CRC25.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC25.TabIndex = 203;
			this.textBox_CRC25.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label28
			//
			this.label28.AutoSize = true;
			this.label28.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label28.Location = new System.Drawing.Point(351, 194);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(49, 14);
			this.label28.TabIndex = 232;
			this.label28.Text = "BYTE24";
			//
			// textBox_CRC24
			//
			this.textBox_CRC24.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC24.Location = new System.Drawing.Point(346, 214);
			this.textBox_CRC24.Name = "textBox_CRC24";
			this.textBox_CRC24.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC24.TabIndex = 202;
			this.textBox_CRC24.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label29
			//
			this.label29.AutoSize = true;
			this.label29.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label29.Location = new System.Drawing.Point(273, 194);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(49, 14);
			this.label29.TabIndex = 231;
			this.label29.Text = "BYTE23";
			//
			// textBox_CRC23
			//
			this.textBox_CRC23.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC23.Location = new System.Drawing.Point(268, 214);
			this.textBox_CRC23.Name = "textBox_CRC23";
			this.textBox_CRC23.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC23.TabIndex = 200;
			this.textBox_CRC23.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label30
			//
			this.label30.AutoSize = true;
			this.label30.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label30.Location = new System.Drawing.Point(195, 194);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(49, 14);
			this.label30.TabIndex = 230;
			this.label30.Text = "BYTE22";
			//
			// textBox_CRC22
			//
			this.textBox_CRC22.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC22.Location = new System.Drawing.Point(190, 214);
			this.textBox_CRC22.Name = "textBox_CRC22";
			this.textBox_CRC22.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC22.TabIndex = 198;
			this.textBox_CRC22.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label31
			//
			this.label31.AutoSize = true;
			this.label31.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label31.Location = new System.Drawing.Point(117, 194);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(49, 14);
			this.label31.TabIndex = 229;
			this.label31.Text = "BYTE21";
			//
			// textBox_CRC21
			//
			this.textBox_CRC21.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC21.Location = new System.Drawing.Point(112, 214);
			this.textBox_CRC21.Name = "textBox_CRC21";
			this.textBox_CRC21.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC21.TabIndex = 197;
			this.textBox_CRC21.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label32
			//
			this.label32.AutoSize = true;
			this.label32.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label32.Location = new System.Drawing.Point(39, 194);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(49, 14);
			this.label32.TabIndex = 228;
			this.label32.Text = "BYTE20";
			//
			// textBox_CRC20
			//
			this.textBox_CRC20.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC20.Location = new System.Drawing.Point(34, 214);
			this.textBox_CRC20.Name = "textBox_CRC20";
			this.textBox_CRC20.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC20.TabIndex = 196;
			this.textBox_CRC20.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label13
			//
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label13.Location = new System.Drawing.Point(741, 135);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(49, 14);
			this.label13.TabIndex = 225;
			this.label13.Text = "BYTE19";
			//
			// textBox_CRC19
			//
			this.textBox_CRC19.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC19.Location = new System.Drawing.Point(736, 155);
			this.textBox_CRC19.Name = "textBox_CRC19";
			this.textBox_CRC19.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC19.TabIndex = 194;
			this.textBox_CRC19.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label14
			//
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label14.Location = new System.Drawing.Point(663, 135);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(49, 14);
			this.label14.TabIndex = 222;
			this.label14.Text = "BYTE18";
			//
			// textBox_CRC18
			//
			this.textBox_CRC18.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC18.Location = new System.Drawing.Point(658, 155);
			this.textBox_CRC18.Name = "textBox_CRC18";
			this.textBox_CRC18.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC18.TabIndex = 192;
			this.textBox_CRC18.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label15
			//
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.Location = new System.Drawing.Point(585, 135);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(49, 14);
			this.label15.TabIndex = 220;
			this.label15.Text = "BYTE17";
			//
			// textBox_CRC17
			//
			this.textBox_CRC17.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC17.Location = new System.Drawing.Point(580, 155);
			this.textBox_CRC17.Name = "textBox_CRC17";
			this.textBox_CRC17.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC17.TabIndex = 191;
			this.textBox_CRC17.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label16
			//
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label16.Location = new System.Drawing.Point(507, 135);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(49, 14);
			this.label16.TabIndex = 217;
			this.label16.Text = "BYTE16";
			//
			// textBox_CRC16
			//
			this.textBox_CRC16.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC16.Location = new System.Drawing.Point(502, 155);
			this.textBox_CRC16.Name = "textBox_CRC16";
			this.textBox_CRC16.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC16.TabIndex = 190;
			this.textBox_CRC16.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label17
			//
			this.label17.AutoSize = true;
			this.label17.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label17.Location = new System.Drawing.Point(429, 135);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(49, 14);
			this.label17.TabIndex = 214;
			this.label17.Text = "BYTE15";
			//
			// textBox_CRC15
			//
			this.textBox_CRC15.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC15.Location = new System.Drawing.Point(424, 155);
			this.textBox_CRC15.Name = "textBox_CRC15";
			this.textBox_CRC15.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC15.TabIndex = 188;
			this.textBox_CRC15.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label18
			//
			this.label18.AutoSize = true;
			this.label18.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label18.Location = new System.Drawing.Point(351, 135);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(49, 14);
			this.label18.TabIndex = 211;
			this.label18.Text = "BYTE14";
			//
			// textBox_CRC14
			//
			this.textBox_CRC14.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC14.Location = new System.Drawing.Point(346, 155);
			this.textBox_CRC14.Name = "textBox_CRC14";
			this.textBox_CRC14.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC14.TabIndex = 186;
			this.textBox_CRC14.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label19
			//
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label19.Location = new System.Drawing.Point(273, 135);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(49, 14);
			this.label19.TabIndex = 207;
			this.label19.Text = "BYTE13";
			//
			// textBox_CRC13
			//
			this.textBox_CRC13.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC13.Location = new System.Drawing.Point(268, 155);
			this.textBox_CRC13.Name = "textBox_CRC13";
			this.textBox_CRC13.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC13.TabIndex = 185;
			this.textBox_CRC13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label20
			//
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label20.Location = new System.Drawing.Point(195, 135);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(49, 14);
			this.label20.TabIndex = 204;
			this.label20.Text = "BYTE12";
			//
			// textBox_CRC12
			//
			this.textBox_CRC12.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC12.Location = new System.Drawing.Point(190, 155);
			this.textBox_CRC12.Name = "textBox_CRC12";
			this.textBox_CRC12.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC12.TabIndex = 183;
			this.textBox_CRC12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label21
			//
			this.label21.AutoSize = true;
			this.label21.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label21.Location = new System.Drawing.Point(117, 135);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(49, 14);
			this.label21.TabIndex = 201;
			this.label21.Text = "BYTE11";
			//
			// textBox_CRC11
			//
			this.textBox_CRC11.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC11.Location = new System.Drawing.Point(112, 155);
			this.textBox_CRC11.Name = "textBox_CRC11";
			this.textBox_CRC11.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC11.TabIndex = 182;
			this.textBox_CRC11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// label22
			//
			this.label22.AutoSize = true;
			this.label22.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label22.Location = new System.Drawing.Point(39, 135);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(49, 14);
			this.label22.TabIndex = 199;
			this.label22.Text = "BYTE10";
			//
			// textBox_CRC10
			//
			this.textBox_CRC10.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC10.Location = new System.Drawing.Point(34, 155);
			this.textBox_CRC10.Name = "textBox_CRC10";
			this.textBox_CRC10.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC10.TabIndex = 180;
			this.textBox_CRC10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// labelCRC9
			//
			this.labelCRC9.AutoSize = true;
			this.labelCRC9.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCRC9.Location = new System.Drawing.Point(741, 80);
			this.labelCRC9.Name = "labelCRC9";
			this.labelCRC9.Size = new System.Drawing.Size(42, 14);
			this.labelCRC9.TabIndex = 195;
			this.labelCRC9.Text = "BYTE9";
			//
			// textBox_CRC9
			//
			this.textBox_CRC9.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC9.Location = new System.Drawing.Point(736, 100);
			this.textBox_CRC9.Name = "textBox_CRC9";
			this.textBox_CRC9.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC9.TabIndex = 179;
			this.textBox_CRC9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// labelCRC8
			//
			this.labelCRC8.AutoSize = true;
			this.labelCRC8.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCRC8.Location = new System.Drawing.Point(663, 80);
			this.labelCRC8.Name = "labelCRC8";
			this.labelCRC8.Size = new System.Drawing.Size(42, 14);
			this.labelCRC8.TabIndex = 193;
			this.labelCRC8.Text = "BYTE8";
			//
			// textBox_CRC8
			//
			this.textBox_CRC8.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC8.Location = new System.Drawing.Point(658, 100);
			this.textBox_CRC8.Name = "textBox_CRC8";
			this.textBox_CRC8.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC8.TabIndex = 177;
			this.textBox_CRC8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// labelCRC7
			//
			this.labelCRC7.AutoSize = true;
			this.labelCRC7.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCRC7.Location = new System.Drawing.Point(585, 80);
			this.labelCRC7.Name = "labelCRC7";
			this.labelCRC7.Size = new System.Drawing.Size(42, 14);
			this.labelCRC7.TabIndex = 189;
			this.labelCRC7.Text = "BYTE7";
			//
			// textBox_CRC7
			//
			this.textBox_CRC7.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC7.Location = new System.Drawing.Point(580, 100);
			this.textBox_CRC7.Name = "textBox_CRC7";
			this.textBox_CRC7.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC7.TabIndex = 176;
			this.textBox_CRC7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// labelCRC6
			//
			this.labelCRC6.AutoSize = true;
			this.labelCRC6.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCRC6.Location = new System.Drawing.Point(507, 80);
			this.labelCRC6.Name = "labelCRC6";
			this.labelCRC6.Size = new System.Drawing.Size(42, 14);
			this.labelCRC6.TabIndex = 187;
			this.labelCRC6.Text = "BYTE6";
			//
			// textBox_CRC6
			//
			this.textBox_CRC6.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC6.Location = new System.Drawing.Point(502, 100);
			this.textBox_CRC6.Name = "textBox_CRC6";
			this.textBox_CRC6.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC6.TabIndex = 175;
			this.textBox_CRC6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// labelCRC5
			//
			this.labelCRC5.AutoSize = true;
			this.labelCRC5.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCRC5.Location = new System.Drawing.Point(429, 80);
			this.labelCRC5.Name = "labelCRC5";
			this.labelCRC5.Size = new System.Drawing.Size(42, 14);
			this.labelCRC5.TabIndex = 184;
			this.labelCRC5.Text = "BYTE5";
			//
			// textBox_CRC5
			//
			this.textBox_CRC5.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC5.Location = new System.Drawing.Point(424, 100);
			this.textBox_CRC5.Name = "textBox_CRC5";
			this.textBox_CRC5.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC5.TabIndex = 173;
			this.textBox_CRC5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// labelCRC4
			//
			this.labelCRC4.AutoSize = true;
			this.labelCRC4.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCRC4.Location = new System.Drawing.Point(351, 80);
			this.labelCRC4.Name = "labelCRC4";
			this.labelCRC4.Size = new System.Drawing.Size(42, 14);
			this.labelCRC4.TabIndex = 181;
			this.labelCRC4.Text = "BYTE4";
			//
			// textBox_CRC4
			//
			this.textBox_CRC4.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC4.Location = new System.Drawing.Point(346, 100);
			this.textBox_CRC4.Name = "textBox_CRC4";
			this.textBox_CRC4.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC4.TabIndex = 172;
			this.textBox_CRC4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// labelCRC3
			//
			this.labelCRC3.AutoSize = true;
			this.labelCRC3.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCRC3.Location = new System.Drawing.Point(273, 80);
			this.labelCRC3.Name = "labelCRC3";
			this.labelCRC3.Size = new System.Drawing.Size(42, 14);
			this.labelCRC3.TabIndex = 178;
			this.labelCRC3.Text = "BYTE3";
			//
			// textBox_CRC3
			//
			this.textBox_CRC3.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC3.Location = new System.Drawing.Point(268, 100);
			this.textBox_CRC3.Name = "textBox_CRC3";
			this.textBox_CRC3.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC3.TabIndex = 170;
			this.textBox_CRC3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// labelCRC2
			//
			this.labelCRC2.AutoSize = true;
			this.labelCRC2.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCRC2.Location = new System.Drawing.Point(195, 80);
			this.labelCRC2.Name = "labelCRC2";
			this.labelCRC2.Size = new System.Drawing.Size(42, 14);
			this.labelCRC2.TabIndex = 174;
			this.labelCRC2.Text = "BYTE2";
			//
			// textBox_CRC2
			//
			this.textBox_CRC2.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC2.Location = new System.Drawing.Point(190, 100);
			this.textBox_CRC2.Name = "textBox_CRC2";
			this.textBox_CRC2.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC2.TabIndex = 169;
			this.textBox_CRC2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// labelCRC1
			//
			this.labelCRC1.AutoSize = true;
			this.labelCRC1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCRC1.Location = new System.Drawing.Point(117, 80);
			this.labelCRC1.Name = "labelCRC1";
			this.labelCRC1.Size = new System.Drawing.Size(42, 14);
			this.labelCRC1.TabIndex = 171;
			this.labelCRC1.Text = "BYTE1";
			//
			// textBox_CRC1
			//
			this.textBox_CRC1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC1.Location = new System.Drawing.Point(112, 100);
			this.textBox_CRC1.Name = "textBox_CRC1";
			this.textBox_CRC1.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC1.TabIndex = 167;
			this.textBox_CRC1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// labelCRC0
			//
			this.labelCRC0.AutoSize = true;
			this.labelCRC0.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCRC0.Location = new System.Drawing.Point(39, 80);
			this.labelCRC0.Name = "labelCRC0";
			this.labelCRC0.Size = new System.Drawing.Size(42, 14);
			this.labelCRC0.TabIndex = 168;
			this.labelCRC0.Text = "BYTE0";
			//
			// textBox_CRC0
			//
			this.textBox_CRC0.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_CRC0.Location = new System.Drawing.Point(34, 100);
			this.textBox_CRC0.Name = "textBox_CRC0";
			this.textBox_CRC0.Size = new System.Drawing.Size(54, 22);
			this.textBox_CRC0.TabIndex = 166;
			this.textBox_CRC0.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_CRC39_KeyDown);
			//
			// tabPage_AFIRewrite
			//
			this.tabPage_AFIRewrite.Controls.Add(this.panel_AFIRewrite);
			this.tabPage_AFIRewrite.Location = new System.Drawing.Point(4, 28);
			this.tabPage_AFIRewrite.Name = "tabPage_AFIRewrite";
			this.tabPage_AFIRewrite.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_AFIRewrite.Size = new System.Drawing.Size(838, 547);
			this.tabPage_AFIRewrite.TabIndex = 8;
			this.tabPage_AFIRewrite.Text = "AFI Rewrite";
			this.tabPage_AFIRewrite.UseVisualStyleBackColor = true;
			//
			// tabPage_ConfigAFI
			//
			this.tabPage_ConfigAFI.Controls.Add(this.panel_ConfigAFI);
			this.tabPage_ConfigAFI.Location = new System.Drawing.Point(4, 28);
			this.tabPage_ConfigAFI.Name = "tabPage_ConfigAFI";
			this.tabPage_ConfigAFI.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_ConfigAFI.Size = new System.Drawing.Size(838, 547);
			this.tabPage_ConfigAFI.TabIndex = 5;
			this.tabPage_ConfigAFI.Text = "Config AFI";
			this.tabPage_ConfigAFI.UseVisualStyleBackColor = true;
			//
			// panel_ConfigAFI
			//
			this.panel_ConfigAFI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_ConfigAFI.Location = new System.Drawing.Point(0, 0);
			this.panel_ConfigAFI.Name = "panel_ConfigAFI";
			this.panel_ConfigAFI.Size = new System.Drawing.Size(838, 547);
			this.panel_ConfigAFI.TabIndex = 1;
			//
			// tabPage_ConvertAFI
			//
			this.tabPage_ConvertAFI.Controls.Add(this.panel_ConvertAFI);
			this.tabPage_ConvertAFI.Location = new System.Drawing.Point(4, 28);
			this.tabPage_ConvertAFI.Name = "tabPage_ConvertAFI";
			this.tabPage_ConvertAFI.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_ConvertAFI.Size = new System.Drawing.Size(838, 547);
			this.tabPage_ConvertAFI.TabIndex = 7;
			this.tabPage_ConvertAFI.Text = "Convert AFI";
			this.tabPage_ConvertAFI.UseVisualStyleBackColor = true;
			//
			// panel_ConvertAFI
			//
			this.panel_ConvertAFI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_ConvertAFI.Location = new System.Drawing.Point(0, 0);
			this.panel_ConvertAFI.Name = "panel_ConvertAFI";
			this.panel_ConvertAFI.Size = new System.Drawing.Size(838, 547);
			this.panel_ConvertAFI.TabIndex = 2;
			//
			// tabPage_MToolsHub
			//
			this.tabPage_MToolsHub.Controls.Add(this.panel_MToolsHub);
			this.tabPage_MToolsHub.Location = new System.Drawing.Point(4, 28);
			this.tabPage_MToolsHub.Name = "tabPage_MToolsHub";
			this.tabPage_MToolsHub.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_MToolsHub.Size = new System.Drawing.Size(838, 547);
			this.tabPage_MToolsHub.TabIndex = 6;
			this.tabPage_MToolsHub.Text = "USB Hub";
			this.tabPage_MToolsHub.UseVisualStyleBackColor = true;
			//
			// panel_MToolsHub
			//
			this.panel_MToolsHub.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_MToolsHub.Location = new System.Drawing.Point(0, 0);
			this.panel_MToolsHub.Name = "panel_MToolsHub";
			this.panel_MToolsHub.Size = new System.Drawing.Size(838, 547);
			this.panel_MToolsHub.TabIndex = 1;
			//
			// tabPage_MToolsAFI
			//
			this.tabPage_MToolsAFI.Controls.Add(this.panel_MToolsAFI);
			this.tabPage_MToolsAFI.Location = new System.Drawing.Point(4, 28);
			this.tabPage_MToolsAFI.Name = "tabPage_MToolsAFI";
			this.tabPage_MToolsAFI.Size = new System.Drawing.Size(838, 547);
			this.tabPage_MToolsAFI.TabIndex = 2;
			this.tabPage_MToolsAFI.Text = "MTools AFI";
			this.tabPage_MToolsAFI.UseVisualStyleBackColor = true;
			//
			// panel_MToolsAFI
			//
			this.panel_MToolsAFI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_MToolsAFI.Location = new System.Drawing.Point(0, 0);
			this.panel_MToolsAFI.Name = "panel_MToolsAFI";
			this.panel_MToolsAFI.Size = new System.Drawing.Size(838, 547);
			this.panel_MToolsAFI.TabIndex = 0;
			//
			// tabPage_MToolsFactory
			//
			this.tabPage_MToolsFactory.Controls.Add(this.panel_MToolsFactory);
			this.tabPage_MToolsFactory.Location = new System.Drawing.Point(4, 28);
			this.tabPage_MToolsFactory.Name = "tabPage_MToolsFactory";
			this.tabPage_MToolsFactory.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_MToolsFactory.Size = new System.Drawing.Size(838, 547);
			this.tabPage_MToolsFactory.TabIndex = 3;
			this.tabPage_MToolsFactory.Text = "MTools Factory";
			this.tabPage_MToolsFactory.UseVisualStyleBackColor = true;
			//
			// panel_MToolsFactory
			//
			this.panel_MToolsFactory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_MToolsFactory.Location = new System.Drawing.Point(0, 0);
			this.panel_MToolsFactory.Name = "panel_MToolsFactory";
			this.panel_MToolsFactory.Size = new System.Drawing.Size(838, 547);
			this.panel_MToolsFactory.TabIndex = 0;
			//
			// tabPage_MToolsIAP
			//
			this.tabPage_MToolsIAP.Controls.Add(this.panel_MToolsIAP);
			this.tabPage_MToolsIAP.Location = new System.Drawing.Point(4, 28);
			this.tabPage_MToolsIAP.Name = "tabPage_MToolsIAP";
			this.tabPage_MToolsIAP.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_MToolsIAP.Size = new System.Drawing.Size(838, 547);
			this.tabPage_MToolsIAP.TabIndex = 4;
			this.tabPage_MToolsIAP.Text = "MTools IAP";
			this.tabPage_MToolsIAP.UseVisualStyleBackColor = true;
			//
			// panel_MToolsIAP
			//
			this.panel_MToolsIAP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_MToolsIAP.Location = new System.Drawing.Point(0, 0);
			this.panel_MToolsIAP.Name = "panel_MToolsIAP";
			this.panel_MToolsIAP.Size = new System.Drawing.Size(838, 547);
			this.panel_MToolsIAP.TabIndex = 0;
			//
			// panel_AFIRewrite
			//
			this.panel_AFIRewrite.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_AFIRewrite.Location = new System.Drawing.Point(0, 0);
			this.panel_AFIRewrite.Name = "panel_AFIRewrite";
			this.panel_AFIRewrite.Size = new System.Drawing.Size(838, 547);
			this.panel_AFIRewrite.TabIndex = 1;
			//
			// Form_MTools
			//
			this.ClientSize = new System.Drawing.Size(870, 603);
			this.ControlBox = false;
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form_MTools";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tabControl1.ResumeLayout(false);
			this.tabPage_Numeral.ResumeLayout(false);
			this.groupBox_Numercal_ASCIIHEX.ResumeLayout(false);
			this.groupBox_Numercal_ASCIIHEX.PerformLayout();
			this.groupBox_Numercal_HexBinDec.ResumeLayout(false);
			this.groupBox_Numercal_HexBinDec.PerformLayout();
			this.tabPage_Checksum.ResumeLayout(false);
			this.tabPage_Checksum.PerformLayout();
			this.tabPage_AFIRewrite.ResumeLayout(false);
			this.tabPage_ConfigAFI.ResumeLayout(false);
			this.tabPage_ConvertAFI.ResumeLayout(false);
			this.tabPage_MToolsHub.ResumeLayout(false);
			this.tabPage_MToolsAFI.ResumeLayout(false);
			this.tabPage_MToolsFactory.ResumeLayout(false);
			this.tabPage_MToolsIAP.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
