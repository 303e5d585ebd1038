/*
 * Converts a legacy test-tree XML file to the current tree format by running a chain of XSLT
 * stylesheets over it. Convert finds the tree version from the TestTreeVersion element and selects
 * the stylesheets listed in TransformConfig.xml whose threshold is above that version. For each
 * one it makes an identity copy of the current tree in a temporary file, applies the stylesheet
 * from that copy to the output file, and then drops TestContainers entries with duplicate names.
 * BitInfo and TransformValues are registered as XSLT extension objects, so stylesheets can call
 * them for bit tests, display-hint and data-value mapping, and loop-parameter parsing. The cached
 * version field and the output path are shared state, and GetTreeVersion can change both.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.Windows;
using System.Windows.Forms;
using System.Globalization;
using System.Xml.XPath;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprShared.Dialogs;

namespace RALNOZA.QTMApplication
{
    public class TreeConverter
    {
        #region private variables
        /// <summary>
        /// Resolved once per instance from the executable's directory and the configured stylesheet
        /// subfolder, so FeatureConfigInfo must already be set when a converter is constructed.
        /// Each stylesheet name from the config is combined with this folder.
        /// </summary>
        private string stylesheetfolder = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), QSPRMainWindow.FeatureConfigInfo.StyleSheetsDirectory);
        /// <summary>
        /// Config listing each transform step with its version threshold, its stylesheet name and
        /// an optional version that the step produces; GetTransformFileNames reads it.
        /// </summary>
        private string transformFileName = System.IO.Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), Path.Combine(QSPRMainWindow.FeatureConfigInfo.StyleSheetsDirectory, "TransformConfig.xml"));
        /// <summary>
        /// Stylesheet used by IdentityTransform before every real transform step.
        /// </summary>
        private string identityTransformFile = System.IO.Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), Path.Combine(QSPRMainWindow.FeatureConfigInfo.StyleSheetsDirectory, "Identity.xslt"));
        /// <summary>
        /// Sentinel value -1 means the version has not been read yet. Convert reads it only then,
        /// so a value cached by an earlier public GetTreeVersion call is reused.
        /// </summary>
        private double version = -1;
        string stylepath = Directory.GetParent(System.Windows.Forms.Application.StartupPath).FullName;
        private string sourcefile;
        private string outputfile;
        #endregion private variables

        #region public variables/properties


        public string OutputFile
        {
            get { return outputfile; }
            set { outputfile = value; }
        }

        public string SourceFile
        {
            get { return sourcefile; }
            set { sourcefile = value; }
        }
        #endregion public variables/properties

        #region constructors
        /// <summary>
        /// Writes the converted tree to a separate file and leaves the source untouched.
        /// </summary>
        public TreeConverter(string SourceFileName, string OutputFileName)
        {
            this.sourcefile = SourceFileName;
            this.outputfile = OutputFileName;
        }

        /// <summary>
        /// Converts in place, because source and output are the same path. This works because every
        /// transform step reads from a temporary identity copy and not from the output path.
        /// </summary>
        public TreeConverter(string SourceFileName)
        {
            TraceMessage.Write(ToString(), "TreeConverter constructor, SourceFileName: " + SourceFileName, TraceMessageType.VERBOSE);
            this.sourcefile = SourceFileName;
            this.outputfile = SourceFileName;
        }
        #endregion constructors

        #region public functions
        /// <summary>
        /// Version assigned to included *.xtt trees that have no version tag. This value is not
        /// above a 0.5 threshold, so config steps with thresholds at or below 0.5 are skipped for
        /// such trees.
        /// </summary>
        public static double QSPR_TREE_VERSION = 0.5;

        /// <summary>
        /// convert a legacy tree into current version
        /// </summary>
        /// <returns>true if transformation is successful, otherwise false</returns>
        public bool Convert()
        {
            TraceMessage.Write(ToString(), "TreeConverter.Convert()", TraceMessageType.VERBOSE);
            try
            {
                if (version == -1)
                {
                    // GetTreeVersion can also set outputfile to the source path for included
                    // trees, so it must run before the output path is used below.
                    version = GetTreeVersion();
                }
                // A version at or above every threshold gives an empty list. In that case no
                // transform runs, and the step below only deduplicates whatever is already at the
                // output path.
                ArrayList altrstylefiles = GetTransformFileNames(version, transformFileName);
                ProcessTransform(altrstylefiles, this.sourcefile, this.outputfile);
                // Runs on the final output after all stylesheet steps. Its own exceptions are
                // traced and swallowed, so they never make Convert return false.
                RemoveRedundantContainers(outputfile);
                return true;
            }
            catch (Exception e)
            {
                // Reached for exceptions from reading the tree or the config (missing file,
                // unparsable version number) and from any step that throws. Failures that
                // Transform handles itself return false there and show their own dialog.
                AppMessageDialog.Show("Failed to convert tree, Error: " + e.Message, DialogResult.OK, MessageDialogType.Error);
                TraceMessage.Write("Convert old tree ", e.Message, TraceMessageType.WARNING);
                return false;
            }
        }
        #endregion public functions

        #region private functions

        /// <summary>
        /// process transformaing in a chain
        /// </summary>
        /// <param name="al">list of transform xslt files</param>
        /// <param name="inputfilename">input source xml</param>
        /// <param name="outputfilename">output xml after transform</param>
        private void ProcessTransform(ArrayList al, string inputfilename, string outputfilename)
        {
            TraceMessage.Write(ToString(), "TreeConverter.ProcessTransform()", TraceMessageType.VERBOSE);
            // The first step reads the original source. Every later step reads the output of the
            // step before it.
            string tmpInFilename = inputfilename;
            bool DeleteTmpInfile = true;
            string tmpOutFilename;
            foreach (string item in al)
            {
                DeleteTmpInfile = true;
                // Copies the current input to a temporary file named after the process id. The
                // stylesheet therefore never reads the file it is writing, even when input and
                // output are the same path.
                IdentityTransform(tmpInFilename, out tmpOutFilename);
                // The temporary identity file is deleted after a successful transform, because
                // DeleteTmpInfile is always true here.
                Transform(tmpOutFilename, Path.Combine(stylesheetfolder, item), outputfilename, DeleteTmpInfile);
                // Example with steps a.xslt and b.xslt: source goes through identity and a into
                // output, then output goes through identity and b back into output.
                tmpInFilename = outputfilename;
            }
        }

        /// <summary>
        /// there is one issue when including *.xtt tree with <include> directive.
        /// the included tree has a separate or shared test container to the include tree, the two with same name.
        /// as a result when loading the whole tree, the two container with same name are merged in eclipse
        /// revolution, However, using App code to load xtt tree, (e.g. TestPropertyDisplay in ACE's tree flash display)
        /// it will report duplicated key/index problem.
        /// This function is to remove the redundant ones.
        /// </summary>
        private void RemoveRedundantContainers(string filename)
        {
            TraceMessage.Write(ToString(), "TreeConverter.RemoveRedundantContainers(), filename: " + filename, TraceMessageType.VERBOSE);
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the tree are not
                // fetched while loading.
                doc.XmlResolver = null;
                doc.Load(filename);
                XmlNodeList nodelist = null;
                // Finds TestContainers elements at any depth, including containers that came in
                // from included trees.
                nodelist = doc.GetElementsByTagName("TestContainers");
                if (nodelist != null && nodelist.Count > 0)
                {
                    // Names are compared ignoring case under the invariant culture, so "Main" and
                    // "MAIN" count as duplicates.
                    Hashtable htContainerNames = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
                    ArrayList nodesToRemove = new ArrayList();
                    foreach (XmlNode containerNode in nodelist)
                    {
                        foreach (XmlNode child in containerNode.ChildNodes)
                        {
                            // Only the first Name child of a container is checked, because both
                            // branches break. A container without a Name child is always kept.
                            if (child.Name == "Name")
                            {
                                if (!htContainerNames.Contains(child.InnerText))
                                {
                                    htContainerNames.Add(child.InnerText, "");
                                    break;
                                }
                                else
                                {
                                    // The first container with a given name is kept, and each
                                    // later one with that name is marked. Example: names Main,
                                    // Setup, main remove only the third container.
                                    nodesToRemove.Add(containerNode);
                                    break;
                                }
                            }
                        }
                    }

                    // Removal waits until the scan is finished, because removing nodes while
                    // enumerating the list would change the list under the enumerator.
                    foreach (object item in nodesToRemove)
                    {
                        XmlNode node = (XmlNode)item;
                        node.ParentNode.RemoveChild(node);
                    }
                }

                // Saves to the outputfile field. Convert passes that same field as filename, so
                // the tree that was loaded is the tree that gets overwritten.
                doc.Save(outputfile);
                return;
            }
            catch (Exception ex)
            {
                // Failures here are only traced. A load or save error leaves the file as the
                // transform chain produced it.
                TraceMessage.Write(ToString(), "TreeConverter.RemoveRedundantContainers(), Exception: " + ex.Message, TraceMessageType.WARNING);
            }
        }

        /// <summary>
        /// get tree version
        /// </summary>
        /// <returns>tree version; if there is no TestTreeVersion tag, 1.0, or the current version for an included (*.xtt) tree</returns>
        public double GetTreeVersion()
        {
            TraceMessage.Write(ToString(), "GetTreeVersion()", TraceMessageType.VERBOSE);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Throws if the source is missing or is not well-formed XML. Convert catches that and
            // reports it.
            doc.Load(sourcefile);
            XmlNodeList nodelist = null;
            nodelist = doc.GetElementsByTagName("TestTreeVersion");
            // A tree without a TestTreeVersion element is treated as version 1.0, unless it is an
            // included tree.
            if (nodelist.Count <= 0)
            {
                version = 1.0;
                // Checks the last three characters case-insensitively, so "sub.XTT" matches. A
                // path shorter than three characters makes Substring throw.
                if (sourcefile.Substring(sourcefile.Length - 3, 3).ToLower() == "xtt") // this is an included tree
                {
                    version = QSPR_TREE_VERSION;
                    // Included trees are converted in place, whatever output path was passed to
                    // the constructor.
                    outputfile = sourcefile;
                    return version;
                }
            }
            else
            {
                // Only the first TestTreeVersion element counts. The invariant culture makes "0.5"
                // parse as 0.5 even where the comma is the decimal separator.
                version = double.Parse(nodelist.Item(0).InnerText, CultureInfo.InvariantCulture);
            }

            TraceMessage.Write(ToString(), "GetTreeVersion(), version returned: " + version.ToString(), TraceMessageType.VERBOSE);
            return version;
        }

        /// <summary>
        /// get transform files according to tree version
        /// </summary>
        /// <param name="version">current tree version</param>
        /// <param name="treeconfigfile">transform config file</param>
        /// <returns>list of transform xslt files applicable to the current tree version</returns>
        private ArrayList GetTransformFileNames(double version, string treeconfigfile)
        {
            TraceMessage.Write(ToString(), "TreeConverter.GetTransformFileNames(), version: " + version.ToString() + ", treeconfigfile: " + treeconfigfile, TraceMessageType.VERBOSE);
            ArrayList altrstylefiles = new ArrayList();
            XmlDocument trconfigdoc = new XmlDocument();
            // Unlike the tree loads, this load keeps the default resolver.
            trconfigdoc.Load(treeconfigfile);
            XmlNodeList nl = trconfigdoc.GetElementsByTagName("Transform");
            double curversion = version;
            foreach (XmlNode node in nl)
            {
                // The first child of each Transform element holds its threshold. A step runs only
                // when that threshold is strictly greater than the version reached so far, and
                // entries are checked in document order.
                if (double.Parse(node.FirstChild.InnerText, CultureInfo.InvariantCulture) > curversion)
                {
                    // The second child holds the stylesheet file name, relative to
                    // stylesheetfolder.
                    altrstylefiles.Add(node.ChildNodes.Item(1).InnerText);

                    if (node.ChildNodes.Count > 2)
                    {
                        // An optional third child holds the version that the step produces, parsed
                        // as an integer, and it raises the bar for later entries. Example: at
                        // version 0.5 with entries (1.0, a, 2), (1.5, b), (3.0, c), steps a and c
                        // are chosen and b is skipped because 1.5 is not above 2.
                        curversion = Int32.Parse(node.ChildNodes.Item(2).InnerText);
                    }
                }
            }
            return altrstylefiles;
        }

        /// <summary>
        /// Do an identity transform on the tree.
        /// The identity transform makes sure queries (e.g. node//class, node/class, node/child::class, or class
        /// produce the same results in result tree
        /// </summary>
        /// <param name="inputfile">intput tree</param>
        /// <param name="identityfile">out put tree</param>
        private bool IdentityTransform(string inputfile, out string identityfile)
        {
            TraceMessage.Write(ToString(), "TreeConverter.IdentityTransform(), inputfile: " + inputfile, TraceMessageType.VERBOSE);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // One fixed name per process in the user's application data folder, so each step
            // overwrites the previous step's copy.
            identityfile = Path.Combine(System.Windows.Forms.Application.UserAppDataPath, System.Diagnostics.Process.GetCurrentProcess().Id + "_identityoutput.xml");
            XslCompiledTransform tr = new XslCompiledTransform();
            // A null encoding makes the writer use UTF-8. The file is created here, before the try
            // block, so a failure to create it propagates to the caller.
            XmlTextWriter xmlwr = new XmlTextWriter(identityfile, null);

            try
            {
                doc.Load(inputfile);
                XmlElement docrootel = doc.DocumentElement;
                XPathNavigator nav = docrootel.CreateNavigator();
                tr.Load(identityTransformFile);
                xmlwr.Formatting = Formatting.Indented;
                // Transforms from the root element's navigator, so anything outside the document
                // element is not part of the copy.
                tr.Transform(nav, null, xmlwr, null);
                xmlwr.Close();
                return true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write("IdentityTransform", ex.Message, TraceMessageType.WARNING);
                // On failure the out path is cleared and false is returned. The next Transform
                // call then fails to load an empty path and reports an exception dialog.
                identityfile = string.Empty;
                xmlwr.Close();
                return false;
            }

        }

        /// <summary>
        /// perform transformaing 
        /// </summary>
        /// <param name="inputfile">input source xml</param>
        /// <param name="transformfile">transform xslt file</param>
        /// <param name="outputfilename">output xml after transform</param>
        /// <param name="DeleteInputFile">whether or not to delete input source xml</param>
        /// <returns>true if transformaing was successful, otherwise false</returns>
        private bool Transform(string inputfile, string transformfile, string outputfilename, bool DeleteInputFile)
        {
            TraceMessage.Write(ToString(), "TreeConverter.Transform(), inputfile: " + inputfile + ", transformfile: " + transformfile, TraceMessageType.VERBOSE);
            // A missing stylesheet stops this step before the output file is touched.
            if (!File.Exists(transformfile))
            {
                AppMessageDialog.Show("Error converting file, the transform file is missing:\n" + transformfile + "\nPlease re-install QSPR v" + System.Windows.Forms.Application.ProductVersion,
                    "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);

                return false;
            }

            // A read-only output file needs the user's permission to clear the flag. Without that,
            // the writer below could not open it.
            if (File.Exists(outputfilename))
            {
                FileAttributes fa = File.GetAttributes(outputfilename);
                if ((fa & FileAttributes.ReadOnly) != 0)
                {
                    // Clearing the flag sets the attributes to Normal, which also drops any other
                    // attributes the file had.
                    DialogResult dr = AppMessageDialog.Show(outputfilename + " is read only.\nDo you want to make the file writable?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Question, DialogResult.Yes, MessageDialogType.Question);
                    if (dr == DialogResult.Yes)
                    {
                        try
                        {
                            File.SetAttributes(outputfilename, FileAttributes.Normal);
                        }
                        catch
                        {
                            AppMessageDialog.Show("Access denied for " + outputfilename, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                            return false;
                        }
                    }
                    else
                    {
                        // When the user declines, the step ends with false and the existing output
                        // is left unchanged.
                        return false;
                    }
                }
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The true argument compiles the stylesheet with debug information enabled.
            XslCompiledTransform tr = new XslCompiledTransform(true);
            // Opening the writer truncates or creates the output file before the input is read.
            XmlTextWriter xmlwr = new XmlTextWriter(outputfilename, null);

            try
            {
                doc.Load(inputfile);
                XmlElement elmroot = doc.DocumentElement;
                XPathNavigator nav = elmroot.CreateNavigator();
                tr.Load(transformfile);
                BitInfo bitInfo = new BitInfo();
                TransformValues transvals = new TransformValues();
                XsltArgumentList argList = new XsltArgumentList();
                // Stylesheets reach these objects through the namespace URIs urn:bitInfo and
                // urn:transformData and call their public methods, such as GetBitInfo and
                // GetDisplayHint.
                argList.AddExtensionObject("urn:bitInfo", bitInfo);
                argList.AddExtensionObject("urn:transformData", transvals);

                xmlwr.Formatting = Formatting.Indented;
                // The transform reads the input file by path and writes through the indented
                // writer.
                tr.Transform(inputfile, argList, xmlwr);
                // The input file is deleted only after the transform succeeds. On an exception it
                // stays on disk.
                if (DeleteInputFile)
                { File.Delete(inputfile); }

                return true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write("Transform", ex.Message, TraceMessageType.WARNING);
                AppMessageDialog.Show("Exception in transforming " + inputfile + "\nwith " + transformfile + "\n " + ex.InnerException,
                   "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                return false;
            }
            finally
            {
                // Closing in finally releases the output file on both success and failure.
                xmlwr.Close();
            }
        }
        #endregion private functions
    }

    /// <summary>
    /// class to evaluate bit info
    /// </summary>
    public class BitInfo
    {
        /// <summary>
        /// get a specific bit for a number
        /// </summary>
        /// <param name="number">the long number</param>
        /// <param name="bitPosition">the position for the target bit</param>
        /// <returns>value at the bit position</returns>
        public bool GetBitInfo(long number, int bitPosition)
        {
            // BitConverter produces eight bytes in machine byte order, and BitArray numbers bits
            // from the lowest bit of the first byte. On a little-endian machine, position n is
            // therefore bit n of number.
            byte[] ba = BitConverter.GetBytes(number);
            BitArray bia = new BitArray(ba);

            // Valid positions are 0 to 63; other positions throw. Example: number 5 (binary 101)
            // gives true at position 2 and false at position 1.
            return bia[bitPosition];
        }
    }

    /// <summary>
    /// class to write data using c#
    /// </summary>
    public class TransformValues
    {
        /// <summary>
        /// get display hint value for xslt transformation
        /// </summary>
        /// <param name="displayHint">existing display hint value</param>
        /// <param name="constraints">property constraints</param>
        /// <param name="dataType">property data type</param>
        /// <param name="dataValue">property data value</param>
        /// <returns>concluded display hint values</returns>
        public int GetDisplayHint(int displayHint, string constraints, string dataType, string dataValue)
        {
            int concludedDisplayHint;
            string concludeDataValue;

            // Runs the full evaluation and keeps only the hint. GetDataValue repeats the same
            // deterministic evaluation, so two calls with the same arguments give matching
            // results.
            HandleDipslayHint(displayHint, constraints, dataType, dataValue, out concludedDisplayHint, out concludeDataValue);
            return concludedDisplayHint;
        }

        /// <summary>
        /// get concluded data value for xslt transformation
        /// </summary>
        /// <param name="displayHint">existing display hint value</param>
        /// <param name="constraints">property constraints</param>
        /// <param name="dataType">property data type</param>
        /// <param name="dataValue">property data value</param>
        /// <returns>concluded display data value</returns>
        public string GetDataValue(int displayHint, string constraints, string dataType, string dataValue)
        {
            int concludedDisplayHint;
            string concludeDataValue;

            // Runs the same evaluation as GetDisplayHint and keeps only the value, which is "1" or
            // "0" for toggle-style properties and otherwise the original value.
            HandleDipslayHint(displayHint, constraints, dataType, dataValue, out concludedDisplayHint, out concludeDataValue);
            return concludeDataValue;
        }



        /// <summary>
        /// evaluate display hint and data value for xslt transformation
        /// </summary>
        /// <param name="displayHint">existing display hint value</param>
        /// <param name="constraints">property constraints</param>
        /// <param name="dataType">property data type</param>
        /// <param name="dataValue">property data value</param>
        /// <param name="concludedDisplayHint">concluded display hint values</param>
        /// <param name="concludedDataValue">concluded display data value</param>
        private void HandleDipslayHint(int displayHint,
                                            string constraints,
                                            string dataType,
                                            string dataValue,
                                            out int concludedDisplayHint,
                                            out string concludedDataValue)
        {
            // Inputs pass through unchanged unless a branch below overrides them. Constraints and
            // dataValue must not be null, because they are trimmed and prefix-tested.
            concludedDisplayHint = displayHint;
            concludedDataValue = dataValue;

            // When both bit 1 and bit 2 are set (for example, hint 3 or 4099), the hint and the
            // value are left exactly as given.
            if ((displayHint & 3) == 3)
            {
                return;
            }
            else
            {
                // Branches for hints that have bit 2 set without bit 1.
                if ((displayHint & 2) == 2)
                {
                    // A hint of exactly 2 becomes 4096. The value is "1" when the constraints
                    // start with it. Example: empty constraints become "Yes;No", so "Yes" gives
                    // "1" and "No" gives "0". An empty value always gives "1", because every
                    // string starts with an empty string.
                    if (displayHint == 2)
                    {
                        if (constraints.Trim().Length == 0)
                        {
                            constraints = "Yes;No";
                        }
                        if (constraints.StartsWith(dataValue))
                        {
                            concludedDataValue = "1";
                        }
                        else
                        {
                            concludedDataValue = "0";
                        }

                        concludedDisplayHint = 4096;
                    }
                    else if ((displayHint & 12288) == 12288)
                    {
                        // 12288 combines 4096 and 8192, so it is tested before either bit alone.
                        // With empty constraints, the first pair containing the value is chosen.
                        // Example: "Off" is not found in "True;False" or "Yes;No", so "On;Off" is
                        // chosen and "Off" gives "0".
                        if (constraints.Trim().Length == 0)
                        {
                            if (("True;False".Contains(dataValue)))
                            {
                                constraints = "True;False";
                            }
                            else if ("Yes;No".Contains(dataValue))
                            {
                                constraints = "Yes;No";
                            }
                            else if ("On;Off".Contains(dataValue))
                            {
                                constraints = "On;Off";
                            }
                            else
                            {
                                constraints = "Yes;No";
                            }
                        }
                        if (constraints.StartsWith(dataValue))
                        {
                            concludedDataValue = "1";
                        }
                        else
                        {
                            concludedDataValue = "0";
                        }

                        concludedDisplayHint = 12288;
                    }
                    else if ((displayHint & 4096) == 4096)
                    {
                        // Same mapping as the combined case, but the hint stays 4096. Example:
                        // value "True" with empty constraints picks "True;False" and gives "1".
                        if (constraints.Trim().Length == 0)
                        {
                            if (("True;False".Contains(dataValue)))
                            {
                                constraints = "True;False";
                            }
                            else if ("Yes;No".Contains(dataValue))
                            {
                                constraints = "Yes;No";
                            }
                            else if ("On;Off".Contains(dataValue))
                            {
                                constraints = "On;Off";
                            }
                            else
                            {
                                constraints = "Yes;No";
                            }
                        }
                        if (constraints.StartsWith(dataValue))
                        {
                            concludedDataValue = "1";
                        }
                        else
                        {
                            concludedDataValue = "0";
                        }

                        concludedDisplayHint = 4096;
                    }
                    else if ((displayHint & 8192) == 8192)
                    {
                        // With bit 8192, a boolean property becomes hint 2 and is "1" only when
                        // its value starts with "On". Other data types keep hint 8192 and their
                        // value.
                        if (dataType == "boolean")
                        {
                            concludedDisplayHint = 2;
                            if (dataValue.StartsWith("On"))
                            {
                                concludedDataValue = "1";
                            }
                            else
                            {
                                concludedDataValue = "0";
                            }
                        }
                        else
                        { concludedDisplayHint = 8192; }
                    }
                    else if ((displayHint & 256) == 256)
                    {
                        // The value is mapped against the constraints, or against "Yes;No" when
                        // they are empty, and the incoming hint is kept.
                        if (constraints.Trim().Length == 0)
                        {
                            constraints = "Yes;No";
                        }
                        if (constraints.StartsWith(dataValue))
                        {
                            concludedDataValue = "1";
                        }
                        else
                        {
                            concludedDataValue = "0";
                        }
                    }
                    else
                    {
                        // Any other hint with bit 2 set gets the same first-entry test and also
                        // keeps its hint.
                        if (constraints.Trim().Length == 0)
                        {
                            constraints = "Yes;No";
                        }
                        if (constraints.StartsWith(dataValue))
                        {
                            concludedDataValue = "1";
                        }
                        else
                        {
                            concludedDataValue = "0";
                        }
                    }
                }
                else
                {
                    // Without bit 2 and with no constraints, only the exact strings "Yes" and "No"
                    // are mapped to "1" and "0". Any other value and the hint pass through
                    // unchanged.
                    if (constraints.Trim().Length == 0)
                    {
                        if (dataValue == "Yes")
                        {
                            concludedDataValue = "1";
                        }
                        else if (dataValue == "No")
                        {
                            concludedDataValue = "0";
                        }
                        else
                        { concludedDataValue = dataValue; }
                    }
                    else
                    {
                        // With constraints present, the flag bits are tested in the order 4096,
                        // 8192, 256, 8, so a hint carrying several of them takes the first match.
                        // At 4096, a value is "1" only when it starts with "Yes".
                        if ((displayHint & 4096) == 4096)
                        {
                            if (dataValue.StartsWith("Yes"))
                            {
                                concludedDataValue = "1";
                            }
                            else
                            {
                                concludedDataValue = "0";
                            }
                        }
                        else if ((displayHint & 8192) == 8192)
                        {
                            // At 8192, a value is "1" only when it starts with "On".
                            if (dataValue.StartsWith("On"))
                            {
                                concludedDataValue = "1";
                            }
                            else
                            {
                                concludedDataValue = "0";
                            }

                        }
                        else if ((displayHint & 256) == 256)
                        {
                            if (constraints.Trim().Length == 0)
                            {
                                if (dataType == "boolean")
                                {
                                    concludedDisplayHint = 2;
                                    if (dataValue.StartsWith("Yes"))
                                    {
                                        concludedDataValue = "1";
                                    }
                                    else
                                    {
                                        concludedDataValue = "0";
                                    }
                                }
                                else
                                { concludedDisplayHint = 256; }
                            }
                            else
                            {
                                // At 256 the hint follows the data type: integer becomes 8,
                                // boolean becomes 2, and others stay 256. For a boolean, example:
                                // constraints "Yes;No" with value "Yes" give "0", and value "No"
                                // gives "1".
                                if (dataType == "integer")
                                {
                                    concludedDisplayHint = 8;
                                }
                                else if (dataType == "boolean")
                                {
                                    concludedDisplayHint = 2;

                                    if (constraints.StartsWith(dataValue))
                                    {
                                        concludedDataValue = "0";
                                    }
                                    else
                                    {
                                        concludedDataValue = "1";
                                    }

                                }
                                else
                                { concludedDisplayHint = 256; }
                            }
                        }
                        else if ((displayHint & 8) == 8)
                        {
                            // Bit 8 keeps hint 8 whatever the data type, and the value is
                            // unchanged.
                            concludedDisplayHint = 8;
                        }
                        else
                        {
                            // With no recognised flag, non-empty constraints choose the hint from
                            // the data type: integer becomes 8, boolean becomes 2, and anything
                            // else becomes 256. The value is unchanged.
                            if (constraints.Trim().Length > 0)
                            {
                                if (dataType == "integer")
                                {
                                    concludedDisplayHint = 8;
                                }
                                else if (dataType == "boolean")
                                {
                                    concludedDisplayHint = 2;
                                }
                                else
                                { concludedDisplayHint = 256; }

                            }
                        }
                    }
                }
            }
        }

        public string GetLoopValueForLoopByParam(string loopValue)
        {
            // Normalises the value by upper-casing it and removing spaces. Example: " sss 1 "
            // becomes "SSS1". A null value throws.
            loopValue = loopValue.ToUpper().Replace(" ", "");

            if (loopValue.ToUpper().Contains("SSS"))
            {
                LoopTypes lpType;
                // Values containing SSS are handed to LoopCondition.ParseSSSValue, and its
                // returned string is used. The loop type it reports is discarded here.
                return LoopCondition.ParseSSSValue(loopValue, out lpType);
            }
            else
                return loopValue;
        }

        public string GetLoopTypeForLoopByParam(string loopValue)
        {
            // Applies the same normalisation and the same SSS test as GetLoopValueForLoopByParam,
            // so the type and the value returned for one input come from the same rule.
            loopValue = loopValue.ToUpper().Replace(" ", "");

            if (loopValue.ToUpper().Contains("SSS"))
            {
                LoopTypes lpType;
                LoopCondition.ParseSSSValue(loopValue, out lpType);
                // Returns the enum member name of the parsed loop type. Values without SSS are
                // reported as VALUE_LIST.
                return lpType.ToString();
            }
            else
                return LoopTypes.VALUE_LIST.ToString();
        }
    }
}
