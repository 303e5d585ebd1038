/*
 * Per-user UI settings serialized under a UserSettings root: window size and state, selected
 * target, category, chipset, language, theme, NV tree load type, and the command and log tab
 * lists. Each field starts from DefaultConfig, so an element missing from a deserialized document
 * keeps its default. The string setters ignore null or empty values, so an empty element in the
 * XML leaves the previous value in place.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    [XmlRoot("UserSettings")]
    public class UserConfigurationSettings
    {
        #region WindowSettings
        /// <summary>
        /// These defaults are read from DefaultConfig when an instance is constructed, so later
        /// changes to those static fields affect only objects created afterwards.
        /// </summary>
        double m_windowHeight = DefaultConfig.WINDOW_HEIGHT;
        double m_windowWidth = DefaultConfig.WINDOW_WIDTH;
        int m_windowState = DefaultConfig.WINDOW_STATE;
        string m_Target = DefaultConfig.TARGET;
        string m_Category = DefaultConfig.CATEGORY;
        string m_Chipset = DefaultConfig.CHIPSET;
        string m_Language = DefaultConfig.LANGUAGE;
        string m_Theme = DefaultConfig.THEME;
        string m_TreeNVLoadType = DefaultConfig.TreeNVLoadType;
        List<Tab> m_CommandTabs = new List<Tab>();
        List<Tab> m_LogTabs = new List<Tab>();
        List<string> m_RFConfigTabs = new List<string>();
        /// <summary>
        /// Accepts any double with no range check; the default size is 760 high by 1440 wide.
        /// </summary>
        [XmlElement]
        public double WindowHeight
        {
            get { return m_windowHeight; }
            set { m_windowHeight = value; }
        }
        [XmlElement]
        public double WindowWidth
        {
            get { return m_windowWidth; }
            set { m_windowWidth = value; }
        }

        [XmlElement]
        public int WindowState
        {
            get { return m_windowState; }
            set { m_windowState = value; }
        }

        [XmlElement]
        public string Target
        {
            get { return m_Target; }
            set
            {
                // Setting Target to "" keeps the previous value, so once set it cannot be cleared
                // back to the empty default through this property.
                if (!string.IsNullOrEmpty(value))
                {
                    m_Target = value;
                }
            }
        }

        [XmlElement]
        public string Category
        {
            get { return m_Category; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_Category = value;
                }
            }
        }

        [XmlElement]
        public string Chipset
        {
            get { return m_Chipset; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_Chipset = value;
                }
            }
        }

        [XmlElement]
        public string Language
        {
            get { return m_Language; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_Language = value;
                }
            }
        }

        [XmlElement]
        public string Theme
        {
            get { return m_Theme; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_Theme = value;
                }
            }
        }

        /// <summary>
        /// With no name given, the element is called TreeNvLoadType after the property, which
        /// differs in case from the DefaultConfig field it defaults from.
        /// </summary>
        [XmlElement]
        public string TreeNvLoadType
        {
            get { return m_TreeNVLoadType; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_TreeNVLoadType = value;
                }
            }
        }

        /// <summary>
        /// Written as CommandTab items inside a CommandTabs element. Unlike the string setters,
        /// this setter stores null as it is given.
        /// </summary>
        [XmlArray("CommandTabs"), XmlArrayItem(typeof(Tab), ElementName = "CommandTab")]
        public List<Tab> CommandTabs
        {
            get { return m_CommandTabs; }
            set { m_CommandTabs = value; }
        }


        /// <summary>
        /// Written as LogTab items inside a LogTabs element, with the same setter behaviour as
        /// CommandTabs.
        /// </summary>
        [XmlArray("LogTabs"), XmlArrayItem(typeof(Tab), ElementName = "LogTab")]
        public List<Tab> LogTabs
        {
            get { return m_LogTabs; }
            set { m_LogTabs = value; }
        }

        #endregion


    }
}
