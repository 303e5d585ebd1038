using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LabVIEW;
using System.IO;
using System.Collections;
using System.Xml;

#region LabViewKernel
namespace RALNOZA.QTMLabViewKernel
{
	/// <summary>
	/// Raised when a VI run has finished.
	/// </summary>
	public delegate void VIDoneEventHandler(string VIFullPath,int TestResult,object objParams);

	public partial class LabViewKernel
	{
		#region Members
		public event VIDoneEventHandler OnVIDone = null;
		public const int iFailed    = 0;
		public const int iPassed = 1;
		public const int iException = 2;
		private LabVIEW.Application lv = null;
		private string EXPORTSTRING_FILE_NAME       =  @"c:\Talvavan\QSPR\Temp\ExportString.xml";
		private string EXPORTSTRING_LOG_FILE_NAME   =  @"c:\Talvavan\QSPR\Temp\str.log";
		private string EXPORTSTRING_FIXED_FILE_NAME =  @"c:\Talvavan\QSPR\Temp\ExportString_FIXED.xml";
		private string NAME_END_TAG = "\"";
		private ArrayList ParamArray = null;
		private string INPUT_PARAM_TAG = "Input";
		private string OUTPUT_PARAM_TAG = "Output";
		private string CLUSTER_SEP = ".";
		private object[,] LastTestParamResults = null;

		struct ParamData{
			public string Name;
			public string type;
			public string IOType;
			public string desc;
			public int NumElts;
			public string UL;
			public string LL;
			public string UOM;
			public int DisplayHint;
			public string Constraint;
		}  

		struct VIData
		{
			public string VIName;
			public LabVIEW.VirtualInstrument viRef;
			public object Parameters;		
			public object Properties;		
		}

		#endregion
		
		#region Constructor and Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public LabViewKernel()
		{}

		#endregion

		#region Public Methods

		/// <summary>
		/// Closes the kernel
		/// </summary>
		public bool CloseKernel()
		{
			if(lv!=null){
				lv = null;}
			return true;
		}

		/// <summary>
		/// ReConnects the kernel
		/// </summary>
		public bool ReconnectKernel()
		{
			// Quit is attempted on any existing instance before a fresh application object
			// replaces it; a failure to quit is ignored so the reconnect always goes ahead.
			if(lv!=null){
				try{
					lv.Quit();
				}catch{}
			}
			lv = new LabVIEW.Application();
			return true;
		}

		/// <summary>
		/// Loads the test, TestDLL is the file name
		/// </summary>
		public bool LoadTestDLL(string TestDLL,ref string ListOfTests)
		{
			//TestDLL is the File Name in this case
			FileInfo dllinfo = new FileInfo(TestDLL);
			// The extension is removed where it first occurs in the name, so "Test.vi" gives
			// "Test," with a trailing comma as the list separator; a name that contains the
			// extension text earlier loses that earlier occurrence instead.
			ListOfTests = dllinfo.Name.Remove(dllinfo.Name.IndexOf(dllinfo.Extension),dllinfo.Extension.Length) + ",";
			return true;
		}

		/// <summary>
		/// Unloads the VI
		/// </summary>
		public bool UnloadTestDLL(string VIFullName)
		{
			try 
			{
				if(lv == null){lv = new LabVIEW.Application();}
				LabVIEW.VirtualInstrument vi = GetVIReference(VIFullName, true);
				vi.CloseFrontPanel();
				vi.Abort();
			}
			catch(Exception e)
			{
				return false; 
			}
			return true;
		}

		/// <summary>
		/// Gets the VI reference and runs it in a thread
		/// </summary>
		public bool RunTest(string VIFullName, ref object parameters, ref object properties)
		{
			try
			{
				LabVIEW.VirtualInstrument viRef = GetVIReference(VIFullName, true);

				VIData thisVIData;
				thisVIData.VIName = VIFullName;
				thisVIData.viRef = viRef;
				thisVIData.Parameters = parameters;
				thisVIData.Properties = properties;
				//Run this in a thread
				System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(RunVITest),
					thisVIData);
				return true;
			}
			catch(Exception e)
			{
				return false;
			} 
		}

