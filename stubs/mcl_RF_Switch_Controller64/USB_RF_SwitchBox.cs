// Stand-in for Mini-Circuits' mcl_RF_Switch_Controller64.dll (USB_RF_SwitchBox, the USB SPDT switch
// matrices USB-4SPDT-A18 / USB-8SPDT-A18): one switch box per serial number that keeps the
// position each Set_Switch sets (switch A is bit 0, B bit 1 ...) and reports it as a bit field.
using System.Collections.Generic;

namespace mcl_RF_Switch_Controller64
{
    public class USB_RF_SwitchBox
    {
        private static readonly Dictionary<string, int> boxes = new Dictionary<string, int>();
        private string connected;

        /// <summary>Connects to the box of this serial number; 1 on success, 0 when none is given.</summary>
        public int Connect(ref string SN)
        {
            if (string.IsNullOrEmpty(SN))
            {
                return 0;
            }
            lock (boxes)
            {
                if (!boxes.ContainsKey(SN))
                {
                    boxes[SN] = 0;
                }
            }
            connected = SN;
            return 1;
        }

        public void Disconnect()
        {
            connected = null;
        }

        /// <summary>Sets switch A, B, C ... to 0 (common to port 1) or 1 (common to port 2).</summary>
        public int Set_Switch(ref string SwitchName, ref int Val)
        {
            if (connected == null || SwitchName == null || SwitchName.Length != 1 || (Val != 0 && Val != 1))
            {
                return 0;
            }
            int bit = char.ToUpperInvariant(SwitchName[0]) - 'A';
            if (bit < 0 || bit > 7)
            {
                return 0;
            }
            lock (boxes)
            {
                boxes[connected] = Val == 1 ? boxes[connected] | (1 << bit) : boxes[connected] & ~(1 << bit);
            }
            return 1;
        }

        /// <summary>All switch positions as a bit field, switch A in bit 0.</summary>
        public int GetSwitchesStatus(ref int StatusRet)
        {
            if (connected == null)
            {
                return 0;
            }
            lock (boxes)
            {
                StatusRet = boxes[connected];
            }
            return 1;
        }
    }
}
