/*
 * Embeds monitoring child forms in a borderless container: the constructor lays out four panels,
 * puts one Form_MonitorChild in the first, hides the start/stop buttons and registers the form
 * under key 0 in a static dictionary. The static members work only after a constructor has run.
 */
using Fennovel.BP.SmartBattery.Utility;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.GUI
{
    internal class Form_Monitor : Form
    {
        //工具開啟後會有一個切換channel的function,將其切換function註冊至此.
        SETCHANNELINDEX SetChannelIndex;
        FlowLayoutPanel flowLayoutPanel1;
        Panel panel1;
        Panel panel2;
        Panel panel3;
        Panel panel4;
        /// <summary>
        /// Static so SetSelectedChannel needs no instance; each constructor replaces it, and it
        /// holds only child1.
        /// </summary>
        static List<Form_MonitorChild> listChild;
        Form_MonitorChild child1, child2, child3, child4;
        Button button_StartMonitor, button_StopMonitor;

        private void InitializeComponent()
        {
            flowLayoutPanel1 = new FlowLayoutPanel();
            panel1 = new Panel();
            panel2 = new Panel();
            panel3 = new Panel();
            panel4 = new Panel();
            button_StartMonitor = new Button();
            button_StopMonitor = new Button();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            flowLayoutPanel1.Controls.Add(panel1);
            flowLayoutPanel1.Controls.Add(panel2);
            flowLayoutPanel1.Controls.Add(panel3);
            flowLayoutPanel1.Controls.Add(panel4);
            flowLayoutPanel1.Location = new Point(9, 55);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(853, 535);
            flowLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Control;
            panel1.Location = new Point(5, 5);
            panel1.Margin = new Padding(5);
            panel1.Name = "panel1";
            panel1.Size = new Size(367, 251);
            panel1.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.BackColor = SystemColors.Control;
            panel2.Location = new Point(382, 5);
            panel2.Margin = new Padding(5);
            panel2.Name = "panel2";
            panel2.Size = new Size(367, 251);
            panel2.TabIndex = 1;
            // 
            // panel3
            // 
            panel3.BackColor = SystemColors.Control;
            panel3.Location = new Point(5, 266);
            panel3.Margin = new Padding(5);
            panel3.Name = "panel3";
            panel3.Size = new Size(367, 251);
            panel3.TabIndex = 2;
            // 
            // panel4
            // 
            panel4.BackColor = SystemColors.Control;
            panel4.Location = new Point(382, 266);
            panel4.Margin = new Padding(5);
            panel4.Name = "panel4";
            panel4.Size = new Size(367, 251);
            panel4.TabIndex = 3;
            // 
            // button_StartMonitor
            // 
            button_StartMonitor.FlatStyle = FlatStyle.Flat;
            button_StartMonitor.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            button_StartMonitor.Location = new Point(155, 10);
            button_StartMonitor.Name = "button_StartMonitor";
            button_StartMonitor.Size = new Size(155, 30);
            button_StartMonitor.TabIndex = 3;
            button_StartMonitor.Text = "Start Monitoring";
            button_StartMonitor.UseVisualStyleBackColor = true;
            // 
            // button_StopMonitor
            // 
            button_StopMonitor.FlatStyle = FlatStyle.Flat;
            button_StopMonitor.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            button_StopMonitor.Location = new Point(382, 10);
            button_StopMonitor.Name = "button_StopMonitor";
            button_StopMonitor.Size = new Size(155, 30);
            button_StopMonitor.TabIndex = 4;
            button_StopMonitor.Text = "Stop Monitoring";
            button_StopMonitor.UseVisualStyleBackColor = true;
            // 
            // Form_Monitor
            // 
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new Size(870, 603);
            ControlBox = false;
            Controls.Add(button_StopMonitor);
            Controls.Add(button_StartMonitor);
            Controls.Add(flowLayoutPanel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Form_Monitor";
            flowLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        public Form_Monitor(SETCHANNELINDEX fun)
        {
            InitializeComponent();
            this.SetChannelIndex = fun;
            listChild = new List<Form_MonitorChild>();
            Form_Monitor_ChildInit(ref child1, ref panel1);
            listChild.Add(child1);

            button_StartMonitor.Visible = false;
            button_StopMonitor.Visible = false;

            if (dict == null)
                dict = new Dictionary<int, Form_Monitor>();
            // Key 0 is the only key used, so a second instance makes Add throw on the duplicate
            // key.
            dict.Add(0, this);

            UpdateLanguage();
        }

        public void UpdateLanguage()
        {
            listChild.ForEach(child => child.UpdateLanguage());
        }
        static Dictionary<int, Form_Monitor> dict;
        /// <summary>
        /// channelIndex is unused; the lookup always uses key 0.
        /// </summary>
        public static Form_Monitor GetSelectForm(int channelIndex)
        {
            return dict.ValueByKey(0);
        }
        public static void HideAll()
        {
            dict.HideAll();
        }
        private void Form_Monitor_ChildInit(ref Form_MonitorChild child, ref Panel panel)
        {
            child = new Form_MonitorChild(SetChannelIndex);
            // TopLevel must be false before Parent is set, because WinForms will not add a
            // top-level form as a child control.
            child.TopLevel = false;
            child.Parent = panel;
            child.Dock = DockStyle.Fill;
            child.Show();
        }

        public static void SetSelectedChannel(int index)
        {
            // Only children whose ChannelIndex equals index are updated.
            foreach (var form in listChild.Where(f => f.ChannelIndex == index))
                form.SetSelectedChannel();
        }
    }
}
