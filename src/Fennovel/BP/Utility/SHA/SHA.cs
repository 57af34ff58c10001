/*
 * Base type for the SHA helpers: callers get a concrete instance from Create, then use the virtual
 * length properties, the software PerformCalculate and the chip-side ChipCalculate that subclasses
 * override. The base versions of the calculation and key methods return false with null outputs,
 * so an instance used without overrides reports failure instead of producing a digest. The two
 * conversion helpers move keys between hex text and byte arrays of a fixed length. CPT is a
 * per-instance flag that the subclasses pass into each software calculation.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Fennovel.BP.Utility.SHA
{
    public class SHA
    {
        public SHA(int ChannelIndex)
        {
            this.ChannelIndex = ChannelIndex; 
        }
        /// <summary>
        /// Any type value other than SHA1 or SHA224 falls to the default branch, so an unrecognized
        /// value still yields a SHA_256 instance.
        /// </summary>
        public static SHA Create(SHA_Type type,int ChannelIndex)
        {
            switch (type)
            {
                case (SHA_Type.SHA1):
                    return new SHA_1(ChannelIndex);
                case (SHA_Type.SHA224):
                    return new SHA_224(ChannelIndex);
                default:
                    return new SHA_256(ChannelIndex); 
            }
        }
        public virtual string str_Key { get { return "0123456789ABCDEFFEDCBA9876543210"; } }

        public virtual SHA_Type Type { get { return SHA_Type.SHA256; } }

        /// <summary>
        /// Bit lengths are derived from the byte lengths, e.g. a 32-byte key gives 256 bits; with
        /// the base -1 lengths these come out as -8.
        /// </summary>
        public int BitLength_Key { get { return Length_Key * 8; } }
        public int BitLength_Message { get { return Length_Message * 8; } }
        public int BitLength_Result { get { return Length_Result * 8; } }

        /// <summary>
        /// The base returns -1 for every length, so any length check or buffer size must use a
        /// subclass instance.
        /// </summary>
        public virtual int Length_Message { get { return -1; } }
        
        public virtual int Length_Key { get { return -1; } }

        public virtual int Length_Result { get { return -1; } }

        public Func<byte[], byte[], int, byte[]> Func_KeyM { get; set; } = null;
        


        public bool CPT { get; set; }

        

        private int ChannelIndex;

        /// <summary>
        /// buf is allocated before validation, so on a false return the caller still gets a
        /// zero-filled array of the requested length.
        /// </summary>
        public bool ConvertStringToNumeric(string key, int length, out byte[] buf)
        {
            buf = new byte[length];                                     
            string str = key.ToLower();

            // Rejects any non-hex character and any text that is not exactly two characters per
            // byte, e.g. length 16 needs exactly 32 characters.
            if (Regex.IsMatch(str, "[^a-f0-9]") || str.Length != length * 2)        
            {
                return false;
            }

            byte[] chars = Encoding.Default.GetBytes(str);
            byte[] numberChars = new byte[length * 2];

            for (int i = 0; i < chars.Length; i++)
            {
                numberChars[i] = byte.Parse(str.Substring(i, 1), System.Globalization.NumberStyles.HexNumber);
            }

            for (int j = 0; j < length; j++) 
                buf[j] = (byte)((numberChars[j * 2 + 1] << 4) + numberChars[j * 2]);

            return true;
        }

        /// <summary>
        /// Fails with an empty string when the buffer size differs from length; otherwise each byte
        /// becomes two uppercase hex digits, e.g. {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public bool ConvertNumericToString(byte[] buf, int length, out string str)
        {
            str = string.Empty;
            if (buf.Length != length)
                return false;

            StringBuilder temp = new StringBuilder();
 
            foreach (byte b in buf) temp.Append(string.Format("{0:X2}", b)); 
            

            str = temp.ToString(); 

            return true;
        }
        
        /// <summary>
        /// Subclasses override this to fill buf_sha from the challenge and key; the base always
        /// fails.
        /// </summary>
        public virtual bool PerformCalculate(byte[] challenge, byte[] key, out byte[] buf_sha)
        {
            buf_sha = null;
            return false;
        }
        
        public virtual bool ChipCalculate(byte[] sha_mes, out byte[] buf_sha_chip)
        {
            buf_sha_chip = null;
            return false;
        }
        public virtual bool ChipCalculate(int length, out byte[] buf_sha_chip)
        {
            buf_sha_chip = null;
            return false;
        }

        public virtual bool Change_Key(byte[] buf_key)
        {
            return false;
        }
    }
}
