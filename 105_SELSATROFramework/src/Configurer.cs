namespace SELSATRO.Framework {

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

    /// <summary>
    /// The Configurer keeps track of all
    /// configurable objects in the app - it provides persistent storage, 
    /// and writes to and reads from XML config files.  The configurer
    /// maintains a list of objects that support the IConfigurable
    /// interface which defines two methods:
    /// 
    /// Configuration GetConfiguration();
    /// void SetConfiguration(Configuration c);
    /// 
    /// The Configurable objects can store multiple instances of a custom
    /// configuration object of type Configuration (defined in this module).
    /// Each distinct configuration object has a unique name (of type string).
    /// The configuration objects themselves encapsulate structures defined
    /// by each configurable object that can store data (of various data types
    /// including bool, byte, double, int, long, short, string, uint, ulong
    /// and ushort) as "Item" objects that have a name and a C# object
    /// to store the data.
    /// 
    /// Ex: for storing a bool value, the Configurable object would do:
    /// 
    /// Configuration c = new Configuration();
    /// c.SetBool("bool_value_1", false);
    /// c.SetByte("byte_value_1", 0x23);
    /// 
    /// The Configurable object is then registered with the Configurer
    /// as an IConfigurable object and assigned a unique section name:
    /// 
    /// configurer.RegisterConfigurableObject(this, "SECTION_1");
    /// 
    /// Configuration and section names are useful when storing multiple
    /// configurations for a single object, and when the same object type is
    /// being used to store data in two or more sections.
    /// </summary>    
    public sealed class Configurer
    {
        /// <summary>
        /// Store whether each registered object has been configured.
        /// </summary>
        private readonly Dictionary<IConfigurable, bool> configurableObjectToConfigurationSetMap = new Dictionary<IConfigurable, bool>();

        /// <summary>
        /// Store set of Configurable objects and free text section names for
        /// each configuration to be saved or retrieved from file.
        /// </summary>
        private Dictionary<IConfigurable, string> configurableObjectToSectionNameMap = new Dictionary<IConfigurable, string>();

        /// <summary>
        /// Directory where the config files are located
        /// </summary>
        private string configDir = ".\\GUI_ConfigFiles\\";

        public string ConfigDirectory { get { return this.configDir; } }

        // Interface methods to be called from Configurable objects:

        /// <summary>
        /// Register a configurable object for load/save states
        /// Has no effect if object is already registered.
        /// registers an object and associates a section name with the object for 
        /// loading and saving state
        /// </summary>
        /// <param name="configurableObject">An instance of IConfigurable
        /// interface implemented by client class</param>
        /// <param name="sectionName">A free text string key used to look up 
        /// appropriate configration when loading from and saving to file.</param>
        public void RegisterConfigurableObject(IConfigurable configurableObject, string sectionName)
        {
            // Registering the same object under the same name again is a no-op. Using a different
            // name throws.
            if (configurableObjectToSectionNameMap.ContainsKey(configurableObject))
            {
                if (configurableObjectToSectionNameMap[configurableObject] != sectionName)
                {
                    throw new Exception("Can't re-register the same object with a different section name");
                }
                return;
            }

            // Section names must be unique across objects, because loading matches sections by
            // name alone.
            foreach (IConfigurable co in configurableObjectToSectionNameMap.Keys)
            {
                if (configurableObjectToSectionNameMap[co] == sectionName)
                {
                    throw new Exception("Section name " + sectionName + " already used by another registered object");
                }
            }

            configurableObjectToSectionNameMap.Add(configurableObject, sectionName);
        }

        /// <summary>
        /// Remove a configurable object. Has no effect if the object is not registered.
        /// </summary>
        /// <param name="configurableObject"></param>
        public void UnregisterConfigurableObject(IConfigurable configurableObject)
        {
            if (!configurableObjectToSectionNameMap.ContainsKey(configurableObject))
            {
                return;
            }

            configurableObjectToSectionNameMap.Remove(configurableObject);
        }

        /// <summary>
        /// Load and set configurations from a file into configurable objects
        /// for objects that have been registered.
        /// </summary>
        /// <param name="filename">The name of the file to load</param>
        /// <param name="providedXmlSerializer">An instance of an XmlSerializer
        /// that must serialize and deserialize instances of the Configuration
        /// class in Configurer.cs</param>
        public void LoadAndSetConfigurations(String filename, XmlSerializer providedXmlSerializer = null)
        {
            // If both the file and its backup fail to load, this empty wrapper remains, and every
            // registered object then receives an empty Configuration.
            ConfigurationListWrapper configurationListWrapper = new ConfigurationListWrapper();
            try
            {
                using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    if(providedXmlSerializer == null)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationListWrapper), new XmlRootAttribute("Configurations"));
                        configurationListWrapper = (ConfigurationListWrapper)serializer.Deserialize(fileStream);
                    }
                    else
                    {
                        configurationListWrapper = (ConfigurationListWrapper)providedXmlSerializer.Deserialize(fileStream);
                    }
                }
            }
            catch (Exception)
            { 
                 // The backup is looked up in configDir under the file's name plus ".BAK", not
                 // next to the original path. For example, "a\\x.xml" maps to
                 // ".\\GUI_ConfigFiles\\x.xml.BAK".
                 try 
                 { 
                     string tmpFileName = Path.Combine(this.configDir, Path.GetFileName(filename) + ".BAK"); 
                     using (FileStream fileStream = new FileStream(tmpFileName, FileMode.Open, FileAccess.Read)) 
                     { 
                         if(providedXmlSerializer == null) 
                         { 
                             XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationListWrapper), new XmlRootAttribute("Configurations")); 
                             configurationListWrapper = (ConfigurationListWrapper)serializer.Deserialize(fileStream); 
                         } 
                         else 
                         { 
                             configurationListWrapper = (ConfigurationListWrapper)providedXmlSerializer.Deserialize(fileStream); 
                         } 
                     } 

                     // The primary file is restored from the backup only after the backup has
                     // deserialized successfully. Any failure here is swallowed.
                     if (File.Exists(tmpFileName))
                         File.Copy(tmpFileName, filename, true);
                 } 
                 catch(Exception) 
                 { 
                 } 
             }

            // no need to configure objects that haven't been registered
            foreach (IConfigurable co in configurableObjectToSectionNameMap.Keys)
            {
                // All flags are reset first so that flags left from an earlier load do not
                // suppress defaults below.
                configurableObjectToConfigurationSetMap[co] = false;
            }

            foreach (IConfigurable co in configurableObjectToSectionNameMap.Keys)
            {
                foreach (Configuration c in configurationListWrapper.configurationList)
                {
                    if (configurableObjectToSectionNameMap[co] == c.name)
                    {
                        co.SetConfiguration(c);
                        configurableObjectToConfigurationSetMap[co] = true;
                    }
                }
            }

            // any object previously not configured gets configured with a default, empty object
            foreach (IConfigurable co in configurableObjectToSectionNameMap.Keys)
            {
                // Every registered object receives exactly one SetConfiguration call per load,
                // even when its section is missing from the file.
                if (!configurableObjectToConfigurationSetMap[co])
                {
                    co.SetConfiguration(new Configuration());
                    configurableObjectToConfigurationSetMap[co] = true;
                }
            }
        }

        /// <summary>
        /// Load default configuration for non configured objects
        /// forobjects that have been default not loaded and has to be registered
        /// </summary>
        public void LoadDefaultConfigurationForNonConfiguredObjects()
        {
            // This also covers objects registered after the last load, which have no flag entry
            // yet.
            foreach (IConfigurable co in configurableObjectToSectionNameMap.Keys)
            {
                if (!configurableObjectToConfigurationSetMap.ContainsKey(co) || !configurableObjectToConfigurationSetMap[co])
                {
                    co.SetConfiguration(new Configuration());
                    configurableObjectToConfigurationSetMap[co] = true;
                }
            }
        }

        /// <summary>
        /// Get and save configurations for registered objects to a file 
        /// in the current app directory.
        /// </summary>
        /// <param name="filename">The name of the file to create/overrite</param>
        /// <param name="providedXmlSerializer">An instance of an XmlSerializer
        /// that must serialize and deserialize instances of the Configuration
        /// class in Configurer.cs</param>
        /// <returns>The saved contents, or an empty string if nothing was saved</returns>
        public string GetAndSaveConfigurations(string filename, XmlSerializer providedXmlSerializer = null)
        {
            ConfigurationListWrapper configurationListWrapper = new ConfigurationListWrapper();

            bool foundConfigChanged = false;
            foreach (IConfigurable co in configurableObjectToSectionNameMap.Keys)
            {
                Configuration c = co.GetConfiguration();
                c.name = configurableObjectToSectionNameMap[co];
                configurationListWrapper.configurationList.Add(c);

                // Figure out if any configuration has changed
                foundConfigChanged = foundConfigChanged || c.ConfigChanged;
            }

            // Nothing is written unless at least one object's Configuration reports ConfigChanged.
            // An empty string here means nothing was saved.
            if (!foundConfigChanged)
            {
                // Don't save anything if there are no changes
                return "";
            }

            // Try to Serialize and store, in case something cannot be serialized
            bool saved = false;
            try
            {
                // The XML is first serialized to memory, so a serialization failure never touches
                // the file on disk.
                using (MemoryStream ms = new MemoryStream())
                {
                    if(providedXmlSerializer == null)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationListWrapper), new XmlRootAttribute("Configurations"));
                        serializer.Serialize(ms, configurationListWrapper);
                    }
                    else
                    {
                        providedXmlSerializer.Serialize(ms, configurationListWrapper);
                    }

                    // Get the string contents out, write them out to disk
                    string contents = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                    this.WriteAllText(filename, contents);
                    saved = true;
                    return contents;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Clear all changed Config flags to indicate that config has been stored on the disk
                if (saved)
                {
                    foreach (Configuration c in configurationListWrapper.configurationList)
                    {
                        // The flags are cleared only after a successful write, so a failed save
                        // is retried on the next call.
                        c.ConfigChanged = false;
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Write writeAllText of the config to the disk and practically make sure that the
        /// Config files is present in the disk atleast when the application closes
        /// </summary>
        /// <param name="configFilePath">FilePath</param>
        /// <param name="contents">Content in the file</param>
        public void WriteAllText(string configFilePath, string contents)
        {
            string tmpFileName = "";
            try
            {
                // The temporary name carries a timestamp down to ten-thousandths of a second to
                // avoid clashing with earlier temporary files.
                tmpFileName = Path.Combine(this.configDir, String.Format(Path.GetFileNameWithoutExtension(configFilePath) + "_{0}.tmp", DateTime.Now.ToString("yyyyMMdd_HHmmss_ffff")));
                string backupFilename = Path.Combine(this.configDir, Path.GetFileName(configFilePath) + ".BAK");

                byte[] fileContents = System.Text.Encoding.UTF8.GetBytes(contents);
                using (FileStream temporaryWriter = System.IO.File.Create(tmpFileName, 4096, System.IO.FileOptions.WriteThrough))
                {
                    temporaryWriter.Write(fileContents, 0, fileContents.Length);
                }

                // File.Replace swaps the contents in and keeps the old file as the .BAK that
                // LoadAndSetConfigurations falls back to.
                if (File.Exists(configFilePath))
                {
                    // Atomic copy is not done here because we copy to a temp location before this
                    System.IO.File.Replace(tmpFileName, configFilePath, backupFilename);
                }
                else
                {
                    // On first save there is nothing to replace, so no backup is made.
                    File.Move(tmpFileName, configFilePath);
                }
            }
            finally
            {
                // After Replace or Move the temporary file no longer exists. File.Delete does not
                // throw for a missing file, so this only removes leftovers from a failed write.
                System.IO.File.Delete(tmpFileName);
            }
        }

    }
}
