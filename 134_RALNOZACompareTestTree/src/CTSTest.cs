/*
 * Keeps a single CTSTestProperties instance behind two properties: the base Properties override,
 * which XML serialization skips and which casts any assigned value to CTSTestProperties, and
 * CTSProperties, which serializes it as the "CTSProperties" element.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;

namespace RALNOZA.CompareTestTree
{
	[Serializable]
	public partial class CTSTest: BaseTest
	{
		[XmlIgnore]
		public override TestProperties Properties
		{
			get { return ctsTestProperties;}
			set
			{
				ctsTestProperties = (CTSTestProperties)value;
			}
		}

		[XmlElement("CTSProperties")]
		public CTSTestProperties CTSProperties
		{
			get {return ctsTestProperties;}
			set {ctsTestProperties = value;}
		}

		private CTSTestProperties ctsTestProperties = new CTSTestProperties();

		public CTSTest(){}
	}
}
