/*
 * Models the top node of a test tree as a FolderTest whose settings live in one RootTestProperties
 * object, reachable through both RootProperties and the overridden Properties. The named
 * constructor fills those settings and gives the node a fresh GUID index. Property-grid edits pass
 * through OnPropChanged, which copies the edited test name back to the node; registration clearing
 * and parent wiring handle every child before the root itself.
 */
using System;
using System.Text;
using System.ComponentModel;
using RALNOZA.UIConverters;
using RALNOZA.TypeConverters;
using System.Windows.Forms;
using Utils;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace RALNOZA.QTMApplication
{
	[Serializable()]
    public class RootTest : FolderTest, ISerializable
	{
		public const string ROOT="Root";

		private RootTestProperties rootProperties = new RootTestProperties();
		
		public RootTest()
		{

		}

		public RootTest(string name)
		{
            rootProperties = new RootTestProperties();
            this.rootProperties.TestName = name;
		    this.rootProperties.StopOnError = StopOnErrorTypes.None;
			
			this.Properties = this.rootProperties;
			this.name = name;
			
			this.Properties.RealName = "ROOT";
			// The GUID string gives each new root a distinct index, and TestIndexCopy holds the
			// same value in the properties.
			this.index = System.Guid.NewGuid().ToString();
            this.Properties.TestIndexCopy = this.index;
		}

        protected RootTest(SerializationInfo info, StreamingContext context)
        {

            name = info.GetString("Name");


        }

        /// <summary>
        /// Only the name is stored, so the protected constructor restores the name and leaves
        /// rootProperties as the default object from the field initializer.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
          info.AddValue("Name", name);
        }

		public RootTestProperties RootProperties
		{
			get {return this.rootProperties;}
			set {this.rootProperties = value;}
		}


        /// <summary>
        /// The setter casts, so assigning anything other than a RootTestProperties throws
        /// InvalidCastException.
        /// </summary>
        [XmlIgnore]
		public override TestProperties Properties{get{return this.rootProperties;}set{this.rootProperties = (RootTestProperties)value;}}

		[Browsable(false)]
        [XmlAttribute("NodeType")]
		public override string NodeType{get{return ROOT;}set{base.NodeType = value;}}

		public override void OnPropChanged(PropertyValueChangedEventArgs e)
		{
			this.rootProperties.OnPropChanged(e);

			// For example, editing TestName to "Smoke" in the grid sets name to "Smoke".
			if(this.rootProperties.TestName != this.name)
				this.name = this.rootProperties.TestName;
		}

		
		public override BaseTest Clone()
		{
			RootTest t = new RootTest();

			// On an exception the message is logged and the partly filled copy is still returned.
			try
			{
				t.Properties = this.Properties.Clone();
				this.Copy(t);
			}
			catch(Exception ex)
			{
				base.SetDebugMessage("Clone Test Root: " + ex.Message);
			}

			return t;
		}


        public override void RemoveRegistrationInformation()
        {
            foreach (BaseTest child in this.TestList)
            {
                child.RemoveRegistrationInformation();
            }

            this.rootProperties.NodeRID = -1;
            this.rootProperties.Server = "";
            this.rootProperties.Database = "";
            this.rootProperties.SiteTreeID = -1;
            this.rootProperties.RegisteredMachine = "";
            this.rootProperties.TreeStringID = "-1";
        }

		public override void CreateParent(FolderTest pTest)
		{
			try
			{
				// Each child is given this root as parent before the base call attaches the root
				// to pTest; errors are traced, not rethrown.
				foreach (BaseTest child in this.TestList)
				{
					child.CreateParent(this);
				}

				base.CreateParent(pTest);
			}
			catch(Exception e)
			{
				TraceMessage.Write(this.ToString(),"CreateParent " + this.Properties.TestName + " " + e.Message, TraceMessageType.Exception );
			}
		}

		public override bool CanTestRun(TestRuntimeAttributes fAttribute)
		{
			// The root reports itself as runnable whatever attributes are passed.
			return true;
		}
	}
}
