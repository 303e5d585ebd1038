/*
 * Keeps the workspace's test targets in two parallel collections: a Hashtable keyed by target name
 * for lookups and an ArrayList that XML serialization reads and writes. The add, append, delete
 * and clear methods update both together. After deserialization only the list is filled, so
 * CreateHastable must run before any name lookup works. A test run resolves a test name to its
 * container by scanning each container's tests, loads that container after finding its DLL, and
 * hands parameters, properties and execution to the owning target. Loaded containers are announced
 * through a static message delegate that is also handed to QTMTarget.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using RALNOZA;
using RALNOZA.QTMInterface;


namespace RALNOZA.QTMApplication.Registry
{
	/// <summary>
	/// QTMRegistry manages a list of targets (QTM Targets)
	/// </summary>
	public class QTMRegistry
	{
		/// <summary>
		/// Key of the default local target. CreateHastable adds it to an empty workspace, and
		/// ClearTargets keeps an existing local target only if it was stored under exactly this
		/// name.
		/// </summary>
		private const string THISPC = "This PC";
		/// <summary>
		/// Static, so it is shared by every registry instance. LoadContainer reports each loaded
		/// DLL through it.
		/// </summary>
		static MessageDelegate			messageDelegate;
		/// <summary>
		/// Name-to-target lookup that must hold the same targets as arrayTargets. CreateHastable
		/// rebuilds it from the list.
		/// </summary>
		Hashtable						hashTargets = new Hashtable();
		/// <summary>
		/// The list that is serialized. Its order is the order in which targets were added.
		/// </summary>
		ArrayList						arrayTargets = new ArrayList();

		public QTMRegistry()
		{
		}

		/// <summary>Whether the registry's root node is expanded in the registry view.</summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool Expanded { get; set; }

		/// <summary>
		/// Add targets to list
		/// </summary>
		/// <param name="targetName">Target name</param>
		/// <param name="tType">Target type</param>
		public QTMTarget Add(string targetName, QTMTargetType tType)
		{
			QTMTarget				newTarget;

			// An existing name returns the stored target whatever tType asks for. For example,
			// Add("This PC", QTMTargetType.Embedded) returns the existing QTMThisPCTarget. A type
			// other than ThisPC or Embedded adds nothing and falls through to null.
			if (hashTargets.Contains(targetName))
			{
				return ((QTMTarget)hashTargets[targetName]);
			}

			if (tType == QTMTargetType.ThisPC)
			{
				newTarget = new QTMThisPCTarget(targetName);
				hashTargets.Add(targetName, newTarget);
				arrayTargets.Add(newTarget);
				return newTarget;
			}

			if (tType == QTMTargetType.Embedded)
			{
				newTarget = new QTMEmbeddedTarget(targetName);
				hashTargets.Add(targetName, newTarget);
				arrayTargets.Add(newTarget);
				return newTarget;
			}

			//should be won't get here!
			return null;
		}
		/// <summary>
		/// Gets and sets the targets
		/// </summary>
		[XmlIgnore] 
		public Hashtable Targets
		{
			// Replacing the table does not touch arrayTargets, so the caller must keep the two
			// consistent.
			get {return hashTargets;}
			set {hashTargets = value;}
		}

		/// <summary>
		/// Gets and sets the target list used for XML serialization.
		/// </summary>
		[XmlElement(typeof(QTMEmbeddedTarget))]
		[XmlElement(typeof(QTMTarget))]
		[XmlElement(typeof(QTMThisPCTarget))]
		public ArrayList Target
		{
			// The XmlElement attributes make the serializer write each entry under its concrete
			// type, so local and embedded targets deserialize back into their own classes.
			get {return arrayTargets;}
			set {arrayTargets = value;}
		}

		[XmlIgnore] 
		public static MessageDelegate QTMMessageDelegate
		{
			get {return messageDelegate;}
			// Also sets QTMTarget's static delegate, so targets and the registry report through
			// the same handler.
			set {messageDelegate = value;QTMTarget.QTMMessageDelegate = value;}
		}

		/// <summary>
		/// Create the hastable while deserializing the QTMRegistry
		/// </summary>
		public void CreateHastable() 
		{
			// Rebuilds the lookup from the deserialized list. Two targets with the same Name make
			// Hashtable.Add throw ArgumentException.
			hashTargets = new Hashtable();
			foreach(QTMTarget target in arrayTargets)
			{
				target.CreateHashtable(); // update global variables into its hashtable
				hashTargets.Add(target.Name, target);
				// Assigns Configuration to itself so that its setter runs on the deserialized
				// value.
				if(target is QTMEmbeddedTarget)
					((QTMEmbeddedTarget)target).Configuration=((QTMEmbeddedTarget)target).Configuration;
			}
			//Thispc is to be default for a new workspace.
			if(arrayTargets.Count == 0)
				Add(THISPC,QTMTargetType.ThisPC);
		}

		/// <summary>
		/// Merges an imported target into this registry. If the name is missing, it creates a
		/// target of the same name and type, copying the configuration for an embedded target. Each
		/// imported container is then added unless a container with the same file name already
		/// exists. Returns true if anything was added; any failure is rethrown with only its
		/// message kept.
		/// </summary>
		public bool AppendTarget(QTMTarget importedTarget) 
		{
			bool	bRet=false;
            try
            {
			if (!hashTargets.ContainsKey(importedTarget.Name)) 
			{
				QTMTarget target = this.Add(importedTarget.Name, importedTarget.TargetType);
				bRet=true;
				if(target.TargetType == QTMTargetType.Embedded)
				{
					((QTMEmbeddedTarget)target).Configuration=((QTMEmbeddedTarget)importedTarget).Configuration;
				}
			}
			foreach (QTMTestContainer container in importedTarget.HashContainers.Values) 
			{
				// Only the last backslash segment is compared. For example, "C:\tests\a.dll" is
				// checked as "a.dll", so an a.dll from another folder counts as already present.
				string[] aName = container.Name.Trim().Split('\\');
				if(!ContainerExists((QTMTarget)hashTargets[container.TargetName],aName[aName.Length-1].ToString() ))
				{
					((QTMTarget)hashTargets[importedTarget.Name]).AddContainer(container);
					bRet=true;
				}
			}
            }
            catch(Exception ex)
            {
                throw new Exception("AppendTarget failed, " + ex.Message);
            }
			return bRet;
		}

		/// <summary>
		/// Builds an embedded target through the constructor that reports through created. Returns
		/// true only if it was created and its name is new. For a duplicate name the out values are
		/// still filled, with targetCreated true, but the registry is left unchanged.
		/// </summary>
		public bool AddTarget(out string targetName, out bool connected, out bool targetCreated)
		{
			targetName = null;
			connected = false;
			targetCreated = false;
			bool	created = false;
			QTMEmbeddedTarget	newEmbeddedTarget = new QTMEmbeddedTarget(out created);

			if (created)
			{
				targetName = newEmbeddedTarget.Name;
				connected = newEmbeddedTarget.Connected;
				targetCreated = true;
				if (hashTargets.Contains(targetName))
				{
					return false;
				}
				else
				{
					hashTargets.Add(targetName, newEmbeddedTarget);
					arrayTargets.Add(newEmbeddedTarget);
					return true;
				}
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// A duplicate name returns false before any QTMEmbeddedTarget is constructed.
        /// </summary>
        public bool AddTarget(string targetName, object targetOptions)
        {
            if (hashTargets.Contains(targetName))
            {
                return false;
            }
            else
            {
                QTMEmbeddedTarget newEmbeddedTarget = new QTMEmbeddedTarget(targetName, targetOptions);
                hashTargets.Add(newEmbeddedTarget.Name, newEmbeddedTarget);
                arrayTargets.Add(newEmbeddedTarget);
                return true;
            }
        }

		/// <summary>
		/// An unknown name still returns true: the indexer yields null, and both Remove calls do
		/// nothing for a missing entry. Only a thrown exception, such as a null key, gives false.
		/// </summary>
		public bool DeleteTarget(string targetName)
		{
			try
			{
				QTMTarget	target;

				target = (QTMTarget)hashTargets[targetName];
				arrayTargets.Remove(target);
				hashTargets.Remove(targetName);
				return true;
			}
			catch
			{
			}
			return false;
		}
		/// <summary>
		/// The three overloads share one pattern: the value goes to each target in table order, and
		/// the first exception ends the loop for the remaining targets.
		/// </summary>
		public void SetGlobalVariable(string Name, string Value)
		{
			try
			{
				foreach(QTMTarget target in hashTargets.Values)
				{
					target.SetGlobalVariable(Name, Value);
				}
			}
			catch
			{
				//Could happen if software is exiting
			}
		}
		public void SetGlobalVariable(string Name, object Value)
		{
			try
			{
				foreach(QTMTarget target in hashTargets.Values)
				{
					target.SetGlobalVariable(Name, Value);
				}
			}
			catch
			{
				//Could happen if software is exiting
			}
		}
		public void SetGlobalVariable(string Name, int Value)
		{
			try
			{
				foreach(QTMTarget target in hashTargets.Values)
				{
					target.SetGlobalVariable(Name, Value);
				}
			}
			catch
			{
				//Could happen if software is exiting
			}
		}

		/// <summary>
		/// Returns null for an unknown name. The test methods below then fail on target.Name and
		/// end in their catch blocks.
		/// </summary>
		public QTMTarget GetTarget(string targetName)
		{
			if(hashTargets.Contains(targetName))
			{
				return (QTMTarget)hashTargets[targetName];
			}
			return null;
		}

		/// <summary>
		/// Forwards the message to the targets in table order. An exception stops delivery to the
		/// rest.
		/// </summary>
		public void OnTestMessage(TestMsgType msgType, string testFullPath, TestResult result)
		{
			try
			{
				foreach(QTMTarget target in hashTargets.Values)
				{
					target.OnTestMessage(msgType, testFullPath, result);
				}
			}
			catch
			{
				//Could happen if software is exiting
			}
		}

		/// <summary>
		/// Same forwarding pattern as OnTestMessage, for a menu key.
		/// </summary>
		public void MenuMessages(string key)
		{
			try
			{
				foreach(QTMTarget target in hashTargets.Values)
				{
					target.MenuMessages(key);
				}
			}
			catch
			{
				//Could happen if software is exiting
			}
		}
		/// <summary>
		/// Checks wheather the container already exists in the container 
		/// </summary>
		/// <param name="target">QTMtargte to Check</param>
		/// <param name="containerName">Name of the Container</param>
		private bool ContainerExists(QTMTarget target, string containerName)
		{
			// Compares only the trimmed last path segment, case-sensitively.
			foreach (QTMTestContainer	container in target.HashContainers.Values)
			{
				string[]	aName = container.Name.Trim().Split('\\');
				if(aName[aName.Length-1] == containerName)
				{
					return true;	
				}
			}
			return false;
		}

		/// <summary>
		/// Clears test contrainers from each target -- Needed for re-deserialization
		/// </summary>
		private void ClearTestContainers()
		{
			// For each target, unloads its loaded containers, ignoring a failure on any one
			// container. It then closes the kernels and replaces both container collections. The
			// replacement happens after the inner loop so the table is not changed while it is
			// being enumerated.
			try
			{
				foreach(QTMTarget target in hashTargets.Values)
				{
					foreach(QTMTestContainer container in target.HashContainers.Values)
					{
						try
						{
							if (container.Loaded)
							{
								target.UnloadContainer(container.ContainerType, container.Name);
							}
						}
						catch
						{
						}
					}
					target.CloseKernels();
					target.HashContainers = new Hashtable();
					target.TestContainers = new ArrayList();
				}
			}
			catch
			{
			}		
		}
		/// <summary>
		/// Clears QTMRegistry targets and add thispc -- clears tests as well.
		/// </summary>
		public void ClearTargets()
		{
			// Containers are cleared while every target is still in the table, so each target's
			// kernels are closed. The existing local target object is reused if present, otherwise
			// a new one is made.
			ClearTestContainers();
			QTMThisPCTarget thisPCTarget = (QTMThisPCTarget)hashTargets[THISPC];
			if (thisPCTarget == null)
				thisPCTarget = new QTMThisPCTarget(THISPC);
			hashTargets = new Hashtable();
			hashTargets.Add(THISPC, thisPCTarget);
			arrayTargets = new ArrayList();
			arrayTargets.Add(thisPCTarget);
		}

		/// <summary>
		/// Loads the container associated with testname. The container to be loaded each time the test is ran, if it is not already loaded.
		/// </summary>
		public bool LoadContainer(string testName, string targetName, bool newContainer)
		{
			// If a container already lists the test, that container is loaded unless it is already
			// loaded. Otherwise every container of the target is loaded in turn, and its tests are
			// rechecked after each load, returning as soon as the name appears.
			QTMTestContainer	oContainer;
			if(GetContainerForTest(testName, targetName, out oContainer))
			{
				if(oContainer.Loaded ==true)
				{
					return true;
				}
				return LoadContainer(oContainer, newContainer);
			}
			else 
			{
				QTMTarget thisPCTarget = (QTMTarget)Targets[targetName];
				foreach(QTMTestContainer testContainer in thisPCTarget.HashContainers.Values)
				{
					LoadContainer(testContainer, newContainer);
					foreach(QTMTest test in testContainer.HashTests.Values)
					{
						if(test.Name.Trim() == testName.Trim())
						{
							return true;
						}
					}
				}
			}
			TraceMessage.Write(this.ToString(), testName + " not found. Load failed.", TraceMessageType.Exception);
			return false;
	
		}

		/// <summary>
		/// Loads the container through its target. The target's test list is prefixed with target
		/// and container names, for example "This PC,C:\t\a.dll," followed by the list. It is then
		/// stored on the container and sent as OnDLLLoaded. A DLL that cannot be found shows an
		/// error dialog, and the method returns false.
		/// </summary>
		public bool LoadContainer(QTMTestContainer testContainer, bool newContainer)
		{
			try
			{
				string testList = testContainer.TestListAsString;
				QTMTarget targetParent = GetTarget(testContainer.TargetName);
				DllLoadedDetails msgDetails = new DllLoadedDetails();
                // When newContainer is true the path check is skipped and msgDetails keeps its
                // default, not-updated values.
                // An embedded target's container is on the device: its target loads it.
                if (newContainer || targetParent is QTMEmbeddedTarget || UpdateDllPath(testContainer, out msgDetails))
                {
                    bool bRet = targetParent.LoadContainer(testContainer, ref testList);
                    if (bRet)
                    {
                        testContainer.Loaded = true;
                        testList = testContainer.TargetName + "," + testContainer.Name + "," + testList;
                        testContainer.CreateTestList(testList);

                        TestMessage testmsg = new TestMessage();
                        testmsg.Message = testList;
                        testmsg.Object = msgDetails;
                        try
                        {
                            /*Used try catch to avoid exceptions when the users saved workspace with the old solution*/
                            testmsg.TestIndex = testContainer.HideTests ? "true" : "false";

                        }
                        catch
                        {
                        }

                        // The DllLoadedDetails go along with the message, so listeners can see
                        // whether the DLL path was changed.
                        messageDelegate(TestMsgType.OnDLLLoaded, testmsg);
                        return true;
                    }
                }
                else
                {
                    string containerFailedMessage = "DLL Path not found!\n\n" + testContainer.Name;
                    if (!QTM.WConfig.UseDllSearch)
                    {
                        containerFailedMessage += "\n\nNote: Enable Dll Path(s) in Workspace Configuration to search\nfor different path(s).";
                    }
                    AppMessageDialog.Show(containerFailedMessage,
                        "QSPR - Message Center",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        DialogResult.OK,
                        MessageDialogType.Error);
                }
			}
			catch (Exception exc)
			{
				TraceMessage.Write(this.ToString(), "LoadContainer failed, " +  testContainer.Name + " "+ exc.Message, TraceMessageType.Exception);
			}
			return false;
		}


		/// <summary>
		/// Updates the dll Path if different from what is stored in test or is testcontainer is in the Dll path search when UseDllSearch is selected.
		/// </summary>
		public bool UpdateDllPath(QTMTestContainer testContainer, out DllLoadedDetails msgDetails)
        {
			// Lookup order: first the configured search paths when UseDllSearch is on, where the
			// first folder holding the file name wins; then the stored full path; then the folder
			// of the executing assembly. For example, OriginalName "D:\old\a.dll" found in search
			// path "E:\bin" becomes "E:\bin\a.dll", and msgDetails records both paths.
			FileInfo fInfo = new FileInfo(testContainer.OriginalName);
            string dllName = fInfo.Name;
			msgDetails = new DllLoadedDetails();
			if (QTM.WConfig.UseDllSearch)
			{
              var path = new List<string>(QTM.WConfig.DLLPaths);
              foreach (string s in path)
              {
					if (File.Exists(Path.Combine(s, dllName)))
					{
						// A match equal to OriginalName, ignoring case, is accepted without
						// recording a path change.
						if (string.Compare(testContainer.OriginalName, Path.Combine(s, dllName), true) != 0)
						{
							msgDetails =  ProcessDllPathChanges(testContainer, fInfo, dllName, s);
						}
						return true;//contrainer placed in one of the DllSearchPath
					}
				}
			}

			if (File.Exists(fInfo.FullName)) return true;

			//fullpath name not in the specified path. try current execution path.
			string currPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); 
			// The inequality test only matters if the stored path is missing; a file that exists
			// at the stored path has already returned true.
			if (File.Exists(Path.Combine(currPath, dllName)) && string.Compare(testContainer.OriginalName, Path.Combine(currPath, dllName), true) != 0)
			{
				msgDetails = ProcessDllPathChanges(testContainer, fInfo, dllName, currPath);
				return true;
			}
			
			return false;

		}

		/// <summary>
		/// Marks the container as relocated and asks its target to update the container under the
		/// new path. Returns the old and new paths for the load message.
		/// </summary>
		private DllLoadedDetails ProcessDllPathChanges(QTMTestContainer testContainer, FileInfo fInfo, string dllName, string path)
		{
			DllLoadedDetails msgDetails = new DllLoadedDetails();
			testContainer.IsDllPathUpdated = true;
			testContainer.UpdatedDllPathName = Path.Combine(path, dllName);
			QTMTarget target = GetTarget(testContainer.TargetName);
			target.UpdateContainerWithNewPath(testContainer.OriginalName, testContainer.UpdatedDllPathName, testContainer);
			msgDetails.DllPathUpdated = true;
			msgDetails.newPath = Path.Combine(path, dllName);
			msgDetails.oldPath = fInfo.FullName;
			return msgDetails;
		}
		/// <summary>
		/// Returns the first container whose test matches after trimming. Hashtable order is
		/// unspecified, so if two containers hold the same test name, either may be picked. An
		/// unknown target name is logged and gives false.
		/// </summary>
		public bool GetContainerForTest(string testName, string targetName, out QTMTestContainer tContainer)
        {
			tContainer = null;
			bool containerFound = false;
			try
			{
				QTMTarget target = (QTMTarget)Targets[targetName];
				foreach(QTMTestContainer	container in target.HashContainers.Values)
				{
					foreach(QTMTest test in container.HashTests.Values)
					{
						if(test.Name.Trim() == testName.Trim())
						{
							tContainer = container;
							containerFound = true;
							break;
						}
					}
					if(containerFound)
						break;
				}
				if(containerFound)
					return true;
			}
			catch(Exception exc)
			{
				TraceMessage.Write(this.ToString(), "GetContainerForTest for " + testName + " failed, " + exc.Message, 
					TraceMessageType.Exception);
			}
			return false;
		}


		/// <summary>
		/// The first call after a container load asks the target for the full parameter info,
		/// seeded with any stored parameters. It caches the result on the test and clears the flag;
		/// later calls reuse the cache. Any failure returns an empty collection.
		/// </summary>
		public ParameterCollection GetParameters(BaseTest sender)
        {
			try
			{
				QTMTarget target = GetTarget(sender.Properties.TargetName);
				QTMTestContainer testContainer = new QTMTestContainer();
				QTM.theRegistry.GetContainerForTest(sender.Properties.RealName, target.Name, out testContainer);
				QTMTest test = testContainer.GetTest(sender.Properties.RealName);
				if(test.ContainerLoadedFirstTime)
				{
					object objParams = null;
					if(test.Parameters != null)
						objParams = test.Parameters.GetParameterObjectInputFormat();

					target.GetAllParamInfo(sender, sender.Properties.RealName, testContainer.Name, ref objParams);
					ParameterCollection parameters = new ParameterCollection(objParams);
					test.Parameters = parameters;
					test.ContainerLoadedFirstTime = false;
					return parameters.SelectedParameters();
				}
				else
				{
					return test.Parameters.SelectedParameters();
				}

			}
			catch(Exception exc)
			{
				TraceMessage.Write(this.ToString(), exc.Message +" GetParameters failed, " + exc.Source, TraceMessageType.Exception);
			}
			return new ParameterCollection();
		}


		/// <summary>
		/// If the lookup fails, the sender's own properties are returned unchanged.
		/// </summary>
		public TestProperties GetTestProperties(BaseTest sender)
        {
			try
			{
				QTMTarget target = GetTarget(sender.Properties.TargetName);
				QTMTestContainer testContainer = new QTMTestContainer();
				QTM.theRegistry.GetContainerForTest(sender.Properties.RealName, target.Name, out testContainer);
				QTMTest test = testContainer.GetTest(sender.Properties.RealName);

				return testContainer.GetTestProperties(test.Name);
			}
			catch(Exception exc)
			{
				TraceMessage.Write(this.ToString(), "GetTestProperties failed," + exc.Message, TraceMessageType.Exception);
			}
			return sender.Properties;
		}

		/// <summary>
		/// Sets the four stop and abort flags on this target only to "False", the text of
		/// false.ToString(), before the run. Exceptions are rethrown as a plain Exception with only
		/// the message, so the original type and stack trace are lost.
		/// </summary>
		public void RunTest(BaseTest sender, ref object objParams, ref object objProperties)
        {
			try
			{
				QTMTarget target = GetTarget(sender.Properties.TargetName);
				QTMTestContainer	testContainer;
				GetContainerForTest(sender.Properties.RealName, target.Name, out testContainer);
				target.SetGlobalVariable("QSPR_ABORT", false.ToString());
				target.SetGlobalVariable("QSPR_STOP", false.ToString());
				target.SetGlobalVariable("QTM_STOP", false.ToString());
                target.SetGlobalVariable("QTM_ABORT", false.ToString());
                
				target.RunTest(sender, testContainer.Name, ref objParams, ref objProperties);
			}
			catch(Exception exc)
			{
				throw new Exception(exc.Message);
			}
		}
		
		/// <summary>
		/// Returns the relocated DLL path if one was recorded, otherwise the container name. It
		/// returns an empty string on any failure.
		/// </summary>
		public string GetTestModulePath(BaseTest sender)
        {
			string strPath="";
			try
			{
				QTMTarget target = GetTarget(sender.Properties.TargetName);
				QTMTestContainer testContainer = new QTMTestContainer();
				QTM.theRegistry.GetContainerForTest(sender.Properties.RealName, target.Name, out testContainer);

				if(testContainer != null)
				{
					strPath = testContainer.IsDllPathUpdated ? testContainer.UpdatedDllPathName : testContainer.Name;
				}
			}
			catch {}
			return strPath;
		}

		/// <summary>
		/// Walks each target's TestContainers list rather than HashContainers.
		/// </summary>
		internal void UpdateDLLVersions()
        {
			foreach(QTMTarget target in this.Targets.Values)
			{
				foreach(QTMTestContainer container in target.TestContainers)
				{
					container.UpdateDllVersion();
				}
			}
		}
	}
}
