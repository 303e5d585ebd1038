// Stand-in for the LabVIEW ActiveX server interop (LabVIEW.Application, LabVIEW.VirtualInstrument).
// A VI here is a file holding the text LabVIEW's "Export VI Strings" writes for it; calling the VI
// runs no diagram, so its outputs are the values it was called with.
using System.IO;
using System.Runtime.InteropServices;

namespace LabVIEW
{
    public class Application
    {
        public object GetVIReference(string viPath, string password, bool resvForCall, int options)
        {
            if (!File.Exists(viPath))
                throw new COMException("LabVIEW: VI not found: " + viPath);
            return new VirtualInstrument(viPath);
        }

        public void Quit()
        {
        }
    }

    public class VirtualInstrument
    {
        private readonly string viPath;

        public VirtualInstrument(string viPath)
        {
            this.viPath = viPath;
        }

        public bool EditMode { get; set; }
        public bool ShowFPOnCall { get; set; }
        public bool CloseFPAfterCall { get; set; }

        public void Abort()
        {
        }

        public void CloseFrontPanel()
        {
        }

        public void ExportVIStrings(string stringFilePath, bool logFile, string logFilePath, bool reserved1, bool reserved2)
        {
            File.Copy(viPath, stringFilePath, true);
        }

        public void Call(ref object paramNames, ref object paramValues)
        {
        }
    }
}
