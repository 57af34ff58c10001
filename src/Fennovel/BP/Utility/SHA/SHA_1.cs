/*
 * Computes a two-pass, SHA-1-based response from a 20-byte challenge and a 16-byte key in
 * software, and talks to a device over USB for the matching result. PerformCalculate hashes one
 * padded 288-bit block of key and challenge words, then hashes again with the first digest in
 * place of the challenge. ChipCalculate writes the message and a checksum byte to the device,
 * waits, and reads the result back. Change_Key sends a command frame holding the new key, followed
 * by its checksum and length. All device access uses two static USB objects shared by every
 * instance, with the channel passed on each call.
 */
using Fennovel.BP.SmartBattery;
using System;
using System.Threading;
using System.Linq;

namespace Fennovel.BP.Utility.SHA
{
    class SHA_1 : SHA
    {
        public SHA_1(int ChannelIndex):base(ChannelIndex)
        {
            this.ChannelIndex = ChannelIndex;
        }

        /// <summary>
        /// Number of chained passes PerformCalculate runs.
        /// </summary>
        private const int default_CPT_times = 2;
        private int ChannelIndex;
        
        readonly int[] cpt_range = new int[] { 1, 2, 3, 4 };

        /// <summary>
        /// Working variables of the SHA-1 rounds, kept as fields between steps.
        /// </summary>
        private uint A,
            B,
            C1,
            D,
            E;
        
        private byte[] Message = new byte[21];
        private uint[] Ws = new uint[80];
        /// <summary>
        /// Chaining state: holds the digest after each pass, which becomes the next pass's message
        /// words.
        /// </summary>
        private uint[] H = new uint[5];
        /// <summary>
        /// Standard SHA-1 starting words; PerformCalculate loads the same values written in
        /// decimal.
        /// </summary>
        public static uint[] Hash_SHA_1 = { 0x67452301, 0xEFCDAB89, 0x98BADCFE, 0x10325476, 0xC3D2E1F0 };
        private uint[] Random = new uint[5];
        private uint[] Digest_32 = new uint[5];

        /// <summary>
        /// The first object writes with address increment; the second reads without it, so all
        /// result bytes come from the one address.
        /// </summary>
        protected static USB sha_usb = USB.Create(USBR_003.WriteMultiReadMulti, USBW_003.WriteMultiByte);
        protected static USB sha_read_usb = USB.Create(USBR_003.ReadMultiByteNoInc, USBW_003.WriteMultiByteNoInc);

        public override SHA_Type Type { get { return SHA_Type.SHA1; } }
        public override string str_Key { get { return "0123456789ABCDEFFEDCBA9876543210"; } }

        public override int Length_Message { get { return 20; } }

        public override int Length_Key { get { return 16; } }

        public override int Length_Result { get { return 20; } }



        /// <summary>
        /// Rotate left for n from 1 to 31.
        /// </summary>
        private uint Rotl(uint x, int n)
        {
            return (x << n) | (x >> (32 - n));
        }

        /// <summary>
        /// Message schedule expansion; only valid for t of 16 or more, with Ws[0..t-1] already
        /// filled.
        /// </summary>
        private uint W(int t)
        {
            return Rotl(Ws[t - 3] ^ Ws[t - 8] ^ Ws[t - 14] ^ Ws[t - 16], 1);
        }

        /// <summary>
        /// Round constant for each group of 20 rounds; any t above 79 gets 0.
        /// </summary>
        private uint K(int t)
        {
            if (t <= 19)
                return 0x5A827999;
            else if (19 < t && t <= 39)
                return 0x6ED9EBA1;
            else if (39 < t && t <= 59)
                return 0x8F1BBCDC;
            else if (59 < t && t <= 79)
                return 0xCA62C1D6;
            else
                return 0;
        }

        /// <summary>
        /// Round function per group of 20 rounds: choose, parity, majority, parity; any t above 79
        /// gets 0.
        /// </summary>
        private uint f(uint x, uint y, uint z, int t)
        {
            if (t <= 19)
                return (x & y) ^ ((~x) & z);
            else if (19 < t && t <= 39)
                return x ^ y ^ z;
            else if (39 < t && t <= 59)
                return (x & y) ^ (x & z) ^ (y & z);
            else if (59 < t && t <= 79)
                return x ^ y ^ z;
            else
                return 0;
        }


