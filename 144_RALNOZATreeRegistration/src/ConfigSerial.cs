/*
 * Keeps the database server name, database name and a no-database flag, and stores them as XML in
 * a config file. The constructor resolves the shared static CONFIG_DIRECTORY under the
 * executable's folder and creates it. LoadConfig and SaveConfiguration build the file path from
 * that directory. LoadConfig swallows any error and returns defaults, while SaveConfiguration
 * passes errors on to the caller.
 */
using System;
using System.IO;

using System.Xml.Serialization;
using System.Windows.Forms;

namespace RALNOZA.TreeRegistration
{
	//This class stores configuration data about the Database as well as the programs configuration.

	[Serializable]
	public class ConfigSerial
	{
		public const string CONFIG_FILENAME = "Registration.config";
		public static string CONFIG_DIRECTORY = RALNOZA.QTMInterface.GlobalInformation.RunTimeConfig.configDirectory; //This value will change each time the program is run, so it shouldn't be static, but we only need one copy.

		public bool NoDBRegistration
		{
			get
			{
				return noDB;
			}
			set
			{
				noDB = value;
			}
		} 


		public string DatabaseServerName
		{
			get
			{
				string dbname = databaseServerName;
				// Replaces the placeholder with this machine's name and writes the result back to
				// the field, so a later save stores the resolved name: "(LOCAL)" becomes the
				// computer name.
				if(dbname.IndexOf("(LOCAL)") != -1)
				{
					dbname = dbname.Replace("(LOCAL)",SystemInformation.ComputerName);
					databaseServerName=dbname;
				}

				return databaseServerName;
			}
			set{databaseServerName = value;}
		} 

		public string DatabaseName
		{
			get{return databaseName;	}
			set{databaseName = value;}
		} 

		//defaults here

		private string databaseServerName ="(LOCAL)";
		private string databaseName = "QTMDATABASE";

		private bool noDB = false;


		public ConfigSerial()
		{ 
		
			try
			{
				// If any step fails, the directory keeps its earlier value.
				CONFIG_DIRECTORY = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),RALNOZA.QTMInterface.GlobalInformation.RunTimeConfig.configDirectory);
				if (!Directory.Exists(CONFIG_DIRECTORY)) 
				{
					Directory.CreateDirectory(CONFIG_DIRECTORY );
				}
			}
			catch
			{}
		
		} 

		public static ConfigSerial LoadConfig()
		{
		
			FileStream fileStream = null;
			ConfigSerial cf_serial = new ConfigSerial();

			try
			{
				// Once the constructor has made CONFIG_DIRECTORY absolute, Path.Combine returns it
				// unchanged and ignores the executable folder.
				string configFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),Path.Combine(CONFIG_DIRECTORY, CONFIG_FILENAME));
				if (File.Exists(configFile))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(ConfigSerial));
					fileStream = new FileStream(configFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ); 
					if(fileStream != null)
					{
						// XmlSerializer runs the parameterless constructor, so fields absent from
						// the file keep their defaults.
						cf_serial = (ConfigSerial)serializer.Deserialize(fileStream);
						fileStream.Close();
					}
				}
			}

			catch
			{}
			finally
			{
				if(fileStream != null)
				{
					fileStream.Close();
				}
			}
			return cf_serial;
		}

		public static void SaveConfiguration(ConfigSerial currentConfig)
		{
			
			TextWriter textWriter = null;

			try
			{
				string configFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),Path.Combine(CONFIG_DIRECTORY, CONFIG_FILENAME));
				XmlSerializer serializer = new XmlSerializer(typeof(ConfigSerial));
				textWriter = new StreamWriter(configFile);
				serializer.Serialize(textWriter, currentConfig);
				if(textWriter != null)
				{
					textWriter.Close();
					// Setting the writer to null stops the finally block from closing it a second
					// time.
					textWriter = null;
				}
			}

			catch
			{
				throw;
			}
			finally
			{
				if(textWriter != null)
				{
					textWriter.Close();
				}
			}
		}
	} //class
} //namespace
