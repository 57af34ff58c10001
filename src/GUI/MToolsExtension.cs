/*
 * Translates between positions in a communication-mode combo box and MTools_ComMode flag sets.
 * CreateModeBox adds items in the order the index constants assume, GetComMode turns a selected
 * index into flags, and GetComIndex picks a starting index from a bus type. The two parasite
 * entries exist only when parasite support is configured.
 */
using Fennovel.BP.SmartBattery.MTools;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.GUI
{
    public class MToolsExtension
    {
        /// <summary>
        /// These constants are item positions in the box, so reordering the Add calls breaks the
        /// mapping.
        /// </summary>
        private const int modeIndex_MainTWI = 0;
        private const int modeIndex_MainSWI = 1;
        private const int modeIndex_Parasite = 2;
        private const int modeIndex_Main_Para = 3;
        public static void CreateModeBox(ref System.Windows.Forms.ComboBox comboBox)
        {
            comboBox.Items.Add("Main: TWI");
            comboBox.Items.Add("Main: SWI");
            if (Configure.IsParasiteEnable) {
                comboBox.Items.Add("Parasite");
                comboBox.Items.Add("Main + Para");
            }
        }

        /// <summary>
        /// An index outside 0 to 3, such as -1 for no selection, yields Unknown.
        /// </summary>
        public static MTools.MTools_ComMode GetComMode(int index)
        {
            MTools_ComMode comMode = MTools_ComMode.Unknown;
            switch (index) {
                case modeIndex_MainSWI:
                    comMode = (MTools_ComMode.HDQMode | MTools_ComMode.MainMode);
                    break;
                case modeIndex_MainTWI:
                    comMode = (MTools_ComMode.TWIMode | MTools_ComMode.MainMode);
                    break;
                case modeIndex_Parasite:
                    // Parasite alone still communicates over TWI.
                    comMode = (MTools_ComMode.TWIMode | MTools_ComMode.ParasiteMode);
                    break;
                case modeIndex_Main_Para:
                    comMode = (MTools_ComMode.TWIMode | MTools_ComMode.MainMode | MTools_ComMode.ParasiteMode);
                    break;
            }
            return comMode;
        }
        /// <summary>
        /// Only SWI gives index 1; every other bus value falls back to TWI at index 0.
        /// </summary>
        public static int GetComIndex(MODBUS modbus)
        {
            MODBUS selectedBus = modbus;
            if (selectedBus != MODBUS.SWI) {
                return modeIndex_MainTWI;
            }
            return modeIndex_MainSWI;
        }
    }
}
