/*
 * Defines the SH366002 flash class layout and translates data between two views of it. In the AFI
 * view, five sealed classes (123 to 127) hold bytes in scrambled order; in the UFI view, eight
 * unsealed classes hold the same bytes at fixed XDATA addresses. Factory fills the shared
 * FlashClass registry: it picks plain classes by software version and slices the static shuffle
 * table into the sealed classes. The two Convert methods walk each sealed class byte by byte. Each
 * byte's shuffle entry picks the UFI class and offset, and the byte is XOR-masked with that
 * address and the class ID. The address methods map one location the same way, while the checksum
 * methods compare the host value with the chip's after a write.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.Utility;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// Relies on the static registry in FlashClass (ClassDict, buffers, lengths), so every class it
    /// uses must first have been added by Factory.
    /// </summary>
    internal class FlashClass_SH366002 : FlashClass
    {
        #region class routine
        /// <summary>
        /// Class numbers whose bytes feed CalAFIChecksum, in summing order; set once in the static
        /// constructor from the device software version.
        /// </summary>
        static readonly byte[] CheckSum_ClassArray;


        /// <summary>
        /// XDATA start address of each unsealed class; GetClassNoFromAddress needs these in
        /// ascending order (0x182 up to 0x472) because it tests them as upper bounds in sequence.
        /// </summary>
        const int XDATAClass82 = 0x182;
        const int XDATAClass80 = 0x260;
        const int XDATAClass88 = 0x300;
        const int XDATAClass85 = 0x320;
        const int XDATAClass108 = 0x340;
        const int XDATAClass89 = 0x400;
        const int XDATAClass83 = 0x420;
        const int XDATAClass84 = 0x472;

        /// <summary>
        /// Unsealed class numbers that GetAFIAddress_1 accepts as input; all eight are registered
        /// by Factory and have a start address in GetClassStartAddress.
        /// </summary>
        static readonly int[] ClassNo_UFI = new int[]{82,83,84,88,89,85,108,80};
        /// <summary>
        /// Sealed class numbers (0x7B to 0x7F) that GetUFIAddress_1 accepts; these are the classes
        /// Factory builds from shuffleTable.
        /// </summary>
        static readonly int[] ClassNo_AFI = new int[] { 123, 124, 125, 126, 127 };

        /// <summary>
        /// 414 XDATA addresses: entry n gives where byte n of the sealed data lives in the unsealed
        /// layout. Factory slices it into four 96-entry chunks and one 30-entry chunk (4 × 96 + 30
        /// = 414).
        /// </summary>
        static int[] shuffleTable = {
0x18d,0x48e,0x2b1,0x448,0x4ab,0x2a4,0x402,0x19b,0x345,0x2b3,0x34a,0x291,0x318,0x26c,0x44a,0x400,
0x308,0x357,0x43c,0x26d,0x40d,0x40e,0x4b3,0x19e,0x441,0x477,0x324,0x35d,0x328,0x194,0x34e,0x2ab,
0x444,0x497,0x42d,0x479,0x452,0x309,0x44e,0x49b,0x359,0x31b,0x489,0x2a8,0x496,0x32f,0x195,0x334,
0x186,0x183,0x2a5,0x18c,0x31d,0x450,0x4bb,0x438,0x41a,0x277,0x261,0x339,0x47f,0x29b,0x300,0x41c,
0x4a1,0x4b8,0x464,0x35a,0x411,0x338,0x45e,0x4a4,0x32d,0x30d,0x4a5,0x2a1,0x446,0x358,0x455,0x45d,
0x49c,0x2a0,0x44d,0x347,0x47e,0x498,0x2b9,0x286,0x342,0x29c,0x425,0x184,0x30f,0x445,0x279,0x4b4,
0x454,0x29a,0x40b,0x476,0x459,0x350,0x4ae,0x304,0x352,0x282,0x485,0x40a,0x26b,0x2be,0x45f,0x422,
0x429,0x486,0x263,0x27a,0x191,0x48a,0x471,0x46f,0x436,0x33a,0x474,0x264,0x27e,0x31f,0x475,0x30b,
0x355,0x47d,0x43a,0x46a,0x4aa,0x46c,0x40f,0x273,0x311,0x302,0x28e,0x306,0x285,0x418,0x189,0x2a3,
0x307,0x4ad,0x48f,0x468,0x472,0x34f,0x351,0x335,0x30c,0x44c,0x2b7,0x31e,0x297,0x266,0x326,0x4b0,
0x292,0x2b0,0x403,0x28b,0x488,0x18a,0x4a7,0x49f,0x48b,0x315,0x419,0x343,0x46d,0x29f,0x29d,0x313,
0x428,0x482,0x278,0x470,0x442,0x4bf,0x43e,0x275,0x325,0x185,0x18e,0x281,0x469,0x2aa,0x484,0x187,
0x494,0x453,0x287,0x46b,0x4b1,0x289,0x404,0x2ac,0x2b8,0x353,0x26e,0x322,0x427,0x46e,0x2b4,0x19f,
0x406,0x32c,0x27f,0x440,0x303,0x40c,0x32b,0x301,0x271,0x421,0x43b,0x439,0x49d,0x2a7,0x323,0x2bb,
0x330,0x437,0x296,0x33b,0x413,0x44f,0x4b6,0x2ba,0x32e,0x4a8,0x268,0x49e,0x460,0x33f,0x26f,0x348,
0x31a,0x423,0x182,0x467,0x43f,0x31c,0x333,0x42b,0x317,0x336,0x197,0x47a,0x30a,0x483,0x45c,0x35b,
0x434,0x4a6,0x42a,0x341,0x19c,0x319,0x337,0x417,0x456,0x408,0x2b5,0x329,0x2b6,0x269,0x465,0x457,
0x4bc,0x2ae,0x487,0x4b5,0x27b,0x433,0x28f,0x42e,0x447,0x4c0,0x320,0x188,0x424,0x346,0x4a3,0x414,
0x2bd,0x280,0x4ba,0x41d,0x284,0x490,0x260,0x2ad,0x272,0x354,0x44b,0x190,0x27c,0x2bc,0x4b7,0x48c,
0x18b,0x28c,0x316,0x33e,0x4af,0x41f,0x462,0x34d,0x294,0x443,0x2a6,0x2b2,0x331,0x276,0x47c,0x430,
0x43d,0x481,0x344,0x27d,0x340,0x295,0x2bf,0x45b,0x28a,0x299,0x4b9,0x28d,0x34b,0x480,0x270,0x435,
0x34c,0x420,0x199,0x33d,0x4ac,0x18f,0x415,0x262,0x4bd,0x495,0x401,0x41e,0x2a2,0x30e,0x293,0x4b2,
0x35c,0x267,0x48d,0x29e,0x4a0,0x356,0x416,0x407,0x265,0x426,0x499,0x19a,0x49a,0x332,0x41b,0x314,
0x478,0x463,0x327,0x431,0x4be,0x193,0x33c,0x310,0x466,0x405,0x461,0x274,0x449,0x492,0x321,0x410,
0x2af,0x409,0x432,0x4a9,0x4c1,0x32a,0x305,0x19d,0x283,0x45a,0x491,0x192,0x42c,0x412,0x2a9,0x4a2,
0x473,0x290,0x196,0x47b,0x288,0x312,0x493,0x349,0x26a,0x458,0x198,0x298,0x42f,0x451
        };

        #endregion

        #region class routine
        /// <summary>
        /// Runs before the first use of the type, so the checksum class list follows the software
        /// version read at that moment. Version 0x0159 leaves out class 121, which only the 0x0160
        /// layout registers.
        /// </summary>
        static FlashClass_SH366002( ) {
            if( Configure.GetSWVersion( DEVICE_ID.SH366002 ) == 0x0159 ) {
                CheckSum_ClassArray = new byte[] {
                    2, 34, 36, 49, 56, 64, 68, 81, 107, 112,
                    48,58,66,39,123,124,125,126,127
                };
            }
            else
            CheckSum_ClassArray = new byte[] {
                    2, 34, 36, 49, 56, 64, 68, 81, 107, 112,121,58,66,39,
                    48,123,124,125,126,127
                };

        }

        /// <summary>
        /// Each new instance re-registers the whole class set through Factory.
        /// </summary>
        public FlashClass_SH366002( ) {
            Factory( );
        }

        /// <summary>
        /// Builds an ordinary class item that is read and written through the USB flash-class
        /// commands.
        /// </summary>
        static FlashClassItem Create( string className, ushort classID, ushort classLen ) {
            var arg = USB.Create( USBR_002.ReadFlashClass, USBW_002.WriteFlashClass );
            return FlashClassItem.Create( className, classID, classLen, arg );
        }

        /// <summary>
        /// Full form used for sealed and unsealed classes: sealed ones pass a USB accessor and a
        /// shuffle slice with no chip address, unsealed ones pass a chip address and no USB
        /// accessor or shuffle table.
        /// </summary>
        static FlashClassItem Create( string className, ushort classID, ushort classLen,
            ClassTypes classType, USB arg_usb, ushort? chipAddress, int[] shuffleTable ) {

            return FlashClassItem.Create( 
                className, classID, classLen, classType, arg_usb, chipAddress, shuffleTable 
                );
        }

        /// <summary>
        /// Maps an XDATA address to the unsealed class whose range contains it, returning -1 below
        /// 0x182. For example, 0x308 is at least 0x300 but below 0x320, so it gives 88, and offset
        /// 8 once the start address is subtracted.
        /// </summary>
        static int GetClassNoFromAddress( int addr ) {
            if( addr < XDATAClass82 )
                return -1;
            else if( addr < XDATAClass80 )
                return 82;
            else if( addr < XDATAClass88 )
                return 80;
            else if( addr < XDATAClass85 )
                return 88;
            else if( addr < XDATAClass108 )
                return 85;
            else if( addr < XDATAClass89 )
                return 108;
            else if( addr < XDATAClass83 )
                return 89;
            else if( addr < XDATAClass84 )
                return 83;
            else
                return 84;
        }

        /// <summary>
        /// Inverse of GetClassNoFromAddress for the eight unsealed classes; cases are written in
        /// hex, so 0x52 is class 82. Any other number returns -1.
        /// </summary>
        static int GetClassStartAddress( int classNo ) {
            switch( classNo ) {
                case 0x50: return XDATAClass80;
                case 0x52: return XDATAClass82;
                case 0x53: return XDATAClass83;
                case 0x54: return XDATAClass84;
                case 0x55: return XDATAClass85;
                case 0x58: return XDATAClass88;
                case 0x59: return XDATAClass89;
                case 0x6C: return XDATAClass108;
            }
            return -1;
        }
        #endregion

        #region flash routine

        /// <summary>
        /// Sums every byte of the listed classes, cut to each class's registered length, into a
        /// wrapping byte sum and a running CRC8. The sum becomes the high byte and the CRC the low
        /// byte, e.g. sum 0x3C and crc 0x5A give 0x3C5A.
        /// </summary>
        protected override ushort? CalAFIChecksum( ) {
            byte sum=0, crc8=0;
            foreach( var classno in CheckSum_ClassArray ) {
                var classbuff = FlashClass.GetClassBuffer( classno );
                int len = FlashClass.GetClassLength( classno );
                classbuff.Take( len ).ForEvery(
                    b => { sum += b; crc8 = CRC8.Cal( crc8, b ); }
                );
            }
            // The byte sum is promoted to int before the multiply, so the shift into the high byte
            // does not wrap before the ushort cast.
            ushort checksum = (ushort)(sum * 0x100);
            checksum += crc8;
            return checksum;
        }

        /// <summary>
        /// Drives the device through the fixed command and delay sequence shown, then reads back a
        /// status word (command 0x73) and the chip checksum (command 0x72). Returns a message that
        /// reports success only when the chip checksum equals the host's AFIChecksum and the status
        /// word is zero.
        /// </summary>
        protected override string AfterWriteAFI_1( ) {
            FlashClass.SetProChipFlash( "Waiting for device operation..." );
            Communicator.WriteWord( (byte)0, (ushort)0x56FF );
            Util.Delay( TimeSpan.FromSeconds( 1.5 ) );
            // AFIChecksum is read with .Value, so it must already hold a value when this runs.
            ushort host = FlashClass.AFIChecksum.Value;

            FlashClass.SetProChipFlash( "Reseting device..." );
            Communicator.WriteWord( (byte)0, (ushort)0x0041 );
            Util.Delay( TimeSpan.FromSeconds( 1.5 ) );
            Communicator.WriteWord( (byte)0, (ushort)0x56FF );
            Util.Delay( TimeSpan.FromSeconds( 1 ) );
            Communicator.RW_ControlCMD( 0x73 );
            ushort w_creg1 = Communicator.GetDualByte( );

            Communicator.RW_ControlCMD( 0x0072 );
            ushort chip = Communicator.GetDualByte( );

            var resultString = new StringBuilder( );
            // Both conditions must hold; either mismatch yields the failure line, but the two
            // checksums are printed in every case.
            if( chip == host && w_creg1 == 0 ) {
                resultString.Append( "AFI Write Success!\n" );
            }
            else
                resultString.Append( "AFI Write Fail!\n" );

            resultString.Append( "AFI Checksum is 0x" + host.ToString( "X4" ) + "\n" );
            resultString.Append( "Chip Checksum is 0x" + chip.ToString( "X4" ) + "\n" );
            return resultString.ToString( );
        }

        /// <summary>
        /// Scatters each sealed class into the unsealed buffers. Byte i of a sealed class goes to
        /// the address in its ShuffleTable[i], masked with the address's low byte and the class ID.
        /// For example, byte 0 of class 0x7B maps to 0x18D (class 82, offset 0x0B); a 0x00 there
        /// becomes 0x8D ^ 0x7B = 0xF6.
        /// </summary>
        protected override void ConvertAFItoUFI( ) {
            var classitems = from x in FlashClass.ClassDict
                             where x.Value.ClassType == ClassTypes.Sealed002
                             select x.Value;
            foreach( var classitem in classitems ) {
                for( int i = 0; i < classitem.ClassLen; i++ ) {
                    var classData = classitem.GetClassBuffer( );

                    int addr = classitem.ShuffleTable[ i ];
                    UInt16 classNo = (UInt16)GetClassNoFromAddress( addr );
                    int classUFIOffset = addr - GetClassStartAddress( classNo );

                    var cls = FlashClass.ClassDict[ classNo ];
                    byte data = classData[ i ];
                    // XOR with the same two values in ConvertUFItoAFI undoes this, so a round trip
                    // through both methods restores the original bytes.
                    data ^= (byte)addr;
                    data ^= (byte)(classitem.ClassID.Value);
                    cls.SetClassBufferValue( classUFIOffset, data );

                }
            }
        }

        /// <summary>
        /// Gathers the sealed class bytes back from the unsealed buffers, walking the same
        /// ShuffleTable positions and applying the same two XOR masks, which cancels the masking
        /// done in ConvertAFItoUFI.
        /// </summary>
        protected override void ConvertUFItoAFI( ) {
            var classitems = from x in FlashClass.ClassDict
                             where x.Value.ClassType == ClassTypes.Sealed002
                             select x.Value;
            foreach( var classitem in classitems ) {
                for( int i = 0; i < classitem.ClassLen; i++ ) {
                    int addr = classitem.ShuffleTable[ i ];
                    UInt16 classNo = (UInt16)GetClassNoFromAddress( addr );
                    int classUFIOffset = addr - GetClassStartAddress( classNo );
                    var cls = FlashClass.ClassDict[ classNo ];

                    var classData = cls.GetClassBuffer( );
                    byte data = classData[ classUFIOffset ];
                    data ^= (byte)addr;
                    data ^= (byte)( classitem.ClassID.Value );
                    classitem.SetClassBufferValue( i, data );
                }
            }
        }

        #endregion

        /// <summary>
        /// Registers all SH366002 classes into the shared registry, resetting the hub total length
        /// first. Plain classes depend on the software version: 0x0159 and 0x0160 differ in where
        /// CycleCount1 lives (0x30 or 0x79) and whether a "User Buffer" class exists. Any other
        /// version registers none of them.
        /// </summary>
        public static void Factory( ) {
            FlashClassItem.SetHubTotalLength( 0 );
            if( Configure.GetSWVersion( DEVICE_ID.SH366002 ) == 0x0159 ) {
                FlashClass.AddClass( 0x02, Create( "OTChg", 0x02, 10 ) );
                FlashClass.AddClass( 0x22, Create( "ChargingCurrent", 0x22, 6 ) );
                FlashClass.AddClass( 0x24, Create( "SE_ClearVoltage", 0x24, 13 ) );
                FlashClass.AddClass( 0x31, Create( "SOC1SetThreshold", 0x31, 18 ) );
                FlashClass.AddClass( 0x38, Create( "PackLotCode", 0x38, 12 ) );
                FlashClass.AddClass( 0x40, Create( "PackConfiguration", 0x40, 10 ) );
                FlashClass.AddClass( 0x44, Create( "FlashUpdateOKVoltage", 0x44, 21 ) );
                FlashClass.AddClass( 0x51, Create( "DsgCurrentThreshold", 0x51, 10 ) );
                FlashClass.AddClass( 0x6B, Create( "HDQInterCount", 0x6B, 2 ) );
                FlashClass.AddClass( 0x70, Create( "SealedtoUnsealed", 0x70, 24 ) );
                
                FlashClass.AddClass( 0x30, Create( "CycleCount1", 0x30, 38 ) );
                FlashClass.AddClass( 0x3A, Create( "BlockA", 0x3A, 96 ) );
                FlashClass.AddClass( 0x42, Create( "LifeTimeDeltaTemp", 0x42, 4 ) );
                FlashClass.AddClass( 0x27, Create( "JeitaT1Temperature", 0x27, 19 ) );
                FlashClass.AddClass( 0x7A, Create( "UserClassReserved0", 0x7A, 33 ) );
                FlashClass.AddClass( 0x3B, Create( "LifeTimeMaxTemp", 0x3B, 14 ) );
                FlashClass.AddClass( 0x68, Create( "CurLinerRate", 0x68, 15 ) );
            } else if( Configure.GetSWVersion( DEVICE_ID.SH366002 ) == 0x0160 ) {
                FlashClass.AddClass( 0x02, Create( "OTChg", 0x02, 10 ) );
                FlashClass.AddClass( 0x22, Create( "ChargingCurrent", 0x22, 6 ) );
                FlashClass.AddClass( 0x24, Create( "SE_ClearVoltage", 0x24, 13 ) );
                FlashClass.AddClass( 0x31, Create( "SOC1SetThreshold", 0x31, 18 ) );
                FlashClass.AddClass( 0x38, Create( "PackLotCode", 0x38, 12 ) );
                FlashClass.AddClass( 0x40, Create( "PackConfiguration", 0x40, 10 ) );
                FlashClass.AddClass( 0x44, Create( "FlashUpdateOKVoltage", 0x44, 21 ) );
                FlashClass.AddClass( 0x51, Create( "DsgCurrentThreshold", 0x51, 10 ) );
                FlashClass.AddClass( 0x6B, Create( "HDQInterCount", 0x6B, 2 ) );
                FlashClass.AddClass( 0x70, Create( "SealedtoUnsealed", 0x70, 24 ) );

                FlashClass.AddClass( 0x79, Create( "CycleCount1", 0x79, 38 ) );
                FlashClass.AddClass( 0x3A, Create( "BlockA", 0x3A, 96 ) );
                FlashClass.AddClass( 0x42, Create( "LifeTimeDeltaTemp", 0x42, 4 ) );
                FlashClass.AddClass( 0x27, Create( "JeitaT1Temperature", 0x27, 19 ) );
                FlashClass.AddClass( 0x30, Create( "User Buffer", 0x30, 32 ));

                FlashClass.AddClass( 0x7A, Create( "UserClassReserved0", 0x7A, 33 ) );
                FlashClass.AddClass( 0x3B, Create( "LifeTimeMaxTemp", 0x3B, 14 ) );
                FlashClass.AddClass( 0x68, Create( "CurLinerRate", 0x68, 15 ) );
            }

            // Tracks how far into shuffleTable the slicing has reached; each sealed class name
            // shows the starting entry of its slice.
            int offset = 0;
            int[] buffer = new int[96];

            Array.Copy( shuffleTable, offset, buffer, 0, 96 );
            offset += 96;
            FlashClass.AddClass( 0x7B, Create( "shuffletable[0]", 0x7B, 96, ClassTypes.Sealed002,
                USB.Create( USBR_002.ReadFlashClass, USBW_002.WriteFlashClass ), null, buffer ) );

            Array.Copy( shuffleTable, offset, buffer, 0, 96 );
            offset += 96;
            FlashClass.AddClass( 0x7C, Create( "shuffletable[96]", 0x7C, 96, ClassTypes.Sealed002,
                USB.Create( USBR_002.ReadFlashClass, USBW_002.WriteFlashClass ), null, buffer ) );

            Array.Copy( shuffleTable, offset, buffer, 0, 96 );
            offset += 96;
            FlashClass.AddClass( 0x7D, Create( "shuffletable[192]", 0x7D, 96, ClassTypes.Sealed002, 
                USB.Create( USBR_002.ReadFlashClass, USBW_002.WriteFlashClass ), null, buffer ) );

            Array.Copy( shuffleTable, offset, buffer, 0, 96 );
            offset += 96;
            FlashClass.AddClass( 0x7E, Create( "shuffletable[288]", 0x7E, 96, ClassTypes.Sealed002,
                USB.Create( USBR_002.ReadFlashClass, USBW_002.WriteFlashClass ), null, buffer ) );

            // The last sealed class needs only the remaining 30 entries (414 − 384), so a smaller
            // array is used for it.
            buffer = new int[30];

            Array.Copy( shuffleTable, offset, buffer, 0, 30 );
            FlashClass.AddClass( 0x7F, Create( "shuffletable[384]", 0x7F, 30, ClassTypes.Sealed002,
                USB.Create( USBR_002.ReadFlashClass, USBW_002.WriteFlashClass ), null, buffer ) );

            // Unsealed classes: each chip address equals the matching XDATAClass constant, and
            // each class ID in hex equals the decimal number used in ClassNo_UFI and
            // GetClassStartAddress.
            FlashClass.AddClass( 0x52, Create( "GaugeSwitch", 0x52, 19, ClassTypes.Unsealed002, null, (ushort)0x182, null ) );
            FlashClass.AddClass( 0x53, Create( "Chem ID", 0x53, 82, ClassTypes.Unsealed002, null, (ushort)0x420, null ) );
            FlashClass.AddClass( 0x54, Create( "OCV B 0", 0x54, 80, ClassTypes.Unsealed002, null, (ushort)0x472, null ) );
            FlashClass.AddClass( 0x58, Create( "Cell0 R_a flag", 0x58, 32, ClassTypes.Unsealed002, null, (ushort)0x300, null ) );
            FlashClass.AddClass( 0x59, Create( "xCell0 R_a flag", 0x59, 30, ClassTypes.Unsealed002, null, (ushort)0x400, null ) );
            FlashClass.AddClass( 0x55, Create( "Rb_Hi 0", 0x55, 32, ClassTypes.Unsealed002, null, (ushort)0x320, null ) );
            FlashClass.AddClass( 0x6C, Create( "Rb_Lo 0", 0x6C, 30, ClassTypes.Unsealed002, null, (ushort)0x340, null ) );

            FlashClass.AddClass( 0x50, Create( "Load Select", 0x50, 79, ClassTypes.Unsealed002, null, (ushort)0x260, null ) );
        }

        #region for hex buffer

        /// <summary>
        /// Finds where an unsealed byte sits in the sealed data. The default unit with -1 values
        /// and type Normal means no mapping: unknown class, unregistered class or offset past the
        /// class length. Otherwise the byte's XDATA address is looked up in each class's shuffle
        /// table. For example, class 82 offset 0x0B gives address 0x18D, found in class 0x7B at
        /// index 0.
        /// </summary>
        protected override ClassUnit GetAFIAddress_1( ClassUnit ufi ) {
            var classUnit = new ClassUnit( ) {
                classID = -1,
                offset = -1,
                classType = ClassTypes.Normal
            };
            if( !ClassNo_UFI.Contains( ufi.classID ) )
                return classUnit;

            if( !FlashClass.ClassDict.ContainsKey( (ushort)ufi.classID ) )
                return classUnit;

            var flashItem = FlashClass.ClassDict[ (ushort)ufi.classID ];
            if( ufi.offset >= flashItem.GetClassLength( ) )
                return classUnit;

            int addr_afi = GetClassStartAddress( ufi.classID ) + ufi.offset;

            // First throws if no shuffle table contains the address, so the checks above only
            // guard the class and offset, not table coverage.
            var item = FlashClass.EnumAllClasses( ).First( fc => fc.ShuffleTable.Contains( addr_afi ) );
            classUnit.classID = item.ClassID.Value;
            classUnit.offset = item.ShuffleTable.FirstIndex( e => e == addr_afi );
            classUnit.classType = ClassTypes.Sealed002;

            return classUnit;
        }

        /// <summary>
        /// Reverse lookup: reads the XDATA address stored at the sealed offset, then splits it into
        /// unsealed class and offset. For example, class 0x7B offset 3 reads 0x448, which lies in
        /// class 83 (from 0x420), giving offset 0x28. Bad input returns the same -1 default as
        /// GetAFIAddress_1.
        /// </summary>
        protected override ClassUnit GetUFIAddress_1( ClassUnit afi ) {
            var classUnit = new ClassUnit( ) {
                classID = -1,
                offset = -1,
                classType = ClassTypes.Normal
            };
            if( !ClassNo_AFI.Contains( afi.classID ) )
                return classUnit;

            if( !FlashClass.ClassDict.ContainsKey( (ushort)afi.classID ) )
                return classUnit;

            var flashItem = FlashClass.ClassDict[ (ushort)afi.classID ];
            if( afi.offset >= flashItem.GetClassLength( ) )
                return classUnit;

            int addr = flashItem.ShuffleTable[ afi.offset ];
            classUnit.classID = GetClassNoFromAddress( addr );
            classUnit.offset = addr - GetClassStartAddress( classUnit.classID );
            classUnit.classType = ClassTypes.Unsealed002;
            
            return classUnit;
        }

        #endregion
    }
}
