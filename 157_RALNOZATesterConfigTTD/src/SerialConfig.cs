/*
 * A named group of Config items that XmlSerializer writes as repeated Config elements, along with
 * a CurrentConfig flag.
 */
using System;
using System.Collections;

namespace RALNOZA.TesterConfigTTD
{
    [Serializable()]
    public class SerialConfig
    {
        public SerialConfig() { }

        [System.Xml.Serialization.XmlElement(Type = typeof(Config))]
        public System.Collections.ArrayList Configuration
        {
            get
            {
                return configuration;
            }
            set
            {
                configuration = value;
            }
        }
        /**
         * A list of configurations making up this serial configuration.
         */
        private System.Collections.ArrayList configuration = new System.Collections.ArrayList();

        private string configName = "";

        public string ConfigName
        {
            set
            {
                configName = value;
            }
            get
            {
                return configName;
            }
        }
        /// <summary>
        /// New instances count as current until something sets this to false.
        /// </summary>
        private bool currentconfig = true;

        public bool CurrentConfig
        {
            get
            {
                return currentconfig;
            }
            set
            {
                currentconfig = value;
            }
        }
    }
}
