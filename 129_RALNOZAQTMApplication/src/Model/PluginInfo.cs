using System;
using System.Xml.Serialization;

namespace RALNOZA.QsprShared.Config
{
    /// <summary>A plug-in DLL of the plug-in folder (its name without ".dll") and whether it is loaded.</summary>
    [Serializable]
    public class PluginInfo
    {
        public string Name = "";
        public bool Load = true;
    }

    // PluginDetails holds PluginInfo entries.
    [XmlInclude(typeof(PluginInfo))]
    public partial class WorkspaceConfig
    {
    }
}
