// Stand-in for QC.QMSLPhone.Phone, the managed wrapper of the QMSL phone link library: the NFC antenna's
// tuning capacitor as the NFCC's RF test command sets it (GID 0x2F OID 0x01, payload 9 bytes, first byte
// 0x05, cap code in T6). The antenna resonates lower as the cap code rises; a tester on the bench that
// sweeps the antenna hears of each change through NfcAntennaTuned and reads the resonance from here.
using System;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        public double NfcAntennaMHzAtCapCode0 = 14.2, NfcAntennaMHzPerCapCode = 0.04;
        public byte NfcCapCode;
        public event EventHandler NfcAntennaTuned;

        public double NfcResonanceMHz
        {
            get { return NfcAntennaMHzAtCapCode0 - NfcCapCode * NfcAntennaMHzPerCapCode; }
        }

        private void TuneNfcAntenna(byte[] command)
        {
            if (command.Length < 12 || command[2] != 0x09 || command[3] != 0x05)
                return;
            NfcCapCode = command[10];
            if (NfcAntennaTuned != null)
                NfcAntennaTuned(this, EventArgs.Empty);
        }
    }
}
