/*
 * Defines plain classes that XmlSerializer maps to and from XML. A DataSets root carries id and ts
 * attributes and holds inputs, outputs, exceptions and dataset references. Inputs and each output
 * Results entry share the DIValue shape of name, value and unit, and each result also carries
 * string Min and Max limits. The untyped ArrayList properties rely on their XmlElement Type
 * settings so the serializer knows which item type to write and to create when reading back.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


namespace RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary
{
	[Serializable]
    public class DataSets
    {
        Input input;
        string ID;
        Exceptions exceptionInfo;
        string TS;
        Output outputs;
        ArrayList dsRefs;
        public DataSets()
        {
        }

        public Input Inputs
        {
            get
            {
                return input;
            }
            set
            {
                input = value;
            }
        }
        [XmlAttribute("id")]
        public string id
        {
            get
            {
                return ID;
            }
            set
            {
                ID = value;
            }
        }
        public Exceptions Exceptions
        {
            get
            {
                return exceptionInfo;
            }
            set
            {
                exceptionInfo = value;
            }
        }
        [XmlAttribute("ts")]
        public string ts
        {
            get
            {
                return TS;
            }
            set
            {
                TS = value;
            }
        }
        public Output Outputs
        {
            get
            {
                return outputs;
            }
            set
            {
                outputs = value;
            }
        }

        /// <summary>
        /// Each DSRefInfo item is written as a repeated DSRef element directly under the DataSets
        /// element, with no wrapping list element around them.
        /// </summary>
        [XmlElement(Type = typeof(DSRefInfo))]
        public ArrayList DSRef
        {
            get
            {
                return dsRefs;
            }
            set
            {
                dsRefs = value;
            }
        }
    }

	[Serializable]
    public class DSRefInfo
    {
        /// <summary>
        /// Appears as an id attribute on each DSRef element rather than as a child element.
        /// </summary>
        [XmlAttribute("id")]
        public String id;
    }

	[Serializable]
    public    class Output
    {

        ArrayList results;
		[XmlElement(Type = typeof(Results))]
        public ArrayList Result
        {
            get
            {
                return results;
            }
            set
            {
                results = value;
            }
        }
    }

	[Serializable]
    public class Input
    {
        ArrayList input;
		[XmlElement(Type = typeof(DIValue))]
        public ArrayList DI
        {
            get
            {
                return input;
            }
            set
            {
                input = value;
            }
        }
    }

	[Serializable]
	public class Exceptions
	{
		ArrayList exception;

		/// <summary>
		/// ElementName renames each item, so the XML nests repeated Exception elements inside the
		/// Exceptions element instead of elements named QSPRTestException.
		/// </summary>
		[XmlElement(Type = typeof(QSPRTestException), ElementName = "Exception")]
		public ArrayList Exception
		{
			get { return exception; }
			set { exception = value; }
		}
	}

	[Serializable]
	public class QSPRTestException
	{
		private string className;
		[XmlAttribute(AttributeName="Class")]
		public string Class
		{
			get { return className; }
			set { className = value; }
		}
		private string name;
		[XmlAttribute(AttributeName="Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private string description;
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
	}

	[Serializable]
	public class Results
	{
		private DIValue result;
		/// <summary>
		/// Starts as an empty Limit so a newly built result reports blank limits rather than null.
		/// </summary>
		private Limit limit = new Limit();

		public DIValue DI
		{
			get { return result; }
			set
			{
				try
				{
					result = value;
				}
				catch
				{
				}
			}
		}

		public Limit Limits
		{
			get { return limit; }
			set
			{
				try
				{
					limit = value;
				}
				catch
				{
				}
			}
		}

		public class Limit
		{
			private string min = "";
			private string max = "";

			/// <summary>
			/// With DefaultValue set to the same value as the field initializer, XmlSerializer
			/// leaves Min out of the XML while it is unchanged.
			/// </summary>
			[DefaultValue("")]
			public string Min
			{
				get { return min; }
				set { min = value; }
			}

			[DefaultValue("")]
			public string Max
			{
				get { return max; }
				set { max = value; }
			}
		}
	}

	/// <summary>
	/// N, V and U carry no XmlAttribute, so each is written as a child element of its DI element.
	/// </summary>
	public class DIValue
	{
		private string n;
		private string v;
		private string uom;

		public string N
		{
			get { return n; }
			set { n = value; }
		}

		public string V
		{
			get { return v; }
			set { v = value; }
		}

		public string U
		{
			get { return uom; }
			set
			{
				// Null or empty units are stored as a single space, so setting U to "" and then
				// reading it returns " ".
				if (string.IsNullOrEmpty(value))
				{
					uom = " ";
					return;
				}
				uom = value;
			}
		}
	}
}
