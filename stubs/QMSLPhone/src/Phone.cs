// Stand-in for QC.QMSLPhone.Phone, the managed wrapper of the QMSL phone link library: the link itself
// (library mode, port list, connect, disconnect). One emulated phone answers on each port of
// QMSL_PHONE_PORTS (comma separated COM port numbers, default "1").
using System;
using System.Linq;

namespace QC.QMSLPhone
{
    /// <summary>
    /// How the library reaches the phone: QMSL's own transport, or through QPST.
    /// </summary>
    public enum LibraryModeEnum
    {
        q2k,
        QPST,
        ServerMode,
        Legacy,
        MODE_EXPORTED,
        PhoneServerStandaloneLogging
    }

    public partial class Phone
    {
        public enum TargetType
        {
            QLIB_TARGET_TYPE_MSM_MDM,
            QLIB_TARGET_TYPE_APQ
        }

        public enum DiagType
        {
            QLIB_DIAG_TYPE_STANDARD,
            QLIB_DIAG_TYPE_LITE
        }

        private static readonly Phone phoneInstance = new Phone();

        /// <summary>
        /// The instance shared by callers that do not keep their own.
        /// </summary>
        public static Phone PhoneInstance
        {
            get { return phoneInstance; }
        }

        private LibraryModeEnum libraryMode = LibraryModeEnum.q2k;
        private int connectedPort = -1;
        private TargetType targetType;
        private DiagType diagType;

        private static ushort[] AttachedPorts()
        {
            string setting = Environment.GetEnvironmentVariable("QMSL_PHONE_PORTS");
            if (string.IsNullOrEmpty(setting)) setting = "1";
            return setting.Split(',').Select(p => ushort.Parse(p.Trim())).ToArray();
        }

        public void SetLibraryMode(LibraryModeEnum mode)
        {
            libraryMode = mode;
        }

        /// <summary>
        /// Fills ports with the attached phones' port numbers, at most portCount of them, leaving out the
        /// first ignoreCount ports of ignorePorts, and sets portCount to the number filled in.
        /// </summary>
        public void GetAvailablePhonesPortList(ref ushort portCount, ref ushort[] ports, ushort ignoreCount, ushort[] ignorePorts)
        {
            ushort[] ignored = ignorePorts == null ? new ushort[0] : ignorePorts.Take(ignoreCount).ToArray();
            ushort[] found = AttachedPorts().Where(p => !ignored.Contains(p)).Take(portCount).ToArray();
            ports = new ushort[Math.Max((int)portCount, found.Length)];
            Array.Copy(found, ports, found.Length);
            portCount = (ushort)found.Length;
        }

        /// <summary>
        /// Throws when no phone answers on the port.
        /// </summary>
        public void ConnectToServer(int comPort, TargetType targetType, DiagType diagType)
        {
            if (!AttachedPorts().Contains((ushort)comPort))
                throw new QC.QMSL.QMSLException(string.Format("No phone found on COM{0} ({1})", comPort, libraryMode));

            connectedPort = comPort;
            this.targetType = targetType;
            this.diagType = diagType;
        }

        public void DisconnectServer()
        {
            connectedPort = -1;
            ResetLogging();
        }

        public bool IsPhoneConnected()
        {
            return connectedPort >= 0;
        }

        private void CheckConnected()
        {
            if (!IsPhoneConnected())
                throw new QC.QMSL.QMSLException("The phone is not connected");
        }
    }
}
