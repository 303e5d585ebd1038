using System.Windows.Controls;
using RALNOZA.WPF.Controls;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    /// <summary>
    /// A control-bound output value made of a bit field inside one stream byte.
    /// </summary>
    public class ftmCtrlStreamBits : ftmCtrlData
    {
        private short myOffsetInStream;
        private short myOffsetInByte;
        private short myLength;

        public ftmCtrlStreamBits(Control ctrl, FTMDATASIZE size, short offsetInStream, short offsetInByte, short bitLength)
            : base(ctrl, size)
        {
            myOffsetInStream = offsetInStream;
            myOffsetInByte = offsetInByte;
            myLength = bitLength;

            // The offset is clamped to 0..7 and the length to at most 8 bits. A field running past
            // bit 7 falls back to the whole byte.
            if (myOffsetInByte > 7)
            {
                myOffsetInByte = 7;
            }

            if (myLength > 8)
            {
                myLength = 8;
            }

            if (myLength + myOffsetInByte > 8)
            {
                myOffsetInByte = 0;
                myLength = 8;
            }
        }
        override public object data
        {
            get { return this.myData; }
            set
            {
                // Takes the field by shifting it to the top of the byte, then down to bit 0. For
                // example, 0xB4 with offset 2 and length 3: 0xB4 << 3 = 0x5A0, masked to 0xA0, then >> 5 = 0x05.
                // The mask drops the bits that move above bit 7 of the int.
                int tempData = (int)value & 0xff;
                tempData = (tempData << (8 - myOffsetInByte - myLength)) & 0xff;
                tempData >>= (8 - myLength);
                this.myData = (byte)tempData;
            }
        }

        public short offsetInStream
        {
            get { return myOffsetInStream; }
            set { myOffsetInStream = value; }
        }

        public short offsetInByte
        {
            get { return myOffsetInByte; }
            set { myOffsetInByte = value; }
        }

        public short length
        {
            get { return myLength; }
            set { myLength = value; }
        }
    }
}
