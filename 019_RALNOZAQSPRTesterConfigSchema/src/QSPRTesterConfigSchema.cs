/*
 * Models a tester configuration file and reads, writes and validates it with XmlSerializer. The
 * root ArrayOfSerialConfig holds SerialConfig items, and each of those holds Config entries,
 * written as repeated child elements. QSPRTesterConfigSchema keeps one current root:
 * LoadConfigFromFile replaces it from disk, and SaveConfig overwrites its list before writing it
 * back. Name, AbsoluteName, SaveFlag and the link status are ignored by the serializer, so the
 * loader fills them in after reading.
 */
using System.Xml;
using System.Xml.Serialization;
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.IO;
using RALNOZA;

namespace RALNOZA.QSPRTesterConfigSchema { 
	/// <summary>
	/// Summary description for ArrayOfSerialConfig.
	/// </summary>
	public class ArrayOfSerialConfig
	{
		private ArrayList serialConfig = new ArrayList();
		private string linkFile; 
		private string name="";
		private string absoluteName="";
		private bool saveFlag= false;
		/// <summary>
		/// Set only by the LinkFile setter. When the XML has no LinkFile element, it keeps the enum
		/// default NoLinkFile, the first member.
		/// </summary>
		private MergeFileStatus linkFilePresentStatus;

		public enum MergeFileStatus{NoLinkFile,LinkFilePresent,LinkFileNotFound}

		[XmlIgnore]
		public MergeFileStatus LinkFilePreesentStatus
		{
			get{return linkFilePresentStatus;}
			set{linkFilePresentStatus = value;}
		}
		public ArrayOfSerialConfig()
		{
			
		}
		/// <summary>
		/// Type on XmlElement writes each list item as a sibling SerialConfig element directly
		/// under the root, with no wrapper element.
		/// </summary>
		[XmlElement(Type=typeof(SerialConfig))]
		public ArrayList SerialConfig
		{
			get
			{
				return serialConfig;
			}
			set
			{
				serialConfig = value;
			} 
		}
		
		
		public string LinkFile
		{
			get{return linkFile;}
			// The status is computed once, here, so a file created or deleted later is not seen
			// until LinkFile is assigned again. Relative paths are checked against the process
			// working directory.
			set
			{
				linkFile = value;
				//set the status depending on whether a link file is specified and whether it exists
				if(linkFile == string.Empty)
					linkFilePresentStatus = MergeFileStatus.NoLinkFile; 
					//return status of NoLinkFile for empty string i.e. no file specified
				else if(System.IO.File.Exists(linkFile))
				{	//means file exists
					linkFilePresentStatus = MergeFileStatus.LinkFilePresent;  
					//return status of LinkFilePresent if file is found
				}
				else
				{
					linkFilePresentStatus = MergeFileStatus.LinkFileNotFound;
					//return status of LinkFileNotFound if file is not found
				}
			}
		}

		[XmlIgnore]
		public string Name
		{
			get 
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		[XmlIgnore]
		public string AbsoluteName
		{
			get
			{
				return absoluteName;
			}
			set
			{
				absoluteName = value;
			}
		}
		[XmlIgnore]
		public bool SaveFlag
		{
			get{return saveFlag;}
			set{saveFlag = value;}
		}
	}

		/// <summary>
		/// One named setting. The field initializers act as defaults for elements missing from the
		/// XML, because the serializer assigns only the elements it finds; for example, an entry
		/// without IncludeInTestResults stays true.
		/// </summary>
		[Serializable()]
		public class Config
		{
			
				string name = "";
				string val = "";
				string description = "";
				string linkFile = "";
				bool includeInTestResults = true;
				bool rememberLastValue =  true;
				bool overwriteWhenLinked = true; 
				string regEX = "";
				/// <summary>
				/// Unlike the other strings this starts as null, which is why ValidateConfigEntry
				/// tests it with IsNullOrEmpty.
				/// </summary>
				string errorMsg;
				bool editableAtGoNoGo;
				bool displayAtGoNoGo;
				bool partOfUnitID;
			public Config()
			{
				
			}
		   
			public string RegEx
			{
				get {return regEX ;}
				set {regEX = value;}
			}
			public string ErrorMsg
			{
				get{return errorMsg;}
				set{errorMsg = value;}
			}
			public string Name
			{
				get {return name ;}
				set {name = value;}
			}
			public string Value
			{
				get {return val ;}
				set {val = value;}
			}
			public string Description
			{
				get {return description ;}
				set {description = value;}
			}

			public string LinkFile
			{
				get {return linkFile ;}
				set {linkFile = value;}
			}
			
			public bool EditableAtGoNoGo
			{
				get {return editableAtGoNoGo ;}
				set {editableAtGoNoGo = value;}
			}
			
			public bool IncludeInTestResults
			{
				get {return includeInTestResults;}
				set {includeInTestResults = value;}
			}
			public bool DisplayAtGoNoGo
			{
				get{return displayAtGoNoGo;}
				set{displayAtGoNoGo = value;}
			}
			public bool PartOfUnitID
			{
				get{return partOfUnitID;}
				set{partOfUnitID= value;}
			}
			public bool RememberLastValue
			{
				get{return rememberLastValue;}
				set{rememberLastValue=value;}
			}
			public bool OverwriteWhenLinked
			{
				get{return overwriteWhenLinked;}
				set{overwriteWhenLinked=value;}
			}
		}
	
	
	/// <summary>
	/// Summary description for QSPRTesterConfigSchema.
	/// </summary>
	public class QSPRTesterConfigSchema
	{
		private ArrayOfSerialConfig currentConfig = new ArrayOfSerialConfig();
		public ArrayOfSerialConfig CurrentConfig
		{
			get{return currentConfig;}
			set{currentConfig = value;}
		}
		/// <summary>
		/// Any exception from LoadConfig propagates and leaves currentConfig unchanged. A file
		/// without a SerialConfig element yields an empty list, so the index 0 access throws.
		/// </summary>
		public SerialConfig LoadConfigFromFile(string fileName)
		{
			currentConfig = LoadConfig(fileName);
			return ((SerialConfig)currentConfig.SerialConfig[0]); 
		}

