// Written for the build: Form1.ConvertConfigurationFiles calls ConfigFileConverter, which the first
// commit lacks. It turns an old single-file QMSCT setup (.xml) into the product (.pcfg) and station
// (.scfg) files of the configuration root folder.
using System;
using System.IO;
using System.Xml.Serialization;
using RALNOZA.OldConfig;

namespace RALNOZA.QMSCT
{
    public static class ConfigFileConverter
    {
        public static FileConversionResult ConvertOldConfigFile(string configFile, ConfigRootFolder configRootFolder,
            out string productConfigPath, out string stationConfigPath)
        {
            productConfigPath = "";
            stationConfigPath = "";
            try
            {
                QMSCTSetup oldSetup;
                using (FileStream fs = new FileStream(configFile, FileMode.Open, FileAccess.Read))
                {
                    oldSetup = (QMSCTSetup)new XmlSerializer(typeof(QMSCTSetup)).Deserialize(fs);
                }
                string name = Path.GetFileNameWithoutExtension(configFile);

                stationConfigPath = Path.Combine(configRootFolder.RootDirectory, name + ".scfg");
                StationConfiguration station = new StationConfiguration();
                station.CreateDefaultStationConfigSetupXml(stationConfigPath);
                station.NumberOfPanels = Convert.ToInt32(oldSetup.NumberOfPanels);
                station.NumberOfColumns = Convert.ToInt32(oldSetup.NumberOfColumns);
                if (oldSetup.AppLanguage != null)
                    station.AppLanguage = oldSetup.AppLanguage;
                station.RunRoundRobinScheduling = oldSetup.RunRoundRobinScheduling;
                station.DetectionInstanceValue = oldSetup.DetectionInstanceValue;
                if (oldSetup.PortMapping != null)
                    station.PortMapping = oldSetup.PortMapping;
                if (oldSetup.UsbSetup != null)
                    station.VidPids = oldSetup.UsbSetup;
                if (oldSetup.DebugSettings != null)
                {
                    station.UseUSBSimulator = oldSetup.DebugSettings.UseUSBSimulator;
                    station.ShowDebugMessagesFromQSPR = oldSetup.DebugSettings.ShowDebugMessagesFromQSPR;
                }
                if (oldSetup.QSPRSetup != null)
                {
                    station.StartQSPRAtStartofQMSCT = oldSetup.QSPRSetup.StartQSPRAtStartOfQMSCT;
                    station.GetSNFromEngine = oldSetup.QSPRSetup.GetSerialNumberFromQSPR;
                }
                station.Save(stationConfigPath);

                productConfigPath = Path.Combine(configRootFolder.RootDirectory, name + "\\" + name + ".pcfg");
                ProductConfigManager product = new ProductConfigManager();
                product.CreateDefaultProductSetupXml(productConfigPath);
                if (oldSetup.QSPRSetup != null)
                    product.productSetup.QSPRSetup = oldSetup.QSPRSetup;
                product.Image = oldSetup.BinaryImageFolderPath;
                product.StationConfigName = name;
                product.Save(productConfigPath);
                return FileConversionResult.Success;
            }
            catch (Exception)
            {
                return FileConversionResult.Failure;
            }
        }
    }
}