		/// <summary>
		/// Runs on a thread-pool thread. Each row of parameters holds name, value, LL, UL, NumElts,
		/// IOType, UOM and desc in columns 0 to 7. Rows sharing a cluster prefix must be adjacent,
		/// because a cluster's values are grouped only while the prefix stays the same.
		/// </summary>
		public void RunVITest(object stateInfo){
			if(stateInfo != null){
				VIData vidata = (VIData)stateInfo;
				string ViewName = "";
				try{
				object[,] parameters = (object[,])vidata.Parameters;
				int numParam = parameters.GetLength(0);
				string[] allParamNames = new string[numParam];
				ArrayList paramVector = new ArrayList();
				ArrayList inputParam = new ArrayList();
				ArrayList nextContent = new ArrayList();
				string fullClusterName = "";
				string thisFullClusterName = "";

				//Build the data to pass to the kernel
				for(int i=0;i<parameters.GetLength(0);i++){
					allParamNames[i] = parameters[i,0].ToString();
					thisFullClusterName = GetClusterName(allParamNames[i]);
					if(thisFullClusterName.Length > 0){
						// A change of prefix closes the open cluster. Example: rows "A.x", "A.y",
						// "B" give one ParamData "A" whose value is {x, y}, then a ParamData "B"
						// holding a single value.
						if( (fullClusterName == "") || ( fullClusterName != thisFullClusterName )){
							//Collect contents of current filled cluster
							if(fullClusterName.Length > 0){
								object[] tempArray = new object[nextContent.Count];
								for(int nextItem = 0;nextItem < nextContent.Count; nextItem++){
									tempArray[nextItem] = nextContent[nextItem]; 
								}
								inputParam.Add(tempArray);
								nextContent.Clear();
							}

							//Create new cluster structure
							fullClusterName = thisFullClusterName;
							ParamData paramStruct = new ParamData();
							paramStruct.Name = thisFullClusterName;
							// A cluster's limits, element count, IO type, unit and description
							// come only from its first row.
							paramStruct.LL = (string)parameters[i,2];
							paramStruct.UL = (string)parameters[i,3];
							paramStruct.NumElts = (int)parameters[i,4];
							paramStruct.IOType = (string)parameters[i,5];
							paramStruct.UOM = (string)parameters[i,6];
							paramStruct.desc = (string)parameters[i,7];
							paramVector.Add(paramStruct);

							//Add current value to new cluster content
							nextContent.Add(parameters[i,1].ToString());
						}else if( fullClusterName == thisFullClusterName ){
							//Add current value to same cluster content
							nextContent.Add(parameters[i,1].ToString());
						}

					}else { 
						//No cluster name exists
						if(fullClusterName.Length > 0){
							//Collect contents of current filled cluster
							object[] tempArray = new object[nextContent.Count];
							for(int nextItem = 0;nextItem < nextContent.Count; nextItem++){
								tempArray[nextItem] = nextContent[nextItem]; 
							}
							inputParam.Add(tempArray);
							nextContent.Clear();
						}

						fullClusterName = "";

						//Not a cluster so collect info for singleton type
						ParamData paramStruct = new ParamData();
						paramStruct.Name = allParamNames[i];
						paramStruct.LL = (string)parameters[i,2];
						paramStruct.UL = (string)parameters[i,3];
						paramStruct.NumElts = (int)parameters[i,4];
						paramStruct.IOType = (string)parameters[i,5];
						paramStruct.UOM = (string)parameters[i,6];
						paramStruct.desc = (string)parameters[i,7];
						paramVector.Add(paramStruct);
						inputParam.Add( parameters[i,1].ToString());
					} //end outer if
				} //end loop i
				// The last cluster has no following row to close it, so it is flushed here after
				// the loop.
				if(fullClusterName.Length > 0){
					//Collect contents of current filled cluster
					object[] tempArray = new object[nextContent.Count];
					for(int nextItem = 0;nextItem < nextContent.Count; nextItem++){
						tempArray[nextItem] = nextContent[nextItem]; 
					}
					inputParam.Add(tempArray);
					nextContent.Clear();
				}
				fullClusterName = "";

				//Produce proper data for VI
				string[] itemNames = new string[paramVector.Count];
				object[] itemTypes = new object[paramVector.Count];
				for(int i=0; i < paramVector.Count; i++){
					ParamData ftst = (ParamData)paramVector[i];
					itemNames[i] = ftst.Name;
					try{
						if(inputParam[i].GetType().ToString() == "System.Object[]"){
							Object[] clusterValues = new Object[((Object[])inputParam[i]).Length];
							for(int j = 0; j < ((Object[])inputParam[i]).Length; j++){
								Object tstObj = ((Object[])inputParam[i])[j];
								// A value containing a comma is split into an array even when
								// NumElts is 1. For example "1,2,3" becomes {"1","2","3"}, while
								// "5" is passed on as a plain string.
								if(ftst.NumElts > 1 || ((string)tstObj).Split(',').Length >= 2)
								{
									string[] valueSplit = ((string)tstObj).Split(',');
									Object[] splitObj = new Object[valueSplit.Length];
									for(int d = 0; d < valueSplit.Length;d++){
										splitObj[d] = valueSplit[d];
									}
									clusterValues[j] = splitObj;
								}else{
									clusterValues[j] = tstObj;
								}
							} //end loop j
							itemTypes[i] = clusterValues;
						}else{ //no cluster
							if(ftst.NumElts > 1 || ((string)inputParam[i]).Split(',').Length >= 2)
							{
								string[] valueSplit = ((string)inputParam[i]).Split(',');
								Object[] splitObj = new Object[valueSplit.Length];
								for(int d = 0; d < valueSplit.Length;d++){
									splitObj[d] = valueSplit[d];
								}
								itemTypes[i] = splitObj;
							}else{
								itemTypes[i] = inputParam[i];
							}
						} //end outer if
					}catch{
						// When a value is not a string the cast throws, and the value is passed
						// through unchanged.
						itemTypes[i] = inputParam[i];
					} //end try
				}// end outer for

				object vnames = itemNames;
				object vtypes = itemTypes;

				//Get properties
				object[] thisVIpropertyData = (object[])vidata.Properties;
				// Property slot 0 is the name reported in OnVIDone, slot 2 turns on closing the
				// front panel after the call, and slot 3 turns on showing it during the call. All
				// three casts throw if a slot holds the wrong type.
				ViewName = (string)thisVIpropertyData[0];
				if((bool)thisVIpropertyData[3]){
					vidata.viRef.ShowFPOnCall = true;
				}else{
					vidata.viRef.ShowFPOnCall = false;
					try{
						vidata.viRef.CloseFrontPanel();}
					catch{}
				}
				vidata.viRef.CloseFPAfterCall = false;
				if((bool)thisVIpropertyData[2]){vidata.viRef.CloseFPAfterCall = true;} 

				//Call the VI
				try
				{
					// Call is made by reference, so vnames and vtypes hold the VI's output values
					// once it returns.
					vidata.viRef.Call(ref vnames,ref vtypes);
					//Save output parameters
					bool success = SaveParamOutput(allParamNames, vnames, vtypes, parameters, out LastTestParamResults);					
					// SaveParamOutput only ever returns true, so a call that finishes without
					// throwing is always reported as passed.
					int VI_Result = success?iPassed:iFailed;
					if(OnVIDone != null)
						OnVIDone(ViewName,VI_Result,LastTestParamResults);
				}
				catch(Exception e)
				{
					if(OnVIDone != null)
						OnVIDone(ViewName,iException,e);
				} 
				}catch(Exception e){
					if(OnVIDone != null)
						OnVIDone(ViewName,iException,e);
				}
			}

		}

