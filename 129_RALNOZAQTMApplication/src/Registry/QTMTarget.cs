using System;
using System.Collections;
using System.Windows.Forms;
using RALNOZA.QTMInterface;
using RALNOZA.QTMApplication.Management;
using RALNOZA.QTMTargetHelper;

namespace RALNOZA.QTMApplication.Registry
{
	/// <summary>
	/// This class defines the available test target among various integral test engines. The test target are the base repository of the test containers
	/// which are further loaded to run the specified test. These targets can be configured to reside in a xml profiles
	/// </summary>
	[Serializable]
	public abstract class QTMTarget
	{
		#region Members
		public const string THISPC = "This PC";
		protected string targetName;
		protected Hashtable hashContainers = new Hashtable();
		protected ArrayList arrayContainers = new ArrayList();	
		protected bool expanded = true;
		protected static MessageDelegate messageDelegate;
		#endregion

		#region Constructor
		public QTMTarget()
		{
		}

		public QTMTarget(string name)
		{
			targetName = name;
		}
		#endregion

		#region  Container Management Functions
		public bool AddTestContainer(string containerName, QTMTestTypes containerType)
		{
			//if the test container doesn't exist already 
			if(!hashContainers.Contains(containerName) ) 
			{
				//create a new test container
				QTMTestContainer container = new QTMTestContainer(containerName, containerType, this.Name, TargetType);
                //add to the hash table maintained for the container. This is needed to fasten the addition operation for the container.
				AddContainer(container);
				return true;
			}
			return(false);
		}

		public void AddContainer(QTMTestContainer testContainer)
		{
			// Containers are stored twice, in the hash table keyed by the trimmed original name
			// and in the list that is serialized. Both must change together. Hashtable.Add throws
			// on a duplicate key, so an existing name fails here before the list is touched.
			hashContainers.Add(testContainer.OriginalName.Trim(), testContainer);
			arrayContainers.Add(testContainer);			
		}

		public bool DeleteTestContainer(string containerName)
		{
			if(hashContainers.Contains(containerName))
			{
				QTMTestContainer testContainer = (QTMTestContainer)hashContainers[containerName];
				DeleteContainer(testContainer, containerName);
				return(true);
			}
			return(false);
		}
		protected void DeleteContainer(QTMTestContainer testContainer, string containerName)
		{		
			// The caller passes the hash key separately because it can differ from the container's
			// current Name once paths have been updated.
			hashContainers.Remove(containerName);
			arrayContainers.Remove(testContainer);			
		}
			
		public QTMTestContainer GetContainer(string containerName)
		{	
			try
			{
				if (hashContainers.Contains(containerName))
				{
					return (QTMTestContainer)hashContainers[containerName];
				}
			}
			catch {}
			return null;			
		}

		public bool RenameContainer(string oldFullPath, string newFullPath)
		{
			try
			{
				QTMTestContainer testContainer = GetContainer(oldFullPath);
				if (testContainer != null)
				{
					// The old entry is removed under oldFullPath, the key it was found under.
					DeleteContainer(testContainer, oldFullPath);
					testContainer.Name = newFullPath;
					testContainer.IsDllPathUpdated = false;
					testContainer.UpdatedDllPathName = "";
					// Every test keeps its container name, so the rename has to be copied into
					// each test as well, or the tests would still point at the old path.
					foreach (QTMTest test in testContainer.HashTests.Values)
					{
						test.ContainerName = newFullPath;
					}
					// The container is re-added under newFullPath.
					hashContainers.Add(newFullPath, testContainer);
					arrayContainers.Add(testContainer);
					return(true);
				}
			}
			catch {}
			return false;
		}

        /// <summary>
        /// Update the hash-table in current registry object for new dll path of added dll.
        /// </summary>
        /// <param name="oldPath"></param>
        /// <param name="updatedDllPath"></param>
        /// <param name="testContainer"></param>
        public void UpdateContainerWithNewPath(string oldPath, string updatedDllPath, QTMTestContainer testContainer)
        {
            // Only the hash key is moved. The list entry is the same object and is left as it is.
            // If oldPath is not present, nothing happens.
            if (hashContainers.ContainsKey(oldPath))
            {
                hashContainers.Remove(oldPath);
                hashContainers.Add(updatedDllPath, testContainer);
            }
        }

		#endregion

		#region Properties
		public string Name
		{
			set{targetName = value;}
			get{return targetName;}
		}

		/// <summary>
		/// The hash table is not serialized. After deserialization it has to be rebuilt from
		/// TestContainers by calling CreateHashtable.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute]
		public Hashtable HashContainers
		{
			set{hashContainers = value;}
			get{return hashContainers;}
		}

		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(QTMTestContainer))]		
		public ArrayList TestContainers
		{
			set{arrayContainers = value;}
			get{return arrayContainers;}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute]
		virtual public bool Connected
		{
			set{}
			// The base target always reports itself as connected, and the setter ignores values.
			// Only targets that override this track real state.
			get{return true;}
		}

		public bool Expanded
		{
			get{return expanded;}
			set{expanded = value;}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public static MessageDelegate QTMMessageDelegate
		{
			get{return messageDelegate;}
			set{messageDelegate = value;}
		}
		#endregion

		/// <summary>
		/// This rebuild keys by Name, while AddContainer keys by OriginalName.Trim(). Lookups after
		/// a reload therefore use whichever of the two names applied when the rebuild ran.
		/// </summary>
		public void CreateHashtable()
		{
			hashContainers = new Hashtable();
			foreach (QTMTestContainer testContainer in arrayContainers)
			{
				hashContainers[testContainer.Name] = testContainer;
				testContainer.CreateHashtable();
			}
		}

		#region QTMTarget Methods
		public virtual bool Connect()
		{
			return true;
		}

		public abstract void  RunTest(BaseTest sender, string containerName, ref object objParams, ref object objProperties);
		public virtual bool AddDll(out string[] dllName)
		{
			dllName = null;
			return false;
		}

		public virtual bool AddScript(out string[] scripts)
		{
			scripts = null;
			return false;
		}

        public virtual bool GetContainerNames(QTMTestTypes testType, out string[] containerNames)
		{
			containerNames = null;
			return false;
		}

		public abstract void   GetResultsParamInfo(BaseTest sender, ref object obj);
        public abstract bool LoadContainer(QTMTestContainer testContainer, ref string listOfTests);

		public abstract void   UnloadContainer(QTMTestTypes sender, string name);
		public abstract void   GetAllParamInfo(BaseTest sender, string realName, string containerName, ref object obj);
		public abstract void   StopTest(BaseTest sender);
		public virtual void   CloseKernels(){}

		public abstract void   OnTestMessage(TestMsgType   msgType, string testFullPath, TestResult   result);
		public abstract void   SetGlobalVariable(string Name, string Value);
		public abstract void   SetGlobalVariable(string Name, int Value);
		public abstract void   SetGlobalVariable(string Name, object Value);
		public abstract bool   MenuMessages(string message);
		public abstract QTMTargetType TargetType{get;}
        #endregion
	}
}
