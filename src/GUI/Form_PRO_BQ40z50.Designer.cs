namespace Fennovel.BP.SmartBattery.GUI
{
	partial class Form_PRO_BQ40z50
	{
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.labelResult = new System.Windows.Forms.Label();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.groupBox_RBUFFER = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.button_Buffer_Read = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_ReadBuffer_Buf = new System.Windows.Forms.TextBox();
			this.textBox_ReadBuffer_Len = new System.Windows.Forms.TextBox();
			this.textBox_ReadBuffer_CMD = new System.Windows.Forms.TextBox();
			this.groupBox_WBUFFER = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.button_Buffer_Write = new System.Windows.Forms.Button();
			this.textBox_WriteBuffer_CMD = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox_WriteBuffer_Len = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox_WriteBuffer_Buf = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button_ReadBlock = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.textBox_ReadBlock_Buf = new System.Windows.Forms.TextBox();
			this.textBox_ReadBlock_Len = new System.Windows.Forms.TextBox();
			this.textBox_ReadBlock_CMD = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label17 = new System.Windows.Forms.Label();
			this.button_WriteBlock = new System.Windows.Forms.Button();
			this.textBox_WriteBlock_CMD = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.textBox_WriteBlock_Len = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.textBox_WriteBlock_Buf = new System.Windows.Forms.TextBox();
			this.groupBox_RWWORD = new System.Windows.Forms.GroupBox();
			this.button_WORD_Write = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.button_WORD_Read = new System.Windows.Forms.Button();
			this.textBox_ReadWORD_Data = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_ReadWORD_CMD = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox_SHA1_Key = new System.Windows.Forms.TextBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.button_SHA1_Generate = new System.Windows.Forms.Button();
			this.button_SHA1_Clear = new System.Windows.Forms.Button();
			this.dataGridView_Message = new System.Windows.Forms.DataGridView();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.labelResult_SHA1 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.button_SHA1_Authen = new System.Windows.Forms.Button();
			this.dataGridView_Guest = new System.Windows.Forms.DataGridView();
			this.dataGridView_Host = new System.Windows.Forms.DataGridView();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.groupBox_RBUFFER.SuspendLayout();
			this.groupBox_WBUFFER.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox_RWWORD.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Message)).BeginInit();
			this.groupBox8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Guest)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Host)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Font = new System.Drawing.Font("Consolas", 9.75F);
			this.tabControl1.ItemSize = new System.Drawing.Size(103, 24);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(846, 579);
			this.tabControl1.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.labelResult);
			this.tabPage1.Controls.Add(this.flowLayoutPanel1);
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Location = new System.Drawing.Point(4, 28);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(838, 547);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Communicator";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// labelResult
			// 
			this.labelResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelResult.AutoSize = true;
			this.labelResult.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelResult.Location = new System.Drawing.Point(154, 504);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(45, 19);
			this.labelResult.TabIndex = 10;
			this.labelResult.Text = "Null";
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.Controls.Add(this.groupBox_RBUFFER);
			this.flowLayoutPanel1.Controls.Add(this.groupBox_WBUFFER);
			this.flowLayoutPanel1.Controls.Add(this.groupBox1);
			this.flowLayoutPanel1.Controls.Add(this.groupBox2);
			this.flowLayoutPanel1.Controls.Add(this.groupBox_RWWORD);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 6);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(825, 480);
			this.flowLayoutPanel1.TabIndex = 5;
			// 
			// groupBox_RBUFFER
			// 
			this.groupBox_RBUFFER.Controls.Add(this.label7);
			this.groupBox_RBUFFER.Controls.Add(this.button_Buffer_Read);
			this.groupBox_RBUFFER.Controls.Add(this.label6);
			this.groupBox_RBUFFER.Controls.Add(this.label5);
			this.groupBox_RBUFFER.Controls.Add(this.textBox_ReadBuffer_Buf);
			this.groupBox_RBUFFER.Controls.Add(this.textBox_ReadBuffer_Len);
			this.groupBox_RBUFFER.Controls.Add(this.textBox_ReadBuffer_CMD);
			this.groupBox_RBUFFER.Font = new System.Drawing.Font("Consolas", 11F);
			this.groupBox_RBUFFER.Location = new System.Drawing.Point(10, 10);
			this.groupBox_RBUFFER.Margin = new System.Windows.Forms.Padding(10);
			this.groupBox_RBUFFER.Name = "groupBox_RBUFFER";
			this.groupBox_RBUFFER.Size = new System.Drawing.Size(360, 165);
			this.groupBox_RBUFFER.TabIndex = 2;
			this.groupBox_RBUFFER.TabStop = false;
			this.groupBox_RBUFFER.Text = "Read Buffer";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Consolas", 9F);
			this.label7.Location = new System.Drawing.Point(211, 31);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(84, 14);
			this.label7.TabIndex = 8;
			this.label7.Text = "Buffer(hex)";
			// 
			// button_Buffer_Read
			// 
			this.button_Buffer_Read.Font = new System.Drawing.Font("Consolas", 9F);
			this.button_Buffer_Read.Location = new System.Drawing.Point(50, 107);
			this.button_Buffer_Read.Name = "button_Buffer_Read";
			this.button_Buffer_Read.Size = new System.Drawing.Size(63, 23);
			this.button_Buffer_Read.TabIndex = 3;
			this.button_Buffer_Read.Text = "Read";
			this.button_Buffer_Read.UseVisualStyleBackColor = true;
			this.button_Buffer_Read.Click += new System.EventHandler(this.button_Buffer_Read_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Consolas", 9F);
			this.label6.Location = new System.Drawing.Point(79, 29);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(84, 14);
			this.label6.TabIndex = 6;
			this.label6.Text = "Length(dec)";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Consolas", 9F);
			this.label5.Location = new System.Drawing.Point(6, 29);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(63, 14);
			this.label5.TabIndex = 5;
			this.label5.Text = "CMD(hex)";
			// 
			// textBox_ReadBuffer_Buf
			// 
			this.textBox_ReadBuffer_Buf.Location = new System.Drawing.Point(167, 56);
			this.textBox_ReadBuffer_Buf.Multiline = true;
			this.textBox_ReadBuffer_Buf.Name = "textBox_ReadBuffer_Buf";
			this.textBox_ReadBuffer_Buf.Size = new System.Drawing.Size(182, 96);
			this.textBox_ReadBuffer_Buf.TabIndex = 4;
			// 
			// textBox_ReadBuffer_Len
			// 
			this.textBox_ReadBuffer_Len.Location = new System.Drawing.Point(93, 53);
			this.textBox_ReadBuffer_Len.Name = "textBox_ReadBuffer_Len";
			this.textBox_ReadBuffer_Len.Size = new System.Drawing.Size(44, 25);
			this.textBox_ReadBuffer_Len.TabIndex = 1;
			// 
			// textBox_ReadBuffer_CMD
			// 
			this.textBox_ReadBuffer_CMD.Location = new System.Drawing.Point(14, 53);
			this.textBox_ReadBuffer_CMD.Name = "textBox_ReadBuffer_CMD";
			this.textBox_ReadBuffer_CMD.Size = new System.Drawing.Size(44, 25);
			this.textBox_ReadBuffer_CMD.TabIndex = 0;
			// 
			// groupBox_WBUFFER
			// 
			this.groupBox_WBUFFER.Controls.Add(this.label8);
			this.groupBox_WBUFFER.Controls.Add(this.button_Buffer_Write);
			this.groupBox_WBUFFER.Controls.Add(this.textBox_WriteBuffer_CMD);
			this.groupBox_WBUFFER.Controls.Add(this.label9);
			this.groupBox_WBUFFER.Controls.Add(this.textBox_WriteBuffer_Len);
			this.groupBox_WBUFFER.Controls.Add(this.label10);
			this.groupBox_WBUFFER.Controls.Add(this.textBox_WriteBuffer_Buf);
			this.groupBox_WBUFFER.Font = new System.Drawing.Font("Consolas", 11F);
			this.groupBox_WBUFFER.Location = new System.Drawing.Point(390, 10);
			this.groupBox_WBUFFER.Margin = new System.Windows.Forms.Padding(10);
			this.groupBox_WBUFFER.Name = "groupBox_WBUFFER";
			this.groupBox_WBUFFER.Size = new System.Drawing.Size(360, 165);
			this.groupBox_WBUFFER.TabIndex = 3;
			this.groupBox_WBUFFER.TabStop = false;
			this.groupBox_WBUFFER.Text = "Write Buffer";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Consolas", 9F);
			this.label8.Location = new System.Drawing.Point(210, 29);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(84, 14);
			this.label8.TabIndex = 15;
			this.label8.Text = "Buffer(hex)";
			// 
			// button_Buffer_Write
			// 
			this.button_Buffer_Write.Font = new System.Drawing.Font("Consolas", 9F);
			this.button_Buffer_Write.Location = new System.Drawing.Point(49, 107);
			this.button_Buffer_Write.Name = "button_Buffer_Write";
			this.button_Buffer_Write.Size = new System.Drawing.Size(63, 23);
			this.button_Buffer_Write.TabIndex = 4;
			this.button_Buffer_Write.Text = "Write";
			this.button_Buffer_Write.UseVisualStyleBackColor = true;
			this.button_Buffer_Write.Click += new System.EventHandler(this.button_Buffer_Write_Click);
			// 
			// textBox_WriteBuffer_CMD
			// 
			this.textBox_WriteBuffer_CMD.Location = new System.Drawing.Point(17, 53);
			this.textBox_WriteBuffer_CMD.Name = "textBox_WriteBuffer_CMD";
			this.textBox_WriteBuffer_CMD.Size = new System.Drawing.Size(44, 25);
			this.textBox_WriteBuffer_CMD.TabIndex = 0;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Consolas", 9F);
			this.label9.Location = new System.Drawing.Point(77, 29);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(84, 14);
			this.label9.TabIndex = 13;
			this.label9.Text = "Length(dec)";
			// 
			// textBox_WriteBuffer_Len
			// 
			this.textBox_WriteBuffer_Len.Location = new System.Drawing.Point(96, 53);
			this.textBox_WriteBuffer_Len.Name = "textBox_WriteBuffer_Len";
			this.textBox_WriteBuffer_Len.Size = new System.Drawing.Size(44, 25);
			this.textBox_WriteBuffer_Len.TabIndex = 1;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Consolas", 9F);
			this.label10.Location = new System.Drawing.Point(8, 29);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(63, 14);
			this.label10.TabIndex = 12;
			this.label10.Text = "CMD(hex)";
			// 
			// textBox_WriteBuffer_Buf
			// 
			this.textBox_WriteBuffer_Buf.Location = new System.Drawing.Point(163, 56);
			this.textBox_WriteBuffer_Buf.Multiline = true;
			this.textBox_WriteBuffer_Buf.Name = "textBox_WriteBuffer_Buf";
			this.textBox_WriteBuffer_Buf.Size = new System.Drawing.Size(182, 96);
			this.textBox_WriteBuffer_Buf.TabIndex = 3;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.button_ReadBlock);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.textBox_ReadBlock_Buf);
			this.groupBox1.Controls.Add(this.textBox_ReadBlock_Len);
			this.groupBox1.Controls.Add(this.textBox_ReadBlock_CMD);
			this.groupBox1.Font = new System.Drawing.Font("Consolas", 11F);
			this.groupBox1.Location = new System.Drawing.Point(10, 195);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(360, 165);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Read Block";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Consolas", 9F);
			this.label1.Location = new System.Drawing.Point(211, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 14);
			this.label1.TabIndex = 8;
			this.label1.Text = "Buffer(hex)";
			// 
			// button_ReadBlock
			// 
			this.button_ReadBlock.Font = new System.Drawing.Font("Consolas", 9F);
			this.button_ReadBlock.Location = new System.Drawing.Point(50, 107);
			this.button_ReadBlock.Name = "button_ReadBlock";
			this.button_ReadBlock.Size = new System.Drawing.Size(63, 23);
			this.button_ReadBlock.TabIndex = 3;
			this.button_ReadBlock.Text = "Read";
			this.button_ReadBlock.UseVisualStyleBackColor = true;
			this.button_ReadBlock.Click += new System.EventHandler(this.button_ReadBlock_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Consolas", 9F);
			this.label2.Location = new System.Drawing.Point(79, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(84, 14);
			this.label2.TabIndex = 6;
			this.label2.Text = "Length(dec)";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Consolas", 9F);
			this.label15.Location = new System.Drawing.Point(6, 29);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(63, 14);
			this.label15.TabIndex = 5;
			this.label15.Text = "CMD(hex)";
			// 
			// textBox_ReadBlock_Buf
			// 
			this.textBox_ReadBlock_Buf.Location = new System.Drawing.Point(167, 56);
			this.textBox_ReadBlock_Buf.Multiline = true;
			this.textBox_ReadBlock_Buf.Name = "textBox_ReadBlock_Buf";
			this.textBox_ReadBlock_Buf.Size = new System.Drawing.Size(182, 96);
			this.textBox_ReadBlock_Buf.TabIndex = 4;
			// 
			// textBox_ReadBlock_Len
			// 
			this.textBox_ReadBlock_Len.Location = new System.Drawing.Point(93, 53);
			this.textBox_ReadBlock_Len.Name = "textBox_ReadBlock_Len";
			this.textBox_ReadBlock_Len.Size = new System.Drawing.Size(44, 25);
			this.textBox_ReadBlock_Len.TabIndex = 1;
			// 
			// textBox_ReadBlock_CMD
			// 
			this.textBox_ReadBlock_CMD.Location = new System.Drawing.Point(14, 53);
			this.textBox_ReadBlock_CMD.Name = "textBox_ReadBlock_CMD";
			this.textBox_ReadBlock_CMD.Size = new System.Drawing.Size(44, 25);
			this.textBox_ReadBlock_CMD.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.button_WriteBlock);
			this.groupBox2.Controls.Add(this.textBox_WriteBlock_CMD);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.textBox_WriteBlock_Len);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Controls.Add(this.textBox_WriteBlock_Buf);
			this.groupBox2.Font = new System.Drawing.Font("Consolas", 11F);
			this.groupBox2.Location = new System.Drawing.Point(390, 195);
			this.groupBox2.Margin = new System.Windows.Forms.Padding(10);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(360, 165);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Write Block";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Font = new System.Drawing.Font("Consolas", 9F);
			this.label17.Location = new System.Drawing.Point(210, 29);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(84, 14);
			this.label17.TabIndex = 15;
			this.label17.Text = "Buffer(hex)";
			// 
			// button_WriteBlock
			// 
			this.button_WriteBlock.Font = new System.Drawing.Font("Consolas", 9F);
			this.button_WriteBlock.Location = new System.Drawing.Point(49, 107);
			this.button_WriteBlock.Name = "button_WriteBlock";
			this.button_WriteBlock.Size = new System.Drawing.Size(63, 23);
			this.button_WriteBlock.TabIndex = 4;
			this.button_WriteBlock.Text = "Write";
			this.button_WriteBlock.UseVisualStyleBackColor = true;
			this.button_WriteBlock.Click += new System.EventHandler(this.button_WriteBlock_Click);
			// 
			// textBox_WriteBlock_CMD
			// 
			this.textBox_WriteBlock_CMD.Location = new System.Drawing.Point(17, 53);
			this.textBox_WriteBlock_CMD.Name = "textBox_WriteBlock_CMD";
			this.textBox_WriteBlock_CMD.Size = new System.Drawing.Size(44, 25);
			this.textBox_WriteBlock_CMD.TabIndex = 0;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Font = new System.Drawing.Font("Consolas", 9F);
			this.label18.Location = new System.Drawing.Point(77, 29);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(84, 14);
			this.label18.TabIndex = 13;
			this.label18.Text = "Length(dec)";
			// 
			// textBox_WriteBlock_Len
			// 
			this.textBox_WriteBlock_Len.Location = new System.Drawing.Point(96, 53);
			this.textBox_WriteBlock_Len.Name = "textBox_WriteBlock_Len";
			this.textBox_WriteBlock_Len.Size = new System.Drawing.Size(44, 25);
			this.textBox_WriteBlock_Len.TabIndex = 1;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("Consolas", 9F);
			this.label19.Location = new System.Drawing.Point(8, 29);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(63, 14);
			this.label19.TabIndex = 12;
			this.label19.Text = "CMD(hex)";
			// 
			// textBox_WriteBlock_Buf
			// 
			this.textBox_WriteBlock_Buf.Location = new System.Drawing.Point(163, 56);
			this.textBox_WriteBlock_Buf.Multiline = true;
			this.textBox_WriteBlock_Buf.Name = "textBox_WriteBlock_Buf";
			this.textBox_WriteBlock_Buf.Size = new System.Drawing.Size(182, 96);
			this.textBox_WriteBlock_Buf.TabIndex = 3;
			// 
			// groupBox_RWWORD
			// 
			this.groupBox_RWWORD.Controls.Add(this.button_WORD_Write);
			this.groupBox_RWWORD.Controls.Add(this.label4);
			this.groupBox_RWWORD.Controls.Add(this.button_WORD_Read);
			this.groupBox_RWWORD.Controls.Add(this.textBox_ReadWORD_Data);
			this.groupBox_RWWORD.Controls.Add(this.label3);
			this.groupBox_RWWORD.Controls.Add(this.textBox_ReadWORD_CMD);
			this.groupBox_RWWORD.Font = new System.Drawing.Font("Consolas", 11F);
			this.groupBox_RWWORD.Location = new System.Drawing.Point(10, 380);
			this.groupBox_RWWORD.Margin = new System.Windows.Forms.Padding(10);
			this.groupBox_RWWORD.Name = "groupBox_RWWORD";
			this.groupBox_RWWORD.Size = new System.Drawing.Size(360, 100);
			this.groupBox_RWWORD.TabIndex = 1;
			this.groupBox_RWWORD.TabStop = false;
			this.groupBox_RWWORD.Text = "Read/Write Word";
			// 
			// button_WORD_Write
			// 
			this.button_WORD_Write.Font = new System.Drawing.Font("Consolas", 9F);
			this.button_WORD_Write.Location = new System.Drawing.Point(278, 54);
			this.button_WORD_Write.Name = "button_WORD_Write";
			this.button_WORD_Write.Size = new System.Drawing.Size(63, 23);
			this.button_WORD_Write.TabIndex = 4;
			this.button_WORD_Write.Text = "Write";
			this.button_WORD_Write.UseVisualStyleBackColor = true;
			this.button_WORD_Write.Click += new System.EventHandler(this.button_WORD_Write_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Consolas", 9F);
			this.label4.Location = new System.Drawing.Point(6, 31);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(91, 14);
			this.label4.TabIndex = 11;
			this.label4.Text = "Command(hex)";
			// 
			// button_WORD_Read
			// 
			this.button_WORD_Read.Font = new System.Drawing.Font("Consolas", 9F);
			this.button_WORD_Read.Location = new System.Drawing.Point(101, 54);
			this.button_WORD_Read.Name = "button_WORD_Read";
			this.button_WORD_Read.Size = new System.Drawing.Size(63, 23);
			this.button_WORD_Read.TabIndex = 1;
			this.button_WORD_Read.Text = "Read";
			this.button_WORD_Read.UseVisualStyleBackColor = true;
			this.button_WORD_Read.Click += new System.EventHandler(this.button_WORD_Read_Click);
			// 
			// textBox_ReadWORD_Data
			// 
			this.textBox_ReadWORD_Data.Font = new System.Drawing.Font("Consolas", 9F);
			this.textBox_ReadWORD_Data.Location = new System.Drawing.Point(190, 54);
			this.textBox_ReadWORD_Data.Name = "textBox_ReadWORD_Data";
			this.textBox_ReadWORD_Data.Size = new System.Drawing.Size(73, 22);
			this.textBox_ReadWORD_Data.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Consolas", 9F);
			this.label3.Location = new System.Drawing.Point(191, 31);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 14);
			this.label3.TabIndex = 12;
			this.label3.Text = "Word(hex)";
			// 
			// textBox_ReadWORD_CMD
			// 
			this.textBox_ReadWORD_CMD.Font = new System.Drawing.Font("Consolas", 9F);
			this.textBox_ReadWORD_CMD.Location = new System.Drawing.Point(15, 54);
			this.textBox_ReadWORD_CMD.Name = "textBox_ReadWORD_CMD";
			this.textBox_ReadWORD_CMD.Size = new System.Drawing.Size(73, 22);
			this.textBox_ReadWORD_CMD.TabIndex = 0;
			// 
			// label11
			// 
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label11.Location = new System.Drawing.Point(81, 504);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(72, 19);
			this.label11.TabIndex = 9;
			this.label11.Text = "Result:";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.flowLayoutPanel2);
			this.tabPage2.Location = new System.Drawing.Point(4, 28);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(838, 547);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "SHA-1";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.AutoScroll = true;
			this.flowLayoutPanel2.Controls.Add(this.groupBox6);
			this.flowLayoutPanel2.Controls.Add(this.groupBox7);
			this.flowLayoutPanel2.Controls.Add(this.groupBox8);
			this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 3);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new System.Drawing.Size(808, 529);
			this.flowLayoutPanel2.TabIndex = 11;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label12);
			this.groupBox6.Controls.Add(this.textBox_SHA1_Key);
			this.groupBox6.Location = new System.Drawing.Point(10, 10);
			this.groupBox6.Margin = new System.Windows.Forms.Padding(10, 10, 5, 5);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Padding = new System.Windows.Forms.Padding(30, 30, 10, 10);
			this.groupBox6.Size = new System.Drawing.Size(457, 79);
			this.groupBox6.TabIndex = 6;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Authentication Key (128 bits)";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(41, 38);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(42, 15);
			this.label12.TabIndex = 1;
			this.label12.Text = "HEX: ";
			// 
			// textBox_SHA1_Key
			// 
			this.textBox_SHA1_Key.Font = new System.Drawing.Font("Consolas", 10F);
			this.textBox_SHA1_Key.Location = new System.Drawing.Point(89, 35);
			this.textBox_SHA1_Key.Name = "textBox_SHA1_Key";
			this.textBox_SHA1_Key.Size = new System.Drawing.Size(326, 23);
			this.textBox_SHA1_Key.TabIndex = 0;
			this.textBox_SHA1_Key.Text = "0123456789ABCDEFFEDCBA9876543210";
			this.textBox_SHA1_Key.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.button_SHA1_Generate);
			this.groupBox7.Controls.Add(this.button_SHA1_Clear);
			this.groupBox7.Controls.Add(this.dataGridView_Message);
			this.groupBox7.Location = new System.Drawing.Point(10, 104);
			this.groupBox7.Margin = new System.Windows.Forms.Padding(10, 10, 5, 5);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Padding = new System.Windows.Forms.Padding(30, 30, 10, 10);
			this.groupBox7.Size = new System.Drawing.Size(771, 137);
			this.groupBox7.TabIndex = 7;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Message (160 bits)";
			// 
			// button_SHA1_Generate
			// 
			this.button_SHA1_Generate.Font = new System.Drawing.Font("Consolas", 9F);
			this.button_SHA1_Generate.Location = new System.Drawing.Point(469, 95);
			this.button_SHA1_Generate.Name = "button_SHA1_Generate";
			this.button_SHA1_Generate.Size = new System.Drawing.Size(168, 25);
			this.button_SHA1_Generate.TabIndex = 2;
			this.button_SHA1_Generate.Text = "Generate Message";
			this.button_SHA1_Generate.UseVisualStyleBackColor = true;
			this.button_SHA1_Generate.Click += new System.EventHandler(this.button_SHA1_Generate_Click);
			// 
			// button_SHA1_Clear
			// 
			this.button_SHA1_Clear.Font = new System.Drawing.Font("Consolas", 9F);
			this.button_SHA1_Clear.Location = new System.Drawing.Point(247, 95);
			this.button_SHA1_Clear.Name = "button_SHA1_Clear";
			this.button_SHA1_Clear.Size = new System.Drawing.Size(168, 25);
			this.button_SHA1_Clear.TabIndex = 1;
			this.button_SHA1_Clear.Text = "Clear Message";
			this.button_SHA1_Clear.UseVisualStyleBackColor = true;
			this.button_SHA1_Clear.Click += new System.EventHandler(this.button_SHA1_Clear_Click);
			// 
			// dataGridView_Message
			// 
			this.dataGridView_Message.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Message.Location = new System.Drawing.Point(18, 32);
			this.dataGridView_Message.Name = "dataGridView_Message";
			this.dataGridView_Message.RowTemplate.Height = 23;
			this.dataGridView_Message.Size = new System.Drawing.Size(737, 46);
			this.dataGridView_Message.TabIndex = 0;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.labelResult_SHA1);
			this.groupBox8.Controls.Add(this.label16);
			this.groupBox8.Controls.Add(this.label14);
			this.groupBox8.Controls.Add(this.label13);
			this.groupBox8.Controls.Add(this.button_SHA1_Authen);
			this.groupBox8.Controls.Add(this.dataGridView_Guest);
			this.groupBox8.Controls.Add(this.dataGridView_Host);
			this.groupBox8.Location = new System.Drawing.Point(10, 256);
			this.groupBox8.Margin = new System.Windows.Forms.Padding(10, 10, 5, 5);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Padding = new System.Windows.Forms.Padding(30, 30, 10, 10);
			this.groupBox8.Size = new System.Drawing.Size(771, 252);
			this.groupBox8.TabIndex = 8;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Confirm Authentication (160 bits)";
			// 
			// labelResult_SHA1
			// 
			this.labelResult_SHA1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelResult_SHA1.AutoSize = true;
			this.labelResult_SHA1.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelResult_SHA1.Location = new System.Drawing.Point(138, 210);
			this.labelResult_SHA1.Name = "labelResult_SHA1";
			this.labelResult_SHA1.Size = new System.Drawing.Size(45, 19);
			this.labelResult_SHA1.TabIndex = 12;
			this.labelResult_SHA1.Text = "Null";
			// 
			// label16
			// 
			this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label16.Location = new System.Drawing.Point(65, 210);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(72, 19);
			this.label16.TabIndex = 11;
			this.label16.Text = "Result:";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(33, 117);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(91, 15);
			this.label14.TabIndex = 5;
			this.label14.Text = "Chip Result:";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(33, 33);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(147, 15);
			this.label13.TabIndex = 4;
			this.label13.Text = "SmartBattery Result:";
			// 
			// button_SHA1_Authen
			// 
			this.button_SHA1_Authen.Font = new System.Drawing.Font("Consolas", 9F);
			this.button_SHA1_Authen.Location = new System.Drawing.Point(469, 210);
			this.button_SHA1_Authen.Name = "button_SHA1_Authen";
			this.button_SHA1_Authen.Size = new System.Drawing.Size(168, 25);
			this.button_SHA1_Authen.TabIndex = 3;
			this.button_SHA1_Authen.Text = "Authenticate";
			this.button_SHA1_Authen.UseVisualStyleBackColor = true;
			this.button_SHA1_Authen.Click += new System.EventHandler(this.button_SHA1_Authen_Click);
			// 
			// dataGridView_Guest
			// 
			this.dataGridView_Guest.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Guest.Location = new System.Drawing.Point(18, 140);
			this.dataGridView_Guest.Name = "dataGridView_Guest";
			this.dataGridView_Guest.RowTemplate.Height = 23;
			this.dataGridView_Guest.Size = new System.Drawing.Size(737, 46);
			this.dataGridView_Guest.TabIndex = 2;
			// 
			// dataGridView_Host
			// 
			this.dataGridView_Host.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Host.Location = new System.Drawing.Point(18, 56);
			this.dataGridView_Host.Name = "dataGridView_Host";
			this.dataGridView_Host.RowTemplate.Height = 23;
			this.dataGridView_Host.Size = new System.Drawing.Size(737, 46);
			this.dataGridView_Host.TabIndex = 1;
			// 
			// Form_PRO_BQ40z50
			// 
			this.ClientSize = new System.Drawing.Size(870, 603);
			this.ControlBox = false;
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form_PRO_BQ40z50";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.groupBox_RBUFFER.ResumeLayout(false);
			this.groupBox_RBUFFER.PerformLayout();
			this.groupBox_WBUFFER.ResumeLayout(false);
			this.groupBox_WBUFFER.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox_RWWORD.ResumeLayout(false);
			this.groupBox_RWWORD.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.flowLayoutPanel2.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Message)).EndInit();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Guest)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Host)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox_RWWORD;
		private System.Windows.Forms.GroupBox groupBox_WBUFFER;
		private System.Windows.Forms.GroupBox groupBox_RBUFFER;
		private System.Windows.Forms.TextBox textBox_ReadBuffer_Buf;
		private System.Windows.Forms.TextBox textBox_ReadBuffer_Len;
		private System.Windows.Forms.TextBox textBox_ReadBuffer_CMD;
		private System.Windows.Forms.Button button_WORD_Write;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button button_WORD_Read;
		private System.Windows.Forms.TextBox textBox_ReadWORD_Data;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_ReadWORD_CMD;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button button_Buffer_Write;
		private System.Windows.Forms.TextBox textBox_WriteBuffer_CMD;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBox_WriteBuffer_Len;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBox_WriteBuffer_Buf;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button button_Buffer_Read;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label labelResult;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBox_SHA1_Key;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button button_SHA1_Generate;
		private System.Windows.Forms.Button button_SHA1_Clear;
		private System.Windows.Forms.DataGridView dataGridView_Message;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.DataGridView dataGridView_Guest;
		private System.Windows.Forms.DataGridView dataGridView_Host;
		private System.Windows.Forms.Button button_SHA1_Authen;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label labelResult_SHA1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button_ReadBlock;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox textBox_ReadBlock_Buf;
		private System.Windows.Forms.TextBox textBox_ReadBlock_Len;
		private System.Windows.Forms.TextBox textBox_ReadBlock_CMD;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button button_WriteBlock;
		private System.Windows.Forms.TextBox textBox_WriteBlock_CMD;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox textBox_WriteBlock_Len;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox textBox_WriteBlock_Buf;
		private System.Windows.Forms.TabPage tabPage2;
	}
}
