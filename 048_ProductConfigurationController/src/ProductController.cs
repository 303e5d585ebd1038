/*
 * Keeps a product setup in memory as a tree of products, their named configurations, and each
 * configuration's engine, technology and technology values. Load and Save move that tree to and
 * from an XML file through XmlSerializer, and CreateDefaultProductSetupXml writes a generated
 * default tree. productIndex and configurationIndex pick one configuration, which the public
 * properties read and write; each setter raises its matching EventHandler field. Selecting a
 * product or configuration runs checks that fill in defaults and replace unsupported engines or
 * technologies, missing test plan files and bad timeouts, reporting each change through
 * WarningDialog. A deep copy taken at Load and Save lets IsChanged compare field by field and
 * DiscardChanges restore it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using ProductConfigurationController.Properties;

namespace ProductConfigurationController
{
    /// <summary>
    /// Receives a message text and a title; Warning below passes "Warning" as the title.
    /// </summary>
    public delegate void WarningCallcack(String Message, String Title);

    public class ProductConfigManager
    {
        /// <summary>
        /// Values used when building default products and configurations, and when verification
        /// resets an invalid field.
        /// </summary>
        public struct ProductConfigDefaultValues
        {
            public const string PRODUCT = "8x26";
            public const string STATION_CONFIG = "SWDL";
            public const string CONFIGURATION = "Software Download";
            public const int TEST_TREE_TIMEOUT = 500;
            public const int TEST_TREE_TIMEOUT_OFFSET = 10;
            /// <summary>
            /// Serves as the default plan path and as the fallback in VerifyTestTree; if this file
            /// does not exist either, verification throws instead of falling back.
            /// </summary>
            public const string TEST_TREE_PATH = @"C:\Talvavan\QMSCT\sample\DotNetSample.xtt";
        }

        /// <summary>
        /// May stay null; Warning then shows nothing, but the corrections that follow each warning
        /// still happen.
        /// </summary>
        public WarningCallcack WarningDialog;

        #region "PRIVATE"
        /// <summary>
        /// Working tree that every property reads and edits; it stays null until Load or
        /// CreateDefaultProductSetupXml assigns it.
        /// </summary>
        private ProductSetup productSetup;
        /// <summary>
        /// Snapshot taken in Load and Save only; IsChanged compares the working tree against it and
        /// DiscardChanges copies it back.
        /// </summary>
        private ProductSetup productSetupBackup;

        private string filename;
        /// <summary>
        /// Used only by Load, which closes it in its finally block.
        /// </summary>
        private FileStream fs;

        /// <summary>
        /// Maps a technology name to the engine names allowed for it; Keys.First() supplies the
        /// default technology, and Dictionary.Add throws if the same technology is registered
        /// twice.
        /// </summary>
        private Dictionary<string, List<string> > SupportedTechnologies = new Dictionary<string, List<string> >();
        /// <summary>
        /// Element 0 is the default engine for new configurations and the replacement for
        /// unsupported ones, so at least one engine must be added before defaults are built.
        /// </summary>
        private List<string> SupportedEngines = new List<string>();

        /// <summary>
        /// -1 means no configuration is selected; getters then return null or -1, and setters skip
        /// the store but still raise their events.
        /// </summary>
        private int configurationIndex = -1;
        /// <summary>
        /// -1 means no product is selected; SelectProduct sets it, and DiscardChanges clears it
        /// back to -1.
        /// </summary>
        private int productIndex = -1;

        /// <summary>
        /// Reused by ProductList, which clears and refills it on each call, so a list a caller
        /// still holds changes on the next read.
        /// </summary>
        private List<string> products = new List<string>();

        /// <summary>
        /// Holds the last value the TestTimeoutSeconds getter read; the initial 500 matches
        /// TEST_TREE_TIMEOUT.
        /// </summary>
        private int testTreeTimeoutSeconds = 500;
        /// <summary>
        /// Holds the last value the TestTimeoutSecondsOffset getter read; the initial 10 matches
        /// TEST_TREE_TIMEOUT_OFFSET.
        /// </summary>
        private int testTreeTimeoutSecondsOffset = 10;

        /// <summary>
        /// Reused by ConfigurationList in the same clear-and-refill way as products.
        /// </summary>
        private List<String> configurations = new List<String>();

        /// <summary>
        /// Builds a new GVType for each entry, copying Name and Value, so the copy and the source
        /// share no GVType objects.
        /// </summary>
        private GVType[] Copy(GVType[] gvt)
        {
            List<GVType> list = new List<GVType>();
            GVType gt;
            foreach (GVType g in gvt)
            {
                gt = new GVType();
                gt.Name = g.Name;
                gt.Value = g.Value;
                list.Add(gt);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Builds a new EngineType rather than sharing the source engine, so edits to the copy's
        /// engine leave the backup untouched. CustomConfigurationString is copied and is part of
        /// Compare as well.
        /// </summary>
        private ConfigurationType Copy(ConfigurationType ct)
        {
            ConfigurationType act = new ConfigurationType();
            act.Name = ct.Name;
            act.Engine = new EngineType();

            
            act.StationConfigName = ct.StationConfigName;
            act.Technology = ct.Technology;
            act.TechnologySpecificGV = Copy(ct.TechnologySpecificGV);
            act.CustomConfigurationString = ct.CustomConfigurationString;

            //Engine Core
            act.Engine.EngineName = ct.Engine.EngineName;
            act.Engine.TestPlanFilePath = ct.Engine.TestPlanFilePath;
            act.Engine.TestTimeoutSeconds = ct.Engine.TestTimeoutSeconds;
            act.Engine.TestTimeoutSecondsOffset = ct.Engine.TestTimeoutSecondsOffset;


            return act;
        }

        /// <summary>
        /// A null Configuration array becomes an empty one in the copy; Compare(ProductType) treats
        /// the two as equal.
        /// </summary>
        private ProductType Copy(ProductType pt)
        {
            ProductType apt = new ProductType();
            apt.ProductName = pt.ProductName;
            
            List<ConfigurationType> list = new List<ConfigurationType>();

            // The ?? guard lets a product read from XML without configurations be copied.
            foreach (ConfigurationType ct in pt.Configuration ?? new ConfigurationType[0])
            {
                 list.Add(Copy(ct));
            }
            apt.Configuration = list.ToArray();

            return apt;
        }

        /// <summary>
        /// Assigns only Product on the new setup, copying each product in turn; a null Product
        /// array becomes empty.
        /// </summary>
        private ProductSetup Copy(ProductSetup ps)
        {
            ProductSetup aps = new ProductSetup();
            List<ProductType> list = new List<ProductType>();
            
            foreach (ProductType pt in ps.Product ?? new ProductType[0])
            {
                list.Add(Copy(pt));
            }
            aps.Product =  list.ToArray();

            return aps;
        }

        /// <summary>
        /// Entries are equal only when both Name and Value match with ordinal, case-sensitive
        /// string equality.
        /// </summary>
        private bool Compare(GVType gvt, GVType gvtcmp)
        {
            if (gvtcmp.Name != gvt.Name || gvtcmp.Value != gvt.Value)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Any difference in the listed fields or in the technology values makes the configurations
        /// unequal; CustomConfigurationString is compared too.
        /// </summary>
        private bool Compare(ConfigurationType ct, ConfigurationType ctcmp)
        {
            if (ctcmp.Name != ct.Name ||
                ctcmp.StationConfigName != ct.StationConfigName ||
                ctcmp.Technology != ct.Technology ||
                ctcmp.CustomConfigurationString != ct.CustomConfigurationString ||
                ctcmp.Engine.EngineName != ct.Engine.EngineName ||
                ctcmp.Engine.TestPlanFilePath != ct.Engine.TestPlanFilePath ||
                ctcmp.Engine.TestTimeoutSeconds != ct.Engine.TestTimeoutSeconds ||
                ctcmp.Engine.TestTimeoutSecondsOffset != ct.Engine.TestTimeoutSecondsOffset ||
                ctcmp.TechnologySpecificGV.Count() != ct.TechnologySpecificGV.Count())
            {
                return false;
            }
            // Values are matched by position, so [A=1, B=2] against [B=2, A=1] counts as a
            // difference even though the pairs are the same.
            for (int i = 0; i < ctcmp.TechnologySpecificGV.Count(); ++i)
            {
                if (!Compare(ctcmp.TechnologySpecificGV[i], ct.TechnologySpecificGV[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private bool Compare(ProductType pt, ProductType ptcmp)
        {
            // A product read without configurations has none until it is selected; it equals its
            // copy, which holds an empty list.
            ConfigurationType[] configurations = pt.Configuration ?? new ConfigurationType[0];
            ConfigurationType[] configurationsCmp = ptcmp.Configuration ?? new ConfigurationType[0];
            if (ptcmp.ProductName != pt.ProductName ||
                configurationsCmp.Count() != configurations.Count())
            {
                return false;
            }
            // Configurations are matched by position as well, so reordering them makes IsChanged
            // report a change.
            for (int i = 0; i < configurationsCmp.Count(); ++i)
            {
                if (!Compare(configurationsCmp[i], configurations[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Routes every correction notice to WarningDialog when one is attached.
        /// </summary>
        private void Warning(string message)
        {
            if (WarningDialog != null)
            {
                WarningDialog(message, "Warning");
            }
        }
        #endregion
        
        
        #region "PUBLIC"
        public ProductConfigManager()
        {
        }

        /// <summary>
        /// Only stores the path; it must be set before Load, Save or CreateDefaultProductSetupXml,
        /// which all read Filename.
        /// </summary>
        public void SetFileName(string filename)
        {
            this.filename = filename;
        }

        /// <summary>
        /// Duplicates are kept; the first engine added becomes the default.
        /// </summary>
        public void AddSupportedEngine(string enginename)
        {
            SupportedEngines.Add(enginename);
        }

        /// <summary>
        /// Throws ArgumentException when the technology name is already registered.
        /// </summary>
        public void AddSupportedTechnology(KeyValuePair<string, List<string>> technology)
        {
            SupportedTechnologies.Add(technology.Key, technology.Value);
        }

        /// <summary>
        /// Builds one product named PRODUCT with four configurations: the plain default, then
        /// "MultiDUT RF", "Station CAL" and "MMI", each starting from CreateDefaultConfiguration
        /// and then given its own name, technology and values.
        /// </summary>
        private ProductType CreateDefaultProduct()
        {
            ProductType product = new ProductType();

            product.ProductName = ProductConfigDefaultValues.PRODUCT;
            List<ConfigurationType> list = new List<ConfigurationType>();
            list.Add(CreateDefaultConfiguration());
            // The technologies set here are not checked against SupportedTechnologies at creation;
            // VerifyTechnology replaces them only when the configuration is selected.
            ConfigurationType configMulDut1 = CreateDefaultConfiguration();
            configMulDut1.Name = "MultiDUT RF";
            configMulDut1.Technology = "MULTIDUT_RF";
            List<GVType> gvMulDut1 = new List<GVType>();
            GVType gvMulDut1Type = new GVType();
            gvMulDut1Type.Name = "MULTIPLEX_MANAGER_CONFIG_FILE";

            // On a 64-bit OS the config file path points under "Program Files (x86)", otherwise
            // under "Program Files"; Station CAL below makes the same choice for its plan path and
            // config file value.
            if (Environment.Is64BitOperatingSystem)
            {
                gvMulDut1Type.Value = @"C:\Program Files (x86)\Qualcomm\ELBERIA\Databases\MultiplexManagerConfigFile.xml";
            }
            else
            {
                gvMulDut1Type.Value = @"C:\Program Files\Talvavan\ELBERIA\Databases\MultiplexManagerConfigFile.xml";
            }

            gvMulDut1.Add(gvMulDut1Type);
            configMulDut1.TechnologySpecificGV = gvMulDut1.ToArray();
            list.Add(configMulDut1);

            ConfigurationType configStationCal = CreateDefaultConfiguration();
            configStationCal.Name = "Station CAL";
            configStationCal.Technology = "MULTIDUT_RF";
            if (Environment.Is64BitOperatingSystem)
            {
                configStationCal.Engine.TestPlanFilePath = @"C:\Program Files (x86)\Qualcomm\ELBERIA\XTT\SubSysStationCalibration\ELBERIA_AllTech__RF_FTM_CalVer__StnCal1.0.xtt";
            }
            else
            {
                configStationCal.Engine.TestPlanFilePath = @"C:\Program Files\Talvavan\ELBERIA\XTT\SubSysStationCalibration\ELBERIA_AllTech__RF_FTM_CalVer__StnCal1.0.xtt";
            }
            List<GVType> gvstationCal = new List<GVType>();
            GVType gvStationCalmultiDutFile = new GVType();
            gvStationCalmultiDutFile.Name = "MULTIPLEX_MANAGER_CONFIG_FILE";
            if (Environment.Is64BitOperatingSystem)
            {
                gvStationCalmultiDutFile.Value = @"C:\Program Files (x86)\Qualcomm\ELBERIA\Databases\MultiplexManagerConfigFile.xml";
            }
            else
            {
                gvStationCalmultiDutFile.Value = @"C:\Program Files\Talvavan\ELBERIA\Databases\MultiplexManagerConfigFile.xml";
            }
            gvstationCal.Add(gvStationCalmultiDutFile);

            GVType gvStationCalgoldFile = new GVType();
            // Technology values are stored as strings, so the flag is the text "0" and not a
            // number.
            gvStationCalgoldFile.Name = "CREATE_GOLD_UNIT";
            gvStationCalgoldFile.Value = "0";
            gvstationCal.Add(gvStationCalgoldFile);

            configStationCal.TechnologySpecificGV = gvstationCal.ToArray();
            list.Add(configStationCal);

            ConfigurationType configMmi = CreateDefaultConfiguration();
            configMmi.Name = "MMI";
            configMmi.Technology = "MULTIDUT_MMI";
            list.Add(configMmi);

            product.Configuration = list.ToArray();
            return product;
        }

        /// <summary>
        /// Builds one configuration; it reads SupportedEngines[0] and
        /// SupportedTechnologies.Keys.First(), so it throws when no engine or no technology has
        /// been registered.
        /// </summary>
        private ConfigurationType CreateDefaultConfiguration()
        {
            ConfigurationType product = new ConfigurationType();

            product.Name = ProductConfigDefaultValues.CONFIGURATION;
            product.StationConfigName = ProductConfigDefaultValues.STATION_CONFIG;

            product.Engine = new EngineType();
            product.Engine.EngineName = SupportedEngines[0];
            product.Engine.TestPlanFilePath = ProductConfigDefaultValues.TEST_TREE_PATH;
            product.Engine.TestTimeoutSeconds = ProductConfigDefaultValues.TEST_TREE_TIMEOUT;
            product.Engine.TestTimeoutSecondsOffset = ProductConfigDefaultValues.TEST_TREE_TIMEOUT_OFFSET;

            product.Technology = SupportedTechnologies.Keys.First();
            // An empty array instead of null lets Compare count it and the TechnologySpecificGV
            // getter turn it into a dictionary.
            product.TechnologySpecificGV = new List<GVType>().ToArray();
            product.CustomConfigurationString = "";
            return product;
        }

        /// <summary>
        /// Replaces the working tree with a single default product and writes it to Filename; the
        /// snapshot and the selection indexes are left as they were.
        /// </summary>
        public void CreateDefaultProductSetupXml()
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(ProductSetup));
                productSetup = new ProductSetup();

                List<ProductType> list = new List<ProductType>();
                list.Add(CreateDefaultProduct());
                productSetup.Product = list.ToArray();

                // SetFileName must be called first; with no directory part GetDirectoryName
                // returns an empty string or null and no directory is created.
                string srcPath = Path.GetDirectoryName(this.Filename);

                if (!string.IsNullOrEmpty(srcPath) && !Directory.Exists(srcPath))
                {
                    Directory.CreateDirectory(srcPath);
                }
                // File.Create overwrites an existing file at that path.
                StreamWriter swriter = new StreamWriter(File.Create(filename));
                ser.Serialize(swriter, productSetup);
                swriter.Close();
            }
            catch (Exception e)
            {
                // Rethrows the caught exception to the caller.
                throw e;
            }

        }

        /// <summary>
        /// Runs after each Load; an empty or missing product list gets one default product, and
        /// OnChangeProductList is raised in either case.
        /// </summary>
        private void VerifyProductList()
        {
            if (productSetup.Product == null || productSetup.Product.Count() == 0)
            {
                List<ProductType> list = new List<ProductType>();
                Warning("No product found, will create a default one");
                list.Add(CreateDefaultProduct());
                productSetup.Product = list.ToArray();
            }
            if (OnChangeProductList != null)
            {
                OnChangeProductList(this, null);
            }
        }

        /// <summary>
        /// Matches the name exactly, case-sensitively; an unknown name, null included, falls back
        /// to the first product with a warning. configurationIndex is not changed here, which is
        /// why the SelectedProduct setter follows with SelectConfiguration.
        /// </summary>
        private void SelectProduct(string productName)
        {
            for (int i = 0; i < productSetup.Product.Count(); ++i)
            {
                if (productSetup.Product[i].ProductName == productName)
                {
                    productIndex = i;
                    // Runs before the event so handlers see a product holding at least one
                    // configuration.
                    VerifyConfigurationList();
                    if (OnChangeSelectedProduct != null)
                    {
                        OnChangeSelectedProduct(this, null);
                    }
                    return;
                }
            }
            Warning("Product not found, will select the first product");
            productIndex = 0;
            VerifyConfigurationList();
            if (OnChangeSelectedProduct != null)
            {
                OnChangeSelectedProduct(this, null);
            }
        }

        /// <summary>
        /// Guarantees the selected product has at least one configuration, creating a default one
        /// if needed, then raises OnChangeConfigurationList.
        /// </summary>
        private void VerifyConfigurationList()
        {

            if (productSetup.Product[productIndex].Configuration == null || productSetup.Product[productIndex].Configuration.Count() == 0)
            {
                List<ConfigurationType> list = new List<ConfigurationType>();
                Warning("No configuration found, will create a default one");
                list.Add(CreateDefaultConfiguration());
                productSetup.Product[productIndex].Configuration = list.ToArray();
            }
            if (OnChangeConfigurationList != null)
            {
                OnChangeConfigurationList(this, null);
            }
        }

        /// <summary>
        /// Needs a selected product, since it indexes Product[productIndex]; names match exactly,
        /// and a miss selects the first configuration with a warning.
        /// </summary>
        private void SelectConfiguration(string configurationName)
        {
            for (int i = 0; i < productSetup.Product[productIndex].Configuration.Count(); ++i)
            {
                if (productSetup.Product[productIndex].Configuration[i].Name == configurationName)
                {
                    configurationIndex = i;
                    // Verification runs before OnChangeSelectedConfiguration so handlers read
                    // already corrected values.
                    VerifyConfiguration();
                    if (OnChangeSelectedConfiguration != null)
                    {
                        OnChangeSelectedConfiguration(this, null);
                    }
                    return;
                }
            }
            Warning("Configuration not found, will select the first configuration");
            configurationIndex = 0;
            VerifyConfiguration();
            if (OnChangeSelectedConfiguration != null)
            {
                OnChangeSelectedConfiguration(this, null);
            }
        }

        /// <summary>
        /// Checks run in this order: engine, technology, test plan file, timeouts. A throw from
        /// VerifyTestTree leaves the timeouts unchecked.
        /// </summary>
        private void VerifyConfiguration()
        {
            try
            {
                VerifyEngine();
                VerifyTechnology();
                VerifyTestTree();
                VerifyTestTimeout();
            }
            catch (Exception e)
            {
                // Formats the resource text with the configuration name, the failing source and
                // the message; the caught exception is not attached as inner exception.
                throw new Exception(string.Format(CommonResource.ErrMsgLoadConfigFileFailed, SelectedConfiguration, e.Source, e.Message));
            }

        }

        /// <summary>
        /// Strips one pair of surrounding quotes before the existence check, so "\"C:\\a.xtt\"" is
        /// checked as C:\a.xtt. A missing file is replaced by TEST_TREE_PATH with a warning, and if
        /// that is missing too it throws.
        /// </summary>
        private void VerifyTestTree()
        {
            string testTreePath = TestPlanFilePath;
            if (testTreePath.StartsWith("\"") && testTreePath.EndsWith("\""))
            {
                testTreePath = testTreePath.Substring(1, testTreePath.Length - 2);
            }
            if (!File.Exists(testTreePath))
            {
                if(!File.Exists(ProductConfigDefaultValues.TEST_TREE_PATH))
                {
                    throw new Exception(CommonResource.BoxMsgTreeNotFound + " " + ProductConfigDefaultValues.TEST_TREE_PATH);
                }

                Warning(CommonResource.BoxMsgTreeNotFound + " " + TestPlanFilePath + "\n" + CommonResource.BoxMsgTreeChanged 
                    + "\n" + ProductConfigDefaultValues.TEST_TREE_PATH);
                // Assigning through the property runs VerifyTestTree again from the setter and
                // raises OnChangeTestTreePath; the nested call finds the default file present and
                // stores it.
                TestPlanFilePath = ProductConfigDefaultValues.TEST_TREE_PATH;
                testTreePath = TestPlanFilePath;
                if (testTreePath.StartsWith("\"") && testTreePath.EndsWith("\""))
                {
                    testTreePath = testTreePath.Substring(1, testTreePath.Length - 2);
                }
            }
            // Stores the unquoted path, so a quoted value read from the file comes back without
            // quotes.
            productSetup.Product[productIndex].
                Configuration[configurationIndex].Engine.TestPlanFilePath = testTreePath;
        }

        private void VerifyTestTimeout()
        {
            // A timeout below 1 second or an offset below 0 triggers the warning; each invalid
            // value is reset to its default.
            if (this.TestTimeoutSeconds < 1 || this.TestTimeoutSecondsOffset < 0)
            {
                Warning(CommonResource.BoxMsgInvalidTimeout);
                // The offset is reset before the seconds: the seconds setter calls
                // VerifyTestTimeout again, and with the offset already valid that nested call
                // warns no second time. Both resets go through the setters, so each raises its
                // change event.
                if (this.TestTimeoutSecondsOffset < 0)
                    this.TestTimeoutSecondsOffset = ProductConfigDefaultValues.TEST_TREE_TIMEOUT_OFFSET;
                if (this.TestTimeoutSeconds < 1)
                    this.TestTimeoutSeconds = ProductConfigDefaultValues.TEST_TREE_TIMEOUT;
            }
        }

        /// <summary>
        /// Accepts any name in SupportedEngines by exact match; it does not check the engine
        /// against the technology's own engine list.
        /// </summary>
        private void VerifyEngine()
        {
            if (!SupportedEngines.Contains(productSetup.Product[productIndex].
                Configuration[configurationIndex].Engine.EngineName))
            {
                Warning("Selected engine is not supportted, will change to " + SupportedEngines[0]);
                productSetup.Product[productIndex].
                    Configuration[configurationIndex].Engine.EngineName = SupportedEngines[0];
                
            }
        }

        /// <summary>
        /// Replaces an unregistered technology with the first key of SupportedTechnologies; the
        /// engine is not rechecked afterward.
        /// </summary>
        private void VerifyTechnology()
        {
            if (!SupportedTechnologies.ContainsKey(productSetup.Product[productIndex].
                Configuration[configurationIndex].Technology))
            {
                Warning("Selected technology is not supportted, will change to " + SupportedTechnologies.Keys.First());
                productSetup.Product[productIndex].
                    Configuration[configurationIndex].Technology = SupportedTechnologies.Keys.First();
            }   
        }


        /// <summary>
        /// Throws when the file is missing, then deserializes it, takes the snapshot, checks the
        /// product list and raises OnLoad. Any failure in these steps, including one thrown by an
        /// OnLoad handler, is rethrown as a new Exception carrying only the message text.
        /// </summary>
        public void Load()
        {
            if (!File.Exists(Filename))
            {
                throw new Exception(Filename+" not exists!!");
            }
            // FileShare.Read lets other readers open the file while it is being read.
            fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {

                XmlSerializer ser = new XmlSerializer(typeof(ProductSetup));
                productSetup = (ProductSetup)ser.Deserialize(fs);
                // The snapshot is taken before VerifyProductList, so a default product inserted
                // there shows up in IsChanged as an unsaved change.
                productSetupBackup = Copy(productSetup);
                VerifyProductList();
                if (OnLoad != null)
                {
                    OnLoad(this, null);
                }

            }
            catch (Exception e)
            {
                throw new Exception("Unable to read product configuration file. " + filename + " Exception: " + e.Message);
            }
            finally
            {
                fs.Close();
            }

        }

        /// <summary>
        /// Writes the working tree as it stands, without running verification, then refreshes the
        /// snapshot so IsChanged returns false until the next edit.
        /// </summary>
        public void Save()
        {

            // FileMode.Create truncates an existing file before the XML is written.
            FileStream fs = new FileStream(Filename, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(ProductSetup));
                ser.Serialize(fs, productSetup);
                productSetupBackup = Copy(productSetup);
            }
            catch (Exception e)
            {
                throw new Exception("Unable to save product configuration file. "+filename+"Exception: " + e.Message);
            }
            finally
            {
                fs.Close();
            }

        }

        public string Filename
        {
            get
            {
                return filename;
            }
        }

        /// <summary>
        /// Rebuilds the shared products list from the working tree on each read, in file order.
        /// </summary>
        public List<string> ProductList
        {
            get
            {
                products.Clear();
                foreach (ProductType pt in productSetup.Product)
                {
                    products.Add(pt.ProductName);
                }
                return products;
            }
        }
        

        /// <summary>
        /// Returns the internal list itself, so adding to or removing from it changes which engines
        /// are supported.
        /// </summary>
        public List<string> EngineList
        {
            get
            {
                return SupportedEngines;
            }
        }

        /// <summary>
        /// Returns the engines listed for the selected technology that are also registered, in the
        /// technology's order. For example, a technology mapped to [A, B, C] with supported engines
        /// [B, C, D] gives [B, C]; the result is empty when nothing is selected or the technology
        /// is unknown.
        /// </summary>
        public List<string> TechnologySupportedEngineList
        {
            get
            {   
                List<string> technologyEngineList = new List<string>();
                if (Technology != null && SupportedTechnologies.ContainsKey(Technology))
                {
                    foreach (string engine in SupportedTechnologies[Technology])
                    {
                        if(SupportedEngines.Contains(engine)) {
                            technologyEngineList.Add(engine);
                        }
                    }
                }
                return technologyEngineList;
            }
        }

        /// <summary>
        /// The setter carries the selected configuration name over to the new product; if that
        /// product has no configuration of that name, SelectConfiguration warns and picks the first
        /// one.
        /// </summary>
        public string SelectedProduct
        {
            get
            {
                if (productIndex < 0)
                {
                    return null;
                }
                return productSetup.Product[productIndex].ProductName;
            }
            set
            {
                // Read before SelectProduct because the getter uses the old productIndex.
                string configuration = SelectedConfiguration;
                SelectProduct(value);
                if (configuration != null)
                {
                    SelectConfiguration(configuration);
                }
            }
        }

        /// <summary>
        /// Returns null until both a product and a configuration are selected; the setter selects
        /// by exact name within the current product.
        /// </summary>
        public string SelectedConfiguration
        {
            get
            {
                if (productIndex < 0 || configurationIndex < 0)
                {
                    return null;
                }
                return productSetup.Product[productIndex].
                    Configuration[configurationIndex].Name;
            }
            set
            {
                SelectConfiguration(value);
            }
        }


        /// <summary>
        /// The setter stores the name and then VerifyEngine swaps an unregistered one for
        /// SupportedEngines[0]; OnChangeEngine fires even when nothing is selected.
        /// </summary>
        public string Engine
        {
            get
            {
               if (productIndex < 0 || configurationIndex < 0)
               {
                   return null; 
               }
               return productSetup.Product[productIndex].Configuration[configurationIndex].Engine.EngineName;
            }
            set
            {
               if (productIndex >= 0 && configurationIndex >= 0)
               {
                   productSetup.Product[productIndex].
                       Configuration[configurationIndex].Engine.EngineName = value;
                   VerifyEngine();
               }
               if (OnChangeEngine != null)
               {
                   OnChangeEngine(this, null);
               }
            }
        }

        /// <summary>
        /// Stored without any check, unlike Engine or Technology.
        /// </summary>
        public string StationConfigName {
            get
            {
                if (productIndex < 0 || configurationIndex < 0)
                {
                    return null;
                }
                return productSetup.Product[productIndex].Configuration[configurationIndex].StationConfigName;
            }
            set
            {
                if (productIndex >= 0 && configurationIndex >= 0)
                {
                    productSetup.Product[productIndex].
                        Configuration[configurationIndex].StationConfigName = value;
                    
                }
                if (OnChangeStationConfigName != null)
                {
                    OnChangeStationConfigName(this, null);
                }
            }
        }
        /// <summary>
        /// The setter runs VerifyTestTree, which may replace the value with TEST_TREE_PATH or
        /// throw; a throw leaves the method before OnChangeTestTreePath is raised.
        /// </summary>
        public string TestPlanFilePath
        {
            get
            {
                if (productIndex < 0 || configurationIndex < 0)
                {
                    return null;
                }
                return productSetup.Product[productIndex].
                    Configuration[configurationIndex].Engine.TestPlanFilePath;
            }
            set
            {
                if (productIndex >= 0 && configurationIndex >= 0)
                {                 
                    if (productIndex < 0 || configurationIndex < 0)
                    {
                        return;
                    }
                    productSetup.Product[productIndex].
                        Configuration[configurationIndex].Engine.TestPlanFilePath = value;
                    VerifyTestTree();
                }
                if (OnChangeTestTreePath != null)
                {
                    OnChangeTestTreePath(this, null);
                }
            }
        }

        /// <summary>
        /// Returns -1 with no selection and otherwise the selected engine's timeout, keeping a copy
        /// in testTreeTimeoutSeconds.
        /// </summary>
        public int TestTimeoutSeconds
        {
            get
            {
                try
                {
                    if (productIndex < 0 || configurationIndex < 0)
                    {
                        return -1;
                    }
                    testTreeTimeoutSeconds = productSetup.Product[productIndex].
                        Configuration[configurationIndex].Engine.TestTimeoutSeconds;
                    
                }
                catch
                {
                    Warning("Invalid Test Tree Timout value "+productSetup.Product[productIndex].
                        Configuration[configurationIndex].Engine.TestTimeoutSeconds);
                    testTreeTimeoutSeconds = ProductConfigDefaultValues.TEST_TREE_TIMEOUT;
                }
                return testTreeTimeoutSeconds;
            }
            set
            {
                if (productIndex >= 0 && configurationIndex >= 0)
                {
                    // Values of zero or below are ignored, so setting 0 keeps the old timeout, yet
                    // the change event below is still raised.
                    if (value > 0)
                    {
                        testTreeTimeoutSeconds = value;
                        productSetup.Product[productIndex].
                            Configuration[configurationIndex].Engine.TestTimeoutSeconds = value;
                        VerifyTestTimeout();
                    }
                }
                if (OnChangeTestTreeTimeoutSeconds != null)
                {
                    OnChangeTestTreeTimeoutSeconds(this, null);
                }
            }
        }

        /// <summary>
        /// Returns -1 with no selection; the setter stores any value, negative ones included, until
        /// the next VerifyTestTimeout resets them.
        /// </summary>
        public int TestTimeoutSecondsOffset
        {
            get
            {
                try
                {
                    if (productIndex < 0 || configurationIndex < 0)
                    {
                        return -1;
                    }
                    testTreeTimeoutSecondsOffset = productSetup.Product[productIndex].
                        Configuration[configurationIndex].Engine.TestTimeoutSecondsOffset;

                }
                catch
                {
                    Warning("Invalid Test Tree Timout Offset value " + productSetup.Product[productIndex].
                        Configuration[configurationIndex].Engine.TestTimeoutSecondsOffset);
                    testTreeTimeoutSecondsOffset = ProductConfigDefaultValues.TEST_TREE_TIMEOUT_OFFSET;
                }
                

                return testTreeTimeoutSecondsOffset;
            }
            set
            {
                if (productIndex >= 0 && configurationIndex >= 0)
                {
                    testTreeTimeoutSecondsOffset = value;
                    productSetup.Product[productIndex].
                        Configuration[configurationIndex].Engine.TestTimeoutSecondsOffset = value;
                }
                if (OnChangeTestTreeTimeoutSecondsOffset != null)
                {
                    OnChangeTestTreeTimeoutSecondsOffset(this, null);
                }
            }
        }

        /// <summary>
        /// The getter builds a new dictionary on each read, so editing it changes nothing until it
        /// is assigned back; ToDictionary throws on two entries with the same name.
        /// </summary>
        public Dictionary<string, string> TechnologySpecificGV
        {
            get
            {
                if (productIndex < 0 || configurationIndex < 0)
                {
                    return null;
                }
                return productSetup.Product[productIndex].Configuration[configurationIndex].TechnologySpecificGV.
                    ToDictionary(p => p.Name, p => p.Value);
            }
            set
            {
                if (productIndex >= 0 && configurationIndex >= 0)
                {
                    // The new array follows the dictionary's enumeration order, and since Compare
                    // matches values by position, a different order makes IsChanged report a
                    // change.
                    List<GVType> gvTypeList = new List<GVType>();
                    GVType gvType;
                    foreach(String key in value.Keys)
                    {
                        gvType = new GVType();
                        gvType.Name = key;
                        gvType.Value = value[key];
                        gvTypeList.Add(gvType);
                    }

                    productSetup.Product[productIndex].Configuration[configurationIndex].
                        TechnologySpecificGV = gvTypeList.ToArray();
                }
                if (OnChangeTechnologySpecificGV != null)
                {
                    OnChangeTechnologySpecificGV(this, null);
                }

            }
        }

        /// <summary>
        /// Free text copied and compared like the other fields but otherwise not checked.
        /// </summary>
        public string CustomConfiguration
        {
            get
            {
                if (productIndex < 0 || configurationIndex < 0)
                {
                    return null;
                }
                return productSetup.Product[productIndex].Configuration[configurationIndex].CustomConfigurationString;
            }
            set
            {
                if (productIndex >= 0 && configurationIndex >= 0)
                {
                    productSetup.Product[productIndex].
                        Configuration[configurationIndex].CustomConfigurationString = value;
                }
                if (OnChangeCustomConfiguration != null)
                {
                    OnChangeCustomConfiguration(this, null);
                }
            }
        }

        /// <summary>
        /// The setter runs VerifyTechnology, so an unregistered name is replaced by the first
        /// registered technology before OnChangeTechnology fires.
        /// </summary>
        public string Technology
        {
            get
            {
                if (productIndex < 0 || configurationIndex < 0)
                {
                    return null;
                }
                return productSetup.Product[productIndex].Configuration[configurationIndex].Technology;
            }
            set
            {
                if (productIndex >= 0 && configurationIndex >= 0)
                {
                    productSetup.Product[productIndex].
                        Configuration[configurationIndex].Technology = value;
                    VerifyTechnology();
                }
                if (OnChangeTechnology != null)
                {
                    OnChangeTechnology(this, null);
                }
            }
        }

        /// <summary>
        /// Returns null without a selected product; otherwise refills the shared configurations
        /// list with the selected product's names.
        /// </summary>
        public List<string> ConfigurationList
        {
            get
            {
                if (productIndex < 0)
                {
                    return null;
                }
                configurations.Clear();
                foreach (ConfigurationType ct in productSetup.Product[productIndex].Configuration)
                {
                    configurations.Add(ct.Name);
                }
                return configurations;
            }
        }

        /// <summary>
        /// Unlike ProductList, returns a new list on each read.
        /// </summary>
        public List<string> TechnologyList
        {
            get
            {                
                return SupportedTechnologies.Keys.ToList();
            }
        }

        /// <summary>
        /// Needs a snapshot from Load or Save. A different product count means a change; otherwise
        /// products are compared pairwise by position, down through configurations and technology
        /// values.
        /// </summary>
        public bool IsChanged()
        {
            if (productSetup.Product.Count() != productSetupBackup.Product.Count())
            {
                return true;
            }
            for(int i = 0; i < productSetup.Product.Count(); ++i)
            {
                if (!Compare(productSetupBackup.Product[i], productSetup.Product[i]))
                {
                    return true;
                }
            }
            return false;
            
        }

        /// <summary>
        /// Restores a copy of the snapshot, not the snapshot itself, so later edits leave it
        /// intact. The selection is cleared and OnLoad raised, so listeners must reselect a product
        /// and configuration.
        /// </summary>
        public void DiscardChanges()
        {
            productSetup = Copy(productSetupBackup);
            productIndex = -1;
            configurationIndex = -1;
            if (OnLoad != null)
            {
                OnLoad(this, null);
            }
        }

        public void CreateNewFromSelectedProduct(string name)
        {
            // Checks names case-insensitively, while selection matches case-sensitively: "abc" is
            // rejected when "ABC" exists.
            if (this.ProductList.Contains(name, StringComparer.OrdinalIgnoreCase))
            {
                throw new Exception("Product already exists");
            }
            // Deep-copies the selected product, so the two products share no configuration or
            // engine objects; the new product is appended and the selection does not move to it.
            ProductType pt = Copy(productSetup.Product[productIndex]);
            pt.ProductName = name;
            List<ProductType> existing_pt = productSetup.Product.ToList();
            existing_pt.Add(pt);
            productSetup.Product = existing_pt.ToArray();
            if (OnChangeProductList != null)
            {
                OnChangeProductList(this, null);
            }
        }

        /// <summary>
        /// Copies the selected configuration under a new name and appends it to the selected
        /// product's list, leaving the selection on the original.
        /// </summary>
        public void CreateNewFromSelectedConfiguration(string name)
        {
            // Same case-insensitive duplicate rule as for products.
            if (this.ConfigurationList.Contains(name, StringComparer.OrdinalIgnoreCase))
            {
                throw new Exception("Configuration already exists");
            }
            ConfigurationType ct = Copy(productSetup.Product[productIndex].Configuration[configurationIndex]);
            ct.Name = name;
            List<ConfigurationType> existing_ct = productSetup.Product[productIndex].Configuration.ToList();
            existing_ct.Add(ct);
            productSetup.Product[productIndex].Configuration = existing_ct.ToArray();
            if (OnChangeConfigurationList != null)
            {
                OnChangeConfigurationList(this, null);
            }
        }
        #endregion

        #region "EVENTHANDLER"

        /// <summary>
        /// These are public delegate fields rather than events, so outside code can assign, replace
        /// or invoke them; this class invokes them with itself as sender and null arguments.
        /// </summary>
        public EventHandler OnLoad;
        public EventHandler OnChangeSelectedProduct;
        public EventHandler OnChangeSelectedConfiguration;

        public EventHandler OnChangeEngine;
        public EventHandler OnChangeStationConfigName;
        public EventHandler OnChangeTestTreePath;
        public EventHandler OnChangeTestTreeTimeoutSeconds;
        public EventHandler OnChangeTestTreeTimeoutSecondsOffset;
        public EventHandler OnChangeTechnologySpecificGV;
        public EventHandler OnChangeCustomConfiguration;
        public EventHandler OnChangeTechnology;

        /// <summary>
        /// Raised by VerifyProductList and CreateNewFromSelectedProduct.
        /// </summary>
        public EventHandler OnChangeProductList;
        /// <summary>
        /// Raised by VerifyConfigurationList and CreateNewFromSelectedConfiguration.
        /// </summary>
        public EventHandler OnChangeConfigurationList;

        #endregion
    }
}
