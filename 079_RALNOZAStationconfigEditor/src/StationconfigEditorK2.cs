/*
 * Rewrites the QMSL_COM_PORT item of a station configuration XML file to a given COM port number,
 * first writing a default file if none exists at the computed path. EditComPort drives a fixed
 * sequence: keep the file's non-blank lines, deserialize it into the StationConfiguration,
 * ItemGroup and ConfigItem classes, copy it with the port set or appended in the LongItems group,
 * serialize it back with the same declaration and DOCTYPE, then weave the saved comment lines into
 * the new text, because XmlSerializer discards comments. ChangeComPort and RestoreComments share
 * the AddedComPort flag, which tells the restore step that the rewritten file has one line the old
 * file lacked. Any exception ends the edit with a logged message and a false result.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.StationconfigEditor
{

  /// <summary>
  /// Maps the StationConfiguration root element; its ItemGroup children become Item_Groups in
  /// document order, and serialization writes them back in list order.
  /// </summary>
  [XmlRoot("StationConfiguration")]
  public class StationConfiguration
  {
    public StationConfiguration()
    {
      Item_Groups = null;
    }

    /// <summary>
    /// With XmlElement on a list, each ItemGroup element sits directly under the root with no
    /// wrapping element, matching the default file layout.
    /// </summary>
    [XmlElement("ItemGroup", typeof(ItemGroup))]
    public List<ItemGroup> Item_Groups { get; set; }
  }

  [Serializable]
  public class ItemGroup
  {
    public ItemGroup()
    {
      Config_Items = null;
    }

    /// <summary>
    /// The group id is read and written as an attribute; ChangeComPort matches it against
    /// "LongItems" exactly and case-sensitively.
    /// </summary>
    [XmlAttribute("id")]
    public string Id { get; set; }

    /// <summary>
    /// ConfigItem elements appear directly inside the ItemGroup, so a group's items keep their file
    /// order, which the line-by-line comment restore relies on.
    /// </summary>
    [XmlElement("ConfigItem", typeof(ConfigItem))]
    public List<ConfigItem> Config_Items { get; set; }

  }
  
  [Serializable]
  public class ConfigItem
  {
    /// <summary>
    /// Name and value are both attributes, so each item serializes to one self-closing line, as in
    /// the default file.
    /// </summary>
    [XmlAttribute("name")]
    public string Name { get; set; }

    [XmlAttribute("value")]
    public string Value { get; set; }
  }  

  [QTMTestClass]
  public class StationconfigEditor
  {
    /// <summary>
    /// Backing field for AddedComPort; only ChangeComPort sets it, and only to true, so once set it
    /// stays set for later calls on the same instance.
    /// </summary>
    bool added_com_port_ = false;

    bool AddedComPort
    {
      get { return added_com_port_; }
      set { added_com_port_ = value; }
    }

    #region Exported functions

    /// <summary>
    /// Returns true when the file was written and false when any step threw. Example: dutNumber 0
    /// and comPort 7 on a 64-bit OS edit the stationconfig.xml directly in the Databases folder
    /// under Program Files (x86), leaving QMSL_COM_PORT with value "7".
    /// </summary>
    public bool EditComPort(int dutNumber, int comPort)
    {
      bool ret = true;
      try
      {
        string filesPath;
        // On a 64-bit OS the file is looked for in the 32-bit Program Files folder, otherwise in
        // the only Program Files folder.
        if (Environment.Is64BitOperatingSystem)
        {
          filesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
        }
        else
        {
          filesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        }

        // Guarantees exactly one separator before the relative part, since GetFolderPath returns
        // the folder without a trailing backslash.
        if (!filesPath.EndsWith("\\"))
        {
          filesPath += "\\";
        }

        string databasesRoot = filesPath + @"Talvavan\ELBERIA\Databases";

        string dutFolder = "";
        // Zero or a negative number uses the Databases root itself. For example, dutNumber 2 gives
        // ...\Talvavan\ELBERIA\Databases\DUT_2\stationconfig.xml.
        if (dutNumber > 0)
        {
          dutFolder = @"\DUT_" + dutNumber.ToString();
        }

        string path = databasesRoot + dutFolder + @"\stationconfig.xml";

        //If it doesn't exist, create one
        if (!System.IO.File.Exists(path))
        {
          // Receives the root rather than the full path and rebuilds the same DUT folder from
          // dutNumber, so both derivations must stay in step.
          CreateDefaultStationconfig(databasesRoot, dutNumber, comPort);
        }
	  
        // Taken before serialization overwrites the file; it is the only copy of the comments and
        // their positions that RestoreComments gets.
        List<string> fileWithComments = ReadFile(path);

        StationConfiguration sc = DeserializeFromFile(path);

        // The new configuration is built from the parsed one and shares its ConfigItem objects, so
        // the parsed copy is changed too.
        StationConfiguration sc_new = ChangeComPort(sc, comPort);

        SerializeToFile(sc_new, path);

        // Re-reads the freshly serialized file and rewrites it with the old comment lines placed
        // back between its lines.
        RestoreComments(path, fileWithComments);
      }
      catch (Exception e)
      {
        // The exception message is passed on with an "Error" tag and not rethrown, so callers only
        // see the false result.
        RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", e.Message);
        ret = false;
      }
      return ret;
    }

    #endregion

    private void CreateDefaultStationconfig(string databasesRoot, int dutNumber, int comPort)
    {
      string dutFolder = "";
      // Same rule as EditComPort: a positive dutNumber selects a DUT_n subfolder, zero or below
      // uses the root.
      if (dutNumber > 0)
      {
        dutFolder = @"\DUT_" + dutNumber.ToString();
      }

      string dutPath = databasesRoot + dutFolder;
      //Create directory if needed
      if (!System.IO.Directory.Exists(dutPath))
      {
        // CreateDirectory also makes any missing parent folders, so a machine without the
        // Databases tree still gets the file.
        System.IO.Directory.CreateDirectory(dutPath);
      }

      string path = dutPath + @"\stationconfig.xml";
      // The template carries the same declaration and DOCTYPE that SerializeToFile writes; the
      // only varying part is the QMSL_COM_PORT value in LongItems.
      string content =
        "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n" +
        "<!DOCTYPE GeneralConfiguration [\r\n" +
          "\t<!ELEMENT ItemGroup (ConfigItem*)>\r\n" +
            "\t<!ATTLIST ItemGroup\r\n" +
              "\tid ID #REQUIRED\r\n" +
          ">\r\n" +
        "]>\r\n" +
        "<StationConfiguration>\r\n" +
          "\t<ItemGroup id=\"StringItems\">\r\n" +
            "\t\t<ConfigItem name=\"TesterName\" value=\"ELBERIA\" />\r\n" +
            "\t\t<ConfigItem name=\"DomainName\" value=\"Development\" />\r\n" +
            "\t\t<ConfigItem name=\"TesterType\" value=\"ELBERIA Test Station\" />\r\n" +
            "\t\t<ConfigItem name=\"GPSOneMeasurementManagerVersion\" value=\"1.0\" />\r\n" +
            "\t\t<!--this item points to the config file path that includes the technology/comport\r\n" +
            "\t\tmapping for targets with dual-comport(Fusion/SVLTE style)-->\r\n" +
            "\t\t<ConfigItem name=\"TargetDefsConfigPath\" value=\"..\\Databases\\targetdefs.xml\" />\r\n" +
            "\t\t<!-- For SFU when used with SubSysBroadcast -->\r\n" +
            "\t\t<!-- Un-comment this only when using SFU as broadcast generator\r\n" +
            "\t\t<ConfigItem name=\"BroadcastLinkStateManagerVersion\" value=\"SFU\"/>\r\n" +
            "\t\t<ConfigItem name=\"BroadcastTestEnvironmentManagerVersion\" value=\"SFU\"/>\r\n" +
            "\t\t-->\r\n" +
            "\t\t<ConfigItem name=\"QMSLUserDefinedTransportDLLPath\" value=\"c:\\OEM-QMSLUserDefinedTransport.dll\" />\r\n" +
            "\t\t<!--QMSL User Defined Transport DLL Path. eg C:\\temp\\userdefinedtransport.dll. The field is required with QMSLLibraryMode == 2-->\r\n" +
            "\t\t<ConfigItem name=\"QMSLUserDefinedResourceID\" value=\"ResourceID\" />\r\n" +
            "\t\t<!--Resource ID string for QMSL user defined transport dll to identify the resources-->\r\n" +
          "\t</ItemGroup>\r\n" +
          "\t<ItemGroup id=\"DoubleItems\">\r\n" +
            "\t\t<ConfigItem name=\"GPS RF Nominal Output Power\" value=\"-130.0\" />\r\n" +
            "\t\t<!-- Limitation of the GSS box in unit of dBm -->\r\n" +
            "\t\t<ConfigItem name=\"bseTimeOffsetCell\" value=\"-448.830\" />\r\n" +
            "\t\t<!-- TimeOffset from the callbox in unit of ns -->\r\n" +
            "\t\t<ConfigItem name=\"bseTimeOffsetPCS\" value=\"-453.475\" />\r\n" +
            "\t\t<!-- TimeOffset from the callbox in unit of ns -->\r\n" +
            "\t\t<ConfigItem name=\"bseTimeOffsetJCDMA\" value=\"0.0\" />\r\n" +
            "\t\t<!-- TimeOffset from the callbox in unit of ns -->\r\n" +
            "\t\t<ConfigItem name=\"bseTimeOffsetKPCS\" value=\"0.0\" />\r\n" +
            "\t\t<!-- TimeOffset from the callbox in unit of ns -->\r\n" +
            "\t\t<ConfigItem name=\"bseTimeOffsetNMT450\" value=\"0.0\" />\r\n" +
            "\t\t<!-- TimeOffset from the callbox in unit of ns -->\r\n" +
            "\t\t<ConfigItem name=\"bseTimeOffsetIMT\" value=\"0.0\" />\r\n" +
            "\t\t<!-- TimeOffset from the callbox in unit of ns -->\r\n" +
            "\t\t<ConfigItem name=\"bseTimeOffsetBC10\" value=\"0.0\" />\r\n" +
            "\t\t<!-- TimeOffset from the callbox in unit of ns -->\r\n" +
            "\t\t<ConfigItem name=\"gpsSimulatorTimeOffset\" value=\"0.0\" />\r\n" +
            "\t\t<!-- -->\r\n" +
            "\t\t<ConfigItem name=\"cable1TimeOffset\" value=\"0.0\" />\r\n" +
            "\t\t<!-- -->\r\n" +
            "\t\t<ConfigItem name=\"cable2TimeOffset\" value=\"0.0\" />\r\n" +
            "\t\t<!-- -->\r\n" +
            "\t\t<ConfigItem name=\"cable3TimeOffset\" value=\"0.0\" />\r\n" +
            "\t\t<!-- -->\r\n" +
            "\t\t<ConfigItem name=\"cable4TimeOffset\" value=\"0.0\" />\r\n" +
            "\t\t<!-- -->\r\n" +
            "\t\t<ConfigItem name=\"cable5TimeOffset\" value=\"0.0\" />\r\n" +
            "\t\t<!-- -->\r\n" +
            "\t\t<ConfigItem name=\"cable6TimeOffset\" value=\"0.0\" />\r\n" +
            "\t\t<!-- -->\r\n" +
            "\t\t<ConfigItem name=\"cable7TimeOffset\" value=\"0.0\" />\r\n" +
            "\t\t<!-- -->\r\n" +
            "\t\t<ConfigItem name=\"combinerCdmaPathTimeOffset\" value=\"0.0\" />\r\n" +
            "\t\t<!-- -->\r\n" +
            "\t\t<ConfigItem name=\"combinerGpsPathTimeOffset\" value=\"0.0\" />\r\n" +
            "\t\t<!-- -->\r\n" +
            "\t\t<ConfigItem name=\"DeltaTCounter\" value=\"0.0\" />\r\n" +
            "\t\t<!-- -->\r\n" +
          "\t</ItemGroup>\r\n" +
          "\t<ItemGroup id=\"LongItems\">\r\n" +
            "\t\t<ConfigItem name=\"gpsone_delayTimeAfterReset\" value=\"3000\" />\r\n" +
            "\t\t<ConfigItem name=\"GPS_Emulator1_Output_CalPathNumber\" value=\"6\" />\r\n" +
            "\t\t<ConfigItem name=\"QMSLLibraryMode\" value=\"1\" />\r\n" +
            "\t\t<!-- 0:QPHONEMS, 1:QPST 2:UserDefinedTransport. User should also set QMSLUserDefinedTransportDLLPath and QMSLLibraryModes-->\r\n" +
            "\t\t<ConfigItem name=\"QMSL_COM_PORT\" value=\"" + comPort.ToString() + "\" />\r\n" +
            "\t\t<ConfigItem name=\"CMUMainOutPort\" value=\"2\" />\r\n" +
            "\t\t<ConfigItem name=\"CMUAuxOutPort\" value=\"3\" />\r\n" +
          "\t</ItemGroup>\r\n" +
          "\t<ItemGroup id=\"BoolItems\">\r\n" +
            "\t\t<ConfigItem name=\"useLTEPersonalityForCal\" value=\"0\" />\r\n" +
            "\t\t<!-- Default value is 0 to use WCDMA personality. 1 is to use LTE personality-->\r\n" +
            "\t\t<ConfigItem name=\"LogLocalOverride\" value=\"1\" />\r\n" +
          "\t</ItemGroup>\r\n" +
        "</StationConfiguration>\r\n";

      System.IO.StreamWriter file = new System.IO.StreamWriter(path);
      // WriteLine adds a trailing newline after the closing tag; ReadFile skips blank lines, so it
      // does not affect the restore.
      file.WriteLine(content);
      file.Close();
	  }

    /* Deserialize the XML from a file into a structure. */
    private StationConfiguration DeserializeFromFile(string filename)
    {
      // Fails with the file name in the message; EditComPort catches it and returns false.
      if (!System.IO.File.Exists(filename))
      {
        throw new Exception(filename + " does not exist!");
      }

      System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Open, 
          System.IO.FileAccess.Read, System.IO.FileShare.Read);

      System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(StationConfiguration));

      XmlReaderSettings readerSettings = new XmlReaderSettings();
      // The file starts with a DOCTYPE, which XmlReader refuses under its default Prohibit
      // setting, so parsing must be allowed.
      readerSettings.DtdProcessing = DtdProcessing.Parse;
      // With no resolver, no external DTD or entity is fetched; only the internal subset is read.
      readerSettings.XmlResolver = null;
      XmlReader reader = XmlReader.Create(stream, readerSettings);

      StationConfiguration sc = new StationConfiguration();
      // The object created on the previous line is replaced by the deserializer's result.
      sc = (StationConfiguration)serializer.Deserialize(reader);

      reader.Close();
      stream.Close();

      return sc;
    }

    /* modify only COM port number */
    private StationConfiguration ChangeComPort(StationConfiguration sc, int comPort)
    {
      // Builds a fresh root and group list; groups other than LongItems are carried over as the
      // same objects.
      StationConfiguration sc_new = new StationConfiguration();

      sc_new.Item_Groups = new List<ItemGroup>();
      // Declared outside the loop, so a QMSL_COM_PORT found in one LongItems group also stops the
      // item being appended to any later group with that id.
      bool foundComPortItem = false;
      ItemGroup dd;

      foreach (ItemGroup d in sc.Item_Groups)
      {
        switch (d.Id)
        {
          case "LongItems":
            dd = new ItemGroup();
            dd.Id = "LongItems";
            dd.Config_Items = new List<ConfigItem>();
            foreach (ConfigItem c in d.Config_Items)
            {
              if (c.Name == "QMSL_COM_PORT")
              {
                // Example: comPort 12 overwrites whatever value the item had with "12", changing
                // the ConfigItem that the input configuration also holds.
                c.Value = comPort.ToString();
                foundComPortItem = true;
              }
              dd.Config_Items.Add(c);
            }
            // When no LongItems group exists at all, this branch never runs and no item is added.
            if (!foundComPortItem)
            {
              //Add it to drop test cripts into
              ConfigItem cc = new ConfigItem();
              cc.Name = "QMSL_COM_PORT";
              cc.Value = comPort.ToString();
              dd.Config_Items.Add(cc);
              // Tells RestoreComments that the new file has one extra line, the appended item,
              // with no counterpart in the old text.
              AddedComPort = true;
            }
            sc_new.Item_Groups.Add(dd);
            break;
          default:
            sc_new.Item_Groups.Add(d);
            break;
        }
      }

      return sc_new;
    }

    /* Serialize the XML from the structure into a file. */
    private void SerializeToFile(StationConfiguration s, string fileName)
    {

      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      settings.IndentChars = "\t";
      // The declaration is suppressed here and written by hand so it carries standalone="yes",
      // matching the default file and the line layout RestoreComments expects.
      settings.OmitXmlDeclaration = true;
      XmlWriter writer = XmlWriter.Create(fileName, settings);

      // add std XML header
      writer.WriteRaw("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n");

      // add a DocType element
      string internalSubset = string.Format("\r\n\t<!ELEMENT ItemGroup (ConfigItem*)>\r\n" +
										"\t<!ATTLIST ItemGroup\r\n" +
										"\tid ID #REQUIRED\r\n" +
										">\r\n");

      // Reproduces the DOCTYPE whose internal subset declares id as an ID attribute, so the
      // rewritten file parses the same way next time.
      writer.WriteDocType("GeneralConfiguration", null, null, internalSubset);
      writer.WriteRaw("\r\n");

      // Create an XmlSerializerNamespaces object for the namespaces you want in your document.
      XmlSerializer serializer = new XmlSerializer(typeof(StationConfiguration));
      XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
      // Registering only the empty prefix keeps XmlSerializer from adding xsi and xsd namespace
      // declarations to the root element.
      ns.Add("", "");

      // serialize the document
      serializer.Serialize(writer, s, ns);

      // close file
      writer.Close();
    }

    /* Read file */
    private List<string> ReadFile(string filename)
    {
      if (!System.IO.File.Exists(filename))
      {
        throw new Exception(filename + " does not exist!");
      }

      TextReader tr = new StreamReader(filename);

      List<string> ls = new List<string>();

      string line = tr.ReadLine();
      while (line != null)
      {
        // Blank and whitespace-only lines are dropped, so the two lists compared in
        // RestoreComments hold only lines with content and blank lines are not restored.
        if (!string.IsNullOrWhiteSpace(line))
        {
          ls.Add(line);
        }

        line = tr.ReadLine();
      }
      tr.Close();

      return ls;
    }

    /* Restore comments */
    private void RestoreComments(string filename, List<string> fileWithComments)
    {
      // ls is the new comment-free text and fileWithComments the old text; lines are paired by
      // position, with l1 walking the old lines and l2 the new ones.
      List<string> ls = ReadFile(filename);

      TextWriter tw = new StreamWriter(filename);

      int l1 = 0;
      int l2 = 0;

      // Each pass first copies any comment blocks found at the old position, then steps l1 past
      // one old non-comment line, which the new line written next stands in for.
      while (l2 < ls.Count || l1 < fileWithComments.Count)
      {
        /* Writing comments */
        if (l1 < fileWithComments.Count)
        {
          // A comment block starts at a line containing "<!--" and is copied line by line until
          // one containing "-->", so multi-line comments such as the commented-out items in the
          // default file move as a whole; back-to-back blocks repeat this loop.
          while (l1 < fileWithComments.Count && fileWithComments[l1].Contains("<!--"))
          {
            while (l1 < fileWithComments.Count)
            {
              tw.WriteLine(fileWithComments[l1]);
              l1++;
              if (fileWithComments[l1-1].Contains("-->"))
              {
                break;
              }
            }
          }
          // Skips the old element line that corresponds to ls[l2]; if the old text runs longer
          // than the new, its remaining element lines are skipped and only its comment blocks are
          // written.
          l1++;
        }

        /* Writing file */
        if (l2 < ls.Count)
        {
          tw.WriteLine(ls[l2]);
          //Bug where comment is after added com port does not get restored
          if (AddedComPort &&
              ls[l2].Contains("ConfigItem") &&
              ls[l2].Contains("name") &&
              ls[l2].Contains("value") && 
            ls[l2].Contains("QMSL_COM_PORT"))
          {
            // The appended QMSL_COM_PORT line has no old counterpart, so l1 is stepped back one to
            // keep the old and new sequences paired for the lines that follow.
            l1--;
          }
          l2++;
        }
      }

      tw.Flush();
      tw.Close();
    }
  }

}
