using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// Contains information about the properties merged during loop operation or
	/// referenced by other tests.
	///</summary>
	public class FolderTestProperties: TestProperties
	{
		public const string FOLDER_PROPERTY = "FolderProperty";

		//For debugging only.
		protected bool failed = false;
		protected bool exception = false;

		//For disabling looping of the entire folder
		protected bool disableLooping = false;
		protected bool linkRoot = false;
		private bool folderForTestLoop = false;
		private bool refreshLoopValues = false;
		private bool setupFolder = false;
		protected string linkLocation = "";
		
		public FolderTestProperties():base(){}
		public FolderTestProperties(object ParamColl)
		{}

		//Description:This is the actual name of the test as defined by creator of test.
		public override string RealName
		{
			get {return base.RealName;}
			set {base.RealName = value;}
		}

		public bool FolderForTestLoop
		{
			get {return folderForTestLoop;}
			set {folderForTestLoop = value;}
		}

		public virtual bool DisableLooping
		{

			get {return disableLooping;}
			set {disableLooping = value;}
		}

		public bool RefreshLoopValuesAtLoopStart
		{
			get {return refreshLoopValues;}
			set {refreshLoopValues = value;}
		}

		public override string BranchOnError			
		{
			get {return base.BranchOnError;}
			set{base.BranchOnError = value;}
		}

		public bool LinkRoot
		{
			get { return linkRoot; }
			set { linkRoot = value; }
		}

		public virtual string LinkLocation
		{
			get { return linkLocation; }
			set { linkLocation = value; }
		}

		public override long NodeRID
		{
			get{return base.NodeRID;}
			set
			{
				base.NodeRID = value;
				// A -1 node ID also sets each loop condition's ScenarioID to -1. Any other value
				// leaves the conditions as they are.
				if(value == -1 && Scenarios != null)
				{
					foreach(LoopCondition condition in Scenarios.LoopConditions)
					{
						condition.ScenarioID = -1;
					}
				}
			}
		}
		
		public override string TargetName
		{
			get { return targetName; }
			set { targetName = value; }
		}

		[XmlAttribute("NodeType")]
		public override string NodeType
		{
			get { return FOLDER_PROPERTY;}
			set {base.NodeType = value;}
		}

		public virtual bool IsSetupFolder
		{
			get {return setupFolder;}
			set 
			{
				setupFolder = value;
				// Setting true also sets ToolTest through its setter, which may ask to clear
				// must-run flags. Setting false leaves ToolTest unchanged.
				if(setupFolder)
				{
					ToolTest = true;
				}
			}
		}

		/// <summary>
		/// Builds an element named XmlTagName with the common properties, then the folder fields,
		/// then Statistics. Statistics is computed last so it sees every property element, and the
		/// whole element is attached to parentNode at the end.
		/// </summary>
		public void CompareProperties(string XmlTagName, FolderTestProperties baseProperties, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement parentNode)
		{
			XmlElement updatedTestNode = xmlDoc.CreateElement(XmlTagName);
			updatedTestNode.SetAttribute("NodeType", FOLDER_PROPERTY);

			this.CompareProperties(baseProperties, overrideAttrib, ref xmlDoc, ref updatedTestNode);
			// Set again so the two folder fields land in updatedTestNode whatever the nested calls
			// left in the shared static state.
			CommonFunctions.RootDoc = xmlDoc;
			CommonFunctions.ParentNode = updatedTestNode;
			CommonFunctions.AddElement("IsSetupFolder", this.IsSetupFolder, baseProperties.IsSetupFolder, overrideAttrib);
			CommonFunctions.AddElement("DisableLooping", this.DisableLooping, baseProperties.DisableLooping, overrideAttrib);

			XmlElement statisticsNode = xmlDoc.CreateElement("Statistics");

			Statistics.DetermineStatics(updatedTestNode, ref xmlDoc, ref statisticsNode);
			updatedTestNode.AppendChild(statisticsNode);
			
			parentNode.AppendChild(updatedTestNode);			
		}
	}
}
