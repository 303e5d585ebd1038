/*
 * Holds one macro's alias, unique name, starting panel state and step list as XML elements. Every
 * constructor chains to the four-argument one, so Steps always starts as an empty list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Macro;

namespace RALNOZA.QRCT.MacroEngine.Models
{
    public class Macro : IMacro
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor: it gives an empty alias and null
        /// state and name.
        /// </summary>
        public Macro() : this(string.Empty, null)
        {
        }

        public Macro(string alias) : this(alias, null)
        {
        }

        public Macro(string alias, PanelCollection initialState) : this(alias, initialState, null)
        {
        }

        public Macro(string alias, PanelCollection initialState, string uniqueName)
        {
            Alias = alias;
            UniqueName = uniqueName;
            InitialState = initialState;
            Steps = new List<MacroStep>();
        }

        [XmlElement]
        public string Alias { get; set; }

        [XmlElement]
        public string UniqueName { get; set; }

        [XmlElement]
        public PanelCollection InitialState { get; set; }

        [XmlElement]
        public List<MacroStep> Steps { get; set; }

        /// <summary>
        /// Left out of the XML, so a loaded macro has no FilePath until the caller sets it.
        /// </summary>
        [XmlIgnore]
        public string FilePath { get; set; }
    }
}