		private ArrayOfSerialConfig LoadConfig(string fileName)
		{
			FileStream myFilestream = null;
			ArrayOfSerialConfig asc = new ArrayOfSerialConfig();
			try
			{
				XmlSerializer mySerializer = new XmlSerializer(typeof(ArrayOfSerialConfig));		
                myFilestream = new FileStream(fileName, FileMode.Open,FileAccess.Read);
				if(myFilestream!=null)
				{
					asc = (ArrayOfSerialConfig)mySerializer.Deserialize(myFilestream);	
				}
				// These values are not in the XML, so they are set from the path after
				// deserializing, and the freshly loaded data is marked unsaved.
				asc.AbsoluteName = fileName;
				asc.Name = Path.GetFileName(fileName);
				asc.SaveFlag=false;
				return asc;

			}
			catch
			{
                throw;
			}
			finally
			{
				if(myFilestream!=null)
					myFilestream.Close();
			}
		}
		/// <summary>
		/// Replaces the whole list with this single SerialConfig, so any further SerialConfig
		/// entries from a loaded file are dropped both in memory and on disk. Returns true or
		/// throws.
		/// </summary>
		public bool SaveConfig(SerialConfig configInfo, string fileName)
		{
			try
			{
				ArrayList arr = new ArrayList();
				arr.Add(configInfo);
				currentConfig.SerialConfig = arr;
				currentConfig.AbsoluteName = fileName;
				currentConfig.Name = System.IO.Path.GetFileName(fileName);
                //Save to XML
				WriteDataToXml(CurrentConfig);
				return true;
			}
			catch(Exception)
			{
				throw;
			}
		
		}
		private bool WriteDataToXml(ArrayOfSerialConfig aSerialConfig)
		{
			TextWriter	WriteFileStream = null;

			try
			{
				XmlSerializer mySerializer = new XmlSerializer(typeof(ArrayOfSerialConfig));
				// With a blank path nothing is written, yet the method still returns true.
				// Otherwise StreamWriter replaces any existing file.
				if(aSerialConfig.AbsoluteName.Trim()!="")
				{	
					 WriteFileStream = new StreamWriter(aSerialConfig.AbsoluteName);
					 mySerializer.Serialize(WriteFileStream, aSerialConfig);
				}
				if(WriteFileStream != null)
				{
					WriteFileStream.Close();
					WriteFileStream = null;
				}
				return true;
			}
			catch(Exception exp)
			{
				throw exp;
			}
			finally
			{
				if(WriteFileStream!=null)
					WriteFileStream.Close();
			}
		}
		/// <summary>
		/// Accepts the input only if one match equals the whole string. With pattern \d+, the input
		/// "123" passes, but "12a" fails because its only match is "12".
		/// </summary>
		bool ValidateString(string InputText, string regExp)
		{
			Regex RegRetString =new Regex(regExp);
			//return True if format ok
			MatchCollection lsT = RegRetString.Matches(InputText);
			for(int i=0; i< lsT.Count;i++)
			{
				Match match = lsT[i];
				string str = match.Value;
				if(str == InputText)
					return true;
			}
			return false ;
		}
		public bool ValidateConfigEntry(string inputText, Config testerConfigInfo, out string errorMsg)
		{
			errorMsg="";
			// A blank RegEx disables the check. On failure with pattern \d+ and ErrorMsg "digits
			// only", the message becomes "RegEx: \d+ digits only".
			if(testerConfigInfo.RegEx.Trim()!="" && !ValidateString(inputText,testerConfigInfo.RegEx))
			{
				if(!string.IsNullOrEmpty(testerConfigInfo.ErrorMsg))
					errorMsg = "RegEx: " + testerConfigInfo.RegEx + " " + testerConfigInfo.ErrorMsg ;
				else
					errorMsg = "Value does not match regular expression. RegEx: " + testerConfigInfo.RegEx + " " + testerConfigInfo.ErrorMsg ;
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Summary description for SerialConfig.
	/// </summary>
	[Serializable()]
	public class SerialConfig
	{
		private ArrayList configuration=new ArrayList();
		private string configName="";

		/// <summary>
		/// Starts true for every new or deserialized SerialConfig unless the XML sets it.
		/// </summary>
		private bool currentconfig=true;

		public SerialConfig()
		{
			
		}
		/// <summary>
		/// Each entry serializes as a repeated Config element inside its SerialConfig.
		/// </summary>
		[XmlElement(Type=typeof(Config))]
		public ArrayList Configuration
		{
			get
			{
				return configuration;
			}
			set
			{
				configuration=value;
			}
		}
		
		public string ConfigName
		{
			get
			{return configName;}
			set
			{	configName = value;}
		}
		public bool CurrentConfig
		{
			get
			{return currentconfig;}
			set
			{	currentconfig = value;}
		}
	}
}
