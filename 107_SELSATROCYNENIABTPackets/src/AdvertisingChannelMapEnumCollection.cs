/*
 * Holds the advertising-channel flags for channels 37, 38 and 39 as three separate EnableBitEnum
 * values. Each sits behind a plain get/set property with no validation, so any value of the enum,
 * including an undefined one, is stored and read back unchanged.
 */
#region Imports
#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class AdvertisingChannelMapEnumCollection
    {
        private EnableBitEnum _Channel37ShallBeUsed;
        private EnableBitEnum _Channel38ShallBeUsed;
        private EnableBitEnum _Channel39ShallBeUsed;

        #region Public Properties

        public EnableBitEnum Channel37ShallBeUsed
        {
            get => _Channel37ShallBeUsed;
            set => _Channel37ShallBeUsed = value;
        }

        public EnableBitEnum Channel38ShallBeUsed
        {
            get => _Channel38ShallBeUsed;
            set => _Channel38ShallBeUsed = value;
        }

        public EnableBitEnum Channel39ShallBeUsed
        {
            get => _Channel39ShallBeUsed;
            set => _Channel39ShallBeUsed = value;
        }

        #endregion
    }
}
