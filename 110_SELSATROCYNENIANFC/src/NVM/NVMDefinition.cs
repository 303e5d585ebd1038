/*
 * Object model for an NVM definition file as read by XmlSerializer. A definition lists supported
 * chip versions and sections, each section holds parameters, and each parameter holds fields that
 * name bit ranges of its value. Addresses and values are kept as hex text, and NVMDataConversions
 * parses them with base 16.
 */
namespace SELSATRO.CYNENIA.NFC.NVM
{
    #region << Dependencies >>

    using System.Collections.Generic;

    #endregion << Dependencies >>

    public class NVMDataDefinition
    {
        public bool IsMaster;
        public int FormatVersion;
        /// <summary>
        /// The lists start empty rather than null, so a new object can be filled or iterated
        /// straight away.
        /// </summary>
        public List<SupportedChipVersion> SupportedChipVersions = new List<SupportedChipVersion>();

        public List<Section> Sections = new List<Section>();

        /// <summary>
        /// Each class has a parameterless constructor so that XmlSerializer can create instances
        /// before it sets their public fields.
        /// </summary>
        public NVMDataDefinition()
        {
            
        }

        public NVMDataDefinition(bool isMaster, int formatVersion)
        {
            this.IsMaster = isMaster;
            this.FormatVersion = formatVersion;
        }
    }

    public class SupportedChipVersion
    {
        public string VersionString;
        public string VersionRegisterAddressHex;
        public string VersionRegisterValueHex;

        public SupportedChipVersion()
        {
        }
    }

    public class Section
    {
        public string Name;

        public List<Parameter> Parameters = new List<Parameter>();

        public Section()
        {
        }

        public Section(string name)
        {
            this.Name = name;
        }
    }

    public class Parameter
    {
        public string Name;
        public string AddressHex;
        public string DefaultValueHex;
        /// <summary>
        /// ValueHex is the current value read by GetNewParameterValueFromNewFieldValue, which
        /// returns the updated value and does not store it here.
        /// </summary>
        public string ValueHex;

        public List<Field> Fields = new List<Field>();

        public Parameter()
        {
        }

        public Parameter(
            string name,
            string addressHex,
            string defaultValueHex,
            string valueHex)
        {
            this.Name = name;
            this.AddressHex = addressHex;
            this.DefaultValueHex = defaultValueHex;
            this.ValueHex = valueHex;
        }
    }
    
    public class Field
    {
        public string Name;
        /// <summary>
        /// LSBLocation and LengthBits define the mask in GetFieldMask. A width of 32 covers the
        /// whole value regardless of LSBLocation.
        /// </summary>
        public int LSBLocation;
        public int LengthBits;
        public string Description;

        public Field()
        {
        }

        /// <summary>
        /// This overload sets Description to an empty string, not null.
        /// </summary>
        public Field(string name,
            int lsbLocation,
            int lengthBits)
        {
            this.Name = name;
            this.LSBLocation = lsbLocation;
            this.LengthBits = lengthBits;
            this.Description = "";
        }

        public Field(string name,
            int lsbLocation,
            int lengthBits,
            string description)
        {
            this.Name = name;
            this.LSBLocation = lsbLocation;
            this.LengthBits = lengthBits;
            this.Description = description;
        }
    }
}
