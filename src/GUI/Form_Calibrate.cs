/*
 * Shows the calibration screen for one battery channel and drives board-offset, voltage,
 * temperature and current calibration through the static Calibration class. The constructor
 * registers text-box readers with Calibration, so the values the user types are fetched when a
 * calibration runs, and a one-second timer copies measured values back into the read-only boxes.
 * The region combo box switches between main and parasite mode, and that mode decides which
 * selections count and which commands are sent. Each calibrate handler disables the form and
 * pauses MainForm.IsScaningCurrent, runs Calibration.Start on a worker task, then restores both
 * and reports the result.
 */
namespace Fennovel.BP.SmartBattery.GUI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MetaData;
    using Utility;
    using static System.Math;
    using PROGRESSBAR_SETVALUE = Utility.ProgressBarDelegate<long>;

    internal class Form_Calibrate : Form
    {
        /// <summary>
        /// Key of this form in the static dictionary, and the channel passed to every Calibration
        /// call.
        /// </summary>
        public readonly int channelIndex;

        /// <summary>
        /// Holds the last enabled state so the IsEnabled setter can skip work when the value has
        /// not changed.
        /// </summary>
        private Enabler enabler = new Enabler(initialIsEnabled: true);
        /// <summary>
        /// Set by the region combo box: true whenever any item other than index 0 is selected. It
        /// chooses the offset command and the measured-current id, and it masks the IsEnabled_*
        /// selection properties.
        /// </summary>
        private bool IsParasiteMode = false;
        /// <summary>
        /// One form per channel, shared by all instances and created by the first constructor;
        /// Dictionary.Add throws if a second form is built for the same channel.
        /// </summary>
        private static Dictionary<int, Form_Calibrate> dict;
        /// <summary>
        /// Current limit in mA. Main current needs an absolute value of at least 200, while
        /// parasite current must be at or below -200.
        /// </summary>
        private const int Max_Current = -200;
        private const double Max_Temper = 110;
        private const double Min_Temper = -50;
        /// <summary>
        /// Cell voltage range in mV, inclusive; BAT and pack voltages allow up to twice the
        /// maximum, 9600.
        /// </summary>
        private const int Min_Voltage = 2800;
        private const int Max_Voltage = 4800;
        public static int caliType_pub = 0;
        /// <summary>
        /// Bit mask rebuilt by each full calibration: bit 0 for any voltage, bit 1 for internal
        /// temperature, bit 2 for external temperature, and reset to 0 when main current is
        /// calibrated.
        /// </summary>
        public static byte calibrate_T_V_Num = 0;

        private SplitContainer splitContainer1;
        private FlowLayoutPanel flowLayoutPanel1;
        private GroupBox groupBox_BoardOffsetCalibration;
        private Label label_HintOffsetCalibrate;
        private Button button_OffsetCalibration;
        private ProgressBar progressBar1;
        private GroupBox groupBox_VoltageCalibration;
        private Label label7;
        private Label label4;
        private Label label_HintVoltage;
        private Label label_ActVol;
        private Label label_MesVol;
        private TextBox textBox_VoltageAct;
        private TextBox textBox_VoltageMes;
        private CheckBox checkBox_Voltage;
        private GroupBox groupBox_TemperCalibration;
        private CheckBox checkBox_ExtTemper;
        private Label label9;
        private Label label8;
        private Label label_ActTem1;
        private Label label_MesTem1;
        private TextBox textBox_TemperAct;
        private TextBox textBox_TemperMes;
        private GroupBox groupBox_CurrentCalibration;
        private Label label10;
        private Label label11;
        private Label label_HintCurrent;
        private Label label_ActCur;
        private Label label_MesCur;
        private TextBox textBox_CurrentAct;
        private TextBox textBox_CurrentMes;
        private CheckBox checkBox_Current;
        private Button button_DoCalibration;
        private ProgressBar progressBar2;
        private CheckBox checkBox_IntTemper;
        private Label label15;
        private Label label16;
        private TextBox textBox_Temper2Act;
        private ComboBox comboBox_RegionSelect;
        private Label label5;
        private Label label2;
        private Label label3;
        private Label label1;
        private TextBox textBox_PackVoltageAct;
        private TextBox textBox_BatteryVoltageAct;
        private TextBox textBox_PackVoltageMes;
        private TextBox textBox_BatteryVoltageMes;
        private CheckBox checkBox_PackVoltage;
        private CheckBox checkBox_BatteryVoltage;
        private TextBox textBox_Temper2Mes;
        /// <summary>
        /// Fires on a thread-pool thread, first after one second and then every second, to refresh
        /// the measured values.
        /// </summary>
        private System.Threading.Timer timer_Calibrate;

        public Form_Calibrate(int channelIndex)
        {
            // Must run first, because every later line uses the controls it creates.
            InitializeComponent();

            this.channelIndex = channelIndex;

            splitContainer1.SplitterWidth = 2;//调整分离器大小

            // The refresh starts before the form is shown; it only reads values through
            // Calibration and writes them with WinformGUIInvoke.
            this.timer_Calibrate = new System.Threading.Timer(this.refresh_CalibrationDisplay, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));

            // Each lambda captures this form and reads its text box when Calibration invokes it,
            // not now, so edits made after construction are seen.
            Calibration.SetDelegate(channelIndex, (int)Calibration.Func.Delegate_CaliType, () => string.Empty);
            Calibration.SetDelegate(channelIndex, (int)Calibration.Func.Delegate_TargetCell1Voltage, () => this.textBox_VoltageAct.Text);
            Calibration.SetDelegate(channelIndex, (int)Calibration.Func.Delegate_TargetMainCurrent, () => this.textBox_CurrentAct.Text);
            Calibration.SetDelegate(channelIndex, (int)Calibration.Func.Delegate_TargetTemper_Ext, () => this.textBox_TemperAct.Text);
            Calibration.SetDelegate(channelIndex, (int)Calibration.Func.Delegate_TargetTemper_Int, () => this.textBox_Temper2Act.Text);
            Calibration.SetDelegate(channelIndex, (int)Calibration.Func.Delegate_TargetBATVoltage, () => this.textBox_BatteryVoltageAct.Text);
            Calibration.SetDelegate(channelIndex, (int)Calibration.Func.Delegate_TargetPackVoltage, () => this.textBox_PackVoltageAct.Text);

            comboBox_RegionSelect.Visible = Configure.IsParasiteEnable;
            this.comboBox_RegionSelect.Items.Add("Main");
            if (Configure.IsParasiteEnable)
            {
                this.comboBox_RegionSelect.Items.Add("Parasite");
                // Parasite current reads the same text box as main current; IsParasiteMode decides
                // which of the two selections is active.
                Calibration.SetDelegate(channelIndex, (int)Calibration.Func.Delegate_TargetParasiteCurrent, () => this.textBox_CurrentAct.Text);
            }
            // Setting the index raises SelectedIndexChanged, which clears IsParasiteMode and
            // enables the voltage and temperature groups before the form is first used.
            this.comboBox_RegionSelect.SelectedIndex = 0;
            //添加窗体对象
            if (dict == null)
                dict = new Dictionary<int, Form_Calibrate>();
            // Registered after the delegates and timer are set up; a duplicate channel throws
            // here, after the timer has already started.
            dict.Add(channelIndex, this);

            this.UpdateLanguage();
        }

        /// <summary>
        /// Applies the configured caption and font to each group box, label, check box and button.
        /// It is public so it can be called again when the configured texts change.
        /// </summary>
        public void UpdateLanguage()
        {
            //Board Calibration
            WinformGUIInvoke.SetText(this.groupBox_BoardOffsetCalibration, Configure.Text.Calibrate.BoradOffset.Title);
            WinformGUIInvoke.SetFont(this.groupBox_BoardOffsetCalibration, Configure.TextFont.Calibrate.GroupBox);
            WinformGUIInvoke.SetText(this.button_OffsetCalibration, Configure.Text.Calibrate.Button.Calibrate);
            WinformGUIInvoke.SetFont(this.button_OffsetCalibration, Configure.TextFont.Calibrate.Button);
            WinformGUIInvoke.SetText(this.label_HintOffsetCalibrate, Configure.Text.Calibrate.BoradOffset.Hint);
            WinformGUIInvoke.SetFont(this.label_HintOffsetCalibrate, Configure.TextFont.Calibrate.Hint);
            //Voltage Calibration
            WinformGUIInvoke.SetText(this.groupBox_VoltageCalibration, Configure.Text.Calibrate.Voltage.Title);
            WinformGUIInvoke.SetFont(this.groupBox_VoltageCalibration, Configure.TextFont.Calibrate.GroupBox);
            WinformGUIInvoke.SetText(this.checkBox_Voltage, Configure.Text.Calibrate.Voltage.Label);
            WinformGUIInvoke.SetFont(this.checkBox_Voltage, Configure.TextFont.Calibrate.Label);
            WinformGUIInvoke.SetText(this.checkBox_BatteryVoltage, Configure.Text.Calibrate.Voltage.LabelBAT);
            WinformGUIInvoke.SetFont(this.checkBox_BatteryVoltage, Configure.TextFont.Calibrate.Label);
            WinformGUIInvoke.SetText(this.checkBox_PackVoltage, Configure.Text.Calibrate.Voltage.LabelPACK);
            WinformGUIInvoke.SetFont(this.checkBox_PackVoltage, Configure.TextFont.Calibrate.Label);
            WinformGUIInvoke.SetText(this.label_MesVol, Configure.Text.Calibrate.Voltage.MeasuredVoltage);
            WinformGUIInvoke.SetFont(this.label_MesVol, Configure.TextFont.Calibrate.Label);
            WinformGUIInvoke.SetText(this.label_ActVol, Configure.Text.Calibrate.Voltage.ActualVoltage);
            WinformGUIInvoke.SetFont(this.label_ActVol, Configure.TextFont.Calibrate.Label);
            WinformGUIInvoke.SetText(this.label_HintVoltage, Configure.Text.Calibrate.Voltage.Hint);
            WinformGUIInvoke.SetFont(this.label_HintVoltage, Configure.TextFont.Calibrate.Hint);
            //Temper Calibration
            WinformGUIInvoke.SetText(this.groupBox_TemperCalibration, Configure.Text.Calibrate.Temperature.Title);
            WinformGUIInvoke.SetFont(this.groupBox_TemperCalibration, Configure.TextFont.Calibrate.GroupBox);
            WinformGUIInvoke.SetText(this.checkBox_ExtTemper, Configure.Text.Calibrate.Temperature.Temper1);
            WinformGUIInvoke.SetFont(this.checkBox_ExtTemper, Configure.TextFont.Calibrate.Label);
            WinformGUIInvoke.SetText(this.checkBox_IntTemper, Configure.Text.Calibrate.Temperature.Temper2);
            WinformGUIInvoke.SetFont(this.checkBox_IntTemper, Configure.TextFont.Calibrate.Label);
            WinformGUIInvoke.SetText(this.label_MesTem1, Configure.Text.Calibrate.Temperature.MeasuredTemper);
            WinformGUIInvoke.SetFont(this.label_MesTem1, Configure.TextFont.Calibrate.Label);
            WinformGUIInvoke.SetText(this.label_ActTem1, Configure.Text.Calibrate.Temperature.ActualTemper);
            WinformGUIInvoke.SetFont(this.label_ActTem1, Configure.TextFont.Calibrate.Label);
            //Current Calibration
            WinformGUIInvoke.SetText(this.groupBox_CurrentCalibration, Configure.Text.Calibrate.Current.Title);
            WinformGUIInvoke.SetFont(this.groupBox_CurrentCalibration, Configure.TextFont.Calibrate.GroupBox);
            WinformGUIInvoke.SetText(this.checkBox_Current, Configure.Text.Calibrate.Current.Label);
            WinformGUIInvoke.SetFont(this.checkBox_Current, Configure.TextFont.Calibrate.Label);
            WinformGUIInvoke.SetText(this.label_MesCur, Configure.Text.Calibrate.Current.MeasuredCurrent);
            WinformGUIInvoke.SetFont(this.label_MesCur, Configure.TextFont.Calibrate.Label);
            WinformGUIInvoke.SetText(this.label_ActCur, Configure.Text.Calibrate.Current.ActualCurrent);
            WinformGUIInvoke.SetFont(this.label_ActCur, Configure.TextFont.Calibrate.Label);
            WinformGUIInvoke.SetText(this.label_HintCurrent, Configure.Text.Calibrate.Current.Hint);
            WinformGUIInvoke.SetFont(this.label_HintCurrent, Configure.TextFont.Calibrate.Hint);
            //Calibrate Button
            WinformGUIInvoke.SetText(this.button_DoCalibration, Configure.Text.Calibrate.Button.Calibrate);
            WinformGUIInvoke.SetFont(this.button_DoCalibration, Configure.TextFont.Calibrate.Button);
        }

        /// <summary>
        /// Looks up the form registered for a channel with the ValueByKey extension.
        /// </summary>
        public static Form_Calibrate GetSelectForm(int ChannelIndex) => dict.ValueByKey(ChannelIndex);

        public static void HideAll()
        {
            // Hides every form registered in the shared dictionary.
            FormExtend.HideAll(dict);
        }

        /// <summary>
        /// Scales progress to percent with integer division, for example Index 30 and length 120
        /// give 100*30/120 = 25; a length of 0 throws DivideByZeroException.
        /// </summary>
        private void ProgressBar1_SetValue1(long Index, long length)
        {
            this.progressBar1.Maximum = 100;
            this.progressBar1.Value = (int)(this.progressBar1.Maximum * Index / length);
        }
        public void ProgressBar1_SetValue(long Index, long length)
        {
            // When called from a worker thread, the same public method is invoked again on the UI
            // thread, where InvokeRequired is false and the value is applied.
            if (this.progressBar1.InvokeRequired)
            {
                try
                {
                    PROGRESSBAR_SETVALUE progressbar_setvalue = new PROGRESSBAR_SETVALUE(this.ProgressBar1_SetValue);
                    object[] args = new object[] { Index, length };
                    base.Invoke(progressbar_setvalue, args);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
            {
                this.ProgressBar1_SetValue1(Index, length);
            }
        }

        private void ProgressBar2_SetValue1(long Index, long length)
        {
            this.progressBar2.Maximum = 100;
            // Sets the second bar to 100*Index/length.
            this.progressBar2.Value = (int)(this.progressBar1.Maximum * Index / length);
        }
        public void ProgressBar2_SetValue(long Index, long length)
        {
            // Same thread handling as ProgressBar1_SetValue, applied to the second bar.
            if (this.progressBar2.InvokeRequired)
            {
                try
                {
                    PROGRESSBAR_SETVALUE progressbar_setvalue = new PROGRESSBAR_SETVALUE(this.ProgressBar2_SetValue);
                    object[] args = new object[] { Index, length };
                    base.Invoke(progressbar_setvalue, args);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
            {
                this.ProgressBar2_SetValue1(Index, length);
            }
        }

        /// <summary>
        /// Timer callback: fills each measured box from Calibration.GetString. Current uses id 3,
        /// or id 5 in parasite mode; temperatures use ids 12 and 11; voltages use their enum
        /// values. A null result is shown as an empty box.
        /// </summary>
        private void refresh_CalibrationDisplay(object obj)
        {
            int id = 3;
            if (IsParasiteMode) id = 5;
            WinformGUIInvoke.SetText(textBox_CurrentMes, Calibration.GetString(channelIndex, id) ?? string.Empty);
            WinformGUIInvoke.SetText(textBox_VoltageMes, Calibration.GetString(channelIndex, (int)Calibration.Func.Delegate_TargetCell1Voltage) ?? string.Empty);
            WinformGUIInvoke.SetText(textBox_TemperMes, Calibration.GetString(channelIndex, 12) ?? string.Empty);
            WinformGUIInvoke.SetText(textBox_Temper2Mes, Calibration.GetString(channelIndex, 11) ?? string.Empty);
            WinformGUIInvoke.SetText(textBox_BatteryVoltageMes, Calibration.GetString(channelIndex, (int)Calibration.Func.Delegate_TargetBATVoltage) ?? string.Empty);
            WinformGUIInvoke.SetText(textBox_PackVoltageMes, Calibration.GetString(channelIndex, (int)Calibration.Func.Delegate_TargetPackVoltage) ?? string.Empty);
        }

        public bool IsEnabled
        {
            get
            {
                return this.enabler.IsEnabled;
            }
            set
            {
                // Stops early when IsEnabledChanged reports that the state did not change.
                if (!this.enabler.IsEnabledChanged(value))
                {
                    return;
                }
                base.Enabled = value;
                this.groupBox_BoardOffsetCalibration.Enabled = value;
                this.groupBox_CurrentCalibration.Enabled = value;
                this.button_DoCalibration.Enabled = value;
                comboBox_RegionSelect.Enabled = value;
                // On re-enable the voltage and temperature groups follow the region again, so they
                // stay disabled while a non-main region is selected.
                if (value)
                {
                    var isParasiteEnabled = comboBox_RegionSelect.SelectedIndex != 0;
                    groupBox_VoltageCalibration.Enabled = !isParasiteEnabled;
                    groupBox_TemperCalibration.Enabled = !isParasiteEnabled;
                }
                else
                {
                    groupBox_VoltageCalibration.Enabled = false;
                    groupBox_TemperCalibration.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Board offset calibration: sends Command_0x90, or its parasite form in parasite mode,
        /// with no user values. The form stays disabled and current scanning stays paused until the
        /// task finishes.
        /// </summary>
        private async void button_OffsetCalibration_Click(object sender, EventArgs e)
        {
            MainForm.IsScaningCurrent = false;
            this.IsEnabled = false;
            var caliIndex = (int)Calibration.Func.Command_0x90;
            if (IsParasiteMode)
                caliIndex = (int)Calibration.Func.Command_0x90_Parasite;
            // Task.Run moves the call off the UI thread, so the form keeps painting; the await
            // brings execution back to the UI thread for the re-enable and message box.
            bool result = await Task.Run(() => Calibration.Start(this.channelIndex, caliIndex));
            this.IsEnabled = true;
            MainForm.IsScaningCurrent = true;
            string message = string.Empty;
            if (result)
                message = Configure.Text.Calibrate.Result.OK;
            else
                message = Configure.Text.Calibrate.Result.Fail;
            MessageBox.Show(message);
        }

        #region EnableRegionSelect
        /// <summary>
        /// Index 0 is the main region. Any other index turns on parasite mode and disables the
        /// voltage and temperature groups, whose selections are then ignored.
        /// </summary>
        private void comboBox_RegionSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            var isMainEnable = comboBox_RegionSelect.SelectedIndex == 0;
            IsParasiteMode = !isMainEnable;
            groupBox_TemperCalibration.Enabled = isMainEnable;
            groupBox_VoltageCalibration.Enabled = isMainEnable;
        }


        #endregion

        #region EnableTabMethod
        /// <summary>
        /// Each selection is the check box ANDed with not parasite mode, so a box left checked in
        /// parasite mode is sent to Calibration as not selected.
        /// </summary>
        private bool IsEnabled_Volt { get => this.checkBox_Voltage.Checked && !IsParasiteMode; }
        private bool IsEnabled_BatteryVoltage { get => this.checkBox_BatteryVoltage.Checked && !IsParasiteMode; }
        private bool IsEnabled_PackVoltage { get => this.checkBox_PackVoltage.Checked && !IsParasiteMode; }
        private bool IsEnabled_IntTemper { get => this.checkBox_IntTemper.Checked && !IsParasiteMode; }
        private bool IsEnabled_ExtTemper { get => this.checkBox_ExtTemper.Checked && !IsParasiteMode; }

        /// <summary>
        /// Checking or clearing a temperature box also clears the current box.
        /// </summary>
        private void checkBox_ExtTemper_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_Current.Checked = false;
        }

        private void checkBox_IntTemper_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_Current.Checked = false;
        }

        /// <summary>
        /// Pack, BAT and cell voltage boxes copy each other's state and clear the current box.
        /// CheckedChanged fires only on an actual change, so the copies stop once all three agree.
        /// </summary>
        private void checkBox_PackVoltage_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_Current.Checked = false;
            checkBox_Voltage.Checked = checkBox_PackVoltage.Checked;
            checkBox_BatteryVoltage.Checked = checkBox_PackVoltage.Checked;
        }

        private void checkBox_BatteryVoltage_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_Current.Checked = false;
            checkBox_Voltage.Checked = checkBox_BatteryVoltage.Checked;
            checkBox_PackVoltage.Checked = checkBox_BatteryVoltage.Checked;
        }

        private void checkBox_Voltage_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_Current.Checked = false;
            checkBox_BatteryVoltage.Checked = checkBox_Voltage.Checked;
            checkBox_PackVoltage.Checked = checkBox_Voltage.Checked;
        }

        /// <summary>
        /// Clears every voltage and temperature box; each clear that changes a box runs that box's
        /// own handler in turn.
        /// </summary>
        private void checkBox_Current_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_Voltage.Checked = false;
            checkBox_BatteryVoltage.Checked = false;
            checkBox_PackVoltage.Checked = false;
            checkBox_IntTemper.Checked = false;
            checkBox_ExtTemper.Checked = false;
        }

        private bool IsEnabled_Current { get => this.checkBox_Current.Checked && !IsParasiteMode; }
        /// <summary>
        /// Parasite current uses the same check box as main current; only IsParasiteMode tells the
        /// two apart.
        /// </summary>
        private bool IsEnabled_ParasiteCurrent { get => this.checkBox_Current.Checked && IsParasiteMode; }

        #endregion

        public static byte[] Calibrate_v_t_buf = new byte[13];
        /// <summary>
        /// Full calibration: every channel is validated and passed to Calibration.SetSelection in a
        /// fixed order. Any invalid input colours its box, sets the matching error text and jumps
        /// to L0, which skips Calibration.Start and the remaining SetSelection calls.
        /// </summary>
        private async void button_DoCalibration_Click(object sender, EventArgs e)
        {
            MainForm.IsScaningCurrent = false;
            this.IsEnabled = false;
            string message = "";
            bool isInputOK = false;
            calibrate_T_V_Num = 0;
            //CellVoltage
            bool result = Calibration.SetSelection(channelIndex, (int)Calibration.Func.Delegate_TargetCell1Voltage, IsEnabled_Volt);
            // Each box is reset to the normal colour first, so an error colour from an earlier
            // attempt disappears once the input is fixed.
            this.textBox_VoltageAct.BackColor = Configure.Color.Normal;
            if (IsEnabled_Volt)
            {
                int volt; isInputOK = int.TryParse(this.textBox_VoltageAct.Text, out volt);
                // Range check in mV, inclusive: 3700 passes, 2500 and 5000 fail; text that is not
                // an integer fails the parse.
                if (isInputOK) isInputOK = volt <= Max_Voltage && volt >= Min_Voltage;
                calibrate_T_V_Num |= 1 << 0; //Volt1 0位为1
                if (!result || !isInputOK)
                {
                    this.textBox_VoltageAct.BackColor = Configure.Color.Error;
                    message = Configure.Text.Calibrate.Voltage.InputError;
                    goto L0;
                }
            }
            //Temper1
            result = Calibration.SetSelection(channelIndex, (int)Calibration.Func.Delegate_TargetTemper_Ext, IsEnabled_ExtTemper);
            this.textBox_TemperAct.BackColor = Configure.Color.Normal;
            if (IsEnabled_ExtTemper)
            {
                calibrate_T_V_Num |= 1 << 2; //Temp 2位为1
                // Parsed as double with the current culture; accepted from -50 to 110 inclusive,
                // so 25.5 passes and 120 fails.
                double temper; isInputOK = double.TryParse(this.textBox_TemperAct.Text, out temper);
                if (isInputOK) isInputOK = temper <= Max_Temper && temper >= Min_Temper;
                if (!result || !isInputOK)
                {
                    this.textBox_TemperAct.BackColor = Configure.Color.Error;
                    message = Configure.Text.Calibrate.Temperature.InputError1;
                    goto L0;
                }
            }
            //Temp2
            result = Calibration.SetSelection(channelIndex, (int)Calibration.Func.Delegate_TargetTemper_Int, IsEnabled_IntTemper);
            this.textBox_Temper2Act.BackColor = Configure.Color.Normal;
            if (IsEnabled_IntTemper)
            {
                calibrate_T_V_Num |= 1 << 1; //Int_Temp 1位为1
                double temper; isInputOK = double.TryParse(this.textBox_Temper2Act.Text, out temper);
                if (isInputOK) isInputOK = temper <= Max_Temper && temper >= Min_Temper;
                if (!result || !isInputOK)
                {
                    this.textBox_Temper2Act.BackColor = Configure.Color.Error;
                    message = Configure.Text.Calibrate.Temperature.InputError2;
                    goto L0;
                }
            }
            //Current
            result = Calibration.SetSelection(channelIndex, (int)Calibration.Func.Delegate_TargetMainCurrent, IsEnabled_Current);
            this.textBox_CurrentAct.BackColor = Configure.Color.Normal;
            if (IsEnabled_Current)
            {
                // The mask is cleared again even if voltage or temperature bits were set above.
                calibrate_T_V_Num = 0;
                int cur; isInputOK = int.TryParse(this.textBox_CurrentAct.Text, out cur);
                // Accepts any reading of 200 mA or more in absolute value, either sign: -1000 and
                // 1000 pass, -150 fails.
                if (isInputOK) { isInputOK = Abs(cur) >= Abs(Max_Current); }
                if (!result || !isInputOK)
                {
                    this.textBox_CurrentAct.BackColor = Configure.Color.Error;
                    message = Configure.Text.Calibrate.Current.InputError;
                    goto L0;
                }
            }
            //CurrentParasite
            if (Configure.IsParasiteEnable)
            {
                result = Calibration.SetSelection(channelIndex, (int)Calibration.Func.Delegate_TargetParasiteCurrent, IsEnabled_ParasiteCurrent);
                this.textBox_CurrentAct.BackColor = Configure.Color.Normal;
                if (IsEnabled_ParasiteCurrent)
                {
                    int cur; isInputOK = int.TryParse(this.textBox_CurrentAct.Text, out cur);
                    // Parasite current must be -200 or lower: -500 passes, while 500 and -100
                    // fail.
                    if (isInputOK) isInputOK = cur <= Max_Current;
                    if (!result || !isInputOK)
                    {
                        this.textBox_CurrentAct.BackColor = Configure.Color.Error;
                        message = Configure.Text.Calibrate.Current.InputError;
                        goto L0;
                    }
                }
            }
            //BatteryVoltage
            result = Calibration.SetSelection(channelIndex, (int)Calibration.Func.Delegate_TargetBATVoltage, IsEnabled_BatteryVoltage);
            this.textBox_BatteryVoltageAct.BackColor = Configure.Color.Normal;
            if (IsEnabled_BatteryVoltage)
            {
                calibrate_T_V_Num |= 1 << 0; //Volt1 0位为1
                int volt2; isInputOK = int.TryParse(this.textBox_BatteryVoltageAct.Text, out volt2);
                // BAT and pack voltages allow 2800 to 9600 mV: 7400 passes and 10000 fails.
                if (isInputOK) isInputOK = volt2 <= 2 * Max_Voltage && volt2 >= Min_Voltage;
                if (!result || !isInputOK)
                {
                    this.textBox_BatteryVoltageAct.BackColor = Configure.Color.Error;
                    message = Configure.Text.Calibrate.Voltage.InputError;
                    goto L0;
                }
            }
            //PackVoltage
            result = Calibration.SetSelection(channelIndex, (int)Calibration.Func.Delegate_TargetPackVoltage, IsEnabled_PackVoltage);
            this.textBox_PackVoltageAct.BackColor = Configure.Color.Normal;
            if (IsEnabled_PackVoltage)
            {
                calibrate_T_V_Num |= 1 << 0; //Volt1 0位为1；

                int volt2; isInputOK = int.TryParse(this.textBox_PackVoltageAct.Text, out volt2);
                if (isInputOK) isInputOK = volt2 <= 2 * Max_Voltage && volt2 >= Min_Voltage;
                if (!result || !isInputOK)
                {
                    this.textBox_PackVoltageAct.BackColor = Configure.Color.Error;
                    message = Configure.Text.Calibrate.Voltage.InputError;
                    goto L0;
                }
            }
            {
                // Reached only when every selected channel is valid. Start runs on a worker task
                // and presumably reads the target values through the delegates registered in the
                // constructor.
                result = await Task.Run(() => Calibration.Start(this.channelIndex));
                if (result)
                    message = Configure.Text.Calibrate.Result.OK;
                else
                    message = Configure.Text.Calibrate.Result.Fail;
            }
            // Shared exit for success, device failure and input errors: the form is re-enabled,
            // scanning resumes and the message is shown.
            L0:
            this.IsEnabled = true;
            MainForm.IsScaningCurrent = true;
            MessageBox.Show(message);
        }

        /// <summary>
        /// Builds the layout: a horizontal split with the four calibration groups stacked top-down
        /// in a scrolling panel, the region combo box, calibrate button and second progress bar
        /// below, and wires the click and CheckedChanged handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.groupBox_BoardOffsetCalibration = new GroupBox();
            this.label_HintOffsetCalibrate = new Label();
            this.button_OffsetCalibration = new Button();
            this.progressBar1 = new ProgressBar();
            this.groupBox_VoltageCalibration = new GroupBox();
            this.label5 = new Label();
            this.label2 = new Label();
            this.label7 = new Label();
            this.label3 = new Label();
            this.label1 = new Label();
            this.label4 = new Label();
            this.label_HintVoltage = new Label();
            this.label_ActVol = new Label();
            this.label_MesVol = new Label();
            this.textBox_PackVoltageAct = new TextBox();
            this.textBox_BatteryVoltageAct = new TextBox();
            this.textBox_VoltageAct = new TextBox();
            this.textBox_PackVoltageMes = new TextBox();
            this.textBox_BatteryVoltageMes = new TextBox();
            this.textBox_VoltageMes = new TextBox();
            this.checkBox_PackVoltage = new CheckBox();
            this.checkBox_BatteryVoltage = new CheckBox();
            this.checkBox_Voltage = new CheckBox();
            this.groupBox_TemperCalibration = new GroupBox();
            this.checkBox_IntTemper = new CheckBox();
            this.checkBox_ExtTemper = new CheckBox();
            this.label15 = new Label();
            this.label9 = new Label();
            this.label16 = new Label();
            this.label8 = new Label();
            this.label_ActTem1 = new Label();
            this.textBox_Temper2Act = new TextBox();
            this.label_MesTem1 = new Label();
            this.textBox_Temper2Mes = new TextBox();
            this.textBox_TemperAct = new TextBox();
            this.textBox_TemperMes = new TextBox();
            this.groupBox_CurrentCalibration = new GroupBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label_HintCurrent = new Label();
            this.label_ActCur = new Label();
            this.label_MesCur = new Label();
            this.textBox_CurrentAct = new TextBox();
            this.textBox_CurrentMes = new TextBox();
            this.checkBox_Current = new CheckBox();
            this.comboBox_RegionSelect = new ComboBox();
            this.button_DoCalibration = new Button();
            this.progressBar2 = new ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox_BoardOffsetCalibration.SuspendLayout();
            this.groupBox_VoltageCalibration.SuspendLayout();
            this.groupBox_TemperCalibration.SuspendLayout();
            this.groupBox_CurrentCalibration.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.BackColor = System.Drawing.Color.LightGray;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Location = new Point(12, 12);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.BackColor = SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.BackColor = SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.comboBox_RegionSelect);
            this.splitContainer1.Panel2.Controls.Add(this.progressBar2);
            this.splitContainer1.Panel2.Controls.Add(this.button_DoCalibration);
            this.splitContainer1.Size = new Size(846, 588);
            this.splitContainer1.SplitterDistance = 536;
            this.splitContainer1.TabIndex = 7;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.groupBox_BoardOffsetCalibration);
            this.flowLayoutPanel1.Controls.Add(this.groupBox_VoltageCalibration);
            this.flowLayoutPanel1.Controls.Add(this.groupBox_TemperCalibration);
            this.flowLayoutPanel1.Controls.Add(this.groupBox_CurrentCalibration);
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(53, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(748, 521);
            this.flowLayoutPanel1.TabIndex = 13;
            // 
            // groupBox_BoardOffsetCalibration
            // 
            this.groupBox_BoardOffsetCalibration.Controls.Add(this.label_HintOffsetCalibrate);
            this.groupBox_BoardOffsetCalibration.Controls.Add(this.button_OffsetCalibration);
            this.groupBox_BoardOffsetCalibration.Controls.Add(this.progressBar1);
            this.groupBox_BoardOffsetCalibration.Font = new Font("Consolas", 11F, FontStyle.Bold);
            this.groupBox_BoardOffsetCalibration.Location = new Point(3, 3);
            this.groupBox_BoardOffsetCalibration.Margin = new Padding(3, 3, 5, 5);
            this.groupBox_BoardOffsetCalibration.Name = "groupBox_BoardOffsetCalibration";
            this.groupBox_BoardOffsetCalibration.Size = new Size(725, 76);
            this.groupBox_BoardOffsetCalibration.TabIndex = 0;
            this.groupBox_BoardOffsetCalibration.TabStop = false;
            this.groupBox_BoardOffsetCalibration.Text = "Board Offset Calibration";
            // 
            // label_HintOffsetCalibrate
            // 
            this.label_HintOffsetCalibrate.AutoSize = true;
            this.label_HintOffsetCalibrate.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.label_HintOffsetCalibrate.Location = new Point(470, 24);
            this.label_HintOffsetCalibrate.MaximumSize = new Size(250, 0);
            this.label_HintOffsetCalibrate.Name = "label_HintOffsetCalibrate";
            this.label_HintOffsetCalibrate.Size = new Size(240, 36);
            this.label_HintOffsetCalibrate.TabIndex = 3;
            this.label_HintOffsetCalibrate.Text = "Hint: Insure no load current is flowing";
            // 
            // button_OffsetCalibration
            // 
            this.button_OffsetCalibration.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_OffsetCalibration.Location = new Point(30, 31);
            this.button_OffsetCalibration.Name = "button_OffsetCalibration";
            this.button_OffsetCalibration.Size = new Size(128, 25);
            this.button_OffsetCalibration.TabIndex = 0;
            this.button_OffsetCalibration.Text = "Calibrate";
            this.button_OffsetCalibration.UseVisualStyleBackColor = true;
            this.button_OffsetCalibration.Click += new EventHandler(this.button_OffsetCalibration_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(186, 32);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(248, 25);
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            // 
            // groupBox_VoltageCalibration
            // 
            this.groupBox_VoltageCalibration.Controls.Add(this.label5);
            this.groupBox_VoltageCalibration.Controls.Add(this.label2);
            this.groupBox_VoltageCalibration.Controls.Add(this.label7);
            this.groupBox_VoltageCalibration.Controls.Add(this.label3);
            this.groupBox_VoltageCalibration.Controls.Add(this.label1);
            this.groupBox_VoltageCalibration.Controls.Add(this.label4);
            this.groupBox_VoltageCalibration.Controls.Add(this.label_HintVoltage);
            this.groupBox_VoltageCalibration.Controls.Add(this.label_ActVol);
            this.groupBox_VoltageCalibration.Controls.Add(this.label_MesVol);
            this.groupBox_VoltageCalibration.Controls.Add(this.textBox_PackVoltageAct);
            this.groupBox_VoltageCalibration.Controls.Add(this.textBox_BatteryVoltageAct);
            this.groupBox_VoltageCalibration.Controls.Add(this.textBox_VoltageAct);
            this.groupBox_VoltageCalibration.Controls.Add(this.textBox_PackVoltageMes);
            this.groupBox_VoltageCalibration.Controls.Add(this.textBox_BatteryVoltageMes);
            this.groupBox_VoltageCalibration.Controls.Add(this.textBox_VoltageMes);
            this.groupBox_VoltageCalibration.Controls.Add(this.checkBox_PackVoltage);
            this.groupBox_VoltageCalibration.Controls.Add(this.checkBox_BatteryVoltage);
            this.groupBox_VoltageCalibration.Controls.Add(this.checkBox_Voltage);
            this.groupBox_VoltageCalibration.Font = new Font("Consolas", 11F, FontStyle.Bold);
            this.groupBox_VoltageCalibration.Location = new Point(3, 87);
            this.groupBox_VoltageCalibration.Margin = new Padding(3, 3, 5, 5);
            this.groupBox_VoltageCalibration.Name = "groupBox_VoltageCalibration";
            this.groupBox_VoltageCalibration.Size = new Size(725, 167);
            this.groupBox_VoltageCalibration.TabIndex = 1;
            this.groupBox_VoltageCalibration.TabStop = false;
            this.groupBox_VoltageCalibration.Text = "Voltage Calibration";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(413, 138);
            this.label5.Name = "label5";
            this.label5.Size = new Size(21, 14);
            this.label5.TabIndex = 8;
            this.label5.Text = "mV";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(413, 99);
            this.label2.Name = "label2";
            this.label2.Size = new Size(21, 14);
            this.label2.TabIndex = 8;
            this.label2.Text = "mV";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(413, 58);
            this.label7.Name = "label7";
            this.label7.Size = new Size(21, 14);
            this.label7.TabIndex = 8;
            this.label7.Text = "mV";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(259, 138);
            this.label3.Name = "label3";
            this.label3.Size = new Size(21, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "mV";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(259, 99);
            this.label1.Name = "label1";
            this.label1.Size = new Size(21, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "mV";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(259, 58);
            this.label4.Name = "label4";
            this.label4.Size = new Size(21, 14);
            this.label4.TabIndex = 7;
            this.label4.Text = "mV";
            // 
            // label_HintVoltage
            // 
            this.label_HintVoltage.AutoSize = true;
            this.label_HintVoltage.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.label_HintVoltage.Location = new Point(462, 75);
            this.label_HintVoltage.MaximumSize = new Size(250, 0);
            this.label_HintVoltage.Name = "label_HintVoltage";
            this.label_HintVoltage.Size = new Size(248, 54);
            this.label_HintVoltage.TabIndex = 6;
            this.label_HintVoltage.Text = "Hint: Insure cell voltage is stable and no load current is flowing";
            // 
            // label_ActVol
            // 
            this.label_ActVol.AutoSize = true;
            this.label_ActVol.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_ActVol.Location = new Point(284, 31);
            this.label_ActVol.Name = "label_ActVol";
            this.label_ActVol.Size = new Size(147, 14);
            this.label_ActVol.TabIndex = 5;
            this.label_ActVol.Text = "Enter Actual Voltage";
            // 
            // label_MesVol
            // 
            this.label_MesVol.AutoSize = true;
            this.label_MesVol.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_MesVol.Location = new Point(142, 31);
            this.label_MesVol.Name = "label_MesVol";
            this.label_MesVol.Size = new Size(119, 14);
            this.label_MesVol.TabIndex = 4;
            this.label_MesVol.Text = "Measured Voltage";
            // 
            // textBox_PackVoltageAct
            // 
            this.textBox_PackVoltageAct.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_PackVoltageAct.Location = new Point(301, 133);
            this.textBox_PackVoltageAct.Name = "textBox_PackVoltageAct";
            this.textBox_PackVoltageAct.Size = new Size(106, 22);
            this.textBox_PackVoltageAct.TabIndex = 3;
            // 
            // textBox_BatteryVoltageAct
            // 
            this.textBox_BatteryVoltageAct.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_BatteryVoltageAct.Location = new Point(301, 94);
            this.textBox_BatteryVoltageAct.Name = "textBox_BatteryVoltageAct";
            this.textBox_BatteryVoltageAct.Size = new Size(106, 22);
            this.textBox_BatteryVoltageAct.TabIndex = 3;
            // 
            // textBox_VoltageAct
            // 
            this.textBox_VoltageAct.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_VoltageAct.Location = new Point(301, 54);
            this.textBox_VoltageAct.Name = "textBox_VoltageAct";
            this.textBox_VoltageAct.Size = new Size(106, 22);
            this.textBox_VoltageAct.TabIndex = 3;
            // 
            // textBox_PackVoltageMes
            // 
            this.textBox_PackVoltageMes.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_PackVoltageMes.Location = new Point(147, 133);
            this.textBox_PackVoltageMes.Name = "textBox_PackVoltageMes";
            this.textBox_PackVoltageMes.ReadOnly = true;
            this.textBox_PackVoltageMes.Size = new Size(106, 22);
            this.textBox_PackVoltageMes.TabIndex = 2;
            // 
            // textBox_BatteryVoltageMes
            // 
            this.textBox_BatteryVoltageMes.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_BatteryVoltageMes.Location = new Point(147, 94);
            this.textBox_BatteryVoltageMes.Name = "textBox_BatteryVoltageMes";
            this.textBox_BatteryVoltageMes.ReadOnly = true;
            this.textBox_BatteryVoltageMes.Size = new Size(106, 22);
            this.textBox_BatteryVoltageMes.TabIndex = 2;
            // 
            // textBox_VoltageMes
            // 
            this.textBox_VoltageMes.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_VoltageMes.Location = new Point(147, 54);
            this.textBox_VoltageMes.Name = "textBox_VoltageMes";
            this.textBox_VoltageMes.ReadOnly = true;
            this.textBox_VoltageMes.Size = new Size(106, 22);
            this.textBox_VoltageMes.TabIndex = 2;
            // 
            // checkBox_PackVoltage
            // 
            this.checkBox_PackVoltage.AutoSize = true;
            this.checkBox_PackVoltage.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_PackVoltage.Location = new Point(30, 135);
            this.checkBox_PackVoltage.Name = "checkBox_PackVoltage";
            this.checkBox_PackVoltage.Size = new Size(110, 18);
            this.checkBox_PackVoltage.TabIndex = 1;
            this.checkBox_PackVoltage.Text = "Pack Voltage";
            this.checkBox_PackVoltage.UseVisualStyleBackColor = true;
            this.checkBox_PackVoltage.CheckedChanged += new EventHandler(this.checkBox_PackVoltage_CheckedChanged);
            // 
            // checkBox_BatteryVoltage
            // 
            this.checkBox_BatteryVoltage.AutoSize = true;
            this.checkBox_BatteryVoltage.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_BatteryVoltage.Location = new Point(30, 96);
            this.checkBox_BatteryVoltage.Name = "checkBox_BatteryVoltage";
            this.checkBox_BatteryVoltage.Size = new Size(103, 18);
            this.checkBox_BatteryVoltage.TabIndex = 1;
            this.checkBox_BatteryVoltage.Text = "BAT Voltage";
            this.checkBox_BatteryVoltage.UseVisualStyleBackColor = true;
            this.checkBox_BatteryVoltage.CheckedChanged += new EventHandler(this.checkBox_BatteryVoltage_CheckedChanged);
            // 
            // checkBox_Voltage
            // 
            this.checkBox_Voltage.AutoSize = true;
            this.checkBox_Voltage.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_Voltage.Location = new Point(30, 56);
            this.checkBox_Voltage.Name = "checkBox_Voltage";
            this.checkBox_Voltage.Size = new Size(117, 18);
            this.checkBox_Voltage.TabIndex = 1;
            this.checkBox_Voltage.Text = "Cell1 Voltage";
            this.checkBox_Voltage.UseVisualStyleBackColor = true;
            this.checkBox_Voltage.CheckedChanged += new EventHandler(this.checkBox_Voltage_CheckedChanged);
            // 
            // groupBox_TemperCalibration
            // 
            this.groupBox_TemperCalibration.Controls.Add(this.checkBox_IntTemper);
            this.groupBox_TemperCalibration.Controls.Add(this.checkBox_ExtTemper);
            this.groupBox_TemperCalibration.Controls.Add(this.label15);
            this.groupBox_TemperCalibration.Controls.Add(this.label9);
            this.groupBox_TemperCalibration.Controls.Add(this.label16);
            this.groupBox_TemperCalibration.Controls.Add(this.label8);
            this.groupBox_TemperCalibration.Controls.Add(this.label_ActTem1);
            this.groupBox_TemperCalibration.Controls.Add(this.textBox_Temper2Act);
            this.groupBox_TemperCalibration.Controls.Add(this.label_MesTem1);
            this.groupBox_TemperCalibration.Controls.Add(this.textBox_Temper2Mes);
            this.groupBox_TemperCalibration.Controls.Add(this.textBox_TemperAct);
            this.groupBox_TemperCalibration.Controls.Add(this.textBox_TemperMes);
            this.groupBox_TemperCalibration.Font = new Font("Consolas", 11F, FontStyle.Bold);
            this.groupBox_TemperCalibration.Location = new Point(3, 262);
            this.groupBox_TemperCalibration.Margin = new Padding(3, 3, 5, 5);
            this.groupBox_TemperCalibration.Name = "groupBox_TemperCalibration";
            this.groupBox_TemperCalibration.Size = new Size(725, 118);
            this.groupBox_TemperCalibration.TabIndex = 5;
            this.groupBox_TemperCalibration.TabStop = false;
            this.groupBox_TemperCalibration.Text = "Temperature Calibration";
            // 
            // checkBox_IntTemper
            // 
            this.checkBox_IntTemper.AutoSize = true;
            this.checkBox_IntTemper.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_IntTemper.Location = new Point(29, 78);
            this.checkBox_IntTemper.Name = "checkBox_IntTemper";
            this.checkBox_IntTemper.Size = new Size(96, 18);
            this.checkBox_IntTemper.TabIndex = 5;
            this.checkBox_IntTemper.Text = "Int Temper";
            this.checkBox_IntTemper.UseVisualStyleBackColor = true;
            this.checkBox_IntTemper.CheckedChanged += new EventHandler(this.checkBox_IntTemper_CheckedChanged);
            // 
            // checkBox_ExtTemper
            // 
            this.checkBox_ExtTemper.AutoSize = true;
            this.checkBox_ExtTemper.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_ExtTemper.Location = new Point(30, 36);
            this.checkBox_ExtTemper.Name = "checkBox_ExtTemper";
            this.checkBox_ExtTemper.Size = new Size(96, 18);
            this.checkBox_ExtTemper.TabIndex = 5;
            this.checkBox_ExtTemper.Text = "Ext Temper";
            this.checkBox_ExtTemper.UseVisualStyleBackColor = true;
            this.checkBox_ExtTemper.CheckedChanged += new EventHandler(this.checkBox_ExtTemper_CheckedChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new Point(412, 85);
            this.label15.Name = "label15";
            this.label15.Size = new Size(28, 14);
            this.label15.TabIndex = 9;
            this.label15.Text = "deg";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new Point(413, 46);
            this.label9.Name = "label9";
            this.label9.Size = new Size(28, 14);
            this.label9.TabIndex = 9;
            this.label9.Text = "deg";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new Point(258, 85);
            this.label16.Name = "label16";
            this.label16.Size = new Size(28, 14);
            this.label16.TabIndex = 8;
            this.label16.Text = "deg";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new Point(259, 46);
            this.label8.Name = "label8";
            this.label8.Size = new Size(28, 14);
            this.label8.TabIndex = 8;
            this.label8.Text = "deg";
            // 
            // label_ActTem1
            // 
            this.label_ActTem1.AutoSize = true;
            this.label_ActTem1.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_ActTem1.Location = new Point(284, 19);
            this.label_ActTem1.Name = "label_ActTem1";
            this.label_ActTem1.Size = new Size(140, 14);
            this.label_ActTem1.TabIndex = 5;
            this.label_ActTem1.Text = "Enter Actual Temper";
            // 
            // textBox_Temper2Act
            // 
            this.textBox_Temper2Act.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Temper2Act.Location = new Point(300, 81);
            this.textBox_Temper2Act.Name = "textBox_Temper2Act";
            this.textBox_Temper2Act.Size = new Size(106, 22);
            this.textBox_Temper2Act.TabIndex = 7;
            // 
            // label_MesTem1
            // 
            this.label_MesTem1.AutoSize = true;
            this.label_MesTem1.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_MesTem1.Location = new Point(142, 19);
            this.label_MesTem1.Name = "label_MesTem1";
            this.label_MesTem1.Size = new Size(112, 14);
            this.label_MesTem1.TabIndex = 4;
            this.label_MesTem1.Text = "Measured Temper";
            // 
            // textBox_Temper2Mes
            // 
            this.textBox_Temper2Mes.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Temper2Mes.Location = new Point(146, 81);
            this.textBox_Temper2Mes.Name = "textBox_Temper2Mes";
            this.textBox_Temper2Mes.ReadOnly = true;
            this.textBox_Temper2Mes.Size = new Size(106, 22);
            this.textBox_Temper2Mes.TabIndex = 6;
            // 
            // textBox_TemperAct
            // 
            this.textBox_TemperAct.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TemperAct.Location = new Point(301, 42);
            this.textBox_TemperAct.Name = "textBox_TemperAct";
            this.textBox_TemperAct.Size = new Size(106, 22);
            this.textBox_TemperAct.TabIndex = 7;
            // 
            // textBox_TemperMes
            // 
            this.textBox_TemperMes.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TemperMes.Location = new Point(147, 42);
            this.textBox_TemperMes.Name = "textBox_TemperMes";
            this.textBox_TemperMes.ReadOnly = true;
            this.textBox_TemperMes.Size = new Size(106, 22);
            this.textBox_TemperMes.TabIndex = 6;
            // 
            // groupBox_CurrentCalibration
            // 
            this.groupBox_CurrentCalibration.Controls.Add(this.label10);
            this.groupBox_CurrentCalibration.Controls.Add(this.label11);
            this.groupBox_CurrentCalibration.Controls.Add(this.label_HintCurrent);
            this.groupBox_CurrentCalibration.Controls.Add(this.label_ActCur);
            this.groupBox_CurrentCalibration.Controls.Add(this.label_MesCur);
            this.groupBox_CurrentCalibration.Controls.Add(this.textBox_CurrentAct);
            this.groupBox_CurrentCalibration.Controls.Add(this.textBox_CurrentMes);
            this.groupBox_CurrentCalibration.Controls.Add(this.checkBox_Current);
            this.groupBox_CurrentCalibration.Font = new Font("Consolas", 11F, FontStyle.Bold);
            this.groupBox_CurrentCalibration.Location = new Point(3, 388);
            this.groupBox_CurrentCalibration.Margin = new Padding(3, 3, 5, 5);
            this.groupBox_CurrentCalibration.Name = "groupBox_CurrentCalibration";
            this.groupBox_CurrentCalibration.Size = new Size(725, 73);
            this.groupBox_CurrentCalibration.TabIndex = 6;
            this.groupBox_CurrentCalibration.TabStop = false;
            this.groupBox_CurrentCalibration.Text = "Current Calibration";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new Point(413, 49);
            this.label10.Name = "label10";
            this.label10.Size = new Size(21, 14);
            this.label10.TabIndex = 8;
            this.label10.Text = "mA";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new Point(259, 49);
            this.label11.Name = "label11";
            this.label11.Size = new Size(21, 14);
            this.label11.TabIndex = 7;
            this.label11.Text = "mA";
            // 
            // label_HintCurrent
            // 
            this.label_HintCurrent.AutoSize = true;
            this.label_HintCurrent.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.label_HintCurrent.Location = new Point(462, 12);
            this.label_HintCurrent.MaximumSize = new Size(250, 0);
            this.label_HintCurrent.Name = "label_HintCurrent";
            this.label_HintCurrent.Size = new Size(240, 54);
            this.label_HintCurrent.TabIndex = 6;
            this.label_HintCurrent.Text = "Hint: Apply 1000mA discharge load. Discharge current is negative";
            // 
            // label_ActCur
            // 
            this.label_ActCur.AutoSize = true;
            this.label_ActCur.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_ActCur.Location = new Point(284, 21);
            this.label_ActCur.Name = "label_ActCur";
            this.label_ActCur.Size = new Size(147, 14);
            this.label_ActCur.TabIndex = 5;
            this.label_ActCur.Text = "Enter Actual Current";
            // 
            // label_MesCur
            // 
            this.label_MesCur.AutoSize = true;
            this.label_MesCur.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_MesCur.Location = new Point(142, 21);
            this.label_MesCur.Name = "label_MesCur";
            this.label_MesCur.Size = new Size(119, 14);
            this.label_MesCur.TabIndex = 4;
            this.label_MesCur.Text = "Measured Current";
            // 
            // textBox_CurrentAct
            // 
            this.textBox_CurrentAct.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_CurrentAct.Location = new Point(301, 44);
            this.textBox_CurrentAct.Name = "textBox_CurrentAct";
            this.textBox_CurrentAct.Size = new Size(106, 22);
            this.textBox_CurrentAct.TabIndex = 10;
            // 
            // textBox_CurrentMes
            // 
            this.textBox_CurrentMes.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_CurrentMes.Location = new Point(147, 44);
            this.textBox_CurrentMes.Name = "textBox_CurrentMes";
            this.textBox_CurrentMes.ReadOnly = true;
            this.textBox_CurrentMes.Size = new Size(106, 22);
            this.textBox_CurrentMes.TabIndex = 9;
            // 
            // checkBox_Current
            // 
            this.checkBox_Current.AutoSize = true;
            this.checkBox_Current.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_Current.Location = new Point(30, 38);
            this.checkBox_Current.Name = "checkBox_Current";
            this.checkBox_Current.Size = new Size(75, 18);
            this.checkBox_Current.TabIndex = 8;
            this.checkBox_Current.Text = "Current";
            this.checkBox_Current.UseVisualStyleBackColor = true;
            this.checkBox_Current.CheckedChanged += new EventHandler(this.checkBox_Current_CheckedChanged);
            // 
            // comboBox_RegionSelect
            // 
            this.comboBox_RegionSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_RegionSelect.FormattingEnabled = true;
            this.comboBox_RegionSelect.ItemHeight = 12;
            this.comboBox_RegionSelect.Location = new Point(40, 20);
            this.comboBox_RegionSelect.Name = "comboBox_RegionSelect";
            this.comboBox_RegionSelect.Size = new Size(121, 20);
            this.comboBox_RegionSelect.TabIndex = 14;
            this.comboBox_RegionSelect.SelectedIndexChanged += new EventHandler(this.comboBox_RegionSelect_SelectedIndexChanged);
            // 
            // button_DoCalibration
            // 
            this.button_DoCalibration.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_DoCalibration.Location = new Point(189, 15);
            this.button_DoCalibration.Name = "button_DoCalibration";
            this.button_DoCalibration.Size = new Size(128, 25);
            this.button_DoCalibration.TabIndex = 13;
            this.button_DoCalibration.Text = "Calibrate";
            this.button_DoCalibration.UseVisualStyleBackColor = true;
            this.button_DoCalibration.Click += new EventHandler(this.button_DoCalibration_Click);
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new Point(363, 17);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new Size(308, 25);
            this.progressBar2.TabIndex = 12;
            this.progressBar2.Visible = false;
            // 
            // Form_Calibrate
            // 
            this.ClientSize = new Size(870, 612);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Form_Calibrate";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox_BoardOffsetCalibration.ResumeLayout(false);
            this.groupBox_BoardOffsetCalibration.PerformLayout();
            this.groupBox_VoltageCalibration.ResumeLayout(false);
            this.groupBox_VoltageCalibration.PerformLayout();
            this.groupBox_TemperCalibration.ResumeLayout(false);
            this.groupBox_TemperCalibration.PerformLayout();
            this.groupBox_CurrentCalibration.ResumeLayout(false);
            this.groupBox_CurrentCalibration.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
