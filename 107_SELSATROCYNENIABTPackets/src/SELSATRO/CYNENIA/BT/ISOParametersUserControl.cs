/*
 * Stores the ISO data path setup values as unsigned integer fields and copies them to and from
 * hexadecimal text boxes. LoadValues writes the fields into the boxes when the control's Load
 * event fires, so values set through the properties beforehand are what the user sees.
 * ComputeValues parses the boxes back into the fields and returns false if any parse fails.
 */
using SELSATRO.Framework;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    public partial class ISOParametersUserControl : UserControlBase
    {
        public ISOParametersUserControl()
        {
            InitializeComponent();
        }

        private uint dataPathDirection = 0;
        private uint dataPathId = 0;
        private uint codecId = 0;
        private uint controllerDelay = 0;
        private uint codecCfgLength = 0;
        private List<uint> codecCfg = new List<uint>();

        public uint DataPathDirection
        {
            get { return dataPathDirection; }
            set { dataPathDirection = value; }
        }

        public uint DataPathId
        {
            get { return dataPathId; }
            set { dataPathId = value; }
        }

        public uint CodecId
        {
            get { return codecId; }
            set { codecId = value; }
        }

        public uint ControllerDelay
        {
            get { return controllerDelay; }
            set { controllerDelay = value; }
        }

        public uint CodecCfgLength
        {
            get { return codecCfgLength; }
            set { codecCfgLength = value; }
        }

        public List<uint> CodecCfg
        {
            get { return codecCfg; }
            set { codecCfg = value; }
        }

        /// <summary>
        /// Each TryParse writes straight into its field. If one fails, the method returns at once,
        /// so fields parsed earlier keep their new values and the codec config list is left
        /// unchanged.
        /// </summary>
        public bool ComputeValues()
        {
            if (!UInt32.TryParse(dataPathDirectionTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out dataPathDirection))
            {
                return false;
            }

            if (!UInt32.TryParse(dataPathIdTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out dataPathId))
            {
                return false;
            }

            if (!UInt32.TryParse(codecIdTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out codecId))
            {
                return false;
            }

            if (!UInt32.TryParse(controllerDelayTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out controllerDelay))
            {
                return false;
            }

            // Spaces are removed, and an odd-length string gets a leading zero, so "ABC" becomes
            // "0ABC" and codecCfgLength is 2.
            String cfg = codecCfgTextBox.Text.Replace(" ", "");

            int cfgLen = 0;

            if (cfg.Length % 2 != 0)
            {
                cfg = "0" + cfg;
            }

            cfgLen = cfg.Length;

            codecCfgLength = (uint)cfgLen / 2;

            byte lsb = 0;
            byte msb = 0;
            bool ret = true;

            codecCfg.Clear();

            // Reads digit pairs from the end of the string. For "0ABC", i=0 gives 0xBC and i=1
            // gives 0x0A. A digit that fails to parse counts as 0 and sets the result to false,
            // but the loop keeps going.
            for (int i = 0; i < codecCfgLength; i++)
            {
                char lsbchar = cfg[cfgLen - 2 * i - 1];
                if (!byte.TryParse(lsbchar.ToString(), System.Globalization.NumberStyles.HexNumber, null, out lsb))
                {
                    lsb = 0;
                    ret = false;
                }

                if (!byte.TryParse(cfg[cfgLen - (2 * i + 1) - 1].ToString(), System.Globalization.NumberStyles.HexNumber, null, out msb))
                {
                    msb = 0;
                    ret = false;
                }

                codecCfg.Add(((uint)msb << 4) + ((uint)lsb & 0xf));
            }

            // Puts the bytes back in text order, 0x0A then 0xBC.
            codecCfg.Reverse();

            return ret;
        }

        private void ISOParametersUserControl_Load(object sender, EventArgs e)
        {
            LoadValues();
        }

        public void LoadValues()
        {
            // The fixed-width formats pad with zeros. Codec config bytes are joined as two-digit
            // pairs with no separator, which ComputeValues reads back in the same order.
            dataPathDirectionTextBox.Text = dataPathDirection.ToString("X2");
            dataPathIdTextBox.Text = dataPathId.ToString("X2");
            codecIdTextBox.Text = codecId.ToString("X10");
            controllerDelayTextBox.Text = controllerDelay.ToString("X4");

            String newStr = "";

            for (int i = 0; i < codecCfg.Count; i++)
            {
                newStr += codecCfg[i].ToString("X2");
            }

            codecCfgTextBox.Text = newStr;
        }
    }
}
