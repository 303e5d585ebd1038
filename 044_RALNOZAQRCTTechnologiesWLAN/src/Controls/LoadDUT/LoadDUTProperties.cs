/*
 * Declares two property bags for loading a device under test, with no logic of their own.
 * LoadDUTProperties tags each selectable field with an Order position and a PropertyType item
 * kind. LoadDUTIn carries the device library, board data path, EEPROM type and device ID as plain
 * values.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT
{       
    class LoadDUTProperties
    {
        [Order(0), PropertyType(PropertyTypes.ItemChipset)]
        public QComboBoxViewModel Chipset { get; set; }

        [Order(1), PropertyType(PropertyTypes.ItemRFCalData)]
        public QComboBoxViewModel RFCalData { get; set; }

        /// <summary>
        /// Unlike its combo-box siblings, BDF is held as a plain string.
        /// </summary>
        [Order(2), PropertyType(PropertyTypes.ItemBDF)]
        public string BDF { get; set; }

        [Order(3), PropertyType(PropertyTypes.ItemInstance)]
        public QComboBoxViewModel Instance { get; set; }
    }

    /// <summary>
    /// Order numbers here start at 1, while those in LoadDUTProperties start at 0.
    /// </summary>
    class LoadDUTIn
    {
        [Order(1)]
        public string DeviceLibrary { get; set; }
        [Order(2)]
        public string BoardDataPath { get; set; }
        [Order(3)]
        public int EEPROMType { get; set; }
        [Order(4)]
        public int DeviceID { get; set; }
    }
}
