/*
 * Pairs a device path with the connection class that handles it and an optional label, and formats
 * the path and label for display.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.Framework
{
    public struct UsbDeviceInfo
    {
        public string path;
        public System.Type connectionClass;
        public string friendlyTypeIdentifier;

        public UsbDeviceInfo(string path, System.Type connectionClass)
        {
            this.path            = path;
            this.connectionClass = connectionClass;
            // Empty rather than null, because ToString compares against the empty string.
            this.friendlyTypeIdentifier = "";
        }
        public UsbDeviceInfo(string path, System.Type connectionClass, string friendlyTypeIdentifier)
        {
            this.path            = path;
            this.connectionClass = connectionClass;
            this.friendlyTypeIdentifier = friendlyTypeIdentifier;
        }

        public override string ToString()
        {
            string retVal = path;
            // Removes one leading character at a time until no backslash is left, keeping the text
            // after the last one: "A\B\dev1" becomes "dev1", and with label "Radio" the result is
            // "dev1 (Radio)".
            while(retVal.Contains("\\"))
            {
                retVal = retVal.Remove(0, 1);
            }
            if (friendlyTypeIdentifier != "")
            {
                retVal += " (" + friendlyTypeIdentifier + ")";
            }
            return retVal;
        }
    }
}
