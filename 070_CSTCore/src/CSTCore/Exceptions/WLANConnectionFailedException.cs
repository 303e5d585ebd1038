/*
 * WLAN connection failure that adds two settable flags, both false until assigned, alongside the
 * inherited message and Timeout.
 */
using CSTCore.CommonStructures;

namespace CSTCore.Exceptions
{
    public class WLANConnectionFailedException : ConnectionFailedException
    {
        
        public bool FailedDueToScan { get; set; }
        public bool wrongPassPhraseKey { get; set; }

        public WLANConnectionFailedException(string message)
            : base(message)
        {

        }

    }
}
