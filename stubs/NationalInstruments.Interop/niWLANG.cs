// Stand-in for the NI WLAN generation toolkit's interop class
// NationalInstruments.RFToolkits.Interop.niWLANG (the members niWLANGWrapper calls by name): a
// session that is reset and clears the waveform database of an RFSG session.
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.RFToolkits.Interop
{
    public class niWLANG
    {
        public niWLANG(int toolkitCompatibilityVersion)
        {
        }

        public int ResetSession()
        {
            return 0;
        }

        /// <summary>Fails (-1) for a session handle that is no RFSG session.</summary>
        public int RFSGClearDatabase(HandleRef rfsgSession, string channelString, string waveformName)
        {
            return rfsgSession.Handle == IntPtr.Zero ? -1 : 0;
        }
    }
}
