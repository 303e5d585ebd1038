using System;

namespace Wintellect.Extensibility
{
    /// <summary>
    /// Defines the type of restriction to use to find plugins in an assembly.
    /// </summary>
    [Serializable]
    public enum PluginCriteria
    {
        /// <summary>
        /// Return any type that implements the specified interface.
        /// </summary>
        Interface = 1,

        /// <summary>
        /// Return any type that inherits from the specified base class.
        /// </summary>
        BaseClass = 2,

        /// <summary>
        /// Return any type decorated with the custom attribute.
        /// </summary>
        CustomAttribute = 3,
    }

    /// <summary>
    /// For code signed plugins, this defines what level of trust the plugin is to be treated as.
    /// </summary>
    [Serializable]
    public enum PluginTrustLevel
    {
        /// <summary>
        /// Loads the plugin with a full trust security stack walk.
        /// This trust level is applicable when the plugin is 100% trusted.
        /// </summary>
        Full = 1,

        /// <summary>
        /// Loads the plugin with a semi trust security stack walk, this 
        /// will partially limit the plugin to not be allowed full access.
        /// </summary>
        Semi = 2
    }
}
