/*
 * Defines 32-bit hub command prefixes whose top four bits select the command class, and classifies
 * commands by those bits. IsCmdParasite and IsCmdBlock compare the top nibble with 4 and 8. So
 * Flash and both Block prefixes count as block, and ParasiteControl and ParasiteCRC count as
 * parasite. The extension class applies the same tests to an SBS item's hub command.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    public static class HUB_Command
    {
        private const uint mask_All = 0xf000_0000;
        private const uint mask_Block = 0x8000_0000;
        private const uint mask_Parasite = 0x4000_0000;

        public static uint SBS => 0x0000_0000;
        public static uint Control => 0x0100_0000;
        public static uint Flash => 0x8000_0000;
        public static uint Block002 => 0x8100_0000;
        public static uint Block003 => 0x8100_0000;
        public static uint Block40z50 => 0x8200_0000;
        public static uint Parasite => 0x4000_0000;
        public static uint ParasiteControl => 0x4100_0000;
        public static uint ParasiteCRC => 0x4200_0000;

        private static readonly bool[] table = {
            true,   true,   true,   false,  true,   false,  false,  false,
            true,   false,  false,  false,  false,  false,  false,  false
        };

        public static bool IsCmdParasite(uint command)
        {
            return (command & mask_All) == mask_Parasite;
        }

        public static bool IsCmdBlock(uint command)
        {
            return (command & mask_All) == mask_Block;
        }

        public static bool IsCmdValid(uint command)
        {
            // Shifting a uint right by 28 leaves 0 to 15, which is always a valid index. The table
            // accepts nibbles 0, 1, 2, 4 and 8, e.g. 0x4200_0000 gives 4, which is valid.
            return table[(int)(command >> 28)];
        }
    }

    internal static class HUB_Command_Extend
    {
        public static bool IsCmdBlock(this SBSDataListItem sbs)
        {
            return HUB_Command.IsCmdBlock(sbs.GetHubCommand());
        }

        public static bool IsCmdParasite(this SBSDataListItem sbs)
        {
            return HUB_Command.IsCmdParasite(sbs.GetHubCommand());
        }
    }
}
