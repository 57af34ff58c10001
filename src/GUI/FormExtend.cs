/*
 * Gives int-keyed form dictionaries an extension that hides the forms stored as values.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.GUI
{
    public static class FormExtend
    {
        public static void HideAll<T>(this Dictionary<int, T> dict) where T : Form
        {
            if (dict == null)
                return;
            // The null-conditional call skips null entries instead of throwing.
            dict.Values.ForEvery(form => form?.Hide());
        }
    }
}