        /// <summary>
        /// Returns false, with a zero-filled 20-byte buf_sha, unless the key has exactly 16 bytes
        /// and the challenge exactly 20.
        /// </summary>
        public override bool PerformCalculate(byte[] challenge, byte[] key, out byte[] buf_sha)
        {
            buf_sha = new byte[20];

            if (key.Length != 16)
            {
                return false;
            }

            if (challenge.Length != 20)
            {
                return false; 
            }

            Array.Copy(challenge, Message, 20);

            // Bytes are taken in reverse: Random[0] takes Message[19] as its high byte and
            // Message[16] as its low byte, so the challenge's last four bytes become the first
            // word.
            Random[0] = (uint)Message[19] * 16777216 + (uint)Message[18] * 65536 + (uint)Message[17] * 256 + (uint)Message[16];
            Random[1] = (uint)Message[15] * 16777216 + (uint)Message[14] * 65536 + (uint)Message[13] * 256 + (uint)Message[12];
            Random[2] = (uint)Message[11] * 16777216 + (uint)Message[10] * 65536 + (uint)Message[9] * 256 + (uint)Message[8];
            Random[3] = (uint)Message[7] * 16777216 + (uint)Message[6] * 65536 + (uint)Message[5] * 256 + (uint)Message[4];
            Random[4] = (uint)Message[3] * 16777216 + (uint)Message[2] * 65536 + (uint)Message[1] * 256 + (uint)Message[0];

            for (int i = 0; i <= default_CPT_times - 1; i++)
            {
                // The key is reversed the same way: key[15] is the high byte of Ws[0].
                Ws[0] = (uint)key[(15)] * 16777216 + (uint)key[(14)] * 65536 + (uint)key[(13)] * 256 + (uint)key[(12)];
                Ws[1] = (uint)key[(11)] * 16777216 + (uint)key[(10)] * 65536 + (uint)key[(9)] * 256 + (uint)key[(8)];
                Ws[2] = (uint)key[(7)] * 16777216 + (uint)key[(6)] * 65536 + (uint)key[(5)] * 256 + (uint)key[(4)];
                Ws[3] = (uint)key[(3)] * 16777216 + (uint)key[(2)] * 65536 + (uint)key[(1)] * 256 + (uint)key[(0)];

                // The first pass hashes the challenge; every later pass hashes the previous
                // digest.
                if (i == 0)
                {
                    Ws[4] = Random[0];
                    Ws[5] = Random[1];
                    Ws[6] = Random[2];
                    Ws[7] = Random[3];
                    Ws[8] = Random[4];
                }
                else
                {
                    Ws[4] = H[0];
                    Ws[5] = H[1];
                    Ws[6] = H[2];
                    Ws[7] = H[3];
                    Ws[8] = H[4];
                }


                // SHA-1 padding for 9 message words: the marker bit, zeros, then 9 × 32 = 288 =
                // 0x120 bits as the length.
                Ws[9] = 0x80000000;
                Ws[10] = 0;
                Ws[11] = 0;
                Ws[12] = 0;
                Ws[13] = 0;
                Ws[14] = 0;
                Ws[15] = 0x120;	    //报文长度，单位bit
                for (int j = 16; j <= 79; j++) Ws[j] = this.W(j);


                A = 1732584193;
                B = 4023233417;
                C1 = 2562383102;
                D = 271733878;
                E = 3285377520;


                // H is reset only after Ws[4..8] have copied it; doing this first would feed the
                // starting state, not the first digest, into the second pass.
                H[0] = A;
                H[1] = B;
                H[2] = C1;
                H[3] = D;
                H[4] = E;

                for (int j = 0; j <= 79; j++)
                {
                    uint TEMP = Rotl(A, 5) + f(B, C1, D, j) + E + K(j) + Ws[j];
                    E = D;
                    D = C1;
                    C1 = Rotl(B, 30);
                    B = A;
                    A = TEMP;
                }

                // Feed-forward add, wrapping modulo 2^32, which gives this pass's digest.
                H[(0x0)] = A + H[(0x0)];
                H[(0x1)] = B + H[(0x1)];
                H[(0x2)] = C1 + H[(0x2)];
                H[(0x3)] = D + H[(0x3)];
                H[(0x4)] = E + H[(0x4)];
            }


            // Each digest word is written big-endian, high byte first.
            buf_sha[(0x0)] = (byte)(H[(0x0)] >> 24);
            buf_sha[(0x1)] = (byte)(H[(0x0)] >> 16);
            buf_sha[(0x2)] = (byte)(H[(0x0)] >> 8);
            buf_sha[(0x3)] = (byte)H[(0x0)];

            buf_sha[(0x4)] = (byte)(H[(0x1)] >> 24);
            buf_sha[(0x5)] = (byte)(H[(0x1)] >> 16);
            buf_sha[(0x6)] = (byte)(H[(0x1)] >> 8);
            buf_sha[(0x7)] = (byte)H[(0x1)];

            buf_sha[(0x8)] = (byte)(H[(0x2)] >> 24);
            buf_sha[(0x9)] = (byte)(H[(0x2)] >> 16);
            buf_sha[(0xA)] = (byte)(H[(0x2)] >> 8);
            buf_sha[(0xB)] = (byte)H[(0x2)];


            buf_sha[(0xC)] = (byte)(H[(0x3)] >> 24);
            buf_sha[(0xD)] = (byte)(H[(0x3)] >> 16);
            buf_sha[(0xE)] = (byte)(H[(0x3)] >> 8);
            buf_sha[(0xF)] = (byte)H[(0x3)];

            buf_sha[(0x10)] = (byte)(H[(0x4)] >> 24);
            buf_sha[(0x11)] = (byte)(H[(0x4)] >> 16);
            buf_sha[(0x12)] = (byte)(H[(0x4)] >> 8);
            buf_sha[(0x13)] = (byte)H[(0x4)];

            return true;
        }

