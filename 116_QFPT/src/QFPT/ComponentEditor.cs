/*
 * Edits a component XML file through three tree views: components with their options and files,
 * registration files, and files that must not be overwritten. LoadComponentXmlFile validates the
 * file against a schema and fills three in-memory collections. UpdateComponentViewToTabPages turns
 * those collections into trees, and from then on all edits happen only on the trees. On save,
 * SaveToELBERIAComponentList rebuilds the collections from the trees by fixed child positions, and
 * SaveComponentXmlFile validates and writes them. The rebuilt component list is then handed to the
 * qfpt instance. The child layout of each tree node is the contract shared by loading, editing and
 * saving.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Schema;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace QFPT
{
    /// <summary>
    /// The three collection fields are this form's model, but they are current only right after a
    /// load or a save. In between, the trees hold the truth, and the collections are cleared and
    /// rebuilt from the trees on every save.
    /// </summary>
    public class ComponentEditor : Form
    {
        private IContainer components;
        private TabControl ELBERIAComponentTab;
        private TabPage FilesTab;
        private TabPage RegistrationTab;
        private TabPage NoOverwrittenTab;
        private TreeView FileTreeView;
        private ContextMenuStrip FileView_contextMenuStrip;
        private ToolStripMenuItem createComponentToolStripMenuItem;
        private ToolStripMenuItem addOptionToolStripMenuItem;
        private ToolStripMenuItem optionToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openContainingFolderToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private TreeView RegisterFileTreeView;
        private TreeView NoOverwrittenFileTreeView;
        private ToolStripMenuItem openToolStripMenuItem;
        private Label FilePath;
        private ToolStripMenuItem renameToolStripMenuItem;

        /// <summary>
        /// A fresh instance created with this form. Both save handlers pass it the component list
        /// that has just been rebuilt from the tree.
        /// </summary>
        QFPT qfpt = new QFPT();
        /// <summary>
        /// The prefix removed from file paths picked in Add Files. It is set only through
        /// SetELBERIAInstallPath, so that call has to come before any files are added.
        /// </summary>
        private string Elberia_Install_Path = "";
        /// <summary>
        /// The target of Save. While it is empty, Save falls through to Save As and Open Containing
        /// Folder does nothing.
        /// </summary>
        private string ComponentXmlFile = "";
        List<ELBERIAComponent> ElberiaComponentList = new List<ELBERIAComponent>();
        /// <summary>
        /// Keyed by registration file name, so each name appears at most once. The value holds the
        /// command and its comment.
        /// </summary>
        Dictionary<string, RegFileAttr> RegFilesList = new Dictionary<string, RegFileAttr>();
        /// <summary>
        /// Maps a file name to its path. Keying by name means two files with the same name but
        /// different paths cannot both be kept.
        /// </summary>
        Dictionary<string, string> NoOverwrittenFilesList = new Dictionary<string, string>();

        public ComponentEditor()
        {
            InitializeComponent();
        }

        private void ComponentEditor_Load(object sender, EventArgs e)
        {
            // Turns off maximize and centers the form on its owner each time it is shown.
            this.MaximizeBox = false;
            this.CenterToParent();
        }

        public void SetELBERIAInstallPath(string ELBERIA_Install_Path)
        {
            Elberia_Install_Path = ELBERIA_Install_Path;
        }

        /// <summary>
        /// Loads straight into the form's own collections through the ref parameters and then
        /// redraws all three tabs. If loading fails, the message box is shown and any collection
        /// not yet reassigned keeps its earlier contents.
        /// </summary>
        public void SetCurrentComponentFile(string compoentXmlFile)
        {
            FilePath.Text = compoentXmlFile;
            ComponentXmlFile = compoentXmlFile;
            LoadComponentXmlFile(compoentXmlFile, ref ElberiaComponentList, ref RegFilesList, ref NoOverwrittenFilesList);
            UpdateComponentViewToTabPages();
        }

        /// <summary>
        /// Works in two stages: schema validation, then three separate passes that each build a
        /// fresh collection and only then assign it to its ref parameter. An error thrown before a
        /// pass finishes leaves that parameter, and every later one, untouched.
        /// GetElementsByTagName searches all descendants, so matching elements are collected
        /// wherever they sit below their parent.
        /// </summary>
        public void LoadComponentXmlFile(String xmlFile, 
                                         ref List<ELBERIAComponent> outElberiaComponentList, 
                                         ref Dictionary<string, RegFileAttr> outRegFilesList,
                                         ref Dictionary<string, string> outNoOverwrittenFilesList)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlFile);
                string error = "";
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                // This relative path is resolved against the process's current working directory,
                // not against the XML file's folder.
                schemaSet.Add("", "..\\Databases\\Schema\\Packager.xsd");
                doc.Schemas = schemaSet;
                // Appends every error-severity message and ignores warnings, so validation never
                // stops at the first problem.
                ValidationEventHandler eventHandler = new ValidationEventHandler(
                   delegate(Object sender, ValidationEventArgs e)
                   {
                       switch (e.Severity)
                       {
                           case XmlSeverityType.Error:
                               error += e.Message;
                               break;
                           case XmlSeverityType.Warning:
                               break;
                       }
                   });
                doc.Validate(eventHandler);
                // Any schema error aborts the load before parsing. The catch below turns it into a
                // message box, and none of the ref parameters is assigned.
                if (error != "")
                {
                    throw new System.Exception("xml validation exception: \r\n" + error);
                }

                XmlElement root = doc.DocumentElement;
                XmlNodeList components = root.GetElementsByTagName("ELBERIAComponent");
                List<ELBERIAComponent> componentList = new List<ELBERIAComponent>();
                foreach (XmlNode compNode in components)
                {
                    ELBERIAComponent component;
                    // ELBERIAComponent is a value type declared without new. Every field must be
                    // assigned before the local is added to the list, so a new field on the struct
                    // must also be set here and in SaveToELBERIAComponentList.
                    component.option_list = new List<ELBERIAComponent.Option>();
                    component.file = xmlFile;
                    string name = ((XmlElement)compNode).GetAttribute("Name");
                    component.componentName = name;
                    XmlNodeList children = ((XmlElement)compNode).GetElementsByTagName("Option");
                    foreach (XmlNode optCNode in children)
                    {
                        ELBERIAComponent.Option option;
                        option.fileAttr_list = new List<ELBERIAComponent.Option.FileAttr>();
                        string optName = ((XmlElement)optCNode).GetAttribute("Name");
                        option.optionName = optName;
                        XmlNodeList files = ((XmlElement)optCNode).GetElementsByTagName("FileAttribute");
                        foreach (XmlNode fileNode in files)
                        {

                            ELBERIAComponent.Option.FileAttr fileAttr;
                            fileAttr.path = ((XmlElement)fileNode).GetAttribute("Path");
                            fileAttr.name = ((XmlElement)fileNode).GetAttribute("Name");
                            // GetAttribute returns an empty string when the attribute is missing.
                            // A FileAttribute lacking either Path or Name is therefore dropped
                            // without any message.
                            if (fileAttr.path != "" && fileAttr.name != "")
                                option.fileAttr_list.Add(fileAttr);
                        }
                        component.option_list.Add(option);
                    }
                    componentList.Add(component);
                }
                outElberiaComponentList = componentList;
                // store regfiles in to list
                Dictionary<string, RegFileAttr> regFilesList = new Dictionary<string, RegFileAttr>();
                // All Registration elements are merged into one dictionary. A RegFile with no Name
                // or no Cmd is skipped, and for a repeated Name only the first occurrence is kept.
                // Comment may be empty.
                XmlNodeList registrations = root.GetElementsByTagName("Registration");
                foreach (XmlNode regCNode in registrations)
                {
                    XmlNodeList regFiles = ((XmlElement)regCNode).GetElementsByTagName("RegFile");
                    foreach (XmlNode fileNode in regFiles)
                    {
                        string fileName = ((XmlElement)fileNode).GetAttribute("Name");
                        string cmd = ((XmlElement)fileNode).GetAttribute("Cmd");
                        string comment = ((XmlElement)fileNode).GetAttribute("Comment");
                        if (fileName != "" && cmd != "" && !regFilesList.ContainsKey(fileName))
                        {
                            RegFileAttr rfa;
                            rfa.cmd = cmd;
                            rfa.comment = comment;
                            regFilesList.Add(fileName, rfa);
                        }
                    }
                }
                outRegFilesList = regFilesList;
                // store nooverwritten files in to list 
                Dictionary<string, string> noOverwrittenFilesList = new Dictionary<string, string>();
                XmlNodeList noOverwritteds = root.GetElementsByTagName("NoOverwritten");
                foreach (XmlNode noOWSNode in noOverwritteds)
                {
                    XmlNodeList noOWFiles = ((XmlElement)noOWSNode).GetElementsByTagName("NoOverwrittenFile");
                    foreach (XmlNode noOWFileNode in noOWFiles)
                    {
                        string path = ((XmlElement)noOWFileNode).GetAttribute("Path");
                        string name = ((XmlElement)noOWFileNode).GetAttribute("Name");
                        // As with registrations, the first NoOverwrittenFile with a given Name
                        // wins, and entries missing Path or Name are skipped.
                        if (path != "" && name != "" && !noOverwrittenFilesList.ContainsKey(name))
                        {
                            noOverwrittenFilesList.Add(name, path);
                        }
                    }
                }
                outNoOverwrittenFilesList = noOverwrittenFilesList;
            }
            catch (Exception ex)
            {
                // Load errors are only shown to the user and never rethrown, so callers continue
                // and redraw with whatever the collections now hold.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the tree shapes that SaveToELBERIAComponentList reads back by index. Levels are
        /// component (0), option (1) and file (2), and each file node has exactly two children:
        /// path at [0] and name at [1]. Registration nodes hold cmd then comment, and
        /// no-overwritten nodes hold name then path. A file node's own label is only for display
        /// and is never saved.
        /// </summary>
        private void UpdateComponentViewToTabPages()
        {
            // Every tree is cleared first, so calling this again redraws instead of adding
            // duplicates.
            FileTreeView.Nodes.Clear();
            foreach (ELBERIAComponent comp in ElberiaComponentList)
            {
                TreeNode compNode = FileTreeView.Nodes.Add(comp.componentName);
                foreach (ELBERIAComponent.Option opt in comp.option_list)
                {
                    TreeNode optNode = compNode.Nodes.Add(opt.optionName);
                    foreach (ELBERIAComponent.Option.FileAttr fAttr in opt.fileAttr_list)
                    {
                        // The label joins path and name and collapses doubled backslashes. For
                        // example, path "bin\" and name "a.dll" give "bin\\a.dll", which becomes
                        // "bin\a.dll".
                        TreeNode file = optNode.Nodes.Add(RemoveBackSlash(fAttr.path + "\\" + fAttr.name));
                        file.BackColor = Color.LightGray;
                        TreeNode onlyPath = file.Nodes.Add(fAttr.path);
                        onlyPath.BackColor = Color.LightGray;
                        onlyPath = file.Nodes.Add(fAttr.name);
                        onlyPath.BackColor = Color.LightGray;
                    }
                }
            }
            // Add registration files into register tab
            RegisterFileTreeView.Nodes.Clear();
            foreach (KeyValuePair<string, RegFileAttr> pair in RegFilesList)
            {
                TreeNode regFile = RegisterFileTreeView.Nodes.Add(pair.Key);
                regFile.Nodes.Add(pair.Value.cmd);
                regFile.Nodes.Add(pair.Value.comment);
            }
            // Add no-overwritten files into no-overritten tab
            NoOverwrittenFileTreeView.Nodes.Clear();
            foreach (KeyValuePair<string,string> pair in NoOverwrittenFilesList)
            {
                TreeNode noOWFile = NoOverwrittenFileTreeView.Nodes.Add(pair.Key);
                // The name is added twice: once as the label and once as child [0]. This is
                // because SaveToELBERIAComponentList reads the key from child [0], not from the
                // label.
                noOWFile.Nodes.Add(pair.Key);
                noOWFile.Nodes.Add(pair.Value);
            }
        }

        /// <summary>
        /// Repeats the replacement until no doubled backslash remains, because a single Replace
        /// pass leaves runs of odd length. For example, a run of three backslashes becomes two
        /// after the first pass and one after the second.
        /// </summary>
        private string RemoveBackSlash(string param)
        {
            while (param.Contains("\\\\"))
            {
                param = param.Replace("\\\\", "\\");
            }
            return param;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The collections are cleared before loading. If the chosen file fails validation, they
        /// stay empty and the tabs are redrawn blank.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog theDialog = new OpenFileDialog();
            theDialog.Filter = "Component XML File(*.xml)|*.xml";
            if (theDialog.ShowDialog() == DialogResult.OK)
            {
                ComponentXmlFile = theDialog.FileName;
                FilePath.Text = theDialog.FileName;
                ElberiaComponentList.Clear();
                RegFilesList.Clear();
                NoOverwrittenFilesList.Clear();
                LoadComponentXmlFile(theDialog.FileName, ref ElberiaComponentList, ref RegFilesList, ref NoOverwrittenFilesList);
                UpdateComponentViewToTabPages();
            }
        }

        private void openContainingFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ComponentXmlFile))
                return;
            // GetDirectoryName returns null for a root path, and in that case nothing is opened.
            string strDirectoryName = Path.GetDirectoryName(ComponentXmlFile);
            if (strDirectoryName == null)
                return;
            // Starting a directory path hands it to the shell, which opens the folder in the
            // default file browser.
            Process.Start(strDirectoryName);
        }

        /// <summary>
        /// The order matters. The trees must be copied back into the collections before writing,
        /// because the writer and qfpt read only the collections.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ComponentXmlFile))
            {
                saveAsToolStripMenuItem_Click(sender, e);
                return;
            }
            SaveToELBERIAComponentList(ComponentXmlFile);
            SaveComponentXmlFile(ComponentXmlFile);
            qfpt.UpdateELBERIAComponentList(ElberiaComponentList);
        }

        /// <summary>
        /// The chosen name becomes the new ComponentXmlFile, so later Saves go to it. Cancelling
        /// the dialog changes nothing.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog theDialog = new SaveFileDialog();
            theDialog.Filter = "Component XML File(*.xml)|*.xml";
            if (theDialog.ShowDialog() == DialogResult.OK)
            {
                ComponentXmlFile = theDialog.FileName;
                FilePath.Text = theDialog.FileName;
                SaveToELBERIAComponentList(theDialog.FileName);
                SaveComponentXmlFile(theDialog.FileName);
                qfpt.UpdateELBERIAComponentList(ElberiaComponentList);
            }
        }

        /// <summary>
        /// Clears all three collections and refills them purely from the trees, relying on the
        /// layout documented on UpdateComponentViewToTabPages. Each component's file field is set
        /// to the target name. Registration and no-overwritten trees have no editing handlers in
        /// this form, so they come back as they were loaded.
        /// </summary>
        private void SaveToELBERIAComponentList(string fileName)
        {
            // clear original lists
            ElberiaComponentList.Clear();
            RegFilesList.Clear();
            NoOverwrittenFilesList.Clear();

            // collect data from treeview
            TreeNodeCollection compNodes = FileTreeView.Nodes;
            foreach (TreeNode compNode in compNodes)
            {
                ELBERIAComponent comp;
                comp.option_list = new List<ELBERIAComponent.Option>();
                comp.file = fileName;
                comp.componentName = compNode.Text;
                TreeNodeCollection optNodes = compNode.Nodes;
                foreach (TreeNode optNode in optNodes)
                {
                    ELBERIAComponent.Option opt;
                    opt.fileAttr_list = new List<ELBERIAComponent.Option.FileAttr>();
                    opt.optionName = optNode.Text;
                    TreeNodeCollection fileAttrNodes = optNode.Nodes;
                    foreach (TreeNode fileAttrNode in fileAttrNodes)
                    {
                        TreeNodeCollection pathNode = fileAttrNode.Nodes;
                        ELBERIAComponent.Option.FileAttr ffAttr;
                        // Only the two children are read: [0] is the path and [1] is the name. The
                        // file node's own label is ignored, which is why label editing is blocked
                        // at that level.
                        ffAttr.path = pathNode[0].Text;
                        ffAttr.name = pathNode[1].Text;
                        opt.fileAttr_list.Add(ffAttr);
                    }
                    comp.option_list.Add(opt);
                }
                ElberiaComponentList.Add(comp);
            }
            TreeNodeCollection regNodes = RegisterFileTreeView.Nodes;
            foreach (TreeNode regNode in regNodes)
            {
                TreeNodeCollection cmdNode = regNode.Nodes;
                RegFileAttr rfa;
                rfa.cmd = cmdNode[0].Text;
                rfa.comment = cmdNode[1].Text;
                // Add throws on a repeated key. Root labels here come from dictionary keys, so
                // they are unique as loaded.
                RegFilesList.Add(regNode.Text, rfa);
            }
            TreeNodeCollection noOverwrittenNodes = NoOverwrittenFileTreeView.Nodes;
            foreach (TreeNode noOverwrittenNode in noOverwrittenNodes)
            {
                TreeNodeCollection filePathNode = noOverwrittenNode.Nodes;
                // Child [0] holds the name and becomes the key, and child [1] holds the path.
                NoOverwrittenFilesList.Add(filePathNode[0].Text, filePathNode[1].Text);
            }
        }

        /// <summary>
        /// Builds a new document from the collections rather than editing the loaded one. It writes
        /// an XML declaration and a Root holding every component, then one Registration and one
        /// NoOverwritten element. The result is validated against the same schema as on load and
        /// written only if no error was reported.
        /// </summary>
        private void SaveComponentXmlFile(string fileName)
        {
            try
            {
                // save as xml file
                XmlDocument doc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(xmldecl);

                XmlElement root = doc.CreateElement("Root");
                doc.AppendChild(root);

                foreach (ELBERIAComponent comp in ElberiaComponentList)
                {
                    XmlElement component = doc.CreateElement("ELBERIAComponent"); 
                    XmlAttribute attr_name = doc.CreateAttribute("Name");
                    attr_name.Value = comp.componentName;
                    component.Attributes.Append(attr_name);
                    foreach (ELBERIAComponent.Option opt in comp.option_list)
                    {
                        XmlElement option = doc.CreateElement("Option");
                        attr_name = doc.CreateAttribute("Name");
                        attr_name.Value = opt.optionName;
                        option.Attributes.Append(attr_name);
                        foreach (ELBERIAComponent.Option.FileAttr fatr in opt.fileAttr_list)
                        {
                            XmlElement fileAttr = doc.CreateElement("FileAttribute");
                            attr_name = doc.CreateAttribute("Path");
                            attr_name.Value = fatr.path;
                            fileAttr.Attributes.Append(attr_name);
                            attr_name = doc.CreateAttribute("Name");
                            attr_name.Value = fatr.name;
                            fileAttr.Attributes.Append(attr_name);
                            option.AppendChild(fileAttr);
                        }
                        component.AppendChild(option);
                    }
                    root.AppendChild(component);
                }
                // Save register files to xml
                XmlElement regFiles = doc.CreateElement("Registration");
                foreach (KeyValuePair<string, RegFileAttr> pair in RegFilesList)
                {
                    XmlElement regFile = doc.CreateElement("RegFile");
                    XmlAttribute attr_name = doc.CreateAttribute("Name");
                    attr_name.Value = pair.Key;
                    regFile.Attributes.Append(attr_name);
                    attr_name = doc.CreateAttribute("Cmd");
                    attr_name.Value = pair.Value.cmd;
                    regFile.Attributes.Append(attr_name);
                    attr_name = doc.CreateAttribute("Comment");
                    attr_name.Value = pair.Value.comment;
                    regFile.Attributes.Append(attr_name);
                    regFiles.AppendChild(regFile);
                }
                root.AppendChild(regFiles);
                // Save No-overwritten files to xml
                XmlElement noOverwritten = doc.CreateElement("NoOverwritten");
                foreach (KeyValuePair<string, string> pair in NoOverwrittenFilesList)
                {
                    XmlElement noOverwrittenFile = doc.CreateElement("NoOverwrittenFile");
                    XmlAttribute attr_name = doc.CreateAttribute("Path");
                    attr_name.Value = pair.Value;
                    noOverwrittenFile.Attributes.Append(attr_name);
                    attr_name = doc.CreateAttribute("Name");
                    attr_name.Value = pair.Key;
                    noOverwrittenFile.Attributes.Append(attr_name);
                    noOverwritten.AppendChild(noOverwrittenFile);
                }
                root.AppendChild(noOverwritten);
 
                // validatation and save
                string error = "";
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                schemaSet.Add("", "..\\Databases\\Schema\\Packager.xsd");
                doc.Schemas = schemaSet;
                ValidationEventHandler eventHandler = new ValidationEventHandler(
                   delegate(Object sender, ValidationEventArgs e)
                   {
                       switch (e.Severity)
                       {
                           case XmlSeverityType.Error:
                               error += e.Message;
                               break;
                           case XmlSeverityType.Warning:
                               break;
                       }
                   });
                doc.Validate(eventHandler);
                // Throwing here skips doc.Save, so an invalid model leaves the file on disk
                // unchanged. The catch reports the collected messages.
                if (error != "")
                {
                    throw new System.Exception(error);
                }
                // task all components into XmlDocument and save to xml file
                doc.Save(fileName);
            }
            catch (System.Exception e)
            {
                MessageBox.Show("Exception: " + e.Message);
            }
        }

        /// <summary>
        /// Adds a component only when the tree is empty, so this menu never creates a second
        /// top-level component. A loaded file can still show several.
        /// </summary>
        private void createComponentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FileTreeView.Nodes.Count > 0)
                return ;
            FileTreeView.Nodes.Add("Component name");
        }

        /// <summary>
        /// Options are always added under the first top-level component, whatever is selected. When
        /// the tree is empty, a component is created to hold the option.
        /// </summary>
        private void addOptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FileTreeView.Nodes.Count <= 0)
            {
                TreeNode component = FileTreeView.Nodes.Add("Component name");
                component.Nodes.Add("Option name");
                return;
            }
            TreeNode component_1 = FileTreeView.Nodes[0];
            component_1.Nodes.Add("Option name");
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FileTreeView.SelectedNode == null)
                return;
            TreeNode compNode = FileTreeView.SelectedNode;
            // Only component (level 0) and option (level 1) labels can be edited.
            // FileTreeView_BeforeLabelEdit enforces the same limit for edits started by clicking.
            if (compNode.Level < 2)
                compNode.BeginEdit();
        }

        private void addFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FileTreeView.SelectedNode == null)
                return;
            // Files attach only to an option. Selecting a file node (level 2) redirects to its
            // parent option. Any other level returns before the dialog opens.
            if (FileTreeView.SelectedNode.Level != 1 && FileTreeView.SelectedNode.Level != 2)
                return;

            OpenFileDialog theDialog = new OpenFileDialog();
            theDialog.Filter = "Files(*.*)|*.*";
            theDialog.Multiselect = true;

            if(theDialog.ShowDialog() == DialogResult.OK)
            {
                String[] filenames = theDialog.FileNames;
                for (int i = 0; i < filenames.Length; i++)
                {
                    // For example, with install path "C:\App" and pick "C:\App\bin\a.dll", path
                    // becomes "\bin\a.dll", name is "a.dll" and the path child is "\bin\". A pick
                    // outside the install path keeps its full path.
                    string path = filenames[i].Contains(Elberia_Install_Path) ? filenames[i].Replace(Elberia_Install_Path, "") : filenames[i];
                    string name = Path.GetFileName(filenames[i]);

                    TreeNode optNode = FileTreeView.SelectedNode.Level == 1 ? FileTreeView.SelectedNode : FileTreeView.SelectedNode.Parent;
                    TreeNode file = optNode.Nodes.Add(path);
                    file.BackColor = Color.LightGray;
                    // Creates the same two-child layout the load builds, path at [0] and name at
                    // [1], so the saver can read these nodes by index.
                    TreeNode onlyPath = file.Nodes.Add(path.Replace(name, ""));
                    onlyPath.BackColor = Color.LightGray;
                    onlyPath = file.Nodes.Add(name);
                    onlyPath.BackColor = Color.LightGray;
                }
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Level 3 nodes are the path and name children of a file, and refusing to delete them
            // keeps every file node at exactly two children. Deleting any higher node removes its
            // whole subtree.
            if (FileTreeView.SelectedNode == null || FileTreeView.SelectedNode.Level == 3)
                return;
            FileTreeView.SelectedNode.Remove();
        }

        private void FileTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Right)
                return;
            if (e.Node == null)
                return;
            // Selecting the right-clicked node first makes every context-menu handler act on the
            // node under the cursor instead of on the earlier selection.
            FileTreeView.SelectedNode = e.Node;
            FileView_contextMenuStrip.Show(FileTreeView, e.X, e.Y);
        }

        private void FileTreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Cancels editing for file nodes and their children, so the path and name that get
            // saved can only come from loading or Add Files.
            if (e.Node.Level >= 2)
                e.CancelEdit = true;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container owns the context menu, so disposing it also releases that
            // menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only FileTreeView gets LabelEdit, a context menu and click handlers. The registration
        /// and no-overwritten trees have none, so those tabs are view-only here. The "Add Files"
        /// item is the field named optionToolStripMenuItem and is wired to
        /// addFilesToolStripMenuItem_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentEditor));
            this.ELBERIAComponentTab = new System.Windows.Forms.TabControl();
            this.FilesTab = new System.Windows.Forms.TabPage();
            this.FileTreeView = new System.Windows.Forms.TreeView();
            this.FileView_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createComponentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addOptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RegistrationTab = new System.Windows.Forms.TabPage();
            this.RegisterFileTreeView = new System.Windows.Forms.TreeView();
            this.NoOverwrittenTab = new System.Windows.Forms.TabPage();
            this.NoOverwrittenFileTreeView = new System.Windows.Forms.TreeView();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openContainingFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FilePath = new System.Windows.Forms.Label();
            this.ELBERIAComponentTab.SuspendLayout();
            this.FilesTab.SuspendLayout();
            this.FileView_contextMenuStrip.SuspendLayout();
            this.RegistrationTab.SuspendLayout();
            this.NoOverwrittenTab.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ELBERIAComponentTab
            // 
            this.ELBERIAComponentTab.Controls.Add(this.FilesTab);
            this.ELBERIAComponentTab.Controls.Add(this.RegistrationTab);
            this.ELBERIAComponentTab.Controls.Add(this.NoOverwrittenTab);
            this.ELBERIAComponentTab.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ELBERIAComponentTab.Location = new System.Drawing.Point(12, 50);
            this.ELBERIAComponentTab.Name = "ELBERIAComponentTab";
            this.ELBERIAComponentTab.SelectedIndex = 0;
            this.ELBERIAComponentTab.Size = new System.Drawing.Size(932, 507);
            this.ELBERIAComponentTab.TabIndex = 0;
            // 
            // FilesTab
            // 
            this.FilesTab.Controls.Add(this.FileTreeView);
            this.FilesTab.Location = new System.Drawing.Point(4, 25);
            this.FilesTab.Name = "FilesTab";
            this.FilesTab.Padding = new System.Windows.Forms.Padding(3);
            this.FilesTab.Size = new System.Drawing.Size(924, 478);
            this.FilesTab.TabIndex = 0;
            this.FilesTab.Text = "Files";
            this.FilesTab.UseVisualStyleBackColor = true;
            // 
            // FileTreeView
            // 
            this.FileTreeView.ContextMenuStrip = this.FileView_contextMenuStrip;
            this.FileTreeView.LabelEdit = true;
            this.FileTreeView.Location = new System.Drawing.Point(6, 6);
            this.FileTreeView.Name = "FileTreeView";
            this.FileTreeView.Size = new System.Drawing.Size(912, 466);
            this.FileTreeView.TabIndex = 0;
            this.FileTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.FileTreeView_BeforeLabelEdit);
            this.FileTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.FileTreeView_NodeMouseClick);
            // 
            // FileView_contextMenuStrip
            // 
            this.FileView_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createComponentToolStripMenuItem,
            this.addOptionToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.optionToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.FileView_contextMenuStrip.Name = "FileView_contextMenuStrip";
            this.FileView_contextMenuStrip.Size = new System.Drawing.Size(176, 114);
            // 
            // createComponentToolStripMenuItem
            // 
            this.createComponentToolStripMenuItem.Name = "createComponentToolStripMenuItem";
            this.createComponentToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.createComponentToolStripMenuItem.Text = "Create Component";
            this.createComponentToolStripMenuItem.Click += new System.EventHandler(this.createComponentToolStripMenuItem_Click);
            // 
            // addOptionToolStripMenuItem
            // 
            this.addOptionToolStripMenuItem.Name = "addOptionToolStripMenuItem";
            this.addOptionToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.addOptionToolStripMenuItem.Text = "Add Option";
            this.addOptionToolStripMenuItem.Click += new System.EventHandler(this.addOptionToolStripMenuItem_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // optionToolStripMenuItem
            // 
            this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
            this.optionToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.optionToolStripMenuItem.Text = "Add Files";
            this.optionToolStripMenuItem.Click += new System.EventHandler(this.addFilesToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // RegistrationTab
            // 
            this.RegistrationTab.Controls.Add(this.RegisterFileTreeView);
            this.RegistrationTab.Location = new System.Drawing.Point(4, 25);
            this.RegistrationTab.Name = "RegistrationTab";
            this.RegistrationTab.Padding = new System.Windows.Forms.Padding(3);
            this.RegistrationTab.Size = new System.Drawing.Size(924, 478);
            this.RegistrationTab.TabIndex = 1;
            this.RegistrationTab.Text = "Registration";
            this.RegistrationTab.UseVisualStyleBackColor = true;
            // 
            // RegisterFileTreeView
            // 
            this.RegisterFileTreeView.Location = new System.Drawing.Point(6, 6);
            this.RegisterFileTreeView.Name = "RegisterFileTreeView";
            this.RegisterFileTreeView.Size = new System.Drawing.Size(912, 466);
            this.RegisterFileTreeView.TabIndex = 1;
            // 
            // NoOverwrittenTab
            // 
            this.NoOverwrittenTab.Controls.Add(this.NoOverwrittenFileTreeView);
            this.NoOverwrittenTab.Location = new System.Drawing.Point(4, 25);
            this.NoOverwrittenTab.Name = "NoOverwrittenTab";
            this.NoOverwrittenTab.Padding = new System.Windows.Forms.Padding(3);
            this.NoOverwrittenTab.Size = new System.Drawing.Size(924, 478);
            this.NoOverwrittenTab.TabIndex = 2;
            this.NoOverwrittenTab.Text = "NoOverwritten";
            this.NoOverwrittenTab.UseVisualStyleBackColor = true;
            // 
            // NoOverwrittenFileTreeView
            // 
            this.NoOverwrittenFileTreeView.Location = new System.Drawing.Point(6, 6);
            this.NoOverwrittenFileTreeView.Name = "NoOverwrittenFileTreeView";
            this.NoOverwrittenFileTreeView.Size = new System.Drawing.Size(912, 466);
            this.NoOverwrittenFileTreeView.TabIndex = 1;
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(956, 24);
            this.menuStrip.TabIndex = 2;
            this.menuStrip.Text = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.openContainingFolderToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.ShortcutKeyDisplayString = "Alt+F";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // openContainingFolderToolStripMenuItem
            // 
            this.openContainingFolderToolStripMenuItem.Name = "openContainingFolderToolStripMenuItem";
            this.openContainingFolderToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.openContainingFolderToolStripMenuItem.Text = "Open Containing Folder";
            this.openContainingFolderToolStripMenuItem.Click += new System.EventHandler(this.openContainingFolderToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.saveAsToolStripMenuItem.Text = "Save As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // FilePath
            // 
            this.FilePath.AutoSize = true;
            this.FilePath.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FilePath.Location = new System.Drawing.Point(13, 27);
            this.FilePath.Name = "FilePath";
            this.FilePath.Size = new System.Drawing.Size(68, 16);
            this.FilePath.TabIndex = 3;
            this.FilePath.Text = "File Path:";
            // 
            // ComponentEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(956, 568);
            this.Controls.Add(this.FilePath);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.ELBERIAComponentTab);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "ComponentEditor";
            this.Text = "Component Editor";
            this.Load += new System.EventHandler(this.ComponentEditor_Load);
            this.ELBERIAComponentTab.ResumeLayout(false);
            this.FilesTab.ResumeLayout(false);
            this.FileView_contextMenuStrip.ResumeLayout(false);
            this.RegistrationTab.ResumeLayout(false);
            this.NoOverwrittenTab.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
