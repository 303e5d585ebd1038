using System.Collections;
using System.IO;
using System.Windows.Forms;
using RALNOZA.QTMApplication;
using RALNOZA.QTMApplication.Registry;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;
using Xunit;

namespace QTMApplication.Tests
{
    /// <summary>The workspace registry, the loop view's toolbar and the parameter check, without the main window.</summary>
    public class RegistryAndParameterTests
    {
        private static QTMRegistry Registry()
        {
            QTMRegistry registry = new QTMRegistry();
            // An empty registry gets This PC, as a new workspace does.
            registry.CreateHastable();
            return registry;
        }

        /// <summary>An imported target whose container is new is appended, and the caller is told so (RegistryChanged is raised on it).</summary>
        [Fact]
        public void AppendingATargetWithANewContainerReportsTheAddition()
        {
            QTMRegistry imported = Registry();
            imported.GetTarget("This PC").AddTestContainer("/opt/tests/Radio.dll", QTMTestTypes.DotNetTest);
            QTMRegistry registry = Registry();
            Assert.True(registry.AppendTarget(imported.GetTarget("This PC")));
            Assert.NotNull(registry.GetTarget("This PC").GetContainer("/opt/tests/Radio.dll"));
        }

        /// <summary>Clearing the targets of a workspace that has no This PC leaves a This PC target, not a null one.</summary>
        [Fact]
        public void ClearingTargetsWithoutThisPCLeavesAThisPCTarget()
        {
            QTMRegistry registry = Registry();
            registry.DeleteTarget("This PC");
            registry.ClearTargets();
            Assert.NotNull(registry.GetTarget("This PC"));
        }

        /// <summary>Before a registration the DLL versions are updated: a script container (a file with no version resource) keeps no version and stops nothing.</summary>
        [Fact]
        public void UpdatingVersionsSkipsAContainerWithoutAVersionResource()
        {
            string script = Path.Combine(MainWindowTests.Folder(), "NoVersion.sh");
            File.WriteAllText(script, "#!/bin/sh\necho .Level.5\n");
            QTMRegistry registry = Registry();
            registry.GetTarget("This PC").AddTestContainer(script, QTMTestTypes.ScriptTest);
            typeof(QTMRegistry).GetMethod("UpdateDLLVersions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(registry, null);
            Assert.True(string.IsNullOrEmpty(registry.GetTarget("This PC").GetContainer(script).Version));
        }

        /// <summary>A LONG (Word) parameter takes a 32-bit value beyond the 16-bit range.</summary>
        [Fact]
        public void ALongParameterTakesA32BitValue()
        {
            Assert.True(TTDParamView.ValidateParameter("40000", TTDParamView.VALUE, DataType.Word, false));
            Assert.True(TTDParamView.ValidateParameter("-40000", TTDParamView.VALUE, DataType.Word, false));
        }

        /// <summary>
        /// Deselect All after Loop Setup saved the folder's scenarios anew (the view keeps showing the same
        /// folder) clears the rows of the scenarios the folder holds and marks the loop selection changed.
        /// </summary>
        [Fact]
        public void DeselectAllWritesTheFoldersScenariosAndMarksTheSelectionChanged()
        {
            FolderTest loop = new FolderTest("Loop");
            LoopCondition condition = new LoopCondition { LoopName = "In", LoopType = RALNOZA.QTMApplication.LoopTypes.LIST };
            condition.OriginalValue = "6,7,8";
            loop.FolderProperties.Scenarios = new LoopScenarioValues();
            int duplicate = -1;
            loop.FolderProperties.Scenarios.AddLoopCondition(condition, ref duplicate);
            AccessLevel level = QSecurity.UserAccessLevel;
            bool locked = QSecurity.LockedQGroup;
            try
            {
                QSecurity.SetAccessLevel(AccessLevel.Technician);
                QSecurity.LockedQGroup = false;
                GlobalStatus.RegistrationStatus.LoopSelectionChanged = false;
                using (TTDLoopView view = new TTDLoopView())
                {
                    view.CurrentTest = loop;
                    loop.FolderProperties.Scenarios = loop.FolderProperties.Scenarios.Clone();
                    ToolStrip toolbar = (ToolStrip)view.Controls.Find("toolStripLoopView", true)[0];
                    typeof(TTDLoopView).GetMethod("toolStripLoopView_ItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(view, new object[] { toolbar, new ToolStripItemClickedEventArgs(toolbar.Items["DeselectAll"]) });
                }
                Assert.Equal(new ArrayList { false, false, false }, loop.FolderProperties.Scenarios.ConditionCheck);
                Assert.True(GlobalStatus.RegistrationStatus.LoopSelectionChanged);
            }
            finally
            {
                GlobalStatus.RegistrationStatus.LoopSelectionChanged = false;
                QSecurity.LockedQGroup = locked;
                QSecurity.SetAccessLevel(level);
            }
        }
    }
}
