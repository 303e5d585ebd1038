/*
 * Builds an in-memory XML document of test results under a ROOT element. An optional Config
 * element of tester name/value pairs comes first, followed by result nodes that are added one at a
 * time. Callers create the config first, then add result nodes; the most recently created node
 * receives name/value elements through AddToCurrentChild. The document can be read back in several
 * forms: as full XML, as test data with the leading Config removed, as a config-only string, or
 * through an XSLT transform, and it can also be saved. Restart rebuilds an empty document and
 * re-adds the remembered config list and unit name. A static helper writes a DataSet to an
 * indented Unicode XML file.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Text;
using System.Xml.XPath;

namespace RALNOZA.UltraResults
{
	public class XmlHandlingCls
	{
		private XmlDocument xmlMainDoc;
		/// <summary>
		/// Set by AddChildInfoToMain and AddChildInfoToParent; AddToCurrentChild writes into
		/// whichever node was created last.
		/// </summary>
		private XmlNode		xmlCurrNode; 
		private XmlNode		xmlRoot;
		private XmlNode     xmlConfig;
		/// <summary>
		/// Kept with gUnitName so that Restart can rebuild the Config section in a fresh document.
		/// </summary>
		private ArrayList	gConfigList;
		private string		gUnitName = "";//Rev 2.5.1 For handling different units in a batch 
		private const string XML_ROOT_NODE ="ROOT" ;
		private const string CONFIG_STRING = "Config";

		public XmlHandlingCls()
		{
			StartNewDocument();

		}
		/// <summary>
		/// Replaces the whole document, so xmlConfig and xmlCurrNode still point into the old one
		/// until they are set again. The document's children are the declaration and then ROOT, an
		/// order that XmlTestData and HasData rely on by position.
		/// </summary>
		private void StartNewDocument()
		{
			xmlMainDoc = new XmlDocument();
			XmlNode xmlNode = xmlMainDoc.CreateNode(XmlNodeType.XmlDeclaration,"",""); 
			xmlMainDoc.AppendChild(xmlNode);

			xmlRoot = xmlMainDoc.CreateNode(XmlNodeType.Element, XML_ROOT_NODE,"");
			xmlMainDoc.AppendChild(xmlRoot);
		}
		public XmlElement CreateElement(XmlDocument xmlDoc, string ElementName, string Text)
		{
			XmlElement n = xmlDoc.CreateElement("",ElementName,"");
			XmlText t = xmlDoc.CreateTextNode(Text.Trim());
			n.AppendChild(t);
			return n;
		}
		public bool CreateXmlConfig(ArrayList ConfigList, string CurrUnitName)
		{
			bool ret;
			try
			{
				if(xmlMainDoc != null)
				{
					// Each call appends another Config element, and ConfigData gathers the
					// children of all of them.
					xmlConfig = xmlRoot.AppendChild(xmlMainDoc.CreateNode(XmlNodeType.Element,CONFIG_STRING,""));

					// A list item that is not a TesterConfigurationInfo makes the cast throw; the
					// catch then returns false, leaving a partly filled Config and the previously
					// stored list unchanged.
					foreach(RALNOZA.QTMInterface.TesterConfigurationInfo tci in ConfigList)
					{
						xmlConfig.AppendChild(CreateElement(xmlMainDoc, tci.Name.Trim(), tci.Value.Trim()));
					}
					gConfigList = ConfigList;
					gUnitName = CurrUnitName;
					ret = true;
				}
				else ret = false;//Rev 2.5.2 TR5481
			}
			catch(Exception e)
			{
				ret = false;
			}

			return ret;
		}
		public bool AddToConfig(string Tag, string value)
		{
			try
			{
				if(xmlMainDoc != null && xmlConfig != null)
				{
					xmlConfig.AppendChild(CreateElement(xmlMainDoc, Tag, value.Trim()));
					return true;
				}
				else return false;
			}
			catch(Exception e)
			{
				return false;
			}
		}
		public int ConfigCount()
		{
			try
			{
				if(xmlMainDoc != null && xmlConfig != null)
				{
					return xmlConfig.ChildNodes.Count;
				}
				else return 0;
			}
			catch(Exception e)
			{
				return 0;
			}
		}
		/// <summary>
		/// The placeholder Config goes in front of ROOT's current first child and is not stored in
		/// xmlConfig, so AddToConfig and ConfigCount ignore it.
		/// </summary>
		public bool CreateDummyConfigElt()
		{
			try
			{
				if(xmlMainDoc != null)
				{
					XmlNode beforeNode = xmlRoot.FirstChild;
					XmlNode newNode = xmlMainDoc.CreateNode(XmlNodeType.Element,CONFIG_STRING,"");
					newNode.AppendChild(CreateElement(xmlMainDoc, "UUT_SN", "ttttt"));
					xmlRoot.InsertBefore(newNode, beforeNode);
					return true;
				}
				else return false;
			}
			catch(Exception e)
			{
				return false;
			}
		}
		public XmlNode AddChildInfoToMain(string NodeName)
		{
			xmlCurrNode = xmlRoot.AppendChild(xmlMainDoc.CreateNode(XmlNodeType.Element, NodeName.Trim(),""));
			return xmlCurrNode;
		}

		public XmlNode AddChildInfoToParent(XmlNode Parent, string NodeName)
		{
			xmlCurrNode = Parent.AppendChild(xmlMainDoc.CreateNode(XmlNodeType.Element, NodeName.Trim(),""));
			return xmlCurrNode;
		}
		public bool AddToCurrentChild(string Name, string Value)
		{
			if(xmlCurrNode != null)
			{
				if(Name.ToUpper() == "VALUE")
				{
					// A '#' at position 0 does not split the value. For example, with ParamName
					// "Gated Clock::Freq" and Value "10#5", spaces are removed, the name is cut at
					// "::" to give "GatedClock", and the elements GatedClock0=10 and GatedClock1=5
					// are added. If ParamName has no "::", the name keeps its space-free form; if
					// ParamName is missing, the elements are named Value0 and Value1.
					if(Value.IndexOf('#') > 0)
					{//if the value has info regarding the hertz rate, insert a child node for hertz rate
						string[] V = Value.Split('#');
						try
						{// v1.4.1 To handle gated clock and capture in international units
							Name = xmlCurrNode["ParamName"].InnerText.Replace(" ","");
							int i = Name.IndexOf("::");
							Name = Name.Remove(i, Name.Length - i);
						}
						catch{}
						for(int i = 0; i < V.Length; i++)
						{
							xmlCurrNode.AppendChild(CreateElement(xmlMainDoc, Name.Trim()+i.ToString(), V[i].Trim()));
						}
					}
					else//if there is no information regarding hertz rate
						xmlCurrNode.AppendChild(CreateElement(xmlMainDoc, Name.Trim(), Value.Trim()));
				}
				else 
					xmlCurrNode.AppendChild(CreateElement(xmlMainDoc, Name.Trim(), Value.Trim()));
			}
			// Returns true even when no current node exists and nothing was added.
			return true;
		}

		public string InnerXml
		{
			get
			{
				return xmlMainDoc.InnerXml;
			}
		}
		public string XmlTestData
		{
			get
			{
				//Rev 1.4.1
				// Create a clone document that can be used for DataSet creation.To remove the missing root node
				// when Config information is present
				XmlNode testDoc = xmlMainDoc.Clone();
				try
				{

					// The clone's first child is the declaration, so its next sibling is ROOT.
					// Only a Config element that is ROOT's first child is removed; an empty ROOT
					// makes the access throw, and the result is then "".
					XmlNode root = testDoc.FirstChild;
					root = root.NextSibling;
					if(root.FirstChild.Name == XmlHandlingCls.CONFIG_STRING)
					{
						root.RemoveChild(root.FirstChild);
					}
					return testDoc.InnerXml;
				}
				catch{}
				return "";
			}
		}
		public string ConfigData
		{
			get
			{
				try
				{
					//Return only the configuration part inorder to update the Database
					string retStr ="";
					XmlNodeList myChild =xmlMainDoc.GetElementsByTagName(XmlHandlingCls.CONFIG_STRING);
					// The children of every Config element are concatenated inside a single config
					// element. When at least one Config exists, a second config holding an empty
					// Comments element follows; with none, the result is
					// "<root><config></config></root>".
					retStr = "<root><config>";
					for(int i = 0; i < myChild.Count; i++)
					{
						retStr += myChild[i].InnerXml;
					}
					retStr += "</config>";
					if(myChild.Count != 0) retStr += "<config><Comments></Comments></config>";
					retStr += "</root>";
					return retStr;
				}
				catch
				{
					return "";
				}
			}

		}
		public void Save(string FileName)
		{
			xmlMainDoc.Save(FileName);
		}
		/// <summary>
		/// The file is saved before anything is removed. Without a DeleteNode, ParentFolder is
		/// emptied and then removed from the document itself, which works only when it is a direct
		/// child of the document.
		/// </summary>
		public void SaveAndRemove(string FileName, XmlNode ParentFolder, XmlNode DeleteNode)
		{
			xmlMainDoc.Save(FileName);
			if(ParentFolder!= null)
			{
				if(DeleteNode != null)
				{
					ParentFolder.RemoveChild(DeleteNode);
				}
				else
				{
					ParentFolder.RemoveAll();
					xmlMainDoc.RemoveChild(ParentFolder);
				}
			}
		}
		public void SaveAndRestart(string FileName)
		{
			xmlMainDoc.Save(FileName);
			Restart();
		}
		public void Restart()
		{
			StartNewDocument();
			// If CreateXmlConfig was never called, the stored list is null, the call returns
			// false, and the new document holds only ROOT.
			CreateXmlConfig(gConfigList, gUnitName);//Rev 2.5.1 For handling different units in a batch 
		}

		public string Transform()
		{
			XslTransform xslTrans = new XslTransform();
			// The stylesheet path is relative, so it resolves against the process's current
			// directory.
			xslTrans.Load("XSLT\\WideFormat.xslt");//Rev 2.5.1 For testing XSLT in place
			String rtn;
			StringWriter sw = new StringWriter();
			xslTrans.Transform(xmlMainDoc as IXPathNavigable, null, sw, null);
			rtn=sw.ToString();
			return rtn;
		}
		public bool HasData
		{
			get
			{
				// ChildNodes[1] is ROOT. More than two children count as data; otherwise ROOT's
				// second child must have children. For example, Config plus one empty result node
				// gives false.
				XmlNode root = xmlMainDoc.ChildNodes[1];
				if(root != null)
				{
					if(root.ChildNodes.Count > 2) return true;
					else  root = root.ChildNodes[1];
					if(root != null && root.ChildNodes.Count > 0) return true;
					else return false;
				}
				return false;
			}
		}
	
		public static bool WriteToXmlFile(String strFileName, DataSet dsData)
		{
			bool rtnVal = false;
			FileStream fs = null;
			XmlTextWriter xw = null;
			try
			{
				//First create the file, overwrite if exisits
				fs = new FileStream( strFileName, FileMode.Create);
				//Initialize the XmlTextWriter 
				xw = new XmlTextWriter(fs, Encoding.Unicode);
				//Create the processing instructions
				xw.WriteProcessingInstruction("xml","version='1.0'");
				//Rev 1.5 : Xml-stylesheet added for programatic changing of the xsl. 
				xw.WriteProcessingInstruction("xml-stylesheet","type='text/xsl' href='\\\\fileserver.example\\QTM\\XSLT\\DisplayXMLData-Long.xsl'");//Rev 2.5.1 For wide and tall testing
				xw.WriteProcessingInstruction("xml-stylesheet","type='text/xsl' href='\\\\fileserver.example\\QTM\\XSLT\\DisplayXMLData-Wide.xsl'");
				xw.WriteProcessingInstruction("xml-stylesheet","type='text/xsl' href='\\\\fileserver.example\\QTM\\XSLT\\DisplayXMLData-Tall.xsl'");
				xw.Formatting = Formatting.Indented;
				xw.Indentation=4;
				//Call Dataset.WriteXml with the Xml writer
				dsData.WriteXml(xw);
				rtnVal = true;
			}
			catch(Exception eX)
			{
				rtnVal = false;
			} 
			finally
			{
				if( fs != null) fs.Close();
			}
			return rtnVal;
		}
	}
}