		/// <summary>
		/// Loads the VI
		/// </summary>
		public bool LoadVI(string VIFullPath)
		{
			GetVIReference(VIFullPath, true);
			return false;
		}

		/// <summary>
		/// Gets a VI reference.
		/// </summary>
		/// <param name="VIFullPath">Full path of the VI</param>
		/// <param name="resvForCall">Reserve the VI for calling</param>
		private VirtualInstrument GetVIReference(string VIFullPath, bool resvForCall)
		{
			VirtualInstrument viRef = null;

			if (lv==null) lv = new LabVIEW.Application();
			try 
			{
				// The empty string and 0 are passed as the password and options arguments;
				// resvForCall reserves the VI so that it can later be run through Call.
				viRef = (VirtualInstrument)lv.GetVIReference(VIFullPath,"", resvForCall, 0);

			}
				//Error happens if a Labview IDE is open with selected vi. Reconnect and re-try one more time
			catch (System.Runtime.InteropServices.COMException) 
			{
				// A COM failure is retried once on a new application object; a second failure
				// propagates to the caller.
				lv = new LabVIEW.Application();
				viRef = (VirtualInstrument)lv.GetVIReference(VIFullPath,"", resvForCall, 0);
			}

			return viRef;
		}

        /// <summary>
		/// Gets the parameter information of the last test run. The return parameter consits of an object[12,x], where
		/// 0 = Parameter Name
		/// 1 = Parameter data-type
		/// 2 = Number of elements (if an array)
		/// 3 = Not used
		/// 4 = Parameter IOType (Input/Output)
		/// 5 = Not Used
		/// 6 = Not Used
		/// 7 = Unit of Measure (if available)
		/// 8 = Result cluster or array. Contains same as and object[,], where
		///     aResult[0,x] = Parameter Name
		///     aResult[1,x] = Parameter Value (Value in the case of array, the actual value of the array
		///                                 is stored in the Value parameter discussed above)
		/// 9 = Value of any constraints on the parameter (not currently used)
		/// 10 = Hint value for display (2-bit coded value)
		/// 11 = Boolean indicating whether static or dynamic constraints (not currently used)
		/// </summary>
		public bool GetResultsParamInfo(ref object objResult)
		{
			objResult = LastTestParamResults;
			return true;

		}

