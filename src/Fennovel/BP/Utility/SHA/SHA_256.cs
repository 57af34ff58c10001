/*
 * SHA_224 and SHA_256 compute digests in two ways: in software through a SHA2 instance, and on the
 * device through the shared static USB channel. The chip path writes a single zero byte to
 * register 0x3F, writes the message at 0x40, writes a one-byte checksum to a variant-specific
 * register (0x5C or 0x60), waits 200 ms, then reads the result back from 0x40. SHA_256 reuses
 * SHA_224's static USB object and differs only in its lengths, its checksum register and the SHA2
 * it builds.
 */
using Fennovel.BP.SmartBattery;
using System;
using System.Threading;
using System.Linq;

namespace Fennovel.BP.Utility.SHA
{
    class SHA_224: SHA
    {
        readonly int[] cpt_range = new int[] { 0, 1 };
        protected SHA2 sha2;
        private int ChannelIndex;
        public SHA_224(int ChannelIndex):base(ChannelIndex)
        {
            // Length_Result is virtual, so when a SHA_256 is constructed this call already sees
            // 32; the SHA2 built here is then replaced by the SHA_256 constructor.
            sha2 = new SHA2(7, 0x5C, Length_Result, SHA_Type.SHA224);
            this.ChannelIndex = ChannelIndex;
        }

        public override SHA_Type Type { get { return SHA_Type.SHA224; } }
        public override string str_Key { get { return "0123456789ABCDEFFEDCBA98765432100123456789ABCDEFFEDCBA98"; } }


        public override int Length_Key { get { return 28; } }
        public override int Length_Message { get { return 28; } }
        public override int Length_Result { get { return 28; } }

        /// <summary>
        /// Static, so every instance and both variants share one USB object.
        /// </summary>
        protected static USB sha_usb = USB.Create(USBR_003.WriteMultiReadMulti, USBW_003.WriteMultiByte);

        /// <summary>
        /// Inputs shorter than the required length fail; longer ones pass to SHA2 unchanged. The
        /// preallocated buf_sha is replaced by the array StartCalculate returns.
        /// </summary>
        public override bool PerformCalculate(byte[] challenge, byte[] key, out byte[] buf_sha)
        {
            buf_sha = new byte[Length_Result];
            if (challenge.Length < Length_Message)
            {
                return false;
            }

            if (key.Length < Length_Key)
            {
                return false; 
            } 
            sha2.StartCalculate(CPT, challenge, key, out buf_sha);
            return true; 
        }

        public override bool ChipCalculate(byte[] sha_mes, out byte[] buf_sha_chip)
        {
            buf_sha_chip = new byte[sha_mes.Length];
            bool ret;

            byte[] buf = new byte[1];
            ret = sha_usb.Write(ChannelIndex, 0x3F, buf);

            ret = sha_usb.Write(ChannelIndex, 0x40, sha_mes);

            // The checksum is the byte sum truncated to its low 8 bits, e.g. a sum of 0x1F3 gives
            // 0xF3.
            int a = sha_mes.Sum(x => x);
            a = (byte)a;

            buf[0] = (byte)(a);

            ret = sha_usb.Write(ChannelIndex, 0x5C, buf);

            // Pauses 200 ms so the device can finish before the result is read.
            Thread.Sleep(TimeSpan.FromMilliseconds(200));
            // Only the read's outcome is returned; earlier write results are overwritten without
            // being checked.
            ret = sha_usb.Read(ChannelIndex, 0x40, ref buf_sha_chip);
            return ret;
        }

        /// <summary>
        /// Only waits and reads, writing nothing, so it fetches a result from a calculation already
        /// started on the device.
        /// </summary>
        public override bool ChipCalculate(int length, out byte[] buf_sha_chip)
        {
            buf_sha_chip = new byte[length];
            Thread.Sleep(TimeSpan.FromMilliseconds(200));
            var b = sha_usb.Read(ChannelIndex, 0x40, ref buf_sha_chip);
            return b; 
        }
    }

    class SHA_256: SHA_224 
    {
        private int ChannelIndex;
        public SHA_256(int ChannelIndex):base(ChannelIndex)
        {
            this.ChannelIndex = ChannelIndex;
            // Replaces the SHA2 created by the base constructor so that software results use the
            // SHA-256 parameters.
            sha2 = new SHA2(8, 0x60, Length_Result, SHA_Type.SHA256); 
        }

        public override SHA_Type Type { get { return SHA_Type.SHA256; } }
        public override string str_Key { get { return "0123456789ABCDEFFEDCBA98765432100123456789ABCDEFFEDCBA9876543210"; } }

        public override int Length_Key { get { return 32; } }
        public override int Length_Message { get { return 32; } }
        public override int Length_Result { get { return 32; } }

        /// <summary>
        /// A 28-byte key accepted by SHA_224 fails here, because both inputs must be at least 32
        /// bytes.
        /// </summary>
        public override bool PerformCalculate(byte[] challenge, byte[] key, out byte[] buf_sha)
        {
            buf_sha = new byte[Length_Result];
            if (challenge.Length < Length_Message)
            {
                return false;
            }

            if (key.Length < Length_Key)
            {
                return false;
            } 
            
            sha2.StartCalculate(CPT, challenge, key, out buf_sha);
            return true;
        }

        public override bool ChipCalculate(byte[] sha_mes, out byte[] buf_sha_chip)
        {
            buf_sha_chip = new byte[sha_mes.Length];
            bool ret;

            byte[] buf = new byte[1];
            ret = sha_usb.Write(ChannelIndex, 0x3F, buf);

            ret = sha_usb.Write(ChannelIndex, 0x40, sha_mes);

            int a = sha_mes.Sum(x => x);
            a = (byte)a;

            buf[0] = (byte)(a);

            // The only difference from the SHA_224 sequence is that the checksum goes to register
            // 0x60 instead of 0x5C.
            ret = sha_usb.Write(ChannelIndex, 0x60, buf);

            Thread.Sleep(TimeSpan.FromMilliseconds(200));
            ret = sha_usb.Read(ChannelIndex, 0x40, ref buf_sha_chip);
            return ret;
        }
        public override bool ChipCalculate(int length, out byte[] buf_sha_chip)
        {
            buf_sha_chip = new byte[length];
            Thread.Sleep(TimeSpan.FromMilliseconds(200));
            var b = sha_usb.Read(ChannelIndex, 0x40, ref buf_sha_chip);
            return b; 
        }
    }
}
