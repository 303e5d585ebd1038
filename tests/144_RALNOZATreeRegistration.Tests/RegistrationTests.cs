using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using QsprMiscShared.Utilities;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;
using RALNOZA.TreeRegistration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TreeRegistration.Tests
{
    /// <summary>
    /// The tree-registration plug-in on a tree file, without a database. Needs a display (Xvfb).
    /// </summary>
    public class RegistrationTests : IDisposable
    {
        private const string Tree =
            "<SerializeComponents><theRootTest NodeType=\"Root\"><RootProperties NodeType=\"RootProperty\">" +
            "<TestName>Phone tree</TestName><NodeRID>-1</NodeRID></RootProperties></theRootTest></SerializeComponents>";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "registration-" + Guid.NewGuid().ToString("N"));

        public RegistrationTests()
        {
            Directory.CreateDirectory(folder);
            RunTimeConfigInfo config = GlobalInformation.RunTimeConfig;
            config.logDirectory = folder;
            config.configDirectory = folder;
            GlobalInformation.RunTimeConfig = config;
        }

        public void Dispose()
        {
            QSecurity.SetAccessLevel(AccessLevel.Operator);
            Directory.Delete(folder, true);
        }

        private static string Status(Registration registration, string menuMessage)
        {
            string status = null;
            registration.OnTTDPluginHandler = (sender, e) => { status = e.Key; return new CallbackResultInfo(); };
            Assert.True(registration.MenuMessages(menuMessage));
            return status;
        }

        private static string RootValue(string treeXml, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(treeXml);
            XmlNode node = doc.SelectSingleNode("/SerializeComponents/theRootTest/RootProperties/" + name);
            return node == null ? null : node.InnerText;
        }

        [Theory]
        [InlineData(".xtt")]
        [InlineData(".cxtt")]
        public void EngineerRegistersATreeWithoutDatabase(string extension)
        {
            string treeFile = Path.Combine(folder, "phone" + extension);
            string plainFile = Path.Combine(folder, "plain.xtt");
            File.WriteAllText(plainFile, Tree);
            if (extension == ".cxtt")
            {
                // The plug-in expands compressed trees into C:\temp, which it expects to exist
                // (under MONO_IOMAP=all Mono maps that path to the relative folder C:/temp).
                Directory.CreateDirectory(Path.Combine("C:", "temp"));
                FileCompressionUtility.CompressFile(plainFile, treeFile);
            }
            else
                File.Copy(plainFile, treeFile);
            QSecurity.SetAccessLevel(AccessLevel.Engineer);
            Registration registration = new Registration();
            registration.XmlTreeName = treeFile;

            Assert.Equal("Registration End", Status(registration, "RegisterTree;NO_DB=true"));

            if (extension == ".cxtt")
                FileCompressionUtility.DecompressFile(treeFile, plainFile);
            string saved = File.ReadAllText(extension == ".cxtt" ? plainFile : treeFile);
            Assert.Equal("No DB", RootValue(saved, "Database"));
            Assert.Equal(SystemInformation.ComputerName, RootValue(saved, "RegisteredMachine"));
            Assert.NotEqual("-1", RootValue(saved, "NodeRID"));
        }

        [Fact]
        public void ACompressedTreeRegistersWhereThereIsNoCTempFolder()
        {
            string treeFile = Path.Combine(folder, "phone.cxtt");
            string plainFile = Path.Combine(folder, "plain.xtt");
            File.WriteAllText(plainFile, Tree);
            FileCompressionUtility.CompressFile(plainFile, treeFile);
            QSecurity.SetAccessLevel(AccessLevel.Engineer);
            Registration registration = new Registration();
            registration.XmlTreeName = treeFile;
            // A working folder without C:\temp (which Mono maps to a folder of that relative name).
            string workingFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                Assert.Equal("Registration End", Status(registration, "RegisterTree;NO_DB=true"));
            }
            finally
            {
                Environment.CurrentDirectory = workingFolder;
            }

            FileCompressionUtility.DecompressFile(treeFile, plainFile);
            Assert.NotEqual("-1", RootValue(File.ReadAllText(plainFile), "NodeRID"));
        }

        [Fact]
        public void OperatorCannotRegister()
        {
            string treeFile = Path.Combine(folder, "phone.xtt");
            File.WriteAllText(treeFile, Tree);
            QSecurity.SetAccessLevel(AccessLevel.Operator);
            Registration registration = new Registration();
            registration.XmlTreeName = treeFile;

            Assert.Null(Status(registration, "RegisterTree;NO_DB=true"));
            Assert.Equal(Tree, File.ReadAllText(treeFile));
        }

        [Fact]
        public void FormShowsTheRegistrationControlsForTheUsersLevel()
        {
            QSecurity.SetAccessLevel(AccessLevel.Engineer);
            using (Form form = new Form())
            {
                Registration registration = new Registration();
                form.Controls.Add(registration);
                form.Show();
                Application.DoEvents();
                Button register = (Button)registration.Controls.Find("btnRegisterTree", true)[0];
                Assert.Equal("Register Tree", register.Text);
                Assert.True(register.Enabled);

                QSecurity.SetAccessLevel(AccessLevel.Operator);
                Assert.False(register.Enabled);
                form.Close();
            }
        }
    }
}