		/// <summary>
		/// Save the output of the vi run to a cluster structure. The first 8 fields are required. Other fields can contain anything.
		/// </summary>
		public bool SaveParamOutput(object paramAllNames, object paramName, object paramValue, object[,] refParams, out object[,] ObjOutput)
		{
			// There is one output column per input row; a cluster is expanded back into one column
			// for each of its members.
			ObjOutput = new object[12,refParams.GetLength(0)];
			object[] innerNames = (object[])paramName;
			object[] innerValues = (object[])paramValue;
			string[] allNames = (string[])paramAllNames;

			int filledArrayPos = 0;
			for(int i=0;i<innerValues.GetLength(0);i++){
				string typeName = innerValues[i].GetType().ToString();
				if(typeName.IndexOf("System.Object[]") >= 0){
					//if cluster/array get next level of items
					Object[] rstCluster = (Object[])innerValues[i];
					int elementCount = rstCluster.GetLength(0);
					int topLevel = filledArrayPos+elementCount;
					int nameIndex = 0;
					// When the first element is itself an array, the cluster is handled column by
					// column: entry k of every nested array is joined into a single
					// comma-separated value.
					if(rstCluster[0].GetType().ToString().IndexOf("System.Object[]") >= 0){//handle top level array structure
						int clusterIndex = GetLengthOfLastCluster(rstCluster);
						for(int clustCounter=0;clustCounter<clusterIndex;clustCounter++){
							PopulateOutputObject(refParams,ref ObjOutput,filledArrayPos++,GetAllClusterInfo(rstCluster,clustCounter));
						}
						continue;
					}
					// A flat cluster takes one output column per element, filled in order starting
					// at filledArrayPos.
					while(filledArrayPos < topLevel)
					{
						PopulateOutputObject(refParams,ref ObjOutput,filledArrayPos,rstCluster[nameIndex++]);
						filledArrayPos++;
					}
				}else{
					//Singleton Input
					PopulateOutputObject(refParams,ref ObjOutput,filledArrayPos++,innerValues[i]);
				}
			}
			return true;
		}
		/// <summary>
		/// Only the first element is examined at each level, so the result is the length of the
		/// innermost array reached by following first elements. An empty array gives -1.
		/// </summary>
		private int GetLengthOfLastCluster( object[] cluster ){
			foreach(object val in cluster){
				if(val.GetType().ToString().IndexOf("System.Object[]") >= 0){
					return GetLengthOfLastCluster( (object[])val );
				}
				return cluster.Length;
			}
			return -1;
		}
		private object GetAllClusterInfo( object[] cluster, int infoIndex ){
			object retObj = null;
			foreach(object val in cluster){
				if(val.GetType().ToString().IndexOf("System.Object[]") >= 0){
					// Adding a string to a null object concatenates, and null counts as empty, so
					// each nested result is appended in turn.
					retObj += GetAllClusterInfo((object[])val, infoIndex).ToString();
				}else if(infoIndex <= cluster.Length - 1){
					return cluster[infoIndex].ToString() + ",";
				}else{
					return new object();
				}
			}
			// The trailing comma added by the leaf branch is removed here. Example: nested arrays
			// {1,2} and {3,4} with index 1 give "2,4".
			return retObj.ToString().TrimEnd(',');
		}
		/// <summary>
		/// Creates a parameter list from the PramArray list using the output structure described
		/// in comments for GetResultsParamInfo()
		/// </summary>
		private bool CreateParamCollection(ArrayList paramsList,out object[,] ObjOutput){
			ObjOutput = new object[12,paramsList.Count];
			int colcnt=0;
			foreach( ParamData aParam in paramsList ){
				try{
					ObjOutput[0,colcnt]=aParam.Name;
					if(aParam.type=="Numeric")
						ObjOutput[1,colcnt]="Double";
					else
						ObjOutput[1,colcnt]=aParam.type;
					ObjOutput[2,colcnt]=aParam.NumElts;
					// -9999 and the fixed "unit" string are written into every column whatever the
					// parameter is.
					ObjOutput[3,colcnt]=-9999;
					ObjOutput[4,colcnt]=aParam.IOType;
					ObjOutput[5,colcnt]="";
					ObjOutput[6,colcnt]="";
					ObjOutput[7,colcnt]="unit";
					ObjOutput[8,colcnt]=aParam.desc;
					ObjOutput[9,colcnt]=aParam.Constraint;
					ObjOutput[10,colcnt]=(int)aParam.DisplayHint;
					ObjOutput[11,colcnt]=false;
				}catch (Exception err){Console.WriteLine(err.Message);}
				colcnt++;
			}
			return true;
		}

