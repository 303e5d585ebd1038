/*
 * Defines a technology updater: a name, a check that may rewrite its ref arguments and flag a
 * change, and an update whose signature the delegate matches.
 */
using System.Collections.Generic;

namespace RALNOZA.QMSCT
{
    public interface TechnologyInformationControlUpdater
    {
        string TechnologyName
        {
            get;
        }

        void checkParameter(ref Dictionary<string, string> validtechGV, ref string validcustconf, ref bool paramchanged);

        void updateParameter(Dictionary<string, string> techGV, string custconf);
    }

    public delegate void UpdateParameter(Dictionary<string, string> techGV, string custConf);
}
