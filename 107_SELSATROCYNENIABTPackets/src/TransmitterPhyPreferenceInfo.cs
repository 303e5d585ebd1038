/*
 * Decodes and encodes a transmitter PHY preference byte, and renders it as text. LE 1M, LE 2M and
 * LE Coded preferences sit in bits 0, 1 and 2 and a QHS_P preference in bit 7.
 * TransmitterPhyPreferenceInfo isolates each bit, hands it to the per-PHY converters, and stores
 * the results in a TransmitterPhyPreferenceEnumCollection; packing reverses these steps. Only the
 * TX labels and property names differ from ReceiverPhyPreferenceInfo, so a change to the bit
 * layout belongs in both.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Contains the collection of all enumerations for Transmitter Phy Preference 
    /// </summary>
    public class TransmitterPhyPreferenceEnumCollection
    {
        /// <summary>
        /// Bit 0 field, converted by Le1mPhyPreferenceInfo.
        /// </summary>
        Le1mPhyPreferenceEnum _Le1mTxPhyPreference;
        public Le1mPhyPreferenceEnum Le1mTxPhyPreference
        {
            get { return _Le1mTxPhyPreference; }
            set { _Le1mTxPhyPreference = value; }
        }
        /// <summary>
        /// Bit 1 field, converted by Le2mPhyPreferenceInfo.
        /// </summary>
        Le2mPhyPreferenceEnum _Le2mTxPhyPreference;

        public Le2mPhyPreferenceEnum Le2mTxPhyPreference
        {
            get { return _Le2mTxPhyPreference; }
            set { _Le2mTxPhyPreference = value; }
        }
        
        /// <summary>
        /// Bit 2 field, converted by LeCodedPhyPreferenceInfo.
        /// </summary>
        LeCodedPhyPreferenceEnum _LeCodedTxPhyPreference;

        public LeCodedPhyPreferenceEnum LeCodedTxPhyPreference
        {
            get { return _LeCodedTxPhyPreference; }
            set { _LeCodedTxPhyPreference = value; }
        }
        
        /// <summary>
        /// Bit 7 field; it has the same name as in the receiver collection.
        /// </summary>
        QhsPPhyPreferenceEnum _QhsPPhyPreference;

        public QhsPPhyPreferenceEnum QhsPPhyPreference
        {
            get { return _QhsPPhyPreference; }
            set { _QhsPPhyPreference = value; }
        }
    }

    /// <summary>
    /// Class containing useful information about Phy Preference
    /// </summary>
    public static class TransmitterPhyPreferenceInfo
    {
        /// <summary>
        /// Convert value into TransmitterPhyPreference
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static TransmitterPhyPreferenceEnumCollection ValueToTransmitterPhyPreference(uint value)
        {
            // For 0x03, bits 0 and 1 give 1 to the LE 1M and LE 2M converters, and bits 2 and 7
            // give 0; bits 3-6 are not read.
            TransmitterPhyPreferenceEnumCollection enumCollection = new TransmitterPhyPreferenceEnumCollection() {
                Le1mTxPhyPreference = Le1mPhyPreferenceInfo.ValueToLe1mPhyPreference(value & 0x01),
                Le2mTxPhyPreference = Le2mPhyPreferenceInfo.ValueToLe2mPhyPreference((value & 0x02) >> 1),
                LeCodedTxPhyPreference = LeCodedPhyPreferenceInfo.ValueToLeCodedPhyPreference((value & 0x04) >> 2),
                QhsPPhyPreference = QhsPPhyPreferenceInfo.ValueToQhsPPhyPreference((value & 0x80) >> 7)
            };
            return enumCollection;
        }

        /// <summary>
        /// Convert TransmitterPhyPreference into value
        /// </summary>
        /// <param name="enumCollection"></param>
        /// <returns></returns>
        public static uint TransmitterPhyPreferenceToValue(TransmitterPhyPreferenceEnumCollection enumCollection)
        {
            // Starts from zero; each converter result is ORed in at its own bit.
            uint value = 0;
            value |= Le1mPhyPreferenceInfo.Le1mPhyPreferenceToValue(enumCollection.Le1mTxPhyPreference);
            value |= Le2mPhyPreferenceInfo.Le2mPhyPreferenceToValue(enumCollection.Le2mTxPhyPreference) << 1;
            value |= LeCodedPhyPreferenceInfo.LeCodedPhyPreferenceToValue(enumCollection.LeCodedTxPhyPreference) << 2;
            // The shift of 7 places the QHS_P code at 0x80.
            value |= QhsPPhyPreferenceInfo.QhsPPhyPreferenceToValue(enumCollection.QhsPPhyPreference) << 7;
            return value;
        }

        /// <summary>
        /// Convert TransmitterPhyPreference into string
        /// </summary>
        /// <param name="enumCollection"></param>
        /// <returns></returns>
        public static string TransmitterPhyPreferenceToString(TransmitterPhyPreferenceEnumCollection enumCollection)
        {
            // Labels carry TX where the receiver version has RX.
            string text = "";
            text += "LE 1M TX PHY Preference: " + Le1mPhyPreferenceInfo.Le1mPhyPreferenceToString(enumCollection.Le1mTxPhyPreference) + "\r\n";
            text += "LE 2M TX PHY Preference: " + Le2mPhyPreferenceInfo.Le2mPhyPreferenceToString(enumCollection.Le2mTxPhyPreference) + "\r\n";
            text += "LE Coded TX PHY Preference: " + LeCodedPhyPreferenceInfo.LeCodedPhyPreferenceToString(enumCollection.LeCodedTxPhyPreference) + "\r\n";
            text += "QHS_P PHY Preference: " + QhsPPhyPreferenceInfo.QhsPPhyPreferenceToString(enumCollection.QhsPPhyPreference) + "\r\n";
            // TrimEnd drops the trailing line break after the QHS_P line.
            return text.TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Convert TransmitterPhyPreference into a short string for displaying as tooltip
        /// </summary>
        /// <returns></returns>
        public static string TransmitterPhyPreferenceToDescription()
        {
            // Same layout as the receiver tooltip: each heading is followed by its code list, and
            // bit 7 comes before the reserved range.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Bit 0: LE 1M TX PHY Preference");
            sb.AppendLine(Le1mPhyPreferenceInfo.Le1mPhyPreferenceToDescription());
            sb.AppendLine("Bit 1: LE 2M TX PHY Preference");
            sb.AppendLine(Le2mPhyPreferenceInfo.Le2mPhyPreferenceToDescription());
            sb.AppendLine("Bit 2: LE Coded TX PHY Preference");
            sb.AppendLine(LeCodedPhyPreferenceInfo.LeCodedPhyPreferenceToDescription());
            sb.AppendLine("Bit 7: QHS_P PHY Preference");
            sb.AppendLine(QhsPPhyPreferenceInfo.QhsPPhyPreferenceToDescription());
            sb.AppendLine("Bits 6-4: Reserved for future use");
            return sb.ToString();
        }
    }
}