		/// <summary>
		/// Gets the parameter information of the VI with full path VIFullPath. For the parameter ObjParams(see below),
		/// The parameter information consits of an object[12,x], where
		/// 0 = Parameter Name
		/// 1 = Parameter data-type
		/// 2 = Number of elements (if an array)
		/// 3 = Not used
		/// 4 = Parameter IOType (Input/Output)
		/// 5 = Not Used
		/// 6 = Not Used
		/// 7 = Unit of Measure (if available)
		/// 8 = Parameter description    
		/// 9 = Constraint values
		/// 10 = Hint value for display
		/// 11 = Not used
		/// </summary>
		public bool GetAllParamInfo(string VIFullPath,ref object obj)
		{
			try
			{
				VirtualInstrument viRef = GetVIReference(VIFullPath, false);
				viRef.EditMode = false;
				// The old export is deleted first so that a stale file cannot be parsed if the
				// export fails.
				File.Delete(EXPORTSTRING_FILE_NAME);
				viRef.ExportVIStrings(EXPORTSTRING_FILE_NAME,false,EXPORTSTRING_LOG_FILE_NAME,false,false);

				//Clean up VI export file
				if(!CleanXmlFile(EXPORTSTRING_FILE_NAME,EXPORTSTRING_FIXED_FILE_NAME))
					return false;

				//Parse XML file
				ParamArray = new ArrayList();
				GetParamFromXmlFile(EXPORTSTRING_FIXED_FILE_NAME,ref ParamArray);
				object[,] ObjOutput;
				CreateParamCollection(ParamArray,out ObjOutput);
				obj = ObjOutput;
			}
			catch(Exception e)
			{
				return false; 
			}
			return true;
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Cleans the XML file generated by LV ExportVIStrings()
		/// </summary>
		private bool CleanXmlFile(string InputXmlfile, string CleanedXmlFile)
		{
			try
			{
				StreamReader sr;  

				//Setup file and info
				sr = File.OpenText(InputXmlfile);

				//Loop through file and clean 
				string line;
				string newLine;
				int start;
				int end;

				StreamWriter sw = new StreamWriter(CleanedXmlFile,false);
				//Add a single top level root
				sw.WriteLine("<VI>");

				//Add the header line to our new file
				sr.ReadLine();

				while ((line = sr.ReadLine()) != null)
				{
					//Remove garbage lines
					if(!line.StartsWith("<TITLE>"))
					{	 				
						//Clean out new lines
						newLine=Regex.Replace(line,"<LF>","");

						//Clean out non string stuff
						newLine=Regex.Replace(newLine,"<SAME_AS_LABEL>","");
						newLine=Regex.Replace(newLine,"<NON_STRING>","");

						//Add needed quotes
						if(line.IndexOf("ARRAY nElems")>=0)
							newLine=Regex.Replace(newLine,@"\d{1,}","\"$&\"");

						//Remove further unwanted stuff
						newLine=Regex.Replace(newLine,"ID=\\d{1,}","");
						newLine=Regex.Replace(newLine,"order=\\d{1,}","");

						//Replace bold with space
						newLine=Regex.Replace(newLine,"<<B>>"," ");
						newLine=Regex.Replace(newLine,"<</B>>"," ");

						//Replace <SEP> with space
						newLine=Regex.Replace(newLine,"<SEP>"," ");

						//Remove <FONT stuff
						start=newLine.IndexOf("<FONT");
						while(start>=0)
						{
							end=newLine.IndexOf(">",start);
							// Everything from "<FONT" up to, but not including, the next ">" is
							// removed. The loop relies on a ">" following every "<FONT".
							newLine = newLine.Remove(start,end-start);
							start=newLine.IndexOf("<FONT");
						}

						//write out the new cleaned string 
						sw.WriteLine(newLine);
					}
				}

				sw.Close();
				sr.Close();
			}
			catch(Exception e)
			{
				return false; 
			}

			return true;
		}

		/// <summary>
		/// Gets parameter information from cleaned up XML file created with CleanXmlFile()
		/// </summary>
		private void GetParamFromXmlFile(string XMLFileName,ref ArrayList paramList)
		{
			try {
			XmlDocument xmlDoc=new XmlDocument();
			// Setting the resolver to null stops the document from loading external entities or
			// DTDs.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(XMLFileName);

			paramList.Clear();
	
			foreach(XmlNode godNode in xmlDoc){
				ListChild("","",false,godNode,ref paramList);
			}
			} catch{
				// A load failure of any kind reaches this message, and paramList is left without
				// entries.
				MessageBox.Show("                     Non XML characters found on VI.\n" +
					"Please remove non XML characters from the VI like &,$,% etc.",
					"QTM - LabVIEW Kernel",MessageBoxButtons.OK,MessageBoxIcon.Error);

			}

		}

		private string GetNameAttrib(XmlAttribute attrib,string ParentName,bool TypeDef){
			string ParamName = "";
			if(attrib.Name.ToUpper() == "NAME"){
				if(ParentName != ""){
					ParamName = ParentName + ".";
				}
				// Under a type definition, or when the name is empty, the "." just added is
				// dropped. With an empty parent this Remove throws on an empty string.
				if(TypeDef || attrib.Value.Length < 1){
					ParamName = ParamName.Remove(ParamName.Length-1);
				}
				ParamName += attrib.Value;
			}
			return ParamName;
		}

		private void ListChildAttributes(string ParentName,string InputType,bool IsArray,XmlNode node1,
			ref ArrayList paramList){
			ListChildAttributes(ParentName,InputType,IsArray,node1,ref paramList,false);
		}
		private void ListChildAttributes(string ParentName,string InputType,bool IsArray,XmlNode node1,
			ref ArrayList paramList,bool TypeDef){
			try{
				//Loop through control tags
				foreach(XmlNode node in node1.ChildNodes){
					// The parsed XML keeps the upper-case tag names, so comparisons are made
					// against "CONTROL" and "CONTENT".
					if(node.Name == "Control".ToUpper()){
						//Check attributes of control tag
						XmlAttributeCollection attribColl = node.Attributes;
						string dataType = "";
						string ParamName = "";
						foreach(XmlAttribute attrib in attribColl){
							if(attrib.Name.ToUpper() == "TYPE"){
								dataType = attrib.Value;
							}

							// Every attribute overwrites ParamName, and any attribute other than
							// NAME yields "", so the name survives only when NAME is the last
							// attribute.
							ParamName = GetNameAttrib(attrib,ParentName,TypeDef);
						}

						if(dataType.ToUpper() == "CLUSTER" ){
							string thisHelpPath = "";
							try{thisHelpPath = node["TIP"].InnerText;	}catch{}

							// A cluster is walked only when its tip starts with Input or Output.
							// That tip is then passed down as the IO type for all of its members.
							if(thisHelpPath != "" &&  (thisHelpPath.ToUpper().StartsWith(OUTPUT_PARAM_TAG.ToUpper()) ||
								thisHelpPath.ToUpper().StartsWith(INPUT_PARAM_TAG.ToUpper())))
							{
								ListChild(ParamName,thisHelpPath,IsArray,node,ref paramList);
							}

						} else if(dataType.ToUpper() == "ARRAY" ){
							ListChild(ParamName,InputType,true,node,ref paramList);
						} else if(dataType.ToUpper() == "TYPE DEFINITION" ){
							// Wasn't always showing TypeDef with proper cluster names
							// so I changed the code to show exactly what was in the parts node
							ListChildAttributes(ParamName,"",IsArray,(XmlNode)node["PARTS"]["PART"],ref paramList,true);
						} else if(dataType.ToUpper() == "NUMERIC" || dataType.ToUpper() == "STRING" || 
							dataType.ToUpper() == "RING" || dataType.ToUpper() == "BOOLEAN" || 
							dataType.ToUpper() == "VISA RESOURCE NAME" || dataType.ToUpper() == "DAQ CHANNEL NAME" ||
							dataType.ToUpper() == "PATH" || dataType.ToUpper() == "COMBO BOX"){

							ParamData ParamStruct = new ParamData();
							string helppath = "";

							ParamStruct.Name = ParamName;
							ParamStruct.DisplayHint = 0;
							if(dataType.ToUpper() == "PATH")
								ParamStruct.DisplayHint = 1;
							if(dataType.ToUpper() == "VISA RESOURCE NAME" ||
								dataType.ToUpper() == "DAQ CHANNEL NAME" ||
								dataType.ToUpper() == "PATH"
								)
								dataType = "STRING";
							ParamStruct.type = dataType;
							ParamStruct.NumElts = 1;
							ParamStruct.Constraint = "";

							if(IsArray){
								string nodeToSearch = node.ParentNode.ParentNode.InnerXml;
								string num;
								if(GetTagValue(nodeToSearch,"nElems=\"",NAME_END_TAG,out num))
								{
									// nElems is taken from the grandparent's XML, which holds the
									// ARRAY element; Parse throws if the quoted value is not
									// numeric.
									ParamStruct.NumElts = Int32.Parse(num);
								}
							}

							// ChildNodes[0] throws on a control that has no children, and the
							// surrounding catch then drops every control still left in this
							// content node.
							if(node.ChildNodes[0].Name.ToUpper() == "DESC")
							{
								ParamStruct.desc = node.ChildNodes[0].InnerText;	
							}

							if(InputType == "")
								try{
									helppath = node["TIP"].InnerText;	
								}catch{}
							else
								helppath = InputType;

							if(dataType.ToUpper() == "RING" || dataType.ToUpper() == "BOOLEAN")
							{
								foreach(XmlNode node2 in node.ChildNodes){
									if(node2.Name.ToUpper() == "PARTS"){
										foreach(XmlNode node3 in node2.ChildNodes){
											foreach(XmlAttribute attrib1 in node3.Attributes){
												if(attrib1.Name.ToUpper() == "TYPE"){
													if(attrib1.Value == "Ring Text" || attrib1.Value == "Boolean Text")
													{
														//Loop and find proper tags under VALS or used enumerated type constant 
														//when values not specified
														foreach(XmlNode node4 in node3.ChildNodes){
															foreach(XmlNode node5 in node4.ChildNodes){
																foreach(XmlNode node6 in node5.ChildNodes){
																	ParamStruct.Constraint += node6.InnerXml + ";";
																}
																if(ParamStruct.Constraint.EndsWith(";")){
																	ParamStruct.Constraint = ParamStruct.Constraint.Substring(0,ParamStruct.Constraint.Length-1);
																}
																// DisplayHint is 1 for a path, 8 for a ring or
																// boolean with item text, and 256 for a combo box;
																// any other control keeps 0.
																ParamStruct.DisplayHint = 8;
															}
														}
													}
												}
											}
										}
									}
								} //end loop through parts
							} //end if getting Ring text and boolean text

							if(dataType.ToUpper() == "COMBO BOX")
							{
								ParamStruct.type = "STRING";
								foreach(XmlNode node2 in node["PARTS"].ChildNodes[0]["CONTROL"]["PRIV"]["STRINGS"]){
									ParamStruct.Constraint += node2.InnerXml + ";";
								}
								if(ParamStruct.Constraint.EndsWith(";")){
									ParamStruct.Constraint = ParamStruct.Constraint.Substring(0,ParamStruct.Constraint.Length-1);
								}
								ParamStruct.DisplayHint = 256;
							}
							// A control whose tip, or whose inherited cluster tip, does not start
							// with Output or Input is never added to the list.
							if(helppath!="")
							{
								if(helppath.ToUpper().StartsWith(OUTPUT_PARAM_TAG.ToUpper()))
								{
									ParamStruct.IOType = "Output";
									paramList.Add(ParamStruct);
								}
								else if(helppath.ToUpper().StartsWith(INPUT_PARAM_TAG.ToUpper()))
								{
									ParamStruct.IOType = "Input";
									paramList.Add(ParamStruct);
								}
							}
						} // end listing child attributes
					} //end if getting control tags
				} // end foreach
			}//end try
			catch(Exception e1)
			{
			}//end catch
		}

		private void ListChild(string ParentName,string InputType,bool IsArray,XmlNode node,ref ArrayList paramList){
			foreach(XmlNode node1 in node.ChildNodes){
				if(node1.Name == "Content".ToUpper()){
					ListChildAttributes(ParentName,InputType,IsArray,node1,ref paramList);
				}
			}
			return;
		}

		/// <summary>
		/// Finds the value between tagName and EndString
		/// </summary>
		private bool GetTagValue(string input,string tagName,string EndString,out string Value)
		{
			Value="";
			// Both tags are used as regular expression patterns, so any regex metacharacters in
			// them are not matched literally.
			Regex r = new Regex(tagName);
			Match m = r.Match(input);
			if(m.Success)
			{
				r = new Regex(EndString);
				Match m1=r.Match(input,m.Index+tagName.Length);
				if(m1.Success)
				{
					Value=input.Substring(m.Index+tagName.Length,m1.Index-(m.Index+tagName.Length));
					return true;
				}
			}
			return false;
		}

		public string GetClusterName( string ParamName){
			// The prefix is cut at the first ".", so "A.B.c" gives "A". A name that starts with
			// "." counts as having no cluster.
			if(ParamName.IndexOf(CLUSTER_SEP) > 0){
				return ParamName.Substring(0,ParamName.IndexOf(CLUSTER_SEP));
			}
			return "";
		}

		#endregion
	}
}
#endregion
