/*
 * Decodes and encodes a receiver PHY preference byte, and renders it as text. Bits 0, 1 and 2
 * carry LE 1M, LE 2M and LE Coded preferences and bit 7 a QHS_P preference.
 * ReceiverPhyPreferenceInfo masks and shifts each bit, passes it to the per-PHY converters such as
 * Le1mPhyPreferenceInfo, and keeps the results in a ReceiverPhyPreferenceEnumCollection. Packing
 * runs the same converters backwards at the same bit positions, and TransmitterPhyPreferenceInfo
 * uses the same layout with TX labels.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Contains the collection of all enumerations for Receiver Phy Preference 
    /// </summary>
    public class ReceiverPhyPreferenceEnumCollection
    {
        /// <summary>
        /// Bit 0 field; decode and encode go through Le1mPhyPreferenceInfo.
        /// </summary>
        Le1mPhyPreferenceEnum _Le1mRxPhyPreference;
        public Le1mPhyPreferenceEnum Le1mRxPhyPreference
        {
            get { return _Le1mRxPhyPreference; }
            set { _Le1mRxPhyPreference = value; }
        }
        /// <summary>
        /// Bit 1 field, converted by Le2mPhyPreferenceInfo.
        /// </summary>
        Le2mPhyPreferenceEnum _Le2mRxPhyPreference;

        public Le2mPhyPreferenceEnum Le2mRxPhyPreference
        {
            get { return _Le2mRxPhyPreference; }
            set { _Le2mRxPhyPreference = value; }
        }

        /// <summary>
        /// Bit 2 field, converted by LeCodedPhyPreferenceInfo.
        /// </summary>
        LeCodedPhyPreferenceEnum _LeCodedRxPhyPreference;

        public LeCodedPhyPreferenceEnum LeCodedRxPhyPreference
        {
            get { return _LeCodedRxPhyPreference; }
            set { _LeCodedRxPhyPreference = value; }
        }

        /// <summary>
        /// Bit 7 field, the only one above bit 2.
        /// </summary>
        QhsPPhyPreferenceEnum _QhsPPhyPreference;

        public QhsPPhyPreferenceEnum QhsPPhyPreference
        {
            get { return _QhsPPhyPreference; }
            set { _QhsPPhyPreference = value; }
        }
    }

    /// <summary>
    /// Class containing useful information about Receiver Phy Preference
    /// </summary>
    public static class ReceiverPhyPreferenceInfo
    {
        /// <summary>
        /// Convert value into ReceiverPhyPreference
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ReceiverPhyPreferenceEnumCollection ValueToReceiverPhyPreference(uint value)
        {
            // Only bits 0, 1, 2 and 7 are read. For 0x85 the four converters receive 1, 0, 1 and
            // (0x85 & 0x80) >> 7 = 1.
            ReceiverPhyPreferenceEnumCollection enumCollection = new ReceiverPhyPreferenceEnumCollection()
            {
                Le1mRxPhyPreference = Le1mPhyPreferenceInfo.ValueToLe1mPhyPreference(value & 0x01),
                Le2mRxPhyPreference = Le2mPhyPreferenceInfo.ValueToLe2mPhyPreference((value & 0x02) >> 1),
                LeCodedRxPhyPreference = LeCodedPhyPreferenceInfo.ValueToLeCodedPhyPreference((value & 0x04) >> 2),
                QhsPPhyPreference = QhsPPhyPreferenceInfo.ValueToQhsPPhyPreference((value & 0x80) >> 7)
            };
            return enumCollection;
        }

        /// <summary>
        /// Convert ReceiverPhyPreference into value
        /// </summary>
        /// <param name="enumCollection"></param>
        /// <returns></returns>
        public static uint ReceiverPhyPreferenceToValue(ReceiverPhyPreferenceEnumCollection enumCollection)
        {
            // Starts at zero; fields land at bits 0, 1, 2 and 7, so the bits between them stay
            // clear.
            uint value = 0;
            value |= Le1mPhyPreferenceInfo.Le1mPhyPreferenceToValue(enumCollection.Le1mRxPhyPreference);
            value |= Le2mPhyPreferenceInfo.Le2mPhyPreferenceToValue(enumCollection.Le2mRxPhyPreference) << 1;
            value |= LeCodedPhyPreferenceInfo.LeCodedPhyPreferenceToValue(enumCollection.LeCodedRxPhyPreference) << 2;
            // The QHS_P code is shifted to bit 7, giving 0x80 when it is 1.
            value |= QhsPPhyPreferenceInfo.QhsPPhyPreferenceToValue(enumCollection.QhsPPhyPreference) << 7;
            return value;
        }

        /// <summary>
        /// Convert ReceiverPhyPreference into string
        /// </summary>
        /// <param name="enumCollection"></param>
        /// <returns></returns>
        public static string ReceiverPhyPreferenceToString(ReceiverPhyPreferenceEnumCollection enumCollection)
        {
            // Uses the same per-PHY converters as the transmitter version, with RX in the labels.
            string text = "";
            text += "LE 1M RX PHY Preference: " + Le1mPhyPreferenceInfo.Le1mPhyPreferenceToString(enumCollection.Le1mRxPhyPreference) + "\r\n";
            text += "LE 2M RX PHY Preference: " + Le2mPhyPreferenceInfo.Le2mPhyPreferenceToString(enumCollection.Le2mRxPhyPreference) + "\r\n";
            text += "LE Coded RX PHY Preference: " + LeCodedPhyPreferenceInfo.LeCodedPhyPreferenceToString(enumCollection.LeCodedRxPhyPreference) + "\r\n";
            text += "QHS_P PHY Preference: " + QhsPPhyPreferenceInfo.QhsPPhyPreferenceToString(enumCollection.QhsPPhyPreference) + "\r\n";
            // TrimEnd drops the trailing line break after the QHS_P line.
            return text.TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Convert ReceiverPhyPreference into a short string for displaying as tooltip
        /// </summary>
        /// <returns></returns>
        public static string ReceiverPhyPreferenceToDescription()
        {
            // Each heading is followed by its converter's code list; bit 7 is listed before the
            // reserved range, out of bit order.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Bit 0: LE 1M RX PHY Preference");
            sb.AppendLine(Le1mPhyPreferenceInfo.Le1mPhyPreferenceToDescription());
            sb.AppendLine("Bit 1: LE 2M RX PHY Preference");
            sb.AppendLine(Le2mPhyPreferenceInfo.Le2mPhyPreferenceToDescription());
            sb.AppendLine("Bit 2: LE Coded RX PHY Preference");
            sb.AppendLine(LeCodedPhyPreferenceInfo.LeCodedPhyPreferenceToDescription());
            sb.AppendLine("Bit 7: QHS_P PHY Preference");
            sb.AppendLine(QhsPPhyPreferenceInfo.QhsPPhyPreferenceToDescription());
            sb.AppendLine("Bits 6-4: Reserved for future use");
            return sb.ToString();
        }
    }
}