        /// <summary>
        /// Returns the result of the final read only; the results of the three writes before it are
        /// not combined into it.
        /// </summary>
        public override bool ChipCalculate(byte[] sha_mes, out byte[] buf_sha_chip)
        {
            buf_sha_chip = new byte[sha_mes.Length];
            bool ret;

            byte[] buf = new byte[1];
            ret = sha_usb.Write(ChannelIndex, 0x3F, buf);

            ret = sha_usb.Write(ChannelIndex, 0x40, sha_mes);

            // Checksum is 0xFF minus the low byte of the byte sum: a sum of 0x1234 gives 0xFF -
            // 0x34 = 0xCB.
            int a = sha_mes.Sum(x => x);
            a = (byte)a;
            a = 0xFF - (byte)(a);

            buf[0] = (byte)(a);

            ret = sha_usb.Write(ChannelIndex, 0x54, buf);


            // Fixed 200 ms wait before reading back as many bytes as were sent.
            Thread.Sleep(TimeSpan.FromMilliseconds(200));
            ret = sha_read_usb.Read(ChannelIndex, 0x40, ref buf_sha_chip);
            return ret;
        }

        /// <summary>
        /// Read-only variant for when the message has already been sent: waits 200 ms and reads
        /// length bytes.
        /// </summary>
        public override bool ChipCalculate(int length, out byte[] buf_sha_chip)
        {
            buf_sha_chip = new byte[length];
            Thread.Sleep(TimeSpan.FromMilliseconds(200));
            var b = sha_read_usb.Read(ChannelIndex, 0x40, ref buf_sha_chip);
            return b; 
        }
        /// <summary>
        /// Each write result is ANDed into ret, so any failed write makes it false, though every
        /// write is still attempted.
        /// </summary>
        public override bool Change_Key(byte[] buf_key)
        {
            //修改密钥
            bool ret;
            byte[] buf = new byte[2];


            byte[] buf1 = new byte[] { 0X01 };
            ret = sha_usb.Write(ChannelIndex, 0x3F, buf1);

            // Frame layout: two command bytes, then the key bytes.
            buf1 = new byte[buf_key.Length + 2];                   //发送命令第二步： 正式写入密钥

            buf1[0] = 0x37;                   //CW1
            buf1[1] = 0x00;                   //CW2

            Array.Copy(buf_key, 0, buf1, 2, buf_key.Length);

            ret &= sha_usb.Write(ChannelIndex, 0x3E, buf1);

            // Checksum over the whole frame, command bytes included, formed the same way as in
            // ChipCalculate.
            int a = buf1.Sum(x => x);
            a = (byte)(a);
            a = 0xFF - (byte)(a);

            buf[0] = (byte)(a);

            // Frame length plus 2: a 16-byte key gives an 18-byte frame and so the value 20.
            buf[1] = (byte)(buf1.Length + 2);
            ret &= sha_usb.Write(ChannelIndex, 0x60, buf);

            Thread.Sleep(TimeSpan.FromMilliseconds(200));

            return ret;
        }
    }
}
