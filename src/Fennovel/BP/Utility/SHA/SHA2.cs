/*
 * Computes a keyed hash response from a key and a challenge, using the SHA-256 compression
 * function and the SHA-256 state by default. The constructor fixes the word counts, the padded
 * message length and the starting state. StartCalculate then either compresses one raw
 * key‑plus‑challenge block, or runs an HMAC‑style inner and outer pass through
 * Calculate_Message_And_Hash. That method pads the 32‑word buffer and feeds each 512‑bit block to
 * Calculate_Hash, which updates the eight‑word state in place. The final state is written out as
 * bytes and cut to the configured result length.
 */
using System;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.Utility.SHA
{
    class SHA2
    {
        /// <summary>
        /// The 64 SHA-256 round constants; Calculate_Hash indexes them by round number 0 to 63.
        /// </summary>
        public static uint[] K256 =
        {
            0x428a2f98, 0x71374491, 0xb5c0fbcf, 0xe9b5dba5, 0x3956c25b, 0x59f111f1, 0x923f82a4, 0xab1c5ed5,
            0xd807aa98, 0x12835b01, 0x243185be, 0x550c7dc3, 0x72be5d74, 0x80deb1fe, 0x9bdc06a7, 0xc19bf174,
            0xe49b69c1, 0xefbe4786, 0x0fc19dc6, 0x240ca1cc, 0x2de92c6f, 0x4a7484aa, 0x5cb0a9dc, 0x76f988da,
            0x983e5152, 0xa831c66d, 0xb00327c8, 0xbf597fc7, 0xc6e00bf3, 0xd5a79147, 0x06ca6351, 0x14292967,
            0x27b70a85, 0x2e1b2138, 0x4d2c6dfc, 0x53380d13, 0x650a7354, 0x766a0abb, 0x81c2c92e, 0x92722c85,
            0xa2bfe8a1, 0xa81a664b, 0xc24b8b70, 0xc76c51a3, 0xd192e819, 0xd6990624, 0xf40e3585, 0x106aa070,
            0x19a4c116, 0x1e376c08, 0x2748774c, 0x34b0bcb5, 0x391c0cb3, 0x4ed8aa4a, 0x5b9cca4f, 0x682e6ff3,
            0x748f82ee, 0x78a5636f, 0x84c87814, 0x8cc70208, 0x90befffa, 0xa4506ceb, 0xbef9a3f7, 0xc67178f2,
        };

        /// <summary>
        /// Eight-word SHA-256 starting state, chosen by the constructor for SHA256 and for any
        /// unlisted SHA_Type.
        /// </summary>
        public static uint[] Initial_Hash_256 =
        { 
                0x6a09e667, 0xbb67ae85, 0x3c6ef372, 0xa54ff53a,
                0x510e527f, 0x9b05688c, 0x1f83d9ab, 0x5be0cd19 };

        /// <summary>
        /// Eight-word SHA-224 starting state; StartCalculate still produces 32 bytes and only then
        /// cuts them to Length_Result.
        /// </summary>
        public static uint[] Initial_Hash_224 =
        {
                0xc1059ed8, 0x367cd507, 0x3070dd17, 0xf70e5939,
                0xffc00b31, 0x68581511, 0x64f98fa7, 0xbefa4fa4
			};

        /// <summary>
        /// Five-word starting state chosen for SHA_Type.SHA1.
        /// </summary>
        public static uint[] Initial_Hash_1 = new uint[]
        {
        0x67452301, 0xefcdab89, 0x98badcfe, 0x10325476, 0xc3d2e1f0 };


        /// <summary>
        /// k0 is how many 32-bit words are read from both key and challenge, messagelengthbytes is
        /// the length the padding step encodes, and length_Result is how many bytes StartCalculate
        /// returns.
        /// </summary>
        public SHA2(int k0, int messagelengthbytes, int length_Result, SHA_Type sha)
        {
            Length_K0 = k0;
            MessageLengthBytes = messagelengthbytes;

            uint[] Initial_Hash = null;
            switch (sha)
            {
                case SHA_Type.SHA1:
                    Initial_Hash = Initial_Hash_1;
                    break;
                case SHA_Type.SHA224:
                    Initial_Hash = Initial_Hash_224;
                    break;
                case SHA_Type.SHA256:
                // Any SHA_Type value without its own case falls through to the SHA-256 starting
                // state.
                default:
                    Initial_Hash = Initial_Hash_256;
                    break;
            }

            Length_Result = length_Result;
            // The chosen static array is copied, so changes made to it after construction do not
            // reach this instance.
            HashInit = new uint[Initial_Hash.Length];
            Array.Copy(Initial_Hash, HashInit, HashInit.Length);
        }

        /// <summary>
        /// Both modes fill a 32-word buffer with big-endian words; key and challenge must each hold
        /// at least 4 * Length_K0 bytes, or the indexing throws.
        /// </summary>
        public void StartCalculate(bool cpt, byte[] challenge, byte[] key, out byte[] buf_sha)
        {
            uint[] message = new uint[32];
            uint[] hash = new uint[HashInit.Length];

            {
                // Every call starts from a fresh copy of HashInit, so one call's state never leaks
                // into the next.
                Array.Copy(HashInit, hash, hash.Length);

                // Raw mode: one compression of key and challenge words, with no padding and no
                // length field.
                if (cpt)
                {
                    for (int i = 0; i < Length_K0; i++)
                    {
                        // Bytes are packed big-endian: key bytes 0x01, 0x02, 0x03, 0x04 give the
                        // word 0x01020304.
                        message[i] = (

                            Convert.ToUInt32(key[i * 4]) * 16777216 +
                            Convert.ToUInt32(key[i * 4 + 1]) * 65536 +
                            Convert.ToUInt32(key[i * 4 + 2]) * 256 +
                            Convert.ToUInt32(key[i * 4 + 3]) * 1
                        );
                    }


                    // With Length_K0 = 8 the key fills words 0 to 7 and the challenge fills words
                    // 8 to 15, exactly one 512-bit block.
                    for (int i = 8; i < 8 + Length_K0; i++)
                    {
                        message[i] = (
                            Convert.ToUInt32(challenge[(i - 8) * 4]) * 16777216 +
                            Convert.ToUInt32(challenge[(i - 8) * 4 + 1]) * 65536 +
                            Convert.ToUInt32(challenge[(i - 8) * 4 + 2]) * 256 +
                            Convert.ToUInt32(challenge[(i - 8) * 4 + 3]) * 1);
                    }

                    // Calculate_Hash reads only message[0..15], so words from 16 on play no part
                    // here.
                    Calculate_Hash(ref message, ref hash);
                }
                else
                {
                    // HMAC-style mode: the key is zero-extended to 16 words, then XORed with a pad
                    // before each pass.
                    uint[] tmpkeybuf = new uint[16];

                    for (int i = 0; i < 16; i++)
                    {
                        tmpkeybuf[i] = (uint)(0);
                    }

                    for (int i = 0; i < Length_K0; i++)
                    {
                        tmpkeybuf[i] = (

                            Convert.ToUInt32(key[i * 4]) * 16777216 +
                            Convert.ToUInt32(key[i * 4 + 1]) * 65536 +
                            Convert.ToUInt32(key[i * 4 + 2]) * 256 +
                            Convert.ToUInt32(key[i * 4 + 3]) * 1
                        );
                    }

                    for (int i = 0; i < 16; i++)
                    {
                        // XOR with the HMAC inner pad byte 0x36 in every byte position forms block
                        // 0 of the inner message.
                        message[i] = tmpkeybuf[i] ^ 0x36363636;
                    }

                    // The challenge starts at word 16, right after the 64-byte padded key.
                    for (int i = 16; i < 16 + Length_K0; i++)
                    {
                        message[i] = (
                            Convert.ToUInt32(challenge[(i - 16) * 4]) * 16777216 +
                            Convert.ToUInt32(challenge[(i - 16) * 4 + 1]) * 65536 +
                            Convert.ToUInt32(challenge[(i - 16) * 4 + 2]) * 256 +
                            Convert.ToUInt32(challenge[(i - 16) * 4 + 3]) * 1);
                    }

                    // Example with MessageLengthBytes = 96 (64 pad bytes plus a 32-byte
                    // challenge): 768 bits round up to two blocks, and the padding lands in words
                    // 24 to 31.
                    Calculate_Message_And_Hash(ref message, ref hash, MessageLengthBytes);

                    for (int i = 0; i < 16; i++)
                    {
                        // Block 0 is rebuilt with the outer pad 0x5C, and the inner digest's first
                        // Length_K0 words replace the challenge.
                        message[i] = tmpkeybuf[i] ^ 0x5C5C5C5C;
                    }
                    //计算完成的哈希结果，接着计算外层哈希
                    for (int i = 16; i < 16 + Length_K0; i++)
                    {
                        message[i] = hash[i - 16];
                    }

                    // The inner pass left its digest in hash, so the state must be reset before
                    // the outer pass.
                    Array.Copy(HashInit, hash, hash.Length);


                    Calculate_Message_And_Hash(ref message, ref hash, MessageLengthBytes);
                }

            }


            // 32 bytes hold eight 4-byte words; the resize just below pads a shorter state with
            // zero words.
            buf_sha = new byte[32];
            int position = 0;

            //将哈希结果转成Byte格式输出
            Array.Resize(ref hash, 8);
            // Each word gives four bytes, taken with the Int32BS selectors in the order of their
            // names, B24_31 down to B0_7.
            for (int i = 0; i < 8; i++)
            {
                buf_sha[position++] = (byte)hash[i].GetUInt8(Int32BS.B24_31);
                buf_sha[position++] = (byte)hash[i].GetUInt8(Int32BS.B16_23);
                buf_sha[position++] = (byte)hash[i].GetUInt8(Int32BS.B8_15);
                buf_sha[position++] = (byte)hash[i].GetUInt8(Int32BS.B0_7);
            }

            // Cuts or extends the 32 bytes to Length_Result: 28 keeps the first seven words, and
            // values above 32 append zero bytes.
            Array.Resize(ref buf_sha, Length_Result);

        }

        /// <summary>
        /// Number of 32-bit words read from each of key and challenge.
        /// </summary>
        readonly int Length_K0;
        /// <summary>
        /// Byte length written into the padding's 64-bit length field, the same for inner and outer
        /// pass.
        /// </summary>
        readonly int MessageLengthBytes;

        /// <summary>
        /// Byte selectors 0 to 3 passed to GetUInt8, named from the high byte to the low byte.
        /// </summary>
        private class Int32BS
        {
            public const ushort B24_31 = 0;
            public const ushort B16_23 = 1;
            public const ushort B8_15 = 2;
            public const ushort B0_7 = 3;
        }
        public const ushort B24_31 = 0;
        public const ushort B16_23 = 1;
        public const ushort B8_15 = 2;
        public const ushort B0_7 = 3;
        readonly int Length_Result;
        /// <summary>
        /// Per-instance copy of the starting state; it is only ever copied from, never updated.
        /// </summary>
        uint[] HashInit;
        /// <summary>
        /// Logical right shift; uint fills the high bits with zeros.
        /// </summary>
        private uint SR(uint x, ushort a)
        {
            return x >> a;
        }

        /// <summary>
        /// Rotate right for n from 1 to 31, e.g. ROTR(0x00000001, 1) = 0x80000000.
        /// </summary>
        private uint ROTR(uint x, ushort n)
        {
            return (x >> n) | (x << (32 - n));
        }

        /// <summary>
        /// Same result as ROTR(x, 25), with the right shift split into 9 and 16.
        /// </summary>
        private uint ROTR25(uint x)
        {
            return (x >> 9 >> 16) | (x << 7);
        }

        /// <summary>
        /// Each result bit comes from y where x has a 1 and from z where x has a 0.
        /// </summary>
        private uint Ch(uint x, uint y, uint z)
        {
            return (x & y) ^ ((~x) & z);
        }

        /// <summary>
        /// Each result bit is the majority of the three input bits.
        /// </summary>
        private uint Maj(uint x, uint y, uint z)
        {
            return (x & y) ^ (x & z) ^ (y & z);
        }

        /// <summary>
        /// Applied to working variable a in every round.
        /// </summary>
        private uint SIG0(uint x)
        {
            return ROTR(x, 2) ^ ROTR(x, 13) ^ ROTR(x, 22);
        }

        /// <summary>
        /// Applied to working variable e in every round.
        /// </summary>
        private uint SIG1(uint x)
        {
            return ROTR(x, 6) ^ ROTR(x, 11) ^ ROTR(x, 25);
        }

        /// <summary>
        /// Schedule function applied to the word 15 positions back.
        /// </summary>
        private uint sigma0(uint x)
        {
            return ROTR(x, 7) ^ ROTR(x, 18) ^ SR(x, 3);
        }

        /// <summary>
        /// Schedule function applied to the word 2 positions back.
        /// </summary>
        private uint sigma1(uint x)
        {
            return ROTR(x, 17) ^ ROTR(x, 19) ^ SR(x, 10);
        }


        /// <summary>
        /// Pads message in place for a length of messageLengthBytes, then compresses each 512-bit
        /// block into hash in order; the whole padded message must fit in 32 words.
        /// </summary>
        private bool Calculate_Message_And_Hash(ref uint[] message, ref uint[] hash, int messageLengthBytes)
        {
            //计算填充后的长度
            ulong messageLength = (ulong)messageLengthBytes * 8;
            // The 64 bits of the length field are added before rounding up: 768 + 64 = 832 bits
            // gives one full block plus a remainder, so two blocks.
            ulong totallength = messageLength + 64;
            int messagepadlength = (int)(totallength / 512);
            if (totallength % 512 != 0)
            {
                messagepadlength = messagepadlength + 1;
            }


            //为报文填充加载位置
            ushort k = 0;

            //对应512bit的大数据块拆分后，数据块对应32bit小数据块的下标
            ushort l = 0;

            //对应512bit的大数据块的下标
            ulong i = 0;

            //内部循环变量
            ushort j = 0;
            ushort a = 0;
            ushort p = 0;


            ulong saveplace;
            uint andwith0;
            uint andwith1;


            j = 0;
            //每块512bit数据包含32bit
            saveplace = messageLength >> 5;
            i = saveplace >> 4;
            k = (ushort)(saveplace % 16);
            l = (ushort)(messageLength % 32);
            andwith0 = 0x80000000;
            andwith1 = 0x7FFFFFFF;
            // Example with l = 8: andwith0 becomes 0x00800000 and the inverted andwith1 becomes
            // 0xFF800000.
            andwith1 = andwith1 >> l;

            andwith0 = andwith0 >> l;


            andwith1 = ~andwith1;
            // Sets the 1 marker bit right after the message, then clears everything below it while
            // keeping the l message bits above it.
            message[saveplace] = message[saveplace] | andwith0;
            message[saveplace] = message[saveplace] & andwith1;
            //第一种情况，报文数据放入这个数组时没有新建数组
            //这种情况下，除了最后64位报文长度信息，还需要将之后的数据块数据置于0
            if ((messageLength % 512) < 448)
            {
                a = 1;
                // Zeroes the words after the marker up to word 13 of the block; with k = 8 that is
                // words 9 to 13.
                for (; a < (14 - k); a++)
                {
                    message[16 * i + k + a] = (uint)(0);
                }
                // The 64-bit bit length is stored big-endian in the block's last two words.
                message[16 * i + 14] = Convert.ToUInt32(messageLength >> 32);
                message[16 * i + 15] = Convert.ToUInt32(messageLength & 0xFFFFFFFF);
            }



            //第二种情况
            //报文数据放入这个数组时已经新建数组
            //这种情况下，除了最后64位报文长度信息，还需要将之后的数据块数据置于0
            else
            {
                // No room for the length field: the rest of this block and words 0 to 13 of the
                // next block are zeroed, and the length goes at the end of the next block.
                a = 1;
                for (; a < (16 - k); a++)
                {
                    message[16 * i + k + a] = (uint)(0);
                }

                a = 0;
                for (; a < 14; a++)
                {
                    message[16 * i + 16 + a] = (uint)(0);
                }

                message[16 * i + 30] = Convert.ToUInt32(messageLength >> 32);
                message[16 * i + 31] = Convert.ToUInt32(messageLength & 0xFFFF);
            }

            p = 0;

            // Blocks are compressed in order, each one chaining from the state the previous block
            // left.
            while (p < messagepadlength)
            {

                uint[] singlemessage = new uint[16];
                for (j = 0; j < 16; j++)
                {
                    singlemessage[j] = message[j + 16 * p];
                }

                //调用32字节长度的message，将单个的message放入256位

                Calculate_Hash(ref singlemessage, ref hash);

                p++;
            }

            // Returns true in every case.
            return true;
        }


        /// <summary>
        /// Runs one 64-round SHA-256 compression over challenge[0..15] and adds the result into
        /// hash, which needs at least eight words.
        /// </summary>
        private void Calculate_Hash(ref uint[] challenge, ref uint[] hash)
        {
            uint[] w = new uint[16];
            ushort i = 0;
            ushort j = 0;
            ushort k = 0;
            uint temp1 = 0;
            uint temp2 = 0;

            uint a = hash[0];
            uint b = hash[1];
            uint c = hash[2];
            uint d = hash[3];
            uint e = hash[4];
            uint f = hash[5];
            uint g = hash[6];
            uint h = hash[7];

            j = 0;

            for (i = 0; i < 64; i++)
            {
                k++;
                if (i < 16)
                {

                    // j is always 0 here, so the first 16 words come straight from
                    // challenge[0..15].
                    w[i] = challenge[16 * j + i];
                }
                else
                {

                    // A 16-word rolling schedule: at i = 16, w[0] becomes sigma1(w[14]) + w[9] +
                    // sigma0(w[1]) + w[0], and the old w[0] is read before it is overwritten.
                    w[i % 16] = sigma1(w[(i - 2) % 16]) + w[(i - 7) % 16] + sigma0(w[(i - 15) % 16]) + w[(i - 16) % 16];
                }


                // All sums wrap modulo 2^32 in an unchecked context.
                temp1 = h + SIG1(e) + Ch(e, f, g) + SHA2.K256[i] + w[i % 16];
                temp2 = Maj(a, b, c) + SIG0(a);
                h = g;
                g = f;
                f = e;
                e = d + temp1;
                d = c;
                c = b;
                b = a;
                a = temp1 + temp2;
            }
            // Feed-forward: the compressed variables are added into the incoming state, which
            // chains the blocks.
            hash[0] = hash[0] + a;
            hash[1] = hash[1] + b;
            hash[2] = hash[2] + c;
            hash[3] = hash[3] + d;
            hash[4] = hash[4] + e;
            hash[5] = hash[5] + f;
            hash[6] = hash[6] + g;
            hash[7] = hash[7] + h;
        }


    }
}
