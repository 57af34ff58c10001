/*
 * Extension helpers that set, clear and test bit masks on a CheckFlagGroup value; the setters
 * change the caller's variable through ref.
 */
namespace Fennovel.BP.SmartBattery.MTools
{
    public static class CheckFlagGroup_Operate
    {
        public static void SetFlag(this ref CheckFlagGroup checkFlag, CheckFlagGroup flag1)
        {
            checkFlag |= flag1;
        }

        public static void ClearFlag(this ref CheckFlagGroup checkFlag, CheckFlagGroup flag1)
        {
            checkFlag &= ~flag1;
        }

        public static bool IsFlagSet(this CheckFlagGroup checkFlag, CheckFlagGroup flag1)
        {
            return (checkFlag & flag1) == flag1;
        }

        /// <summary>
        /// Negation of IsFlagSet: true if any mask bit is missing, so value 0b0100 with mask 0b0110
        /// gives true.
        /// </summary>
        public static bool IsFlagClear(this CheckFlagGroup checkFlag, CheckFlagGroup flag1)
        {
            return (checkFlag & flag1) != flag1;
        }

        public static bool IsAnyFlagSet(this CheckFlagGroup checkFlag, CheckFlagGroup flag1)
        {
            return (checkFlag & flag1) != 0;
        }

        /// <summary>
        /// An empty mask yields true here but false in IsAnyFlagSet.
        /// </summary>
        public static bool IsAllFlagClear(this CheckFlagGroup checkFlag, CheckFlagGroup flag1)
        {
            return (checkFlag & flag1) == 0;
        }
    }
}
