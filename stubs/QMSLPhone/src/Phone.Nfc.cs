// Stand-in for QC.QMSLPhone.Phone, the managed wrapper of the QMSL phone link library: the phone's NFC
// controller (NFCC) as FTM reaches it, and the extended build ID request. The controller keeps what the
// commands set (chip ID, poll or listen technology, logging, trim offset) and answers NCI commands and
// the FTM NFC tests from that state and from what lies in its field (a tag, a reader's field), which
// the bench sets through the public fields below.
using System;
using System.Collections.Generic;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        public enum NFC_Type_Enum
        {
            NFC_TYPE_A,
            NFC_TYPE_B,
            NFC_TYPE_F,
            NFC_TYPE_ALL
        }

        // What the emulated phone is and what is in its field
        public string SoftwareVersion = "M8974A-1.0";
        public string HardwareVersion = "1.0";
        public string ModelName = "MTP";
        /// <summary>The chip the phone carries: 0 QCA1990, 1 NQ.</summary>
        public int NfcChipModel = 0;
        /// <summary>The trim offset the chip's self calibration finds (signed).</summary>
        public sbyte NfcTrimOffset = 0;
        /// <summary>The RF oscillator reading of the self test; the SWP lines wired to a secure element.</summary>
        public uint NfcRfOscillator = 27120;
        public bool NfcSwp1Connected = true, NfcSwp2Connected = false;
        /// <summary>A tag in the field: its technology and NFC Forum type ("TYPE2"), null for none.</summary>
        public NFC_Type_Enum NfcTagTechnology = NFC_Type_Enum.NFC_TYPE_A;
        public string NfcTagType = null;
        /// <summary>A reader's carrier in the field (e.g. the NFC tester), 0 for none.</summary>
        public double NfcReaderFieldMHz = 0;

        private int nfcChipId = -1;
        private bool nfcPolling, nfcListening;
        private NFC_Type_Enum nfcTechnology;
        private bool nfcLogsEnabled;
        private readonly List<byte[]> nfcNotifications = new List<byte[]>();

        public void ConnectToServer(int comPort, TargetType targetType)
        {
            // Port 65535 asks the library to take the first phone it finds
            if (comPort == 65535) comPort = AttachedPorts()[0];
            ConnectToServer(comPort, targetType, DiagType.QLIB_DIAG_TYPE_STANDARD);
        }

        public void DIAG_EXT_BUILD_ID_F(ref string softwareVersion, ref string hardwareVersion, ref string model)
        {
            CheckConnected();
            softwareVersion = SoftwareVersion;
            hardwareVersion = HardwareVersion;
            model = ModelName;
        }

        public void FTM_NFC_SetChipID(int chipId) { CheckConnected(); nfcChipId = chipId; }

        public void FTM_NFC_REQ_CHIP_TYPE(ref int chipId) { CheckConnected(); chipId = NfcChipModel; }

        public void FTM_NFC_Enable_Logs() { nfcLogsEnabled = true; }

        public void FTM_NFC_Clear_Logs() { nfcNotifications.Clear(); }

        public uint FTM_NFC_GetNumNtfLogs() { return (uint)nfcNotifications.Count; }

        public void FTM_NFC_GetOneNtfLog(int index, ref ushort length, ref byte[] data)
        {
            byte[] ntf = nfcNotifications[index];
            Array.Copy(ntf, data, ntf.Length);
            length = (ushort)ntf.Length;
        }

        private void CheckNfcChip()
        {
            CheckConnected();
            if (nfcChipId != NfcChipModel)
                throw new QC.QMSL.QMSLException("FTM NFC: chip ID " + nfcChipId + " is not the phone's chip");
        }

        /// <summary>
        /// Sends one NCI command to the NFCC and gives its response (GID | 0x40, OID, length, status, ...).
        /// The RF test command (GID 0x2F OID 0x01) runs the self calibration and notifies its offset.
        /// </summary>
        public void FTM_NFC_NFCC_CMD_RSP(ushort length, byte[] command, ref ushort responseLength, ref byte[] response)
        {
            CheckNfcChip();
            byte gid = (byte)(command[0] & 0x0F), oid = command[1];
            List<byte> rsp = new List<byte> { (byte)(0x40 | gid), oid };
            if (gid == 0x00 && oid == 0x00)          // CORE_RESET
            {
                nfcPolling = nfcListening = false;
                rsp.AddRange(new byte[] { 0x03, 0x00, 0x10, command.Length > 3 ? command[3] : (byte)0 });
            }
            else if (gid == 0x0F && oid == 0x01 && length >= 8)   // RF test: self calibration
            {
                rsp.AddRange(new byte[] { 0x01, 0x00 });
                TuneNfcAntenna(command);
                if (nfcLogsEnabled && command[4] != 0)   // PRBS run: notifies the optimum offset
                    nfcNotifications.Add(new byte[] { 0x6F, 0x01, 0x05, command[3], command[4], (byte)NfcTrimOffset, command[6], command[7] });
            }
            else
                rsp.AddRange(new byte[] { 0x01, 0x00 });
            rsp.CopyTo(response);
            responseLength = (ushort)rsp.Count;
        }

        public void FTM_NFC_SetPollingModeType(NFC_Type_Enum technology, ref int result)
        {
            CheckNfcChip();
            nfcPolling = true; nfcListening = false; nfcTechnology = technology;
            result = 0;
        }

        public void FTM_NFC_SetListeningModeType(NFC_Type_Enum technology, ref int result)
        {
            CheckNfcChip();
            nfcListening = true; nfcPolling = false; nfcTechnology = technology;
            result = 0;
        }

        private bool NfcTechnologyMatches(NFC_Type_Enum other)
        {
            return nfcTechnology == NFC_Type_Enum.NFC_TYPE_ALL || other == NFC_Type_Enum.NFC_TYPE_ALL || nfcTechnology == other;
        }

        public void FTM_NFC_DetectTag(ref string tagType, ref int result)
        {
            CheckNfcChip();
            bool found = nfcPolling && NfcTagType != null && NfcTechnologyMatches(NfcTagTechnology);
            tagType = found ? NfcTagType : "";
            result = found ? 0 : 1;
        }

        public void FTM_NFC_DetectField(ref string fieldInfo, ref int result)
        {
            CheckNfcChip();
            bool found = nfcListening && NfcReaderFieldMHz > 0;
            fieldInfo = found ? string.Format("RF field detected at {0:0.00} MHz", NfcReaderFieldMHz) : "No RF field";
            result = found ? 0 : 1;
        }

        public void FTM_NFC_SWP1_Detect(ref int detected, ref string text, ref int errorCode)
        {
            CheckNfcChip();
            detected = NfcSwp1Connected ? 1 : 0;
            text = NfcSwp1Connected ? "SWP1 detected" : "SWP1 not detected";
            errorCode = 0;
        }

        public void FTM_NFC_Self_Test(byte checkSwp1, byte checkSwp2, uint rfOscLow, uint rfOscHigh,
            ref byte errorNfcee, ref byte errorRfOsc, ref byte errorCarrierDet,
            ref int nfcee, ref int rfOsc, ref int carrierDet, ref string result)
        {
            CheckNfcChip();
            nfcee = (NfcSwp1Connected ? 1 : 0) | (NfcSwp2Connected ? 2 : 0);
            errorNfcee = (byte)(((checkSwp1 != 0 && !NfcSwp1Connected) ? 1 : 0) | ((checkSwp2 != 0 && !NfcSwp2Connected) ? 2 : 0));
            rfOsc = (int)NfcRfOscillator;
            errorRfOsc = (byte)(NfcRfOscillator < rfOscLow || NfcRfOscillator > rfOscHigh ? 1 : 0);
            carrierDet = NfcReaderFieldMHz > 0 ? 1 : 0;
            errorCarrierDet = 0;
            result = string.Format("NFCEE: {0} (error {1}); RF oscillator: {2} (error {3}); carrier detect: {4} (error {5})",
                nfcee, errorNfcee, rfOsc, errorRfOsc, carrierDet, errorCarrierDet);
        }
    }
}
