/*
 * Mirrors a byte-exact header with no padding between fields; the raw fields hold big-endian
 * values, and the properties convert through Helper.Bits.BigEndian on every get and set.
 */
using System.Runtime.InteropServices;
using Scsi.Multimedia;

namespace Scsi.Multimedia
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FeatureHeader
    {
        #region Member Variables
        uint _DataLength;
        /// <summary>
        /// These two bytes keep the fields in sequence, placing the profile at byte offset 6 after
        /// the 4-byte length.
        /// </summary>
        byte byte4, byte5;
        MultimediaProfile _CurrentProfile;
        #endregion

        #region Public Properties
        public uint DataLength
        {
            get { return Helper.Bits.BigEndian(_DataLength); }
            set { _DataLength = Helper.Bits.BigEndian(value); }
        }
        public MultimediaProfile CurrentProfile
        {
            get { return Helper.Bits.BigEndian(_CurrentProfile); }
            set { _CurrentProfile = Helper.Bits.BigEndian(value); }
        }
        #endregion

        public override string ToString() => this.GenericToString(false);
    }
}
