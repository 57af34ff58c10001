/*
 * Hosts one device-specific professional form in a borderless window, chosen from
 * Configure.DeviceID and docked into panel1, then registers this instance in a static dictionary
 * under key 0. The static lookup and HideAll go through that dictionary, so a Form_PRO must be
 * constructed first. Language and enable changes are forwarded to the embedded form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.GUI
{
    internal class Form_PRO : Form
    {
        /// <summary>
        /// Typed dynamic so the different device forms share one field; its members are resolved at
        /// run time.
        /// </summary>
        private dynamic form_Pro;
        private readonly Color color_Normal;
        private readonly Color color_Err;

        private Panel panel1;
        private Label label_Instruct;

        private Enabler enabler = new Enabler(true);

        public Form_PRO()
        {
            InitializeComponent();

            label_Instruct.Visible = false;
            switch(Configure.DeviceID)
            {
                case DEVICE_ID.SH366002:
                case DEVICE_ID.SH366002zc:
                case DEVICE_ID.SH366002_V0162:
                case DEVICE_ID.SH366002_V0163:
                case DEVICE_ID.BQ27542:
                    form_Pro = new Form_PRO_SH366002();
                    break;
                case DEVICE_ID.BQ40z50:
                    form_Pro = new Form_PRO_BQ40z50();
                    break;
                case DEVICE_ID.SH366003:
                    form_Pro = new Form_PRO_SH366003();
                    break;
                default:
                    // Any other device ID aborts construction before anything is embedded or
                    // registered.
                    throw new ArgumentException("Wrong Configure.DeviceID!");
            }

            // A form must be non-top-level before it can be parented into panel1.
            form_Pro.TopLevel = false;
            form_Pro.Parent = this.panel1;
            form_Pro.Dock = DockStyle.Fill;
            form_Pro.Visible = true;

            color_Normal = Color.FromKnownColor(KnownColor.Window);
            color_Err = Color.Red;

            if (dict == null)
                dict = new Dictionary<int, Form_PRO>();
            // Dictionary.Add throws if key 0 already exists, so a second construction fails here.
            dict.Add(0, this);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label_Instruct = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Controls.Add(this.label_Instruct);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(870, 603);
            this.panel1.TabIndex = 0;
            // 
            // label_Instruct
            // 
            this.label_Instruct.AutoSize = true;
            this.label_Instruct.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_Instruct.Location = new Point(276, 202);
            this.label_Instruct.Name = "label_Instruct";
            this.label_Instruct.Size = new Size(234, 19);
            this.label_Instruct.TabIndex = 0;
            this.label_Instruct.Text = "panel for Form_Pro_Device";
            // 
            // Form_PRO
            // 
            this.ClientSize = new Size(870, 603);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Form_PRO";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }


        private static Dictionary<int, Form_PRO> dict;
        public static Form_PRO GetSelectForm(int channelIndex)
        {
            // Returns the key-0 instance whatever channelIndex is.
            return dict.ValueByKey(0);
        }
        public void UpdateLanguage()
        {
            form_Pro.UpdateLanguage();
        }

        public static void HideAll()
        {
            FormExtend.HideAll(dict);
        }

        public bool IsEnabled
        {
            get => enabler.IsEnabled;
            set
            {
                // Enabled is pushed to both forms only when the enabler reports a change.
                if (enabler.IsEnabledChanged(value))
                {
                    Enabled = value;
                    form_Pro.Enabled = value;
                }
            }
        }
        private int ChannelIndex => MainForm.CurrentChanIndex;

    }
}
