using Microsoft.Win32;
using RALNOZA.WPF.Controls.CustomControls;
using QSEQCtrl;
using QSEQCtrl.Enums;
using QSEQCtrl.Models;
using QSEQCtrl.Utils;
using QSEQTestRecordComponent.UserControls;
using QSEQTestRecordComponent.Utils;
using QSEQ_TestRecord_Schema;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace QSEQTestRecordComponent
{
    public partial class MainUserControl : UserControl
    {
        /// <summary>
        /// Per tab key ("testPlanKey", "sectionGroupKey" or "segmentGroupKey") this holds the last
        /// form handler that ran and the tree button it was opened from. UpdateTreeView writes an
        /// entry and ResetWorkspace removes it. ShowTestPlans, ShowSectionGroups and
        /// ShowSegmentGroups replay an entry by renaming the stored button, making it e.Source and
        /// invoking the stored handler, so returning to a tab reopens the form that was open
        /// before. Only one entry per key exists; a later call for the same key overwrites the
        /// earlier one.
        /// </summary>
        private Dictionary<string, Tuple<Action<object, RoutedEventArgs>, Button>> treeViewStateDictinary = new Dictionary<string, Tuple<Action<object, RoutedEventArgs>, Button>>();
        
        /// <summary>
        /// The loaded record. It is static so the public static Get*List helpers can read it, which
        /// means every instance of this control shares it. It stays null until LoadConfigFile
        /// succeeds, and until then those helpers throw a NullReferenceException on their foreach.
        /// The selection-changed handlers check it for null before touching it.
        /// </summary>
        private static QSEQTestRecord qSEQTestRecord;

        /// <summary>
        /// Path of the file currently being edited. LoadConfigFile sets it, and SaveFileAs replaces
        /// it only when the triggering button carries a string DataContext. SaveFile writes
        /// straight to it only while that file still exists on disk.
        /// </summary>
        private string filePath;

        /// <summary>
        /// One-shot flag. The Update*TreeView helpers set it to false so the ResetWorkspace run by
        /// the combo-box SelectionChanged they cause keeps selectedSearchValue and
        /// selectedSearchButton, letting LoadTreeViewItem re-highlight the node once the rebuilt
        /// tree loads. ResetWorkspace sets it back to true after it has been honoured once, and
        /// UpdateSelectedButton also re-arms it.
        /// </summary>
        private bool hasToResetSearchedValue = true;

        /// <summary>
        /// Tree button that currently wears the selected style. UpdateButtonStyle restores the
        /// previous holder's normal style before replacing it, and ResetWorkspace forgets it
        /// whenever a tab's stored state is dropped. The already-selected check in the Show*Form
        /// handlers compares search buttons against it.
        /// </summary>
        private Button selectedButton;

        /// <summary>
        /// Search-result button (Name "SearchButton") that wears the selected style. It is tracked
        /// apart from selectedButton, so a pick in the search popup and a pick in the tree each
        /// keep their own highlight and do not restyle each other.
        /// </summary>
        private Button selectedSearchButton;

        /// <summary>
        /// Model object, or the tree wrapper around it, whose form is open. Show*Form handlers
        /// return early when the clicked node matches it, and LoadTreeViewItem highlights any
        /// loading tree item whose DataContext (or tuple Item3) equals it. The tab-level Show*
        /// handlers and CallRecursiveFunction clear it first, so a replay or a reopen after a save
        /// is not swallowed by that early return.
        /// </summary>
        private object selectedSearchValue;

        /// <summary>
        /// Starts in the no-file state. The workspace grid is Hidden, which keeps its layout space
        /// unlike Collapsed, and the save, save-as and open buttons are collapsed. LoadConfigFile
        /// later shows the workspace and the two save buttons.
        /// </summary>
        public MainUserControl()
        {
            InitializeComponent();
            SetWorkspaceGridVisibility(false);
            SetFileOptionsVisibility(false);
            openFileButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Lets the user pick a record file with .xtr as the default extension and a filter text
        /// read from the resources under "fileFilter". ShowDialog returns bool?, so the comparison
        /// with true treats both false and null as a cancel; only a confirmed pick reaches
        /// LoadConfigFile.
        /// </summary>
        private void OpenFile(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".xtr";
            openFileDialog.Filter = Properties.Resources.ResourceManager.GetString("fileFilter");

            var result = openFileDialog.ShowDialog();
            if (result == true)
            {
                // Open document
                LoadConfigFile(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Writes the record back to filePath when that file still exists. Otherwise it asks
        /// whether to save in another place and, on yes, reuses SaveFileAs with the current file
        /// name suggested. Any exception raised while checking the path or saving shows the generic
        /// save error alert instead of propagating.
        /// </summary>
        private void SaveFile(object sender, RoutedEventArgs e)
        {
            try
            {
                if (FileUtils.IsFileExists(filePath))
                {
                    Save(filePath);
                }
                else
                {
                    // The fallback is confirmed first: answering no just closes the alert and
                    // nothing is written.
                    var saveAnothetPathGenericAlert = new GenericAlert();
                    saveAnothetPathGenericAlert.SetTitle("alert");
                    saveAnothetPathGenericAlert.SetDescription("saveFileInAnotherPath");
                    saveAnothetPathGenericAlert.SetLeftButtonText("no");
                    saveAnothetPathGenericAlert.SetRightButtonText("yes");
                    saveAnothetPathGenericAlert.SetLeftButtonRoutedEventHandler((senderLeftButton, eLeftButton) =>
                    {
                        saveAnothetPathGenericAlert.Close();
                    });

                    saveAnothetPathGenericAlert.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
                    {
                        saveAnothetPathGenericAlert.Close();
                        (e.Source as ButtonBase).DataContext = FileUtils.GetFileName(filePath);
                        // The save button's DataContext was just set to the current file name, so
                        // SaveFileAs uses it as the suggested name and, because it is a string,
                        // also adopts the chosen path as the new filePath after a successful save.
                        SaveFileAs(sender, e);
                    });
                    saveAnothetPathGenericAlert.ShowDialog();
                }
            }
            catch (Exception)
            {
                // Shared by the existing-file branch and the fallback branch: whatever throws
                // inside the try, including GetFileName or the alert setup, ends here.
                var saveFileErrorGenericAlert = new GenericAlert();
                saveFileErrorGenericAlert.SetTitle("error");
                saveFileErrorGenericAlert.SetDescription("saveFileError");
                saveFileErrorGenericAlert.SetRightButtonText("ok");
                saveFileErrorGenericAlert.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
                {
                    saveFileErrorGenericAlert.Close();
                });
                saveFileErrorGenericAlert.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the record to a path chosen in a save dialog. When the button that raised the
        /// event has a string DataContext, that text becomes the suggested file name, and only in
        /// that case does the success alert's OK button make the chosen path the current filePath
        /// and update the file-name label and tooltip. With any other DataContext the record is
        /// written to the new path while the editor keeps pointing at the file it had.
        /// </summary>
        private void SaveFileAs(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button is read from e.Source rather than sender, so SaveFile can route its
                // own click event here and the same button and DataContext are seen.
                var button = e.Source as ButtonBase;
                var file = new SaveFileDialog()
                {
                    DefaultExt = ".xtr",
                    Filter = "Test Record File Format (*.xtr)|*.xtr"
                };
                // An exact type check: only a string DataContext, as set by SaveFile, pre-fills
                // the dialog; a null or non-string DataContext leaves the dialog's default name.
                if (button.DataContext != null && button.DataContext.GetType() == typeof(string))
                {
                    file.FileName = (string)button.DataContext;
                }

                if (file.ShowDialog() == true)
                {
                    // The callback handed to Serialize builds the success alert. The path switch
                    // lives inside that alert's OK handler, so filePath and the label change only
                    // once the user dismisses the alert.
                    SerializerUtils.Serialize(file.FileName, qSEQTestRecord, () =>
                    {
                        var saveFileSuccessGenericAlert = new GenericAlert();
                        saveFileSuccessGenericAlert.SetTitle("success");
                        saveFileSuccessGenericAlert.SetDescription("saveFileSuccefully");
                        saveFileSuccessGenericAlert.SetRightButtonText("ok");
                        saveFileSuccessGenericAlert.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
                        {
                            if (button.DataContext != null && button.DataContext.GetType() == typeof(string))
                            {
                                filePath = file.FileName;
                                fileNameLabel.Text = FileUtils.GetFileName(filePath);
                                fileNameLabel.ToolTip = FileUtils.GetFileName(filePath);
                            }
                            saveFileSuccessGenericAlert.Close();
                        });
                        saveFileSuccessGenericAlert.ShowDialog();
                    });
                }
            }
            catch (Exception)
            {
                var saveFileErrorGenericAlert = new GenericAlert();
                saveFileErrorGenericAlert.SetTitle("error");
                saveFileErrorGenericAlert.SetDescription("saveFileError");
                saveFileErrorGenericAlert.SetRightButtonText("ok");
                saveFileErrorGenericAlert.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
                {
                    saveFileErrorGenericAlert.Close();
                });
                saveFileErrorGenericAlert.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the About window through its ShowDialog call.
        /// </summary>
        private void OpenAbout(object sender, RoutedEventArgs e)
        {
            var aboutForm = new About();
            aboutForm.ShowDialog();
        }
        #region TestPlan

        /// <summary>
        /// Tab handler for test plans. When state is stored for the tab it replays the last form:
        /// the stored button is renamed "SelectOrDeselectAllButton" if the caller is that
        /// context-menu item, which makes the form re-expand the tree down to the node, or
        /// "LastStateButton" otherwise, which makes the form only switch to the tab and keep the
        /// tree as it is. The button then becomes e.Source for the stored handler. Without stored
        /// state the tab is just shown with the grid cleared.
        /// </summary>
        private void ShowTestPlans(object sender, RoutedEventArgs e)
        {
            // Cleared before the replay so the stored handler's already-selected check compares
            // against null and does not return early.
            selectedSearchValue = null;
            if (treeViewStateDictinary.ContainsKey("testPlanKey"))
            {
                var runMethodTuple = treeViewStateDictinary["testPlanKey"];
                // Renaming changes the Name of the real tree button; the handler reads that Name
                // to choose between re-expanding the tree and only switching tabs.
                runMethodTuple.Item2.Name = "SelectOrDeselectAllButton".Equals((sender as MenuItem)?.Name) ? "SelectOrDeselectAllButton" : "LastStateButton";
                e.Source = runMethodTuple.Item2;
                runMethodTuple.Item1.Invoke(sender, e);
                return;
            }

            // Reached only when no form was recorded for the tab, so there is nothing to reopen
            // and the right grid is emptied.
            SetToggleVisibility(ToggleTypeEnum.TEST_PLAN, true);
        }

        /// <summary>
        /// Opens the edit form for the test plan bound to the clicked button. The event is marked
        /// handled so handlers further along the routed event's path do not also act on it. The
        /// form receives a new QSEQTestRecordTestPlan filled by CopyTestPlan; the record's own
        /// object changes only through the form's right button (update), the left button deletes
        /// the plan after confirmation, and TechAction appends a new tech. Success alerts drive the
        /// follow-up refresh through their OK callbacks.
        /// </summary>
        private void ShowTestPlanForm(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            var button = e.Source as Button;
            var testPlan = (QSEQTestRecordTestPlan)button.DataContext;
            // Returns early when this plan's form is already open and the click came from a tree
            // button, or when a search button is the one held in selectedButton. A search button
            // for a plan whose form is already open still passes, so picking a search result
            // reopens the form and restyles the result.
            if ((selectedSearchValue == testPlan && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            // Restyling happens before the selection is stored; UpdateButtonStyle leaves the style
            // alone when selectedButton is this button or shares its DataContext.
            UpdateButtonStyle(button);
            selectedSearchValue = testPlan;

            // The form starts in EDIT style on a copy, so typing in it leaves the record untouched
            // until the right button copies the values back.
            var testPlanUserControl = new TestPlanUserControl()
            {
                TestPlan = CopyUtils.CopyTestPlan(testPlan, new QSEQTestRecordTestPlan()),
                CurrentStyle = StyleEnum.EDIT,
                TechAction = (tech, form) =>
                {
                    try
                    {
                        // Arrays cannot grow, so ArrayUtils.Add's result is assigned back to Tech;
                        // the tech goes straight into the record's plan object, not into the
                        // form's copy.
                        testPlan.Tech = ArrayUtils<QSEQTestRecordTestPlanTech>.Add(testPlan.Tech, tech);
                        // The add form is closed before the success alert, and the tree is
                        // expanded only from the alert's OK callback.
                        form.Close();

                        ShowSuccessMessage("addTechSuccess", () =>
                        {
                            // A one-entry index path [plan position] with structure "tech" selects
                            // this plan in the combo box and expands its node so the new tech is
                            // visible. Array.IndexOf gives -1 if the plan is no longer in
                            // TestPlans.
                            UpdateTestPlanTreeView(testPlan, new List<int> { Array.IndexOf(qSEQTestRecord.TestPlans, testPlan) }, "tech");
                        });

                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addTechError");
                    }
                }
            };

            // Update: copies the form's values into the record's plan and then refreshes
            // everything that shows the plan.
            testPlanUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {                   
                    // CopyTestPlan's return value is assigned back to the captured variable, so
                    // later callbacks of this form and the reopen below use whatever object it
                    // returns.
                    testPlan = CopyUtils.CopyTestPlan(testPlanUserControl.TestPlan, testPlan);
                    ShowSuccessMessage("updateTestPlanSuccess", () =>
                    {                       
                        // The combo box and tree are rebuilt at the current index first, because
                        // the plan's displayed text may have changed; then the form is reopened on
                        // the updated plan, and finally the tree is expanded back to it.
                        // SelectedIndex is read before PopulateTestPlanComboBox runs it through
                        // -1.
                        PopulateTestPlanComboBox(testPlanComboBox.SelectedIndex);
                        PopulateTestPlanTreeView(testPlanComboBox.SelectedIndex);
                        CallRecursiveFunction(button, testPlan, sender, e, ShowTestPlanForm);
                        UpdateTestPlanTreeView(testPlan, new List<int> { Array.IndexOf(qSEQTestRecord.TestPlans, testPlan) }, "testPlan");
                    });                    
                }
                catch (Exception)
                {
                    ShowErrorMessage("updateTestPlanError");
                }
            });

            // Delete: asks for confirmation, removes the plan from the record and resets the view.
            testPlanUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteTestPlanConfirmationMessage", () =>
                {
                    try
                    {
                        // Array.IndexOf locates the plan in the record's array and RemoveAtIndex
                        // returns the shortened array, which replaces TestPlans.
                        qSEQTestRecord.TestPlans = ArrayUtils<QSEQTestRecordTestPlan>.RemoveAtIndex(qSEQTestRecord.TestPlans, Array.IndexOf(qSEQTestRecord.TestPlans, testPlan));
                        // After a delete the view falls back to plan 0 through the default
                        // argument, or the combo box is unbound and disabled when no plans remain.
                        PopulateTestPlanComboBox();
                        PopulateTestPlanTreeView();
                        // Clears the stored tab state and the grid only once the success alert's
                        // OK is pressed, so the deleted plan's form stays visible until then.
                        ShowSuccessMessage("deleteTestPlanSuccess", () => ResetWorkspace("testPlanKey", true));
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteTestPlanError");
                    }         
                });
            });

            // Entry points differ here. A search pick or a select/deselect-all replay switches to
            // the test plan tab and selects this plan; structure "testPlan" is not one of the
            // nested cases in UpdateTestPlanTreeView, so nothing is expanded below it. A
            // last-state replay only switches the tab without clearing the grid. A plain tree
            // click needs neither.
            if (testPlan != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateTestPlanTreeView(testPlan, new List<int> { Array.IndexOf(qSEQTestRecord.TestPlans, testPlan) }, "testPlan");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.TEST_PLAN);
            }
            // Search buttons are not recorded as tab state; every other entry point becomes what
            // the tab replays next time. This step must come after UpdateTestPlanTreeView, because
            // the combo-box SelectionChanged it triggers runs ResetWorkspace, which removes the
            // tab's stored entry.
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("testPlanKey", ShowTestPlanForm, button);
            }

            // Replaces whatever form the right grid held and sets the grid's form background.
            SetUserControl(testPlanUserControl);
        }

        /// <summary>
        /// Opens the edit form for a tech. SearchTestPlan, given only the tech, returns the owning
        /// plan and an index path whose first entry is the plan's position; both are captured by
        /// the callbacks for expanding and deleting. SequenceAction appends a sequence to the tech
        /// and expands the tree down to it. The update path runs band validation when carrier
        /// counts or the tech name change.
        /// </summary>
        private void ShowTechForm(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;
            var tech = (QSEQTestRecordTestPlanTech)button.DataContext;
            // Same already-selected rule as ShowTestPlanForm, compared against the tech object.
            if ((selectedSearchValue == tech && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            UpdateButtonStyle(button);

            // Only the tech argument is given, so the owning plan and path are found from the tech
            // alone. testPlan may be null, which the delete and entry-point branches check.
            var result = SearchUtils.SearchTestPlan(qSEQTestRecord, tech, null, null, null);
            var testPlan = result.Item1;
            var indexes = result.Item2;

            selectedSearchValue = tech;
            // The form edits a new QSEQTestRecordTestPlanTech filled by CopyTech, leaving the
            // record's tech unchanged until the right button copies back.
            var techUserControl = new TechUserControl()
            {
                Tech = CopyUtils.CopyTech(tech, new QSEQTestRecordTestPlanTech()),
                CurrentStyle = StyleEnum.EDIT,
                SequenceAction = (sequence, form) =>
                {
                    try
                    {
                        // The sequence is appended directly to the record's tech, not to the
                        // form's copy.
                        tech.Sequence = ArrayUtils<QSEQTestRecordTestPlanTechSequence>.Add(tech.Sequence, sequence);
                        form.Close();

                        ShowSuccessMessage("addSequenceSuccess", () =>
                        {
                            // The lookup is repeated for the new sequence so the returned path
                            // reaches its position, and the tree is expanded with structure
                            // "sequence" down to the tech node that shows it.
                            result = SearchUtils.SearchTestPlan(qSEQTestRecord, null, sequence, null, null);
                            UpdateTestPlanTreeView(result.Item1, result.Item2, "sequence");
                        });

                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addSequenceError");
                    }
                }
            };

            // Update: compares the original tech with the edited copy, copies the values back and,
            // when needed, revalidates band properties.
            techUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    // The change flags are computed before CopyTech overwrites tech with the
                    // form's values. validateCalculations is true when the name changed or when
                    // the condition "EutraDL with more than one DL carrier" flips; for example
                    // EutraDL with dlCarriers 1 edited to EutraDL with 3 gives false before and
                    // true after, so it is true even though the name is unchanged. A null
                    // tech.name makes Equals throw, which lands in the catch and shows the update
                    // error.
                    var isNameChanged = !tech.name.Equals(techUserControl.Tech.name);
                    var hadMultipleDlCarriers = TechName.EutraDL.Equals(tech.name) && tech.dlCarriers > 1;
                    var validateCalculations = !hadMultipleDlCarriers.Equals(TechName.EutraDL.Equals(techUserControl.Tech.name) && techUserControl.Tech.dlCarriers > 1) || isNameChanged;
                    var isDlCarriersChanged = tech.dlCarriers != techUserControl.Tech.dlCarriers;
                    var isUlCarriersChanged = tech.ulCarriers != techUserControl.Tech.ulCarriers;

                    // Set only when the UL carrier count changes between two values that are both
                    // above 1: 2 to 3 sets it, 1 to 2 or 3 to 1 does not.
                    var hasToUpdateSequence = tech.ulCarriers != techUserControl.Tech.ulCarriers && tech.ulCarriers > 1 && techUserControl.Tech.ulCarriers > 1;

                    // ValidateBandProperties runs only when at least one flag is set, so edits to
                    // other fields skip it; it receives the tech after the copy-back.
                    var hasToValidate = isNameChanged || validateCalculations || isDlCarriersChanged || isUlCarriersChanged;
                    
                    tech = CopyUtils.CopyTech(techUserControl.Tech, tech);
                    if (hasToValidate)
                    {                        
                        GeneralUtils.ValidateBandProperties(tech, validateCalculations, isDlCarriersChanged, isUlCarriersChanged, hasToUpdateSequence);
                    }

                    ShowSuccessMessage("updateTechSuccess", () =>
                    {
                        // Reopens the form on the updated tech, then expands the tree with the
                        // plan and path found when the form was first opened.
                        CallRecursiveFunction(button, tech, sender, e, ShowTechForm);
                        UpdateTestPlanTreeView(testPlan, indexes, "tech");
                    });
                }
                catch (Exception)
                {
                    ShowErrorMessage("updateTechError");
                }
            });

            // Delete: after confirmation removes the tech from its plan and resets the tab.
            techUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteTechConfirmationMessage", () =>
                {
                    try
                    {
                        // With no owning plan found, nothing is removed, but the success alert and
                        // the reset still follow.
                        if (testPlan != null)
                        {                            
                            testPlan.Tech = ArrayUtils<QSEQTestRecordTestPlanTech>.RemoveAtIndex(testPlan.Tech, Array.IndexOf(testPlan.Tech, tech));
                        }

                        ShowSuccessMessage("deleteTechSuccess", () =>
                        {
                            // Clears the tab's stored state and the grid before the tree is
                            // expanded, so the deleted tech's form is not left showing.
                            ResetWorkspace("testPlanKey", true);
                            UpdateTestPlanTreeView(testPlan, indexes, "tech");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteTechError");
                    }
                });
            });

            // Same entry-point handling as ShowTestPlanForm; with structure "tech" the owning
            // plan's node is expanded so the tech is visible.
            if (testPlan != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateTestPlanTreeView(testPlan, indexes, "tech");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.TEST_PLAN);
            }
            // Recorded after the tree update for the same reason as in ShowTestPlanForm: the
            // SelectionChanged triggered there drops the tab's stored entry.
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("testPlanKey", ShowTechForm, button);
            }

            SetUserControl(techUserControl);
        }

        /// <summary>
        /// Opens the edit form for a sequence. SearchTestPlan, given only the sequence, returns the
        /// owning plan and an index path in which position 1 is the owning tech's index. BandAction
        /// appends a band and expands the tree down to it. Update copies the form's values back;
        /// delete removes the sequence from the owning tech.
        /// </summary>
        private void ShowSequenceForm(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;
            var sequence = (QSEQTestRecordTestPlanTechSequence)button.DataContext;
            if ((selectedSearchValue == sequence && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            UpdateButtonStyle(button);

            // The path found here is captured by every callback below; it is not refreshed if the
            // record changes while the form is open.
            var result = SearchUtils.SearchTestPlan(qSEQTestRecord, null, sequence, null, null);
            var testPlan = result.Item1;
            var indexes = result.Item2;

            selectedSearchValue = sequence;
            // The form needs the owning tech: it is taken from testPlan.Tech[indexes[1]] when the
            // path has at least two entries, otherwise SearchTechBySequence finds it in the
            // record.
            var sequenceUserControl = new SequenceUserControl()
            {
                Tech = indexes.Count >= 2 ? testPlan.Tech[indexes[1]] : SearchUtils.SearchTechBySequence(qSEQTestRecord, sequence),
                Sequence = CopyUtils.CopySequence(sequence, new QSEQTestRecordTestPlanTechSequence()),
                CurrentStyle = StyleEnum.EDIT,
                BandAction = (band, form) =>
                {
                    try
                    {
                        // The band is appended to the record's sequence, not to the form's copy.
                        sequence.Band = ArrayUtils<QSEQTestRecordTestPlanTechSequenceBand>.Add(sequence.Band, band);
                        form.Close();

                        ShowSuccessMessage("addBandSuccess", () =>
                        {
                            // Repeats the lookup for the new band so the tree can expand with
                            // structure "band" down to the sequence node that lists it.
                            result = SearchUtils.SearchTestPlan(qSEQTestRecord, null, null, band, null);
                            UpdateTestPlanTreeView(result.Item1, result.Item2, "band");
                        });

                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addBandError");
                    }
                }
            };

            // Update: copies the form's values back into the record's sequence, then reopens and
            // re-expands.
            sequenceUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    sequence = CopyUtils.CopySequence(sequenceUserControl.Sequence, sequence);
                    ShowSuccessMessage("updateSequenceSuccess", () =>
                    {
                        CallRecursiveFunction(button, sequence, sender, e, ShowSequenceForm);
                        UpdateTestPlanTreeView(testPlan, indexes, "sequence");
                    });

                }
                catch (Exception)
                {
                    ShowErrorMessage("updateSequenceError");
                }
            });

            // Delete: removes the sequence from the tech at indexes[1] after confirmation.
            sequenceUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteSequenceConfirmationMessage", () =>
                {
                    try
                    {
                        // A path shorter than two entries, or no owning plan, skips the removal
                        // while the success path still runs. For example indexes [0, 2] removes
                        // the sequence from testPlan.Tech[2].Sequence.
                        if (testPlan != null && indexes.Count >= 2)
                        {                            
                            testPlan.Tech[indexes[1]].Sequence = ArrayUtils<QSEQTestRecordTestPlanTechSequence>.RemoveAtIndex(testPlan.Tech[indexes[1]].Sequence, Array.IndexOf(testPlan.Tech[indexes[1]].Sequence, sequence));
                        }

                        ShowSuccessMessage("deleteSequenceSuccess", () =>
                        {
                            ResetWorkspace("testPlanKey", true);
                            UpdateTestPlanTreeView(testPlan, indexes, "sequence");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteSequenceError");
                    }
                });
            });

            // Same entry-point handling as the other test plan forms, with structure "sequence"
            // expanding the plan and tech nodes.
            if (testPlan != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateTestPlanTreeView(testPlan, indexes, "sequence");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.TEST_PLAN);
            }
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("testPlanKey", ShowSequenceForm, button);
            }

            SetUserControl(sequenceUserControl);
        }

        /// <summary>
        /// Opens the edit form for a band. The index path from SearchTestPlan has the tech at
        /// position 1 and the sequence at position 2. SectionGroupIdAction appends a section group
        /// ID to the band and expands the tree down to it. Update and delete follow the sequence
        /// form's pattern one level deeper.
        /// </summary>
        private void ShowBandForm(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;
            var band = (QSEQTestRecordTestPlanTechSequenceBand)button.DataContext;
            if ((selectedSearchValue == band && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            UpdateButtonStyle(button);

            var result = SearchUtils.SearchTestPlan(qSEQTestRecord, null, null, band, null);
            var testPlan = result.Item1;
            var indexes = result.Item2;

            selectedSearchValue = band;
            // The tech is taken from the path when it has at least three entries ([plan, tech,
            // sequence]); otherwise SearchTechByBand finds it in the record.
            var bandUserControl = new BandUserControl()
            {
                Tech = indexes.Count >= 3 ? testPlan.Tech[indexes[1]] : SearchUtils.SearchTechByBand(qSEQTestRecord, band),
                Band = CopyUtils.CopyBand(band, new QSEQTestRecordTestPlanTechSequenceBand()),
                CurrentStyle = StyleEnum.EDIT,
                SectionGroupIdAction = (sectionGroupId, form) =>
                {
                    try
                    {
                        // The new ID is appended to the record's band, not to the form's copy.
                        band.SectionGroupID = ArrayUtils<QSEQTestRecordTestPlanTechSequenceBandSectionGroupID>.Add(band.SectionGroupID, sectionGroupId);
                        form.Close();

                        ShowSuccessMessage("addSectionGroupIdSuccess", () =>
                        {
                            result = SearchUtils.SearchTestPlan(qSEQTestRecord, null, null, null, sectionGroupId);
                            UpdateTestPlanTreeView(result.Item1, result.Item2, "sectionGroupId");
                        });

                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addSectionGroupIdError");
                    }
                }
            };

            // Update: copies the form's values back into the record's band, then reopens the form
            // and expands the tree to structure "band".
            bandUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    band = CopyUtils.CopyBand(bandUserControl.Band, band);
                    ShowSuccessMessage("updateBandSuccess", () =>
                    {
                        CallRecursiveFunction(button, band, sender, e, ShowBandForm);
                        UpdateTestPlanTreeView(testPlan, indexes, "band");
                    });
                }
                catch (Exception)
                {
                    ShowErrorMessage("updateBandError");
                }
            });

            bandUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteBandConfirmationMessage", () =>
                {
                    try
                    {
                        // Needs the path down to the sequence. For example indexes [0, 1, 2]
                        // removes the band from testPlan.Tech[1].Sequence[2].Band; a shorter path
                        // skips the removal.
                        if (testPlan != null && indexes.Count >= 3)
                        {
                            testPlan.Tech[indexes[1]].Sequence[indexes[2]].Band = ArrayUtils<QSEQTestRecordTestPlanTechSequenceBand>.RemoveAtIndex(testPlan.Tech[indexes[1]].Sequence[indexes[2]].Band, Array.IndexOf(testPlan.Tech[indexes[1]].Sequence[indexes[2]].Band, band));
                        }

                        ShowSuccessMessage("deleteBandSuccess", () =>
                        {
                            ResetWorkspace("testPlanKey", true);
                            UpdateTestPlanTreeView(testPlan, indexes, "band");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteBandError");
                    }
                });
            });

            // Same entry-point handling, with structure "band" expanding the plan, tech and
            // sequence nodes.
            if (testPlan != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateTestPlanTreeView(testPlan, indexes, "band");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.TEST_PLAN);
            }
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("testPlanKey", ShowBandForm, button);
            }

            SetUserControl(bandUserControl);
        }

        /// <summary>
        /// Opens the edit form for a section group ID listed under a band. The form's Action jumps
        /// to the section group view through ShowSectionGroupId, which catches its own failures.
        /// There is no child-add callback. The index path has the band at position 3, which the
        /// delete uses.
        /// </summary>
        private void ShowSectionGroupIdForm(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;
            var sectionGroupId = (QSEQTestRecordTestPlanTechSequenceBandSectionGroupID)button.DataContext;
            if ((selectedSearchValue == sectionGroupId && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            UpdateButtonStyle(button);

            var result = SearchUtils.SearchTestPlan(qSEQTestRecord, null, null, null, sectionGroupId);
            var testPlan = result.Item1;
            var indexes = result.Item2;

            selectedSearchValue = sectionGroupId;
            // The form edits a new QSEQTestRecordTestPlanTechSequenceBandSectionGroupID filled by
            // CopySectionGroupId.
            var sectionGroupIdUserControl = new SectionGroupIdUserControl()
            {
                SectionGroupId = CopyUtils.CopySectionGroupId(sectionGroupId, new QSEQTestRecordTestPlanTechSequenceBandSectionGroupID()),
                CurrentStyle = StyleEnum.EDIT,
                Action = (senderAction, eAction) =>
                {
                    ShowSectionGroupId(senderAction, eAction);
                }
            };

            sectionGroupIdUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    sectionGroupId = CopyUtils.CopySectionGroupId(sectionGroupIdUserControl.SectionGroupId, sectionGroupId);
                    Action action;
                    
                    // If the button that raised the save carries an int DataContext, the success
                    // callback expands the test plan tree and then jumps to the section group view
                    // with that same event instead of reopening this form. ShowSectionGroups
                    // clears selectedSearchValue, so it is set back afterwards to keep this ID as
                    // the selection.
                    var sourceButton = eRightButton.Source as Button;
                    if (sourceButton?.DataContext != null && typeof(int).Equals(sourceButton.DataContext.GetType()))
                    {
                        action = () =>
                        {
                            UpdateTestPlanTreeView(testPlan, indexes, "sectionGroupId");
                            ShowSectionGroupId(senderRightButton, eRightButton);
                            selectedSearchValue = sectionGroupId;
                        };
                    }
                    else
                    {
                        action = () =>
                        {
                            // Without an int DataContext the form is simply reopened on the
                            // updated ID and the tree expanded to structure "sectionGroupId",
                            // which opens the band node.
                            CallRecursiveFunction(button, sectionGroupId, sender, e, ShowSectionGroupIdForm);
                            UpdateTestPlanTreeView(testPlan, indexes, "sectionGroupId");
                        };
                    }

                    ShowSuccessMessage("updateSectionGroupIdSuccess", action);
                }
                catch (Exception)
                {
                    ShowErrorMessage("updateSectionGroupIdError");
                }
            });

            // Delete: removes the ID from its band after confirmation.
            sectionGroupIdUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteSectionGroupIdConfirmationMessage", () =>
                {
                    try
                    {
                        // Needs the full path [plan, tech, sequence, band]; for example [0, 1, 0,
                        // 2] removes the ID from Tech[1].Sequence[0].Band[2].SectionGroupID. A
                        // shorter path skips the removal.
                        if (testPlan != null && indexes.Count >= 4)
                        {
                            testPlan.Tech[indexes[1]].Sequence[indexes[2]].Band[indexes[3]].SectionGroupID = ArrayUtils<QSEQTestRecordTestPlanTechSequenceBandSectionGroupID>.RemoveAtIndex(testPlan.Tech[indexes[1]].Sequence[indexes[2]].Band[indexes[3]].SectionGroupID, Array.IndexOf(testPlan.Tech[indexes[1]].Sequence[indexes[2]].Band[indexes[3]].SectionGroupID, sectionGroupId));
                        }

                        ShowSuccessMessage("deleteSectionGroupIdSuccess", () =>
                        {
                            ResetWorkspace("testPlanKey", true);
                            UpdateTestPlanTreeView(testPlan, indexes, "sectionGroupId");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteSectionGroupIdError");
                    }
                });
            });

            // Same entry-point handling as the other test plan forms, with structure
            // "sectionGroupId" expanding down to the band.
            if (testPlan != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateTestPlanTreeView(testPlan, indexes, "sectionGroupId");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.TEST_PLAN);                
            }
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("testPlanKey", ShowSectionGroupIdForm, button);
            }

            SetUserControl(sectionGroupIdUserControl);
        }

        #endregion

        #region SectionGroup

        /// <summary>
        /// Tab handler for section groups, also used to jump to a group by index. A button with a
        /// non-null DataContext must carry an int index, which selects that group in the combo box
        /// and tree and clears the grid; any other DataContext type makes the unboxing cast throw.
        /// Without such a button it replays the stored tab state as ShowTestPlans does, or just
        /// shows the tab when nothing is stored.
        /// </summary>
        private void ShowSectionGroups(object sender, RoutedEventArgs e)
        {
            selectedSearchValue = null;
            var button = e.Source as Button;
            // A context-menu item as e.Source is not a Button, so the as-cast yields null and the
            // replay branch is used.
            if (button?.DataContext != null)
            {                
                var sectionGroupIndex = (int)button.DataContext;
                PopulateSectionGroupComboBox(sectionGroupIndex);
                PopulateSectionGroupTreeView(sectionGroupIndex);

                SetToggleVisibility(ToggleTypeEnum.SECTION_GROUP, true);
            }
            else if (treeViewStateDictinary.ContainsKey("sectionGroupKey"))
            {                
                var runMethodTuple = treeViewStateDictinary["sectionGroupKey"];
                // Same renaming rule as ShowTestPlans: a select/deselect-all caller re-expands the
                // tree, any other caller only switches tabs.
                runMethodTuple.Item2.Name = "SelectOrDeselectAllButton".Equals((sender as MenuItem)?.Name) ? "SelectOrDeselectAllButton" : "LastStateButton";
                e.Source = runMethodTuple.Item2;
                runMethodTuple.Item1.Invoke(sender, e);
            }
            else
            {
                SetToggleVisibility(ToggleTypeEnum.SECTION_GROUP, true);
            }
        }

        /// <summary>
        /// Section group counterpart of ShowTestPlanForm. SectionAction appends a top-level section
        /// and expands the group node. The right button copies the form's values back and rebuilds
        /// combo box and tree at the current index before reopening; the left button deletes the
        /// group and falls back to group 0.
        /// </summary>
        private void ShowSectionGroupForm(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            var button = e.Source as Button;
            var sectionGroup = (QSEQTestRecordSectionGroup)button.DataContext;
            // Same already-selected rule as the test plan forms.
            if ((selectedSearchValue == sectionGroup && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            UpdateButtonStyle(button);
            selectedSearchValue = sectionGroup;

            // The form edits a new QSEQTestRecordSectionGroup filled by CopySectionGroup.
            var sectionGroupUserControl = new SectionGroupUserControl()
            {
                SectionGroup = CopyUtils.CopySectionGroup(sectionGroup, new QSEQTestRecordSectionGroup()),
                CurrentStyle = StyleEnum.EDIT,
                SectionAction = (section, form) =>
                {
                    try
                    {
                        // The section is appended to the record's group, not the form's copy.
                        sectionGroup.Sections = ArrayUtils<SectionsSection>.Add(sectionGroup.Sections, section);
                        form.Close();

                        ShowSuccessMessage("addSectionSuccess", () =>
                        {
                            // Structure "section" with the one-entry path [group position] expands
                            // the group node so the new section shows.
                            UpdateSectionGroupTreeView(sectionGroup, new List<int> { Array.IndexOf(qSEQTestRecord.SectionGroups, sectionGroup) }, "section");
                        });

                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addSectionError");
                    }
                }
            };

            // Update: copies the form's values back, then rebuilds and reopens.
            sectionGroupUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {                    
                    sectionGroup = CopyUtils.CopySectionGroup(sectionGroupUserControl.SectionGroup, sectionGroup);                    
                    ShowSuccessMessage("updateSectionGroupSuccess", () =>
                    {
                        // The index is read before repopulating, because
                        // PopulateSectionGroupComboBox passes SelectedIndex through -1 while
                        // rebuilding.
                        var sectionGroupIndex = sectionGroupComboBox.SelectedIndex;                        
                        PopulateSectionGroupComboBox(sectionGroupIndex);
                        PopulateSectionGroupTreeView(sectionGroupIndex);
                        CallRecursiveFunction(button, sectionGroup, sender, e, ShowSectionGroupForm);
                        // Structure "sectionGroup" is not a nested case in
                        // UpdateSectionGroupTreeView, so only the combo selection and tab switch
                        // happen.
                        UpdateSectionGroupTreeView(sectionGroup, new List<int> { Array.IndexOf(qSEQTestRecord.SectionGroups, sectionGroup) }, "sectionGroup");
                    });
                    
                }
                catch (Exception)
                {
                    ShowErrorMessage("updateSectionGroupError");
                }
            });

            // Delete: removes the group after confirmation.
            sectionGroupUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteSectionGroupConfirmationMessage", () =>
                {
                    try
                    {
                        qSEQTestRecord.SectionGroups = ArrayUtils<QSEQTestRecordSectionGroup>.RemoveAtIndex(qSEQTestRecord.SectionGroups, Array.IndexOf(qSEQTestRecord.SectionGroups, sectionGroup));

                        // Group 0 is valid whenever any group remains, and with none left the
                        // combo box is disabled and the tree unbound.
                        PopulateSectionGroupComboBox(0);
                        PopulateSectionGroupTreeView(0);

                        ShowSuccessMessage("deleteSectionGroupSuccess", () => ResetWorkspace("sectionGroupKey",true));
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteSectionGroupError");
                    }
                });
            });

            // Same entry-point handling as the other forms, using the section group tab.
            if (sectionGroup != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateSectionGroupTreeView(sectionGroup, new List<int> { Array.IndexOf(qSEQTestRecord.SectionGroups, sectionGroup) }, "sectionGroup");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.SECTION_GROUP);
            }
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("sectionGroupKey", ShowSectionGroupForm, button);
            }

            SetUserControl(sectionGroupUserControl);
        }

        /// <summary>
        /// Opens the edit form for a section, which may sit directly in a section group or inside
        /// the handover or measure abstract section of another section's abstract loop.
        /// SearchSectionGroup reports the group, the abstract section that holds it (or null for
        /// each), and the index path; the local structure names that location for tree expansion.
        /// The form can add segment group IDs and set an abstract loop. Delete removes the section
        /// from whichever array held it.
        /// </summary>
        private void ShowSectionForm(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            string structure = string.Empty;
            var button = e.Source as Button;
            // Here the button is restyled before the lookup and before the already-selected check
            // below, unlike most other forms.
            UpdateButtonStyle(button);
            var section = (SectionsSection)button.DataContext;            
            var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, section);
            var sectionGroup = result.Item1;
            var handoverAbstractSection = result.Item2;
            var measureAbstractSection = result.Item3;
            var indexes = result.Item4;

            if ((selectedSearchValue == section && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }
            
            selectedSearchValue = section;            

            // The form edits a new SectionsSection filled by CopySection.
            var sectionUserControl = new SectionUserControl
            {
                Section = CopyUtils.CopySection(section, new SectionsSection()),
                CurrentStyle = StyleEnum.EDIT,
                SegmentGroupIdAction = (segmentGroupId, form) =>
                {
                    try
                    {
                        if (section != null)
                        {
                            // The ID is appended to the record's section, not to the form's copy.
                            section.SegmentGroupID = ArrayUtils<SectionsSectionSegmentGroupID>.Add(section.SegmentGroupID, segmentGroupId);
                        };
                        form.Close();

                        ShowSuccessMessage("addSegmentGroupIdSuccess", () =>
                        {
                            // The form is reopened first so it shows the new ID, then the tree is
                            // expanded to it using the path SearchSectionGroup returns for the ID
                            // (Item5). sectionType tells UpdateSectionGroupTreeView whether to
                            // descend through a handover or measure abstract section; it stays
                            // empty for a section directly in the group.
                            CallRecursiveFunction(button, section, sender, e, ShowSectionForm);
                            var segmentGroupIdResult = SearchUtils.SearchSectionGroup(qSEQTestRecord, segmentGroupId);
                            var sectionType = string.Empty;
                            if (handoverAbstractSection != null)
                            {
                                sectionType = "handoverAbstractSection";
                            } else if (measureAbstractSection != null)
                            {
                                sectionType = "measureAbstractSection";
                            }
                            UpdateSectionGroupTreeView(segmentGroupIdResult.Item1, segmentGroupIdResult.Item5, "segmentGroupId", sectionType);
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addSectionGroupIdError");
                    }
                },
                AbstractLoopAction = (abstractLoop) =>
                {
                    try
                    {
                        if (section != null)
                        {
                            // A section holds one abstract loop, so this assignment replaces any
                            // loop it already had.
                            section.AbstractLoop = abstractLoop;
                        };

                        ShowSuccessMessage("addAbstractLoopSuccess", () =>
                        {
                            CallRecursiveFunction(button, section, sender, e, ShowSectionForm);
                            var abstractLoopResult = SearchUtils.SearchSectionGroup(qSEQTestRecord, abstractLoop);
                            // For the abstract-loop overload of SearchSectionGroup the index path
                            // is Item3, whereas the section overload returns it as Item4.
                            UpdateSectionGroupTreeView(abstractLoopResult.Item1, abstractLoopResult.Item3, "Abstract Loop");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addAbstractLoopError");
                    }
                }
            };

            // Update: copies the form's values back into the record's section.
            sectionUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {                    
                    if (section != null)
                    {
                        section = CopyUtils.CopySection(sectionUserControl.Section, section);                        
                    }
                    ShowSuccessMessage("updateSectionSuccess", () =>
                    {
                        CallRecursiveFunction(button, section, sender, e, ShowSectionForm);

                        // structure picks how deep the tree opens from where the section was
                        // found: inside a handover abstract section, inside a measure abstract
                        // section, or directly in the group.
                        if (handoverAbstractSection != null)
                        {
                            structure = "handoverAbstractSection";
                        }
                        else if (measureAbstractSection != null)
                        {
                            structure = "measureAbstractSection";
                        } else
                        {
                            structure = "section";
                        }
                        UpdateSectionGroupTreeView(sectionGroup, indexes, structure);
                    });
                }
                catch (Exception)
                {
                    ShowErrorMessage("updateSectionError");
                }
            });

            // Delete: after confirmation removes the section from the array that holds it.
            sectionUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteSectionConfirmationMessage", () =>
                {
                    try
                    {
                        // The section is removed from the handover abstract section's Sections,
                        // the measure abstract section's Sections, or the group's own Sections, in
                        // that order of preference.
                        if (handoverAbstractSection != null)
                        {
                            handoverAbstractSection.Sections = ArrayUtils<SectionsSection>.RemoveAtIndex(handoverAbstractSection.Sections, Array.IndexOf(handoverAbstractSection.Sections, section));
                        }
                        else if (measureAbstractSection != null)
                        {
                            measureAbstractSection.Sections = ArrayUtils<SectionsSection>.RemoveAtIndex(measureAbstractSection.Sections, Array.IndexOf(measureAbstractSection.Sections, section));
                        } else
                        {
                            sectionGroup.Sections = ArrayUtils<SectionsSection>.RemoveAtIndex(sectionGroup.Sections, Array.IndexOf(sectionGroup.Sections, section));
                        }

                        ShowSuccessMessage("deleteSectionSuccess", () =>
                        {
                            // After removing from an abstract section the tree is opened to the
                            // abstract loop and its handover or measure node, since the section's
                            // own node is gone; a top-level section only re-expands the group.
                            ResetWorkspace("sectionGroupKey", true);
                            var sectionType = string.Empty;
                            if (handoverAbstractSection != null)
                            {
                                structure = "Abstract Loop";
                                sectionType = "handoverAbstractSection";
                            }
                            else if (measureAbstractSection != null)
                            {
                                structure = "Abstract Loop";
                                sectionType = "measureAbstractSection";
                            }
                            else
                            {
                                structure = "section";                                
                            }
                            UpdateSectionGroupTreeView(sectionGroup, indexes, structure, sectionType);
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteSectionError");
                    }
                });
            });
            // HasAbstractLoop is true when the section already has a loop; HasOnlySegmentGroup is
            // true for a section found inside an abstract section. Both are set after construction
            // and before the form is shown.
            sectionUserControl.HasAbstractLoop = section.AbstractLoop == null ? false : true;
            sectionUserControl.HasOnlySegmentGroup = handoverAbstractSection != null || measureAbstractSection != null;            

            // The same location rule as in the update callback, computed here for the entry-point
            // expansion below.
            if (handoverAbstractSection != null)
            {
                structure = "handoverAbstractSection";
            }
            else if (measureAbstractSection != null)
            {
                structure = "measureAbstractSection";
            }
            else
            {
                structure = "section";
            }
            // Same entry-point handling as the other forms, expanding to the depth chosen above.
            if (section != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateSectionGroupTreeView(sectionGroup, indexes, structure);
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.SECTION_GROUP);
            }
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("sectionGroupKey", ShowSectionForm, button);
            }

            SetUserControl(sectionUserControl);
        }

        /// <summary>
        /// Opens the form for a section's abstract loop. The tree item's DataContext is a
        /// SectionTreeViewModel whose ObjectItem is the loop, and the owning section comes from
        /// SearchSectionByAbstractLoop. The form can set the loop's handover or measure abstract
        /// section; the left button detaches the loop from its section. This form records tab state
        /// on every call, with no SearchButton case.
        /// </summary>
        private void ShowAbstractLoopForm(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            var button = e.Source as Button;
            UpdateButtonStyle(button);
            var sectionTreeViewModelObject = button.DataContext as SectionTreeViewModel;
            var abstractLoop = sectionTreeViewModelObject.ObjectItem as SectionsSectionAbstractLoop;
            var section = SearchUtils.SearchSectionByAbstractLoop(qSEQTestRecord, abstractLoop);

            if (selectedSearchValue == abstractLoop)
            {                
                return;
            }

            // The stored selection is the wrapper, the same object bound to this tree item, so
            // LoadTreeViewItem compares it with the item's DataContext.
            selectedSearchValue = button.DataContext;

            // The form is given CopyFrom(abstractLoop); the add callbacks below write into the
            // record's loop, not into this copy.
            var abstractLoopUserControl = new AbstractLoopUserControl()
            {
                AbstractLoop = CopyUtils.CopyFrom(abstractLoop),
                HandoverAbstractSectionAction = (handoverAbstractSection) =>
                {
                    try
                    {
                        // This assignment replaces any handover abstract section the loop already
                        // had.
                        abstractLoop.HandoverAbstractSection = handoverAbstractSection;
                        ShowSuccessMessage("addHandoverAbstractSectionSuccess", () =>
                        {
                            // Reopens with the same wrapper, whose ObjectItem is the record's loop
                            // now holding the new section, then expands the tree through the loop
                            // to the handover node.
                            CallRecursiveFunction(button, sectionTreeViewModelObject, sender, e, ShowAbstractLoopForm);
                            var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, handoverAbstractSection);
                            UpdateSectionGroupTreeView(result.Item1, result.Item3, "Abstract Loop", "handoverAbstractSection");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addHandoverAbstractSectionError");
                    }
                },
                MeasureAbstractSectionAction = (measureAbstractSection) =>
                {
                    try
                    {
                        // This assignment replaces any measure abstract section the loop already
                        // had.
                        abstractLoop.MeasureAbstractSection = measureAbstractSection;
                        ShowSuccessMessage("addMeasureAbstractSectionSuccess", () =>
                        {
                            CallRecursiveFunction(button, sectionTreeViewModelObject, sender, e, ShowAbstractLoopForm);
                            var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, measureAbstractSection);
                            UpdateSectionGroupTreeView(result.Item1, result.Item3, "Abstract Loop", "measureAbstractSection");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addMeasureAbstractSectionError");
                    }
                }
            };

            abstractLoopUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteAbstractLoopConfirmationMessage", () =>
                {
                    try
                    {
                        // Looked up before the loop is detached, while it is still attached to the
                        // record, so the tree can be expanded back to its owning section
                        // afterwards.
                        var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, abstractLoop);
                        if (section != null)
                        {
                            // Only the section's link is cleared; the loop object itself is
                            // dropped from the record by that.
                            section.AbstractLoop = null; ;
                        };

                        ShowSuccessMessage("deleteAbstractLoopSuccess", () =>
                        {
                            ResetWorkspace("sectionGroupKey",true);
                            UpdateSectionGroupTreeView(result.Item1, result.Item3, "section", "Abstract Loop");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteAbstractLoopError");
                    }
                });
            });

            // Only a select/deselect replay expands to the owning section; a last-state replay
            // just switches to the tab.
            if (abstractLoop != null && "SelectOrDeselectAllButton".Equals(button.Name))
            {
                var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, abstractLoop);
                UpdateSectionGroupTreeView(result.Item1, result.Item3, "section", "Abstract Loop");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.SECTION_GROUP);
            }
            UpdateTreeView("sectionGroupKey", ShowAbstractLoopForm, button);

            SetUserControl(abstractLoopUserControl);
        }

        /// <summary>
        /// Opens the form for a handover abstract section. Its tree item, and
        /// ShowHandoverOrMeasureAbstractLoopForm, supply a Tuple&lt;string, List&lt;object&gt;,
        /// object&gt; whose Item3 is the abstract section. SectionAction appends a nested section
        /// and reopens the form with a rebuilt tuple; the left button unlinks the abstract section
        /// from its loop.
        /// </summary>
        private void ShowHandoverAbstractSectionForm(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            var button = e.Source as Button;
            UpdateButtonStyle(button);
            // The tuple comes from the button's DataContext when it holds one, otherwise from
            // sender; a sender that is not such a tuple makes the explicit cast throw.
            var senderTuple = button.DataContext is Tuple<string, List<object>, object> ? (Tuple<string, List<object>, object>)button.DataContext : (Tuple<string, List<object>, object>)sender;
            var handoverAbstractSection = (SectionsSectionAbstractLoopHandoverAbstractSection)senderTuple.Item3;
            var section = SearchUtils.SearchSectionByHandhoverAbstractSection(qSEQTestRecord, handoverAbstractSection);

            // The check compares against the abstract section object itself, which is also what is
            // stored as the selection below.
            if (selectedSearchValue == handoverAbstractSection)
            {                
                return;
            }

            selectedSearchValue = handoverAbstractSection;
            var handoverAbstractSectionUserControl = new HandoverAbstractSectionUserControl
            {
                HandoverAbstractSection = CopyUtils.CopyFrom(handoverAbstractSection)
            };

            // SectionAction is set after construction, unlike the initializer-based forms.
            handoverAbstractSectionUserControl.SectionAction = (newSection, form) =>
            {
                try
                {
                    handoverAbstractSection.Sections = ArrayUtils<SectionsSection>.Add(handoverAbstractSection.Sections, newSection);
                    form.Close();
                    ShowSuccessMessage("addSectionSuccess", () =>
                    {
                        // Tuple items cannot be reassigned, so a new tuple is built with the same
                        // label, the current Sections list as Item2 and the same abstract section
                        // as Item3, and CallRecursiveFunction binds the button to it.
                        var senderTupleCopy = handoverAbstractSection.Sections.Select(sectionObj => (object)sectionObj).ToList();
                        senderTuple = new Tuple<string, List<object>, object>(senderTuple.Item1, senderTupleCopy, handoverAbstractSection);

                        CallRecursiveFunction(button, senderTuple, sender, e, ShowHandoverAbstractSectionForm);
                        var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, newSection);
                        // Expands to the new section using the section overload's index path
                        // (Item4) and structure "handoverAbstractSection".
                        UpdateSectionGroupTreeView(result.Item1, result.Item4, "handoverAbstractSection");
                    });
                }
                catch (Exception)
                {
                    ShowErrorMessage("addSectionError");
                }
            };

            handoverAbstractSectionUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteHandoverAbstractSectionConfirmationMessage", () =>
                {
                    try
                    {
                        // Looked up before the link is cleared, while the abstract section is
                        // still attached to the record.
                        var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, handoverAbstractSection);
                        if (section != null)
                        {
                            // Only the handover link is cleared; the loop and any measure abstract
                            // section stay in place.
                            section.AbstractLoop.HandoverAbstractSection = null;
                        };

                        ShowSuccessMessage("deleteHandoverAbstractSectionSuccess", () =>
                        {
                            ResetWorkspace("sectionGroupKey", true);
                            UpdateSectionGroupTreeView(result.Item1, result.Item3, "Abstract Loop");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteHandoverAbstractSectionError");
                    }
                });
            });

            // Only a select/deselect replay expands the tree, here to the abstract loop level.
            if (handoverAbstractSection != null && "SelectOrDeselectAllButton".Equals(button.Name))
            {
                var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, handoverAbstractSection);
                UpdateSectionGroupTreeView(result.Item1, result.Item3, "Abstract Loop");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.SECTION_GROUP);
            }
            UpdateTreeView("sectionGroupKey", ShowHandoverAbstractSectionForm, button);

            SetUserControl(handoverAbstractSectionUserControl);
        }

        /// <summary>
        /// Mirror of ShowHandoverAbstractSectionForm for the measure abstract section: the same
        /// tuple source, the same add, unlink and expansion steps, targeting
        /// AbstractLoop.MeasureAbstractSection and the "measureAbstractSection" structure.
        /// </summary>
        private void ShowMeasureAbstractSectionForm(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            var button = e.Source as Button;
            UpdateButtonStyle(button);
            var senderTuple = button.DataContext is Tuple<string, List<object>, object> ? (Tuple<string, List<object>, object>)button.DataContext : (Tuple<string, List<object>, object>)sender;
            var measureAbstractSection = (SectionsSectionAbstractLoopMeasureAbstractSection)senderTuple.Item3;
            var section = SearchUtils.SearchSectionByMeasureAbstractSection(qSEQTestRecord, measureAbstractSection);

            if (selectedSearchValue == measureAbstractSection)
            {                
                return;
            }

            selectedSearchValue = measureAbstractSection;
            var measureAbstractSectionUserControl = new MeasureAbstractSectionUserControl
            {
                MeasureAbstractSection = CopyUtils.CopyFrom(measureAbstractSection)
            };

            measureAbstractSectionUserControl.SectionAction = (newSection, form) =>
            {
                try
                {
                    measureAbstractSection.Sections = ArrayUtils<SectionsSection>.Add(measureAbstractSection.Sections, newSection);
                    form.Close();
                    ShowSuccessMessage("addSectionSuccess", () =>
                    {
                        // A new tuple with the current Sections list replaces the old one, as in
                        // the handover form.
                        var senderTupleCopy = measureAbstractSection.Sections.Select(sectionObj => (object)sectionObj).ToList();
                        senderTuple = new Tuple<string, List<object>, object>(senderTuple.Item1, senderTupleCopy, measureAbstractSection);

                        CallRecursiveFunction(button, senderTuple, sender, e, ShowMeasureAbstractSectionForm);
                        var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, newSection);
                        UpdateSectionGroupTreeView(result.Item1, result.Item4, "measureAbstractSection");
                    });
                }
                catch (Exception)
                {
                    ShowErrorMessage("addSectionError");
                }
            };

            measureAbstractSectionUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteMeasureAbstractSectionConfirmationMessage", () =>
                {
                    try
                    {
                        var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, measureAbstractSection);
                        if (section != null)
                        {
                            // Only the measure link is cleared; the loop and any handover abstract
                            // section stay.
                            section.AbstractLoop.MeasureAbstractSection = null;
                        };

                        ShowSuccessMessage("deleteMeasureAbstractSectionSuccess", () =>
                        {
                            ResetWorkspace("sectionGroupKey", true);
                            UpdateSectionGroupTreeView(result.Item1, result.Item3, "Abstract Loop");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteMeasureAbstractSectionError");
                    }
                });
            });

            if (measureAbstractSection != null && "SelectOrDeselectAllButton".Equals(button.Name))
            {
                var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, measureAbstractSection);
                UpdateSectionGroupTreeView(result.Item1, result.Item3, "Abstract Loop");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.SECTION_GROUP);
            }
            UpdateTreeView("sectionGroupKey", ShowMeasureAbstractSectionForm, button);

            SetUserControl(measureAbstractSectionUserControl);
        }

        /// <summary>
        /// Dispatches a tuple-bound tree button by its label: Item1 "Handover" opens the handover
        /// form, any other label opens the measure form. The tuple is passed as sender, which those
        /// handlers fall back to when the button's DataContext is not a tuple.
        /// </summary>
        private void ShowHandoverOrMeasureAbstractLoopForm(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;
            UpdateButtonStyle(button);
            var senderTuple = (Tuple<string, List<object>, object>)button.DataContext;
            if ("Handover".Equals(senderTuple.Item1))
            {
                ShowHandoverAbstractSectionForm(senderTuple, e);
            }
            else
            {
                ShowMeasureAbstractSectionForm(senderTuple, e);
            }            
        }

        /// <summary>
        /// Opens the form for a segment group ID listed under a section. The button's DataContext
        /// is either the ID itself or a SectionTreeViewModel wrapper. A wrapper named "Abstract
        /// Loop" is handed to ShowAbstractLoopForm instead; segmentGroupId then stays null, so
        /// after the shared check and restyle the rest of this method does nothing.
        /// </summary>
        private void ShowSegmentGroupIdForm(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;
            SectionsSectionSegmentGroupID segmentGroupId = null;
            var sectionType = string.Empty;
            if (button.DataContext is SectionsSectionSegmentGroupID)
            {
                segmentGroupId = button.DataContext as SectionsSectionSegmentGroupID;
            }
            else if (button.DataContext is SectionTreeViewModel) 
            {
                var sectionTreeViewModel = button.DataContext as SectionTreeViewModel;
                if ("Abstract Loop".Equals(sectionTreeViewModel.Name))
                {
                    ShowAbstractLoopForm(sender, e);
                } 
                else
                {
                    segmentGroupId = sectionTreeViewModel.ObjectItem as SectionsSectionSegmentGroupID;
                }
            }
            // Same already-selected rule as the other forms; after the abstract-loop hand-off
            // selectedSearchValue is the wrapper, not null, so the check passes on to the null
            // test below.
            if ((selectedSearchValue == segmentGroupId && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            UpdateButtonStyle(button);

            if (segmentGroupId != null)
            {
                var result = SearchUtils.SearchSectionGroup(qSEQTestRecord, segmentGroupId);
                var sectionGroup = result.Item1;
                var handoverAbstractSection = result.Item2;
                var measureAbstractSection = result.Item3;
                var section = result.Item4;
                var indexes = result.Item5;
                // Inside an abstract section the selection is the ID itself. Otherwise it is a new
                // SectionTreeViewModel around the ID, the same type the tree items for such IDs
                // carry as DataContext.
                if (handoverAbstractSection != null || measureAbstractSection != null)
                {
                    selectedSearchValue = segmentGroupId;
                } else
                {
                    selectedSearchValue = new SectionTreeViewModel()
                    {
                        Name = segmentGroupId.Value,
                        ObjectItem = segmentGroupId,
                        IsVisibility = Visibility.Visible,
                        Enabled = segmentGroupId.enabled
                    };
                }
                

                // The form edits a new SectionsSectionSegmentGroupID filled by CopySegmentGroupId;
                // its Action jumps to the segment group view.
                var segmentGroupIdUserControl = new SegmentGroupIdUserControl()
                {
                    SegmentGroupId = CopyUtils.CopySegmentGroupId(segmentGroupId, new SectionsSectionSegmentGroupID()),
                    CurrentStyle = StyleEnum.EDIT,
                    Action = (senderAction, eAction) =>
                    {
                        ShowSegmentGroupId(senderAction, eAction);
                    }
                };

                segmentGroupIdUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
                {
                    try
                    {
                        segmentGroupId = CopyUtils.CopySegmentGroupId(segmentGroupIdUserControl.SegmentGroupId, segmentGroupId);
                        Action action;

                        var sourceButton = eRightButton.Source as Button;
                        // As in ShowSectionGroupIdForm, a save raised by a button with an int
                        // DataContext expands the section group tree, jumps to the segment group
                        // view through ShowSegmentGroupId and then restores the selection that
                        // ShowSegmentGroups cleared, using the same two forms as when the form
                        // opened.
                        if (sourceButton?.DataContext != null && typeof(int).Equals(sourceButton.DataContext.GetType()))
                        {
                            action = () =>
                            {
                                if (handoverAbstractSection != null)
                                {
                                    sectionType = "handoverAbstractSection";
                                }
                                else if (measureAbstractSection != null)
                                {
                                    sectionType = "measureAbstractSection";
                                }
                                UpdateSectionGroupTreeView(sectionGroup, indexes, "segmentGroupId", sectionType);
                                ShowSegmentGroupId(senderRightButton, eRightButton);
                                if (handoverAbstractSection != null || measureAbstractSection != null)
                                {
                                    selectedSearchValue = segmentGroupId;
                                } else
                                {
                                    selectedSearchValue = new SectionTreeViewModel()
                                    {
                                        Name = segmentGroupId.Value,
                                        ObjectItem = segmentGroupId,
                                        IsVisibility = Visibility.Visible,
                                        Enabled = segmentGroupId.enabled
                                    };
                                }
                            };
                        }
                        else
                        {
                            // Without an int DataContext the form is reopened on the updated ID
                            // and the tree is expanded to the owning section, through its abstract
                            // section when there is one.
                            action = () =>
                            {
                                CallRecursiveFunction(button, segmentGroupId, sender, e, ShowSegmentGroupIdForm);
                                if (handoverAbstractSection != null)
                                {
                                    sectionType = "handoverAbstractSection";
                                }
                                else if (measureAbstractSection != null)
                                {
                                    sectionType = "measureAbstractSection";
                                }
                                UpdateSectionGroupTreeView(sectionGroup, indexes, "segmentGroupId", sectionType);
                            };
                        }

                        ShowSuccessMessage("updateSegmentGroupIdSuccess", action);
                        // Runs once ShowSuccessMessage returns, dropping the section group tab's
                        // stored state without clearing the grid.
                        ResetWorkspace("sectionGroupKey",false);
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("updateSegmentGroupIdError");
                    }
                });

                segmentGroupIdUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
                {
                    ShowConfirmationMessage("deleteSegmentGroupIdConfirmationMessage", () =>
                    {
                        try
                        {
                            if (section != null)
                            {
                                // The ID is removed from the section that SearchSectionGroup
                                // reported (Item4), whether that section is top-level or inside an
                                // abstract section.
                                section.SegmentGroupID = ArrayUtils<SectionsSectionSegmentGroupID>.RemoveAtIndex(section.SegmentGroupID, Array.IndexOf(section.SegmentGroupID, segmentGroupId));

                                // An emptied array is replaced by null: LoadSection clears a
                                // section item's children only when SegmentGroupID is null and
                                // there is no abstract loop.
                                if (section.SegmentGroupID.Length == 0)
                                {
                                    section.SegmentGroupID = null;
                                }
                            }

                            ShowSuccessMessage("deleteSegmentGroupIdSuccess", () =>
                            {
                                // A wrapper-bound ID re-expands without a sectionType; an ID-bound
                                // one passes whether its section lives in a handover or measure
                                // abstract section so the expansion goes through it.
                                if (button.DataContext is SectionTreeViewModel)
                                {
                                    UpdateSectionGroupTreeView(sectionGroup, indexes, "segmentGroupId");
                                }
                                else
                                {
                                    if (handoverAbstractSection != null)
                                    {
                                        sectionType = "handoverAbstractSection";
                                    }
                                    else if (measureAbstractSection != null)
                                    {
                                        sectionType = "measureAbstractSection";
                                    }
                                    UpdateSectionGroupTreeView(sectionGroup, indexes, "segmentGroupId", sectionType);
                                }

                                ResetWorkspace("sectionGroupKey", true);
                            });
                        }
                        catch (Exception)
                        {
                            ShowErrorMessage("deleteSegmentGroupIdError");
                        }
                    });
                });
                // sectionType for the entry-point expansion below; it stays empty for a top-level
                // section.
                if (handoverAbstractSection != null)
                {
                    sectionType = "handoverAbstractSection";
                }
                else if (measureAbstractSection != null)
                {
                    sectionType = "measureAbstractSection";
                }
                // Same entry-point handling as the other forms, expanding down to the owning
                // section.
                if (segmentGroupId != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
                {
                    UpdateSectionGroupTreeView(sectionGroup, indexes, "segmentGroupId", sectionType);
                } 
                else if ("LastStateButton".Equals(button.Name))
                {
                    SetToggleVisibility(ToggleTypeEnum.SECTION_GROUP);
                }
                if (!"SearchButton".Equals(button.Name))
                {
                    UpdateTreeView("sectionGroupKey", ShowSegmentGroupIdForm, button);
                }

                SetUserControl(segmentGroupIdUserControl);

            }
        }

        #endregion

        #region SegmentGroup

        /// <summary>
        /// Segment group counterpart of ShowSectionGroups: an int DataContext selects that group
        /// and clears the grid, otherwise the stored tab state is replayed or the tab shown.
        /// </summary>
        private void ShowSegmentGroups(object sender, RoutedEventArgs e)
        {
            selectedSearchValue = null;
            var button = e.Source as Button;
            if (button?.DataContext != null)
            {
                var segmentGroupIndex = (int)button.DataContext;
                PopulateSegmentGroupComboBox(segmentGroupIndex);
                PopulateSegmentGroupTreeView(segmentGroupIndex);

                SetToggleVisibility(ToggleTypeEnum.SEGMENT_GROUP, true);
            }
            else if (treeViewStateDictinary.ContainsKey("segmentGroupKey"))
            {                
                var runMethodTuple = treeViewStateDictinary["segmentGroupKey"];
                runMethodTuple.Item2.Name = "SelectOrDeselectAllButton".Equals((sender as MenuItem)?.Name) ? "SelectOrDeselectAllButton" : "LastStateButton";
                e.Source = runMethodTuple.Item2;
                runMethodTuple.Item1.Invoke(sender, e);
            }
            else
            {
                SetToggleVisibility(ToggleTypeEnum.SEGMENT_GROUP, true);
            }
        }

        /// <summary>
        /// Segment group counterpart of ShowSectionGroupForm. SegmentAction appends a segment and
        /// expands the group node; update rebuilds combo box and tree at the current index and
        /// reopens; delete removes the group and falls back to group 0.
        /// </summary>
        private void ShowSegmentGroupForm(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            var button = e.Source as Button;
            var segmentGroup = (QSEQTestRecordSegmentGroup)button.DataContext;
            if ((selectedSearchValue == segmentGroup && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            UpdateButtonStyle(button);
            selectedSearchValue = segmentGroup;

            // The form edits a new QSEQTestRecordSegmentGroup filled by CopySegmentGroup.
            var segmentGroupUserControl = new SegmentGroupUserControl()
            {
                SegmentGroup = CopyUtils.CopySegmentGroup(segmentGroup, new QSEQTestRecordSegmentGroup()),
                CurrentStyle = StyleEnum.EDIT,
                SegmentAction = (segment, form) =>
                {
                    try
                    {
                        segmentGroup.Segments = ArrayUtils<QSEQTestRecordSegmentGroupSegment>.Add(segmentGroup.Segments, segment);
                        form.Close();

                        ShowSuccessMessage("addSegmentSuccess", () =>
                        {
                            UpdateSegmentGroupTreeView(segmentGroup, new List<int> { Array.IndexOf(qSEQTestRecord.SegmentGroups, segmentGroup) }, "segment");
                        });

                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addSegmentError");
                    }
                }
            };

            segmentGroupUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    segmentGroup = CopyUtils.CopySegmentGroup(segmentGroupUserControl.SegmentGroup, segmentGroup);
                    ShowSuccessMessage("updateSegmentGroupSuccess", () =>
                    {
                        // Read before repopulating, since PopulateSegmentGroupComboBox passes
                        // SelectedIndex through -1.
                        var segmentGroupIndex = segmentGroupComboBox.SelectedIndex;
                        PopulateSegmentGroupComboBox(segmentGroupIndex);
                        PopulateSegmentGroupTreeView(segmentGroupIndex);
                        CallRecursiveFunction(button, segmentGroup, sender, e, ShowSegmentGroupForm);
                        UpdateSegmentGroupTreeView(segmentGroup, new List<int> { Array.IndexOf(qSEQTestRecord.SegmentGroups, segmentGroup) }, "segmentGroup");
                    });

                }
                catch (Exception)
                {
                    ShowErrorMessage("updateSegmentGroupError");
                }
            });

            segmentGroupUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteSegmentGroupConfirmationMessage", () =>
                {
                    try
                    {
                        qSEQTestRecord.SegmentGroups = ArrayUtils<QSEQTestRecordSegmentGroup>.RemoveAtIndex(qSEQTestRecord.SegmentGroups, Array.IndexOf(qSEQTestRecord.SegmentGroups, segmentGroup));

                        // Group 0 is valid whenever any group remains; with none the combo box is
                        // disabled and the tree unbound.
                        PopulateSegmentGroupComboBox(0);
                        PopulateSegmentGroupTreeView(0);

                        ShowSuccessMessage("deleteSegmentGroupSuccess", () => ResetWorkspace("segmentGroupKey", true));
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteSegmentGroupError");
                    }
                });
            });

            // Same entry-point handling, using the segment group tab with structure
            // "segmentGroup", which only selects the group.
            if (segmentGroup != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateSegmentGroupTreeView(segmentGroup, new List<int> { Array.IndexOf(qSEQTestRecord.SegmentGroups, segmentGroup) }, "segmentGroup");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.SEGMENT_GROUP);
            }
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("segmentGroupKey", ShowSegmentGroupForm, button);
            }

            SetUserControl(segmentGroupUserControl);
        }

        /// <summary>
        /// Opens the segment form. SearchSegmentGroup, given only the segment, returns the owning
        /// group and its index path. AlgorithmAction appends an algorithm and expands down to it;
        /// update copies back and reopens; delete removes the segment from its group.
        /// </summary>
        private void ShowSegmentForm(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;
            var segment = (QSEQTestRecordSegmentGroupSegment)button.DataContext;
            if ((selectedSearchValue == segment && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            UpdateButtonStyle(button);

            var result = SearchUtils.SearchSegmentGroup(qSEQTestRecord, segment, null, null, null);
            var segmentGroup = result.Item1;
            var indexes = result.Item2;

            selectedSearchValue = segment;
            var segmentUserControl = new SegmentUserControl()
            {
                Segment = CopyUtils.CopySegment(segment, new QSEQTestRecordSegmentGroupSegment()),
                CurrentStyle = StyleEnum.EDIT,
                AlgorithmAction = (algorithm, form) =>
                {
                    try
                    {
                        // The algorithm is appended to the record's segment, not the form's copy.
                        segment.Algorithms = ArrayUtils<QSEQTestRecordSegmentGroupSegmentAlgorithm>.Add(segment.Algorithms, algorithm);
                        form.Close();

                        ShowSuccessMessage("addAlgorithmSuccess", () =>
                        {
                            // Repeats the lookup for the new algorithm so structure "algorithm"
                            // can open the segment node that lists it.
                            result = SearchUtils.SearchSegmentGroup(qSEQTestRecord, null, algorithm, null, null);
                            UpdateSegmentGroupTreeView(result.Item1, result.Item2,  "algorithm");
                        });

                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addAlgorithmError");
                    }
                }
            };

            segmentUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    segment = CopyUtils.CopySegment(segmentUserControl.Segment, segment);
                    ShowSuccessMessage("updateSegmentSuccess", () =>
                    {                        
                        CallRecursiveFunction(button, segment, sender, e, ShowSegmentForm);
                        UpdateSegmentGroupTreeView(segmentGroup, indexes, "segment");
                    });

                }
                catch (Exception)
                {
                    ShowErrorMessage("updateSegmentError");
                }
            });

            segmentUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteSegmentConfirmationMessage", () =>
                {
                    try
                    {
                        // Only the owning group is needed; Array.IndexOf finds the segment in its
                        // Segments array.
                        if (segmentGroup != null)
                        {
                            segmentGroup.Segments = ArrayUtils<QSEQTestRecordSegmentGroupSegment>.RemoveAtIndex(segmentGroup.Segments, Array.IndexOf(segmentGroup.Segments, segment));
                        }

                        ShowSuccessMessage("deleteSegmentSuccess", () =>
                        {
                            ResetWorkspace("segmentGroupKey", true);
                            UpdateSegmentGroupTreeView(segmentGroup, indexes, "segment");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteSegmentError");
                    }
                });
            });

            if (segmentGroup != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateSegmentGroupTreeView(segmentGroup, indexes,  "segment");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.SEGMENT_GROUP);
            }
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("segmentGroupKey", ShowSegmentForm, button);
            }

            SetUserControl(segmentUserControl);
        }

        /// <summary>
        /// Opens the algorithm form, which can add dynamic attribute values and attributes. Each
        /// add re-runs SearchSegmentGroup for the new child so the tree opens at that child's
        /// level. Update copies back and reopens; delete removes the algorithm from its segment.
        /// </summary>
        private void ShowAlgorithmForm(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            var button = e.Source as Button;
            var algorithm = (QSEQTestRecordSegmentGroupSegmentAlgorithm)button.DataContext;
            if ((selectedSearchValue == algorithm && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            UpdateButtonStyle(button);

            var result = SearchUtils.SearchSegmentGroup(qSEQTestRecord, null, algorithm, null, null);
            var segmentGroup = result.Item1;
            var indexes = result.Item2;

            selectedSearchValue = algorithm;
            // The form edits a new QSEQTestRecordSegmentGroupSegmentAlgorithm filled by
            // CopyAlgorithm.
            var algorithmUserControl = new AlgorithmUserControl()
            {
                Algorithm = CopyUtils.CopyAlgorithm(algorithm, new QSEQTestRecordSegmentGroupSegmentAlgorithm()),
                CurrentStyle = StyleEnum.EDIT,
                DynamicAttributeValueAction = (dynamicAttributeValue, form) =>
                {
                    try
                    {
                        algorithm.DynamicAttributeValue = ArrayUtils<QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue>.Add(algorithm.DynamicAttributeValue, dynamicAttributeValue);
                        form.Close();

                        ShowSuccessMessage("addDynamicAttributeValueSuccess", () =>
                        {
                            result = SearchUtils.SearchSegmentGroup(qSEQTestRecord, null, null, dynamicAttributeValue, null);
                            UpdateSegmentGroupTreeView(result.Item1, result.Item2, "dynamicAttributeValue");
                        });

                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addDynamicAttributeValueError");
                    }
                },
                AttributeAction = (attribute, form) =>
                {
                    try
                    {
                        // The attribute goes into the record's algorithm; structure "attribute"
                        // then also opens the attribute group under it.
                        algorithm.Attributes = ArrayUtils<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute>.Add(algorithm.Attributes, attribute);
                        form.Close();

                        ShowSuccessMessage("addAttributeSuccess", () => {
                            result = SearchUtils.SearchSegmentGroup(qSEQTestRecord, null, null, null, attribute);
                            UpdateSegmentGroupTreeView(result.Item1, result.Item2, "attribute");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("addAttributeError");
                    }
                }
            };

            algorithmUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    algorithm = CopyUtils.CopyAlgorithm(algorithmUserControl.Algorithm, algorithm);
                    ShowSuccessMessage("updateAlgorithmSuccess", () =>
                    {
                        CallRecursiveFunction(button, algorithm, sender, e, ShowAlgorithmForm);
                        UpdateSegmentGroupTreeView(segmentGroup, indexes, "algorithm");
                    });
                }
                catch (Exception)
                {
                    ShowErrorMessage("updateAlgorithmError");
                }
            });

            algorithmUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteAlgorithmConfirmationMessage", () =>
                {
                    try
                    {
                        // The path has the segment at position 1, so indexes[1] picks the segment
                        // whose Algorithms array loses this algorithm; a path shorter than two
                        // entries skips the removal.
                        if (segmentGroup != null && indexes.Count >= 2)
                        {                            
                            segmentGroup.Segments[indexes[1]].Algorithms = ArrayUtils<QSEQTestRecordSegmentGroupSegmentAlgorithm>.RemoveAtIndex(segmentGroup.Segments[indexes[1]].Algorithms, Array.IndexOf(segmentGroup.Segments[indexes[1]].Algorithms, algorithm));
                        }
                        ShowSuccessMessage("deleteAlgorithmSuccess", () =>
                        {
                            ResetWorkspace("segmentGroupKey", true);
                            UpdateSegmentGroupTreeView(segmentGroup, indexes, "algorithm");
                        });                        
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteAlgorithmError");
                    }
                });
            });

            // Same entry-point handling, with structure "algorithm" expanding the group and
            // segment nodes.
            if (segmentGroup != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateSegmentGroupTreeView(segmentGroup, indexes, "algorithm");
            } 
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.SEGMENT_GROUP);
            }
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("segmentGroupKey", ShowAlgorithmForm, button);
            }

            SetUserControl(algorithmUserControl);
        }

        /// <summary>
        /// Opens the form for a dynamic attribute value. A button whose Content is "Attributes" is
        /// ignored, so that entry opens no form. Update copies the form's values back and reopens;
        /// delete removes the value and nulls an emptied array.
        /// </summary>
        private void ShowDynamicAttributeValueForm(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;
            if ("Attributes".Equals(button.Content))
            {
                return;
            }
            
            QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue dynamicAttributeValue;
            AlgorithmTreeViewModel algorithmTreeViewModelObject;
            // Tree buttons carry an AlgorithmTreeViewModel wrapping the value. Search buttons, and
            // this button after CallRecursiveFunction has bound it to the raw value, carry the
            // value itself, which is then wrapped in a new AlgorithmTreeViewModel named after its
            // attributeName.
            if (!"SearchButton".Equals(button.Name) && button.DataContext is AlgorithmTreeViewModel)
            {
                algorithmTreeViewModelObject = (AlgorithmTreeViewModel)button.DataContext;
                dynamicAttributeValue = (QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue)algorithmTreeViewModelObject.ObjectItem;
            } else
            {
                dynamicAttributeValue = (QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue)button.DataContext;
                algorithmTreeViewModelObject = new AlgorithmTreeViewModel()
                {
                    Name = dynamicAttributeValue.attributeName,
                    ObjectItem = dynamicAttributeValue
                };
            }

            // The check compares the wrapper built or read above with the stored selection.
            if ((selectedSearchValue == algorithmTreeViewModelObject && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            // The wrapper, not the raw value, is kept as the selection; unlike most forms the
            // selection is stored before the button is restyled.
            selectedSearchValue = algorithmTreeViewModelObject;
            UpdateButtonStyle(button);
      
            var result = SearchUtils.SearchSegmentGroup(qSEQTestRecord, null, null, dynamicAttributeValue, null);
            var segmentGroup = result.Item1;
            var indexes = result.Item2;

            var dynamicAttributeValueUserControl = new DynamicAttributeValueUserControl()
            {
                DynamicAttributeValue = CopyUtils.CopyDynamicAttributeValue(dynamicAttributeValue, new QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue()),
                CurrentStyle = StyleEnum.EDIT
            };

            dynamicAttributeValueUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    dynamicAttributeValue = CopyUtils.CopyDynamicAttributeValue(dynamicAttributeValueUserControl.DynamicAttributeValue, dynamicAttributeValue);
                    ShowSuccessMessage("updateDynamicAttributeValueSuccess", () =>
                    {
                        // newValue is the raw value, so on re-entry the button takes the wrapping
                        // branch above.
                        CallRecursiveFunction(button, dynamicAttributeValue, sender, e, ShowDynamicAttributeValueForm); 
                        UpdateSegmentGroupTreeView(segmentGroup, indexes, "dynamicAttributeValue");
                    });
                }
                catch (Exception)
                {
                    ShowErrorMessage("updateDynamicAttributeValueError");
                }
            });

            dynamicAttributeValueUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteDynamicAttributeValueConfirmationMessage", () =>
                {
                    try
                    {
                        if (segmentGroup != null && indexes.Count >= 3)
                        {
                            // The path has the segment at position 1 and the algorithm at position
                            // 2. An emptied array becomes null, which LoadAlgorithm, together with
                            // null Attributes, treats as an algorithm without children.
                            segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].DynamicAttributeValue = ArrayUtils<QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue>.RemoveAtIndex(segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].DynamicAttributeValue, Array.IndexOf(segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].DynamicAttributeValue, dynamicAttributeValue));

                            if (segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].DynamicAttributeValue.Length == 0)
                            {
                                segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].DynamicAttributeValue = null;
                            }
                        }
                        
                        ShowSuccessMessage("deleteDynamicAttributeValueSuccess", () =>
                        {
                            ResetWorkspace("segmentGroupKey", true);
                            UpdateSegmentGroupTreeView(segmentGroup, indexes, "dynamicAttributeValue");
                        });
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteDynamicAttributeValueError");
                    }
                });
            });

            // Same entry-point handling, with structure "dynamicAttributeValue" expanding down to
            // the algorithm.
            if (segmentGroup != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateSegmentGroupTreeView(segmentGroup, indexes, "dynamicAttributeValue");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.SEGMENT_GROUP);
            }
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("segmentGroupKey", ShowDynamicAttributeValueForm, button);
            }

            SetUserControl(dynamicAttributeValueUserControl);
        }

        /// <summary>
        /// Opens the attribute form; only update and delete are wired, with no child-add callback.
        /// </summary>
        private void ShowAttributeForm(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;
            var attribute = (QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute)button.DataContext;
            if ((selectedSearchValue == attribute && !"SearchButton".Equals(button.Name)) || ("SearchButton".Equals(button.Name) && button == selectedButton))
            {
                return;
            }

            UpdateButtonStyle(button);

            var result = SearchUtils.SearchSegmentGroup(qSEQTestRecord, null, null, null, attribute);
            var segmentGroup = result.Item1;
            var indexes = result.Item2;

            selectedSearchValue = attribute;
            // The form edits a new QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute filled by
            // CopyAttribute.
            var attributeUserControl = new AttributeUserControl()
            {
                Attribute = CopyUtils.CopyAttribute(attribute, new QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute()),
                CurrentStyle = StyleEnum.EDIT
            };

            attributeUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    attribute = CopyUtils.CopyAttribute(attributeUserControl.Attribute, attribute);
                    ShowSuccessMessage("updateAttributeSuccess", () =>
                    {
                        CallRecursiveFunction(button, attribute, sender, e, ShowAttributeForm);
                        UpdateSegmentGroupTreeView(segmentGroup, indexes, "attribute");
                    });
                }
                catch (Exception)
                {
                    ShowErrorMessage("updateAttributeError");
                }
            });

            attributeUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                ShowConfirmationMessage("deleteAttributeConfirmationMessage", () =>
                {
                    try
                    {
                        if (segmentGroup != null && segmentGroup.Segments != null && segmentGroup.Segments[0].Algorithms != null)
                        {
                            // The attribute is removed from
                            // Segments[indexes[1]].Algorithms[indexes[2]].Attributes, the
                            // algorithm found when the form opened.
                            segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].Attributes = ArrayUtils<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute>.RemoveAtIndex(segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].Attributes, Array.IndexOf(segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].Attributes, attribute));

                            // An emptied Attributes array becomes null, so the algorithm's
                            // attribute group no longer exists.
                            if (segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].Attributes.Length == 0)
                            {
                                segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].Attributes = null;
                            }
                        }
                        ShowSuccessMessage("deleteAttributeSuccess", () =>
                        {
                            ResetWorkspace("segmentGroupKey", true);
                            // With attributes left the tree opens down to the attribute group;
                            // with none it stops at the algorithm through "dynamicAttributeValue",
                            // as there is no attribute group left to look up.
                            if (segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].Attributes != null)
                            {
                                UpdateSegmentGroupTreeView(segmentGroup, indexes, "attribute");
                            }
                            else
                            {
                                UpdateSegmentGroupTreeView(segmentGroup, indexes, "dynamicAttributeValue");
                            }
                        });                        
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("deleteAttributeError");
                    }
                });
            });

            // Same entry-point handling, with structure "attribute" expanding down to the
            // attribute group.
            if (segmentGroup != null && ("SearchButton".Equals(button.Name) || "SelectOrDeselectAllButton".Equals(button.Name)))
            {
                UpdateSegmentGroupTreeView(segmentGroup, indexes, "attribute");
            }
            else if ("LastStateButton".Equals(button.Name))
            {
                SetToggleVisibility(ToggleTypeEnum.SEGMENT_GROUP);
            }
            if (!"SearchButton".Equals(button.Name))
            {
                UpdateTreeView("segmentGroupKey", ShowAttributeForm, button);
            }

            SetUserControl(attributeUserControl);
        }

        #endregion

        #region HeaderUserControl

        /// <summary>
        /// Creates a test plan from an ADD-style form around a new empty object. On save the plan
        /// is added to the record, the combo box is rebound and set to the last index, which
        /// through its SelectionChanged shows that plan in the tree, the grid is cleared and the
        /// form closed before the success alert. The left button closes the form without changes.
        /// </summary>
        private void AddTestPlan(object sender, RoutedEventArgs e)
        {
            var testPlanUserControl = new TestPlanUserControl()
            {
                CurrentStyle = StyleEnum.ADD,
                TestPlan = new QSEQTestRecordTestPlan()
            };
            var form = new Form(testPlanUserControl);

            testPlanUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    // A failure anywhere from here to the close shows the add error and leaves the
                    // form open.
                    qSEQTestRecord.TestPlans = ArrayUtils<QSEQTestRecordTestPlan>.Add(qSEQTestRecord.TestPlans, testPlanUserControl.TestPlan);

                    testPlanComboBox.ItemsSource = GetTestPlanList();
                    testPlanComboBox.IsEnabled = true;
                    // Setting SelectedIndex raises SelectionChanged, so OnTestPlanSelectionChanged
                    // rebuilds the tree for the new index.
                    testPlanComboBox.SelectedIndex = qSEQTestRecord.TestPlans.Length - 1;

                    ResetWorkspace("testPlanKey", true);
                    form.Close();

                    ShowSuccessMessage("addTestPlanSuccess");
                }
                catch (Exception)
                {
                    ShowErrorMessage("addTestPlanError");
                }
            });

            testPlanUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                form.Close();
            });

            form.SetTitle("addTestPlan");
            form.ShowDialog();
        }

        /// <summary>
        /// Section group counterpart of AddTestPlan: the group is added to the record, the combo
        /// box rebound and set to the last index, the grid cleared and the form closed.
        /// </summary>
        private void AddSectionGroup(object sender, RoutedEventArgs e)
        {
            var sectionGroupUserControl = new SectionGroupUserControl()
            {
                CurrentStyle = StyleEnum.ADD,
                SectionGroup = new QSEQTestRecordSectionGroup()
            };
            var form = new Form(sectionGroupUserControl);

            sectionGroupUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    qSEQTestRecord.SectionGroups = ArrayUtils<QSEQTestRecordSectionGroup>.Add(qSEQTestRecord.SectionGroups, sectionGroupUserControl.SectionGroup);

                    sectionGroupComboBox.ItemsSource = GetSectionGroupList();
                    sectionGroupComboBox.IsEnabled = true;
                    sectionGroupComboBox.SelectedIndex = qSEQTestRecord.SectionGroups.Length - 1;

                    ResetWorkspace("sectionGroupKey", true);
                    form.Close();

                    ShowSuccessMessage("addSectionGroupSuccess");
                }
                catch (Exception)
                {
                    ShowErrorMessage("addSectionGroupError");
                }
            });

            sectionGroupUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                form.Close();
            });

            form.SetTitle("addSectionGroup");
            form.ShowDialog();
        }

        /// <summary>
        /// Segment group counterpart of AddTestPlan, with the same save and cancel behaviour.
        /// </summary>
        private void AddSegmentGroup(object sender, RoutedEventArgs e)
        {
            var segmentGroupUserControl = new SegmentGroupUserControl()
            {
                CurrentStyle = StyleEnum.ADD,
                SegmentGroup = new QSEQTestRecordSegmentGroup()
            };
            var form = new Form(segmentGroupUserControl);

            segmentGroupUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                try
                {
                    qSEQTestRecord.SegmentGroups = ArrayUtils<QSEQTestRecordSegmentGroup>.Add(qSEQTestRecord.SegmentGroups, segmentGroupUserControl.SegmentGroup);
                    segmentGroupComboBox.ItemsSource = GetSegmentGroupList();
                    segmentGroupComboBox.IsEnabled = true;
                    segmentGroupComboBox.SelectedIndex = qSEQTestRecord.SegmentGroups.Length - 1;

                    ResetWorkspace("segmentGroupKey", true);
                    form.Close();

                    ShowSuccessMessage("addSegmentGroupSuccess");
                }
                catch (Exception)
                {
                    ShowErrorMessage("addSegmentGroupError");
                }
            });

            segmentGroupUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                form.Close();
            });

            form.SetTitle("addSegmentGroup");
            form.ShowDialog();
        }

        /// <summary>
        /// Rebuilds the tree for the chosen plan when the index is within TestPlans; -1, set by the
        /// Populate and Update helpers before their real index, skips the rebuild. The tab's stored
        /// state is dropped every time, and the grid is cleared only if the combo box has mouse
        /// capture at that moment.
        /// </summary>
        private void OnTestPlanSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;            
                       
            if (qSEQTestRecord != null && comboBox.SelectedIndex >= 0 && comboBox.SelectedIndex < qSEQTestRecord.TestPlans.Length)
            {
                PopulateTestPlanTreeView(comboBox.SelectedIndex);
            }

            ResetWorkspace("testPlanKey", comboBox.IsMouseCaptured);
        }

        /// <summary>
        /// Section group counterpart of OnTestPlanSelectionChanged, with the same range check and
        /// reset.
        /// </summary>
        private void OnSectionGroupSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (qSEQTestRecord != null && comboBox.SelectedIndex >= 0 && comboBox.SelectedIndex < qSEQTestRecord.SectionGroups.Length)
            {
                PopulateSectionGroupTreeView(comboBox.SelectedIndex);
            }
            ResetWorkspace("sectionGroupKey", comboBox.IsMouseCaptured);
        }

        /// <summary>
        /// Segment group counterpart of OnTestPlanSelectionChanged, with the same range check and
        /// reset.
        /// </summary>
        private void OnSegmentGroupSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (qSEQTestRecord != null && comboBox.SelectedIndex >= 0 && comboBox.SelectedIndex < qSEQTestRecord.SegmentGroups.Length)
            {
                PopulateSegmentGroupTreeView(comboBox.SelectedIndex);
            }
            ResetWorkspace("segmentGroupKey", comboBox.IsMouseCaptured);
        }

        #endregion

        #region TreeView

        /// <summary>
        /// Load handler for algorithm tree items: an algorithm with neither Attributes nor
        /// DynamicAttributeValue has its item's children cleared, then the shared LoadTreeViewItem
        /// step runs for every algorithm.
        /// </summary>
        private void LoadAlgorithm(object sender, RoutedEventArgs e)
        {
            var treeViewItem = e.Source as TreeViewItem;
            var algorithm = (QSEQTestRecordSegmentGroupSegmentAlgorithm)treeViewItem.DataContext;

            if (algorithm != null && algorithm.Attributes == null && algorithm.DynamicAttributeValue == null) {
                treeViewItem.Items.Clear();
            }

            LoadTreeViewItem(sender, e);
        }

        /// <summary>
        /// Load handler for section items: a section with no abstract loop and no segment group IDs
        /// has its children cleared before the shared load step.
        /// </summary>
        private void LoadSection(object sender, RoutedEventArgs e)
        {
            var treeViewItem = e.Source as TreeViewItem;
            var section = (SectionsSection)treeViewItem.DataContext;

            if (section != null && section.AbstractLoop == null && section.SegmentGroupID == null)
            {
                treeViewItem.Items.Clear();
            }

            LoadTreeViewItem(sender, e);
        }

        /// <summary>
        /// Load handler for abstract loop items: a loop with neither a handover nor a measure
        /// abstract section has its children cleared before the shared load step.
        /// </summary>
        private void LoadAbstractLoop(object sender, RoutedEventArgs e)
        {
            var treeViewItem = e.Source as TreeViewItem;
            var abstractLoop = (SectionsSectionAbstractLoop)treeViewItem.DataContext;

            if (abstractLoop != null && abstractLoop.HandoverAbstractSection == null && abstractLoop.MeasureAbstractSection == null)
            {
                treeViewItem.Items.Clear();
            }

            LoadTreeViewItem(sender, e);
        }

        /// <summary>
        /// Runs as tree items load. When the item's model, or Item3 of a tuple DataContext, equals
        /// selectedSearchValue, UpdateButton highlights its header button and records it as tab
        /// state; this is how the selection reappears after the tree is rebuilt. Every item then
        /// gets its right-click hook through SetButtonContext. Any exception shows the
        /// findAndShowTreeViewItem error.
        /// </summary>
        private void LoadTreeViewItem(object sender, RoutedEventArgs e)
        {
            var treeViewItem = e.Source as TreeViewItem;
            var treeViewItemObject = treeViewItem.DataContext;

            try
            {
                if (treeViewItemObject != null && treeViewItemObject is Tuple<string, List<object>, object>)
                {
                    if ((treeViewItemObject as Tuple<string, List<object>, object>).Item3.Equals(selectedSearchValue))
                    {
                        UpdateButton(treeViewItem);
                    }
                }
                else if (treeViewItemObject != null && treeViewItemObject.Equals(selectedSearchValue))
                {
                    UpdateButton(treeViewItem);
                }
                SetButtonContext(treeViewItem);
            }
            catch (Exception)
            {
                ShowErrorMessage("findAndShowTreeViewItem");
            }
        }

        /// <summary>
        /// Hooks the select/deselect-all context menu to the item's header button, except for nodes
        /// that take none: band section group IDs, segment group IDs (raw or inside a
        /// SectionTreeViewModel), the "Attributes" entry, dynamic attribute value wrappers and
        /// attributes. The catch only rethrows to the caller's catch.
        /// </summary>
        private void SetButtonContext(TreeViewItem treeViewItem)
        {
            try
            {
                if (!(treeViewItem.DataContext is QSEQTestRecordTestPlanTechSequenceBandSectionGroupID) &&
                    !(treeViewItem.DataContext is SectionsSectionSegmentGroupID))
                {

                    if (((treeViewItem.DataContext as AlgorithmTreeViewModel)?.Name) == null ||
                        !((treeViewItem.DataContext as AlgorithmTreeViewModel)?.Name).Equals("Attributes"))
                    {
                        if (((treeViewItem.DataContext as AlgorithmTreeViewModel)?.ObjectItem) == null ||
                            !(((treeViewItem.DataContext as AlgorithmTreeViewModel)?.ObjectItem) is QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue))
                        {
                            if (((treeViewItem.DataContext as SectionTreeViewModel)?.ObjectItem) == null ||
                                !(((treeViewItem.DataContext as SectionTreeViewModel)?.ObjectItem) is SectionsSectionSegmentGroupID))
                            {
                                if (!(treeViewItem.DataContext is QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute))
                                {
                                    var headerTemplate = (StackPanel)treeViewItem.Header;
                                    // The header StackPanel holds the button alone or as its
                                    // second child; a different header shape makes the casts
                                    // throw.
                                    var headerButton = ((headerTemplate.Children.Count == 1) ? (Button)headerTemplate.Children[0] : (Button)headerTemplate.Children[1]);
                                    headerButton.MouseRightButtonUp += new
                                    MouseButtonEventHandler(OpenTreeViewItemButtonContextMenu);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Marks a loaded tree item's header button as the current selection: it is recorded as tab
        /// state, given the selected style and keyboard focus. The button is located in the header
        /// the same way SetButtonContext does.
        /// </summary>
        private void UpdateButton(TreeViewItem treeViewItem)
        {
            var headerTemplate = (StackPanel)treeViewItem.Header;

            var button = ((headerTemplate.Children.Count == 1) ? (Button)headerTemplate.Children[0]
                    : (Button)headerTemplate.Children[1]);
            UpdateSelectedButton(button);
            UpdateButtonStyle(button);
            button.Focus();
        }

        /// <summary>
        /// Maps the button's DataContext type to the tab key and form handler that handle it, so
        /// the tab can replay it later. Wrappers are covered too: a tuple picks the handover or
        /// measure handler by Item3's type, SectionTreeViewModel goes to ShowSegmentGroupIdForm,
        /// which forwards "Abstract Loop" wrappers, and AlgorithmTreeViewModel goes to
        /// ShowDynamicAttributeValueForm. Each check is an is-test, so a type matching none records
        /// nothing.
        /// </summary>
        private void UpdateSelectedButton(Button button)
        {
            if (button.DataContext is QSEQTestRecordTestPlan)
            {
                UpdateTreeView("testPlanKey", ShowTestPlanForm, button);
            }
            if (button.DataContext is QSEQTestRecordTestPlanTech)
            {
                UpdateTreeView("testPlanKey", ShowTechForm, button);
            }
            if (button.DataContext is QSEQTestRecordTestPlanTechSequence)
            {
                UpdateTreeView("testPlanKey", ShowSequenceForm, button);
            }
            if (button.DataContext is QSEQTestRecordTestPlanTechSequenceBand)
            {
                UpdateTreeView("testPlanKey", ShowBandForm, button);
            }
            if (button.DataContext is QSEQTestRecordTestPlanTechSequenceBandSectionGroupID)
            {
                UpdateTreeView("testPlanKey", ShowSectionGroupIdForm, button);
            }
            if (button.DataContext is QSEQTestRecordSectionGroup)
            {
                UpdateTreeView("sectionGroupKey", ShowSectionGroupForm, button);
            }
            if (button.DataContext is SectionsSection)
            {
                UpdateTreeView("sectionGroupKey", ShowSectionForm, button);
            }
            if (button.DataContext is SectionsSectionAbstractLoop)
            {
                UpdateTreeView("sectionGroupKey", ShowAbstractLoopForm, button);
            }
            if (button.DataContext is Tuple<string, List<object>, object>)
            {
                if ((button.DataContext as Tuple<string, List<object>, object>).Item3 is SectionsSectionAbstractLoopHandoverAbstractSection)
                {
                    UpdateTreeView("sectionGroupKey", ShowHandoverAbstractSectionForm, button);
                }
                else
                {
                    UpdateTreeView("sectionGroupKey", ShowMeasureAbstractSectionForm, button);
                }
            }
            if (button.DataContext is SectionsSectionSegmentGroupID)
            {
                UpdateTreeView("sectionGroupKey", ShowSegmentGroupIdForm, button);
            }
            if (button.DataContext is SectionTreeViewModel)
            {
                UpdateTreeView("sectionGroupKey", ShowSegmentGroupIdForm, button);
            }
            if (button.DataContext is QSEQTestRecordSegmentGroup)
            {
                UpdateTreeView("segmentGroupKey", ShowSegmentGroupForm, button);
            }
            if (button.DataContext is QSEQTestRecordSegmentGroupSegment)
            {
                UpdateTreeView("segmentGroupKey", ShowSegmentForm, button);
            }
            if (button.DataContext is QSEQTestRecordSegmentGroupSegmentAlgorithm)
            {
                UpdateTreeView("segmentGroupKey", ShowAlgorithmForm, button);
            }
            if (button.DataContext is QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue)
            {
                UpdateTreeView("segmentGroupKey", ShowDynamicAttributeValueForm, button);
            }
            if (button.DataContext is AlgorithmTreeViewModel)
            {
                UpdateTreeView("segmentGroupKey", ShowDynamicAttributeValueForm, button);
            }
            if (button.DataContext is QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute)
            {
                UpdateTreeView("segmentGroupKey", ShowAttributeForm, button);
            }
            // Re-arms the flag after every highlight, so the next ResetWorkspace clears the search
            // selection again.
            hasToResetSearchedValue = true;
        }

        #endregion

        #region TreeViewItemContextMenu

        /// <summary>
        /// Right-click handler that rebuilds the button's context menu on each click. Any old menu
        /// is hidden first; then, if a Button encloses the clicked element, two menu items named
        /// "SelectOrDeselectAllButton" are built that carry the button's DataContext and differ
        /// only in the header text read from the resources. Failures show the showContextMenuError
        /// alert.
        /// </summary>
        private void OpenTreeViewItemButtonContextMenu(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var button = sender as Button;

                if (button.ContextMenu != null)
                    button.ContextMenu.Visibility = Visibility.Collapsed;

                // ParseDependencyObject returns null when no Button encloses the click, and then
                // no new menu is built, so the old one stays hidden.
                if (ParseDependencyObject(e) != null)
                {
                    var menu = new ContextMenu();
                    var selectMenuItem = new MenuItem()
                    {
                        DataContext = button.DataContext,
                        Header = Properties.Resources.ResourceManager.GetString("selectAllTitle"),
                        Name = "SelectOrDeselectAllButton"

                    };
                    selectMenuItem.Click += SelectAndDeselectValues;
                    menu.Items.Add(selectMenuItem);
                    
                    var deselectMenuItem = new MenuItem()
                    {
                        DataContext = button.DataContext,
                        Header = Properties.Resources.ResourceManager.GetString("deselectAllTitle"),
                        Name = "SelectOrDeselectAllButton"
                    };
                    deselectMenuItem.Click += SelectAndDeselectValues;
                    menu.Items.Add(deselectMenuItem);
                    button.ContextMenu = menu;
                    button.ContextMenu.Visibility = Visibility.Visible;
                }
            }
            catch (Exception)
            {
                ShowErrorMessage("showContextMenuError");
            }
        }

        /// <summary>
        /// Applies select-all or deselect-all to the node behind a context-menu item. The header is
        /// compared with the "selectAllTitle" resource to tell the two items apart. The exact type
        /// of the DataContext (GetType, so subclasses never match) picks the tab, and for the
        /// section group tab wrappers and tuples are unwrapped to the model object. Afterwards the
        /// tab is replayed with this menu item as sender, which re-expands the tree through the
        /// stored form, or the tree's items are only refreshed when no state is stored.
        /// </summary>
        private void SelectAndDeselectValues(object sender, RoutedEventArgs e)
        {
            try
            {
                var menuItem = e.Source as MenuItem;
                var hasToSelect = menuItem.Header.Equals(Properties.Resources.ResourceManager.GetString("selectAllTitle"));
                if (new List<Type> {
                        typeof(QSEQTestRecordTestPlan),
                        typeof(QSEQTestRecordTestPlanTech),
                        typeof(QSEQTestRecordTestPlanTechSequence),
                        typeof(QSEQTestRecordTestPlanTechSequenceBand)
                    }.Contains(menuItem.DataContext.GetType()))
                {
                    GeneralUtils.SelectAndDeselectTestPlanTreeView(menuItem.DataContext, hasToSelect);
                    if (treeViewStateDictinary.ContainsKey("testPlanKey"))
                    {
                        // The sender is the menu item named "SelectOrDeselectAllButton", which
                        // makes ShowTestPlans rename the stored button so its form expands the
                        // tree down to the node.
                        ShowTestPlans(sender, e);
                    }
                    else
                    {
                        testPlanTreeView.Items.Refresh();
                    }
                }    
                else if (new List<Type> {
                        typeof(QSEQTestRecordSectionGroup),
                        typeof(SectionsSection),
                        typeof(SectionTreeViewModel),
                        typeof(Tuple<string, List<object>, object>)
                    }.Contains(menuItem.DataContext.GetType()))
                {
                    if (menuItem.DataContext.GetType() == typeof(SectionTreeViewModel))
                    {
                        var sectionTreeViewModelObject = menuItem.DataContext as SectionTreeViewModel;
                        GeneralUtils.SelectAndDeselectSectionGroupTreeView(sectionTreeViewModelObject.ObjectItem, hasToSelect);
                    }
                    else if (menuItem.DataContext.GetType() == typeof(Tuple<string, List<object>, object>))
                    { 
                        var sectionTreeViewModelTuple = menuItem.DataContext as Tuple<string, List<object>, object>;
                        GeneralUtils.SelectAndDeselectSectionGroupTreeView(sectionTreeViewModelTuple.Item3, hasToSelect);
                    } else
                    {
                        GeneralUtils.SelectAndDeselectSectionGroupTreeView(menuItem.DataContext, hasToSelect);
                    }
                    if (treeViewStateDictinary.ContainsKey("sectionGroupKey"))
                    {
                        ShowSectionGroups(sender, e);
                    }
                    else
                    {
                        sectionGroupTreeView.Items.Refresh();
                    }
                }
                else if (new List<Type> {
                        typeof(QSEQTestRecordSegmentGroup),
                        typeof(QSEQTestRecordSegmentGroupSegment),
                        typeof(QSEQTestRecordSegmentGroupSegmentAlgorithm)                        
                    }.Contains(menuItem.DataContext.GetType()))
                {
                    // The segment group list has no wrapper types, so only the group, segment and
                    // algorithm nodes get here; any other type matches none of the three lists and
                    // nothing happens.
                    GeneralUtils.SelectAndDeselectSegmentGroupTreeView(menuItem.DataContext, hasToSelect);
                    if (treeViewStateDictinary.ContainsKey("segmentGroupKey"))
                    {
                        ShowSegmentGroups(sender, e);
                    }
                    else
                    {
                        segmentGroupTreeView.Items.Refresh();
                    }
                }
            }
            catch (Exception)
            {
                ShowErrorMessage("SelectAndDeselectValuesError");
            }
        }

        /// <summary>
        /// Climbs VisualTreeHelper.GetParent from the clicked element to the nearest Button,
        /// returning null after passing the root. A non-visual OriginalSource makes GetParent
        /// throw, and the catch only rethrows it to OpenTreeViewItemButtonContextMenu.
        /// </summary>
        private DependencyObject ParseDependencyObject(MouseButtonEventArgs e)
        {
            try
            {
                var dependencyObject = ((DependencyObject)e.OriginalSource);
                while (dependencyObject != null && !(dependencyObject is Button))
                {
                    dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
                }
                return dependencyObject;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        #endregion
       
        /// <summary>
        /// Reopens a form on a changed value: selectedSearchValue is cleared so the handler's
        /// already-selected check passes, the button is rebound to newValue and made e.Source, and
        /// the handler is called with the original sender. The button keeps its Name, so a search
        /// button stays a search button and is not recorded as tab state. The catch only rethrows.
        /// </summary>
        private void CallRecursiveFunction(Button button, Object newValue, object sender, RoutedEventArgs e, Action<object, RoutedEventArgs> function)
        {
            try
            {
                selectedSearchValue = null;
                button.DataContext = newValue;
                e.Source = button;
                function.Invoke(sender, e);
            }
            catch(Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Switches to the test plan tab, selects plan indexes[0] and expands nodes down to the
        /// level named by structure. Each level expands its item and calls UpdateLayout so the next
        /// ItemContainerGenerator lookup finds the generated children. Example: structure "band"
        /// with indexes [2, 0, 1, 3] selects plan 2 and expands the plan node, Tech[0] and
        /// Tech[0].Sequence[1], leaving the band visible. Any lookup failure, such as a null
        /// container, shows the findAndShowTreeViewItem error.
        /// </summary>
        private void UpdateTestPlanTreeView(QSEQTestRecordTestPlan testPlan, List<int> indexes, string structure)
        {
            try 
            {
                // Cleared so the ResetWorkspace run by the combo box's SelectionChanged keeps
                // selectedSearchValue for re-highlighting the loaded items.
                hasToResetSearchedValue = false;
                SetToggleVisibility(ToggleTypeEnum.TEST_PLAN);
                // Passing through -1 guarantees SelectionChanged fires and the tree is rebuilt
                // even when the index is unchanged.
                testPlanComboBox.SelectedIndex = -1;
                testPlanComboBox.SelectedIndex = indexes[0];
                if (new List<string> { "tech", "sequence", "band", "sectionGroupId" }.Contains(structure))
                {
                    // The tree's ItemsSource holds just the selected plan, so its container is
                    // looked up at the tree's top level.
                    var testPlanItem = testPlanTreeView.ItemContainerGenerator.ContainerFromItem(testPlan) as TreeViewItem;
                    UpdateTreeViewItem(testPlanItem, testPlanTreeView);
                    if (new List<string> { "sequence", "band", "sectionGroupId" }.Contains(structure))
                    {
                        var techItem = testPlanItem.ItemContainerGenerator.ContainerFromItem(testPlan.Tech[indexes[1]]) as TreeViewItem;
                        UpdateTreeViewItem(techItem, testPlanTreeView);
                        if (new List<string> { "band", "sectionGroupId" }.Contains(structure))
                        {
                            var sequenceItem = techItem.ItemContainerGenerator.ContainerFromItem(testPlan.Tech[indexes[1]].Sequence[indexes[2]]) as TreeViewItem;
                            UpdateTreeViewItem(sequenceItem, testPlanTreeView);
                            if ("sectionGroupId".Equals(structure))
                            {
                                // For "sectionGroupId" the band node at indexes[3] is expanded as
                                // well, so the ID under it is visible.
                                var bandItem = sequenceItem.ItemContainerGenerator.ContainerFromItem(testPlan.Tech[indexes[1]].Sequence[indexes[2]].Band[indexes[3]]) as TreeViewItem;
                                bandItem.IsExpanded = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                ShowErrorMessage("findAndShowTreeViewItem");
            }
        }

        /// <summary>
        /// Section group counterpart with more paths. indexes[1] is the section in the group and,
        /// for abstract cases, indexes[2] is the section inside the handover or measure abstract
        /// section; sectionType says which abstract section to descend through. Abstract loop items
        /// and their children are found with WindowUtils helpers from the parent item rather than
        /// by the model object alone. Failures show the findAndShowTreeViewItem error.
        /// </summary>
        private void UpdateSectionGroupTreeView(QSEQTestRecordSectionGroup sectionGroup, List<int> indexes, string structure, string sectionType = null)
        {
            try
            {
                hasToResetSearchedValue = false;
                SetToggleVisibility(ToggleTypeEnum.SECTION_GROUP);
                sectionGroupComboBox.SelectedIndex = -1;
                sectionGroupComboBox.SelectedIndex = indexes[0];
                if (new List<string> { "section", "handoverAbstractSection", "measureAbstractSection", "segmentGroupId", "Abstract Loop" }.Contains(structure))
                {
                    var sectionGroupTreeViewItem = sectionGroupTreeView.ItemContainerGenerator.ContainerFromItem(sectionGroup) as TreeViewItem;
                    UpdateTreeViewItem(sectionGroupTreeViewItem, sectionGroupTreeView);
                    // Example: structure "segmentGroupId", sectionType "handoverAbstractSection",
                    // indexes [0, 2, 1] expands group 0, Sections[2], its abstract loop item, the
                    // handover child holding HandoverAbstractSection.Sections[1] and that inner
                    // section; the block below then expands Sections[2] again.
                    if (new List<string> { "handoverAbstractSection", "measureAbstractSection" }.Contains(structure) || 
                        ("segmentGroupId".Equals(structure) && new List<string> { "handoverAbstractSection", "measureAbstractSection" }.Contains(sectionType)))
                    {
                        var sectionsItem = sectionGroupTreeViewItem.ItemContainerGenerator.ContainerFromItem(sectionGroup.Sections[indexes[1]]) as TreeViewItem;
                        UpdateTreeViewItem(sectionsItem, sectionGroupTreeView);
                        var abstractLoopItem = sectionsItem.ItemContainerGenerator.ContainerFromItem(WindowUtils.SearchAbstractLoop(sectionsItem, sectionGroup.Sections[indexes[1]].AbstractLoop)) as TreeViewItem;
                        UpdateTreeViewItem(abstractLoopItem, sectionGroupTreeView);
                        if ("handoverAbstractSection".Equals(structure) || ("segmentGroupId".Equals(structure) && "handoverAbstractSection".Equals(sectionType)))
                        {
                            var abstractSectionHandoverItem = abstractLoopItem.ItemContainerGenerator.ContainerFromItem(WindowUtils.SearchAbstractLoopChild(abstractLoopItem, sectionGroup.Sections[indexes[1]].AbstractLoop.HandoverAbstractSection.Sections[indexes[2]])) as TreeViewItem;
                            UpdateTreeViewItem(abstractSectionHandoverItem, sectionGroupTreeView);
                            if ("segmentGroupId".Equals(structure))
                            {
                                var innnerSectionItem = abstractSectionHandoverItem.ItemContainerGenerator.ContainerFromItem(sectionGroup.Sections[indexes[1]].AbstractLoop.HandoverAbstractSection.Sections[indexes[2]]) as TreeViewItem;
                                innnerSectionItem.IsExpanded = true;
                            }
                        }
                        if ("measureAbstractSection".Equals(structure) || ("segmentGroupId".Equals(structure) && "measureAbstractSection".Equals(sectionType)))
                        {
                            var abstractSectionMeasureItem = abstractLoopItem.ItemContainerGenerator.ContainerFromItem(WindowUtils.SearchAbstractLoopChild(abstractLoopItem, sectionGroup.Sections[indexes[1]].AbstractLoop.MeasureAbstractSection.Sections[indexes[2]])) as TreeViewItem;
                            UpdateTreeViewItem(abstractSectionMeasureItem, sectionGroupTreeView);
                            if ("segmentGroupId".Equals(structure))
                            {
                                var innnerSectionItem = abstractSectionMeasureItem.ItemContainerGenerator.ContainerFromItem(sectionGroup.Sections[indexes[1]].AbstractLoop.MeasureAbstractSection.Sections[indexes[2]]) as TreeViewItem;
                                innnerSectionItem.IsExpanded = true;
                            }
                        }
                    }
                    // A segment group ID directly in a section only needs that section opened.
                    if ("segmentGroupId".Equals(structure))
                    {
                        var sectionsItem = sectionGroupTreeViewItem.ItemContainerGenerator.ContainerFromItem(sectionGroup.Sections[indexes[1]]) as TreeViewItem;
                        UpdateTreeViewItem(sectionsItem, sectionGroupTreeView);
                    }
                    // "Abstract Loop" opens the section and its loop item, plus the handover or
                    // measure node when sectionType names one.
                    if ("Abstract Loop".Equals(structure))
                    {
                        var sectionsItem = sectionGroupTreeViewItem.ItemContainerGenerator.ContainerFromItem(sectionGroup.Sections[indexes[1]]) as TreeViewItem;
                        UpdateTreeViewItem(sectionsItem, sectionGroupTreeView);
                        var abstractLoopItem = sectionsItem.ItemContainerGenerator.ContainerFromItem(WindowUtils.SearchAbstractLoop(sectionsItem, sectionGroup.Sections[indexes[1]].AbstractLoop)) as TreeViewItem;
                        UpdateTreeViewItem(abstractLoopItem, sectionGroupTreeView);
                        if ("handoverAbstractSection".Equals(sectionType))
                        {
                            var abstractSectionHandoverItem = abstractLoopItem.ItemContainerGenerator.ContainerFromItem(WindowUtils.SearchHandoverAbstractSection(abstractLoopItem, sectionGroup.Sections[indexes[1]].AbstractLoop.HandoverAbstractSection)) as TreeViewItem;
                            UpdateTreeViewItem(abstractSectionHandoverItem, sectionGroupTreeView);
                        }
                        if ("measureAbstractSection".Equals(sectionType))
                        {
                            var abstractSectionMeasureItem = abstractLoopItem.ItemContainerGenerator.ContainerFromItem(WindowUtils.SearchMeasureAbstractSection(abstractLoopItem, sectionGroup.Sections[indexes[1]].AbstractLoop.MeasureAbstractSection)) as TreeViewItem;
                            UpdateTreeViewItem(abstractSectionMeasureItem, sectionGroupTreeView);
                        }
                    }
                    // Used by the abstract loop paths: only the owning section at indexes[1] is
                    // reopened.
                    if ("section".Equals(structure) && "Abstract Loop".Equals(sectionType))
                    {
                        var sectionsItem = sectionGroupTreeViewItem.ItemContainerGenerator.ContainerFromItem(sectionGroup.Sections[indexes[1]]) as TreeViewItem;
                        UpdateTreeViewItem(sectionsItem, sectionGroupTreeView);
                    }
                }
            }
            catch (Exception)
            {
                ShowErrorMessage("findAndShowTreeViewItem");
            }
        }

        /// <summary>
        /// Same scheme for segment groups, with the segment at position 1 and the algorithm at
        /// position 2; "attribute" also expands the attribute group item found by
        /// WindowUtils.SearchAttributeTreeViewItemList under the algorithm. Failures show the
        /// findAndShowTreeViewItem error.
        /// </summary>
        private void UpdateSegmentGroupTreeView(QSEQTestRecordSegmentGroup segmentGroup, List<int> indexes, string structure)
        {
            try
            {
                hasToResetSearchedValue = false;
                SetToggleVisibility(ToggleTypeEnum.SEGMENT_GROUP);
                segmentGroupComboBox.SelectedIndex = -1;
                segmentGroupComboBox.SelectedIndex = indexes[0];
                if (new List<string> { "segment", "algorithm", "dynamicAttributeValue", "attribute" }.Contains(structure))
                {
                    var segmentGroupTreeViewItem = segmentGroupTreeView.ItemContainerGenerator.ContainerFromItem(segmentGroup) as TreeViewItem;
                    UpdateTreeViewItem(segmentGroupTreeViewItem, segmentGroupTreeView);
                    if (new List<string> { "algorithm", "dynamicAttributeValue", "attribute" }.Contains(structure))
                    {
                        var segmentsItem = segmentGroupTreeViewItem.ItemContainerGenerator.ContainerFromItem(segmentGroup.Segments[indexes[1]]) as TreeViewItem;
                        UpdateTreeViewItem(segmentsItem, segmentGroupTreeView);
                        if (new List<string> { "dynamicAttributeValue", "attribute" }.Contains(structure))
                        {
                            var algorithmsItem = segmentsItem.ItemContainerGenerator.ContainerFromItem(segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]]) as TreeViewItem;
                            UpdateTreeViewItem(algorithmsItem, segmentGroupTreeView);
                            if ("attribute".Equals(structure))
                            {
                                var attributeGroupItem = algorithmsItem.ItemContainerGenerator.ContainerFromItem(WindowUtils.SearchAttributeTreeViewItemList(algorithmsItem, segmentGroup.Segments[indexes[1]].Algorithms[indexes[2]].Attributes)) as TreeViewItem;
                                attributeGroupItem.IsExpanded = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                ShowErrorMessage("findAndShowTreeViewItem");
            }
        }

        /// <summary>
        /// UpdateLayout makes the tree generate containers for the newly expanded item's children,
        /// so the caller's next ContainerFromItem lookup can find them.
        /// </summary>
        private void UpdateTreeViewItem(TreeViewItem treeViewItem, TreeView treeView)
        {
            treeViewItem.IsExpanded = true;
            treeView.UpdateLayout();
        }

        /// <summary>
        /// Wraps ShowSectionGroups so a failed jump, such as a non-int DataContext, shows an error
        /// alert instead of propagating out of the form's Action.
        /// </summary>
        private void ShowSectionGroupId(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowSectionGroups(sender, e);
            }
            catch (Exception)
            {
                ShowErrorMessage("showSectionGroupError");
            }
        }

        /// <summary>
        /// Same wrapper around ShowSegmentGroups.
        /// </summary>
        private void ShowSegmentGroupId(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowSegmentGroups(sender, e);
            }
            catch (Exception)
            {
                ShowErrorMessage("showSectionGroupError");
            }
        }

        /// <summary>
        /// Moves the selected style to button. Tree buttons and "SearchButton" buttons are tracked
        /// separately. Nothing changes if the button is already selected, or, for tree buttons, if
        /// the selected one is bound to the same DataContext. The previous button's style is
        /// restored by margin: zero margin gets "CustomTreeViewItemButton" and any other margin
        /// "CustomTreeViewItemButtonWithoutMargin", and the new button gets the Selected style
        /// chosen by the same rule. FindResource throws when a key is not found.
        /// </summary>
        private void UpdateButtonStyle(Button button)
        {
            if (!"SearchButton".Equals(button.Name))
            {
                if (selectedButton != null)
                {
                    if (selectedButton == button || (selectedButton.DataContext == button.DataContext))
                    {
                        return;
                    }
                    if (selectedButton.Margin == new Thickness(0d))
                    {
                        selectedButton.Style = (Style)FindResource("CustomTreeViewItemButton");
                    }
                    else
                    {
                        selectedButton.Style = (Style)FindResource("CustomTreeViewItemButtonWithoutMargin");
                    }
                }
                selectedButton = button;
            } else 
            {
                if (selectedSearchButton != null)
                {
                    if (selectedSearchButton == button)
                    {
                        return;
                    }
                    if (selectedSearchButton.Margin == new Thickness(0d))
                    {
                        selectedSearchButton.Style = (Style)FindResource("CustomTreeViewItemButton");
                    }
                    else
                    {
                        selectedSearchButton.Style = (Style)FindResource("CustomTreeViewItemButtonWithoutMargin");
                    }
                }
                selectedSearchButton = button;
            }

            if (button.Margin == new Thickness(0d))
            {
                button.Style = (Style)FindResource("SelectedTreeViewItemButton");
            }
            else
            {
                button.Style = (Style)FindResource("SelectedTreeViewItemButtonWithoutMargin");
            }
        }

        /// <summary>
        /// Shows a single form in the right grid and sets the background used while a form is
        /// shown; ResetWorkspace sets the empty-grid background.
        /// </summary>
        private void SetUserControl(UserControl userControl)
        {
            rightWorkspaceGrid.Children.Clear();
            rightWorkspaceGrid.Children.Add(userControl);
            rightWorkspaceGrid.Background = (Brush)new BrushConverter().ConvertFrom("#5B5E60");
        }

        /// <summary>
        /// Adds or overwrites the tab's stored handler and button, so only the last call per key is
        /// kept.
        /// </summary>
        private void UpdateTreeView(string primaryKey, Action<object, RoutedEventArgs> method, Button button)
        {
            if (!treeViewStateDictinary.ContainsKey(primaryKey))
            {
                treeViewStateDictinary.Add(primaryKey, new Tuple<Action<object, RoutedEventArgs>, Button>(method, button));
            }
            else
            {
                treeViewStateDictinary[primaryKey] = new Tuple<Action<object, RoutedEventArgs>, Button>(method, button);
            }
        }

        /// <summary>
        /// Forgets the stored state for one tab key. selectedSearchValue and selectedSearchButton
        /// are kept once after an Update*TreeView call has cleared hasToResetSearchedValue, and the
        /// flag is then set again; selectedButton is cleared every time. hasToClearGrid empties the
        /// right grid independently of the key, so a key that is not stored, such as string.Empty
        /// from SetToggleVisibility, only clears the grid.
        /// </summary>
        private void ResetWorkspace(string structure, bool hasToClearGrid = false)
        {
            if (treeViewStateDictinary.ContainsKey(structure))
            {
                treeViewStateDictinary.Remove(structure);
                if (hasToResetSearchedValue)
                {
                    selectedSearchValue = null;
                    selectedSearchButton = null;
                }
                selectedButton = null;
                hasToResetSearchedValue = true;
            }
            if (hasToClearGrid) {
                rightWorkspaceGrid.Children.Clear();
                rightWorkspaceGrid.Background = (Brush)new BrushConverter().ConvertFrom("#2A2B2C");
            }
        }

        /// <summary>
        /// Yes closes the alert and then runs callback; No only closes it, so the action happens
        /// only after confirmation.
        /// </summary>
        private void ShowConfirmationMessage(string message, Action callback = null)
        {
            var confimationGenericAlert = new GenericAlert();
            confimationGenericAlert.SetTitle("deleteTitle");
            confimationGenericAlert.SetDescription(message);
            confimationGenericAlert.SetRightButtonText("yes");
            confimationGenericAlert.SetLeftButtonText("no");
            confimationGenericAlert.SetRightButtonRoutedEventHandler((confirmationAlertSenderRightButton, confirmationAllertERightButton) =>
            {
                confimationGenericAlert.Close();
                callback?.Invoke();
            });

            confimationGenericAlert.SetLeftButtonRoutedEventHandler((alertSenderLeftButton, alertELeftButton) =>
            {
                confimationGenericAlert.Close();
            });
            confimationGenericAlert.ShowDialog();            
        }

        /// <summary>
        /// OK runs callback before closing, so the follow-up refresh and reopening happen while the
        /// success alert is still open.
        /// </summary>
        private void ShowSuccessMessage(string message, Action callback = null)
        {
            var successGenericAlert = new GenericAlert();
            successGenericAlert.SetTitle("success");
            successGenericAlert.SetDescription(message);
            successGenericAlert.SetRightButtonText("ok");
            successGenericAlert.SetRightButtonRoutedEventHandler((alertSenderRightButton, alertERightButton) =>
            {
                callback?.Invoke();
                successGenericAlert.Close();
            });
            successGenericAlert.ShowDialog();
        }

        /// <summary>
        /// Error alert whose only button closes it.
        /// </summary>
        private void ShowErrorMessage(string message)
        {
            var errorGenericAlert = new GenericAlert();
            errorGenericAlert.SetTitle("error");
            errorGenericAlert.SetDescription(message);
            errorGenericAlert.SetRightButtonText("ok");
            errorGenericAlert.SetRightButtonRoutedEventHandler((alertSenderRightButton, alertERightButton) =>
            {
                errorGenericAlert.Close();
            });
            errorGenericAlert.ShowDialog();
        }

        /// <summary>
        /// Shows one of the three tabs: its toggle button gets the active background and foreground
        /// brushes and its panel and tree become visible, while the other two are collapsed. The
        /// trailing ResetWorkspace uses a key that UpdateTreeView is never called with here, so it
        /// only clears the grid when hasToClearGrid is true.
        /// </summary>
        private void SetToggleVisibility(ToggleTypeEnum toggleType, bool hasToClearGrid = false)
        {

            testPlanToggleButton.Background = ToggleTypeEnum.TEST_PLAN.Equals(toggleType) ? 
                (Brush)new BrushConverter().ConvertFrom("#2A2B2C") : Brushes.Transparent;

            sectionGroupToggleButton.Background = ToggleTypeEnum.SECTION_GROUP.Equals(toggleType) ? 
                (Brush)new BrushConverter().ConvertFrom("#2A2B2C") : Brushes.Transparent;

            segmentGroupToggleButton.Background = ToggleTypeEnum.SEGMENT_GROUP.Equals(toggleType) ? 
                (Brush)new BrushConverter().ConvertFrom("#2A2B2C") : Brushes.Transparent;

            testPlanToggleButton.Foreground = ToggleTypeEnum.TEST_PLAN.Equals(toggleType) ? 
                (Brush)new BrushConverter().ConvertFrom("#FFFFFF") : (Brush)new BrushConverter().ConvertFrom("#9A9B9D");

            sectionGroupToggleButton.Foreground = ToggleTypeEnum.SECTION_GROUP.Equals(toggleType) ? 
                (Brush)new BrushConverter().ConvertFrom("#FFFFFF") : (Brush)new BrushConverter().ConvertFrom("#9A9B9D");

            segmentGroupToggleButton.Foreground = ToggleTypeEnum.SEGMENT_GROUP.Equals(toggleType) ? 
                (Brush)new BrushConverter().ConvertFrom("#FFFFFF") : (Brush)new BrushConverter().ConvertFrom("#9A9B9D");

            testPlanStackPanel.Visibility = ToggleTypeEnum.TEST_PLAN.Equals(toggleType) ? Visibility.Visible : Visibility.Collapsed;
            sectionGroupStackPanel.Visibility = ToggleTypeEnum.SECTION_GROUP.Equals(toggleType) ? Visibility.Visible : Visibility.Collapsed;
            segmentGroupStackPanel.Visibility = ToggleTypeEnum.SEGMENT_GROUP.Equals(toggleType) ? Visibility.Visible : Visibility.Collapsed;
            
            testPlanTreeView.Visibility = ToggleTypeEnum.TEST_PLAN.Equals(toggleType) ? Visibility.Visible : Visibility.Collapsed;
            sectionGroupTreeView.Visibility = ToggleTypeEnum.SECTION_GROUP.Equals(toggleType) ? Visibility.Visible : Visibility.Collapsed;
            segmentGroupTreeView.Visibility = ToggleTypeEnum.SEGMENT_GROUP.Equals(toggleType) ? Visibility.Visible : Visibility.Collapsed;

            ResetWorkspace(string.Empty, hasToClearGrid);
        }

        /// <summary>
        /// Hidden keeps the grid's layout space, unlike Collapsed.
        /// </summary>
        private void SetWorkspaceGridVisibility(bool isVisible)
        {
            workspaceGrid.Visibility = isVisible ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Save and save-as are shown or collapsed together.
        /// </summary>
        private void SetFileOptionsVisibility(bool isVisible)
        {
            saveFileButton.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
            saveFileAsButton.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Rebinds the combo box to the current plans and selects testPlanIndex, passing through -1
        /// so SelectionChanged fires and rebuilds the tree. With no plans the combo box is unbound
        /// and disabled.
        /// </summary>
        private void PopulateTestPlanComboBox(int testPlanIndex = 0)
        {
            var testPlanList = GetTestPlanList();
            if (testPlanList.Count > 0)
            {
                testPlanComboBox.ItemsSource = testPlanList;
                testPlanComboBox.SelectedIndex = -1;
                // Items.Refresh makes the combo box re-read its items so edited names show.
                testPlanComboBox.Items.Refresh();

                testPlanComboBox.SelectedIndex = testPlanIndex;
                testPlanComboBox.IsEnabled = true;
            }
            else
            {
                testPlanComboBox.ItemsSource = null;
                testPlanComboBox.IsEnabled = false;
            }
        }

        private void PopulateSectionGroupComboBox(int sectionGroupIndex = 0)
        {
            var sectionGroupList = GetSectionGroupList();
            if (sectionGroupList.Count > 0)
            {
                sectionGroupComboBox.ItemsSource = sectionGroupList;
                sectionGroupComboBox.SelectedIndex = -1;
                sectionGroupComboBox.Items.Refresh();

                sectionGroupComboBox.SelectedIndex = sectionGroupIndex;
                sectionGroupComboBox.IsEnabled = true;
            }
            else
            {
                sectionGroupComboBox.ItemsSource = null;
                sectionGroupComboBox.IsEnabled = false;
            }
        }

        private void PopulateSegmentGroupComboBox(int segmentGroupIndex = 0)
        {
            var segmentGroupList = GetSegmentGroupList();
            if (segmentGroupList.Count > 0)
            {
                segmentGroupComboBox.ItemsSource = segmentGroupList;
                segmentGroupComboBox.SelectedIndex = -1;
                segmentGroupComboBox.Items.Refresh();

                segmentGroupComboBox.SelectedIndex = segmentGroupIndex;
                segmentGroupComboBox.IsEnabled = true;
            }
            else
            {
                segmentGroupComboBox.ItemsSource = null;
                segmentGroupComboBox.IsEnabled = false;
            }
        }

        /// <summary>
        /// Binds the tree to a one-element array holding only the chosen plan, so the tree has a
        /// single root; an index past the end throws IndexOutOfRangeException, and an empty
        /// TestPlans unbinds the tree.
        /// </summary>
        private void PopulateTestPlanTreeView(int testPlanIndex = 0)
        {
            if (qSEQTestRecord.TestPlans.Length > 0)
            {
                testPlanTreeView.ItemsSource = new QSEQTestRecordTestPlan[] { qSEQTestRecord.TestPlans[testPlanIndex] };
            }
            else
            {
                testPlanTreeView.ItemsSource = null;
            }
        }

        /// <summary>
        /// Same single-root binding for the chosen section group.
        /// </summary>
        private void PopulateSectionGroupTreeView(int sectionGroupIndex = 0)
        {
            if (qSEQTestRecord.SectionGroups.Length > 0)
            {
                sectionGroupTreeView.ItemsSource = new QSEQTestRecordSectionGroup[] { qSEQTestRecord.SectionGroups[sectionGroupIndex] };
            }
            else
            {
                sectionGroupTreeView.ItemsSource = null;
            }
        }

        /// <summary>
        /// Same single-root binding for the chosen segment group.
        /// </summary>
        private void PopulateSegmentGroupTreeView(int segmentGroupIndex = 0)
        {
            if (qSEQTestRecord.SegmentGroups.Length > 0)
            {
                segmentGroupTreeView.ItemsSource = new QSEQTestRecordSegmentGroup[] { qSEQTestRecord.SegmentGroups[segmentGroupIndex] };
            }
            else
            {
                segmentGroupTreeView.ItemsSource = null;
            }
        }

        /// <summary>
        /// Returns a new list with the record's section groups in order; rebinding a combo box to
        /// it picks up added or removed groups.
        /// </summary>
        public static List<QSEQTestRecordSectionGroup> GetSectionGroupList()
        {
            var sectionGroupList = new List<QSEQTestRecordSectionGroup>();

            foreach (var sectionGroup in qSEQTestRecord.SectionGroups)
            {
                sectionGroupList.Add(sectionGroup);
            }

            return sectionGroupList;
        }

        /// <summary>
        /// Returns the IDs of all section groups in record order.
        /// </summary>
        public static List<string> GetSectionGroupIDsList()
        {
            var sectionGroupList = new List<string>();

            foreach (var sectionGroup in qSEQTestRecord.SectionGroups)
            {
                sectionGroupList.Add(sectionGroup.ID);
            }

            return sectionGroupList;
        }

        /// <summary>
        /// Returns a new list with the record's segment groups in order.
        /// </summary>
        public static List<QSEQTestRecordSegmentGroup> GetSegmentGroupList()
        {
            var segmentGroupList = new List<QSEQTestRecordSegmentGroup>();

            foreach (var sectionGroup in qSEQTestRecord.SegmentGroups)
            {
                segmentGroupList.Add(sectionGroup);
            }
            
            return segmentGroupList;
        }

        /// <summary>
        /// Returns the IDs of all segment groups in record order.
        /// </summary>
        public static List<string> GetSegmentGroupIDsList()
        {
            var segmentGroupList = new List<string>();

            foreach (var segmentGroup in qSEQTestRecord.SegmentGroups)
            {
                segmentGroupList.Add(segmentGroup.ID);
            }

            return segmentGroupList;
        }

        /// <summary>
        /// Returns a new list with the record's test plans in order.
        /// </summary>
        public static List<QSEQTestRecordTestPlan> GetTestPlanList()
        {
            var testPlanList = new List<QSEQTestRecordTestPlan>();

            foreach (var testPlan in qSEQTestRecord.TestPlans)
            {
                testPlanList.Add(testPlan);
            }

            return testPlanList;
        }

        /// <summary>
        /// Serializes the record to fileName; the callback passed to Serialize shows the success
        /// alert.
        /// </summary>
        public void Save(string fileName)
        {
            SerializerUtils.Serialize(fileName, qSEQTestRecord, () =>
            {
                var saveFileSuccessGenericAlert = new GenericAlert();
                saveFileSuccessGenericAlert.SetTitle("success");
                saveFileSuccessGenericAlert.SetDescription("saveFileSuccefully");
                saveFileSuccessGenericAlert.SetRightButtonText("ok");
                saveFileSuccessGenericAlert.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
                {
                    saveFileSuccessGenericAlert.Close();
                });
                saveFileSuccessGenericAlert.ShowDialog();
            });
        }

        /// <summary>
        /// Loads a record file. An empty file only shows an alert. Otherwise the file is
        /// deserialized and validated, becomes the shared record and current path, and the UI is
        /// rebuilt: each combo box is repopulated at index 0, the test plan tree bound, the
        /// file-name label and tooltip set, the test plan tab shown with a cleared grid, and the
        /// workspace and save buttons revealed. Any exception shows the open error alert.
        /// </summary>
        public void LoadConfigFile(string fileName)
        {
            if (FileUtils.IsFileEmpty(fileName))
            {
                var emptyFileAlert = new GenericAlert();
                emptyFileAlert.SetTitle("emptyFileTitle");
                emptyFileAlert.SetDescription("emptyFileMessage");
                emptyFileAlert.SetRightButtonText("ok");
                emptyFileAlert.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
                {
                    emptyFileAlert.Close();
                });
                emptyFileAlert.ShowDialog();
            }
            else
            {
                try
                {
                    // The static field is assigned only after validation, so a file that parses
                    // but fails ValidateSectionGroups leaves the shared record as it was.
                    var loadedRecord = SerializerUtils.Deserialize(fileName);
                    GeneralUtils.ValidateSectionGroups(loadedRecord);
                    qSEQTestRecord = loadedRecord;
                    filePath = fileName;
                    // Each Populate call fires its combo box's SelectionChanged, which binds the
                    // matching tree to item 0 and drops that tab's stored state from the previous
                    // file.
                    PopulateTestPlanComboBox();
                    PopulateSectionGroupComboBox();
                    PopulateSegmentGroupComboBox();

                    // Binds the test plan tree to plan 0 directly, or unbinds it when the file has
                    // no plans.
                    PopulateTestPlanTreeView();

                    fileNameLabel.Text = FileUtils.GetFileName(filePath);
                    fileNameLabel.ToolTip = FileUtils.GetFileName(filePath);
                    SetToggleVisibility(ToggleTypeEnum.TEST_PLAN, true);
                    SetWorkspaceGridVisibility(true);
                    SetFileOptionsVisibility(true);
                }
                catch (Exception)
                {
                    var openFileErrorGenericAlert = new GenericAlert();
                    openFileErrorGenericAlert.SetTitle("error");
                    openFileErrorGenericAlert.SetDescription("openFileError");
                    openFileErrorGenericAlert.SetRightButtonText("ok");
                    openFileErrorGenericAlert.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
                    {
                        openFileErrorGenericAlert.Close();
                    });
                    openFileErrorGenericAlert.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Runs every SearchUtils text search over the record and fills one result list per node
        /// type. Each list box is unbound before rebinding so it reloads even when the same list
        /// instance comes back, and its panel is shown only for a non-empty result. The no-result
        /// panel appears when all thirteen panels are collapsed, and the popup is opened if it is
        /// closed. Empty text does nothing; any exception shows the search error.
        /// </summary>
        private void Search(object sender, RoutedEventArgs e)
        {            
            try
            {
                if (!string.Empty.Equals(searchTextBox.Text))
                {            
                    var testPlanList = SearchUtils.SearchTestPlan(qSEQTestRecord, searchTextBox.Text);
                    testPlanListBox.ItemsSource = null;
                    testPlanListBox.ItemsSource = testPlanList;
                    testPlanSearchStackPanel.Visibility = testPlanList != null && testPlanList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    techSearchStackPanel.Visibility = Visibility.Collapsed;
                    var techList = SearchUtils.SearchTech(qSEQTestRecord, searchTextBox.Text);
                    techListBox.ItemsSource = null;
                    techListBox.ItemsSource = techList;
                    techSearchStackPanel.Visibility = techList != null && techList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    var sequenceList = SearchUtils.SearchSequence(qSEQTestRecord, searchTextBox.Text);
                    sequenceListBox.ItemsSource = null;
                    sequenceListBox.ItemsSource = sequenceList;
                    sequenceSearchStackPanel.Visibility = sequenceList != null && sequenceList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    var bandList = SearchUtils.SearchBand(qSEQTestRecord, searchTextBox.Text);
                    bandListBox.ItemsSource = null;
                    bandListBox.ItemsSource = bandList;
                    bandSearchStackPanel.Visibility = bandList != null && bandList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    var sectionGroupIdList = SearchUtils.SearchSectionGroupId(qSEQTestRecord, searchTextBox.Text);
                    sectionGroupIdListBox.ItemsSource = null;
                    sectionGroupIdListBox.ItemsSource = sectionGroupIdList;
                    sectionGroupIdSearchStackPanel.Visibility = sectionGroupIdList != null && sectionGroupIdList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    var sectionGroupList = SearchUtils.SearchSectionGroup(qSEQTestRecord, searchTextBox.Text);
                    sectionGroupListBox.ItemsSource = null;
                    sectionGroupListBox.ItemsSource = sectionGroupList;
                    sectionGroupSearchStackPanel.Visibility = sectionGroupList != null && sectionGroupList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    var sectionList = SearchUtils.SearchSection(qSEQTestRecord, searchTextBox.Text);
                    sectionListBox.ItemsSource = null;
                    sectionListBox.ItemsSource = sectionList;
                    sectionSearchStackPanel.Visibility = sectionList != null && sectionList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    var segmentGroupIdList = SearchUtils.SearchSegmentGroupId(qSEQTestRecord, searchTextBox.Text);
                    segmentGroupIdListBox.ItemsSource = null;
                    segmentGroupIdListBox.ItemsSource = segmentGroupIdList;
                    segmentGroupIdSearchStackPanel.Visibility = segmentGroupIdList != null && segmentGroupIdList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    var segmentGroupList = SearchUtils.SearchSegmentGroup(qSEQTestRecord, searchTextBox.Text);
                    segmentGroupListBox.ItemsSource = null;
                    segmentGroupListBox.ItemsSource = segmentGroupList;
                    segmentGroupSearchStackPanel.Visibility = segmentGroupList != null && segmentGroupList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    var segmentList = SearchUtils.SearchSegment(qSEQTestRecord, searchTextBox.Text);
                    segmentListBox.ItemsSource = null;
                    segmentListBox.ItemsSource = segmentList;
                    segmentSearchStackPanel.Visibility = segmentList != null && segmentList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    var algorithmList = SearchUtils.SearchAlgorithm(qSEQTestRecord, searchTextBox.Text);
                    algorithmListBox.ItemsSource = null;
                    algorithmListBox.ItemsSource = algorithmList;
                    algorithmSearchStackPanel.Visibility = algorithmList != null && algorithmList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    var dynamicAttributeValueList = SearchUtils.SearchDynamicAttributeValue(qSEQTestRecord, searchTextBox.Text);
                    dynamicAttributeValueListBox.ItemsSource = null;
                    dynamicAttributeValueListBox.ItemsSource = dynamicAttributeValueList;
                    dynamicAttributeValueSearchStackPanel.Visibility = dynamicAttributeValueList != null && dynamicAttributeValueList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    var attributeList = SearchUtils.SearchAttribute(qSEQTestRecord, searchTextBox.Text);
                    attributeListBox.ItemsSource = null;
                    attributeListBox.ItemsSource = attributeList;
                    attributeSearchStackPanel.Visibility = attributeList != null && attributeList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    // Computed from the panel visibilities just set, so it must stay after all
                    // thirteen searches.
                    noResultSearchStackPanel.Visibility =
                        Visibility.Collapsed.Equals(testPlanSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(techSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(sequenceSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(bandSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(sectionGroupIdSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(sectionGroupSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(sectionSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(segmentGroupIdSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(segmentGroupSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(segmentSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(algorithmSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(dynamicAttributeValueSearchStackPanel.Visibility) &&
                        Visibility.Collapsed.Equals(attributeSearchStackPanel.Visibility)
                        ? Visibility.Visible : Visibility.Collapsed;
                    if (!searchPopup.IsOpen)
                    {
                        searchPopup.IsOpen = true;
                    }
                }
            }
            catch(Exception)
            {
                ShowErrorMessage("searchError");
            }            
        }

        /// <summary>
        /// Enter runs the search; KeyEventArgs derives from RoutedEventArgs, so it is passed
        /// through unchanged.
        /// </summary>
        private void OnSearchTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (Key.Return.Equals(e.Key))
            {
                Search(sender, e);
            }
        }

        /// <summary>
        /// Any mouse down on the window closes the search popup.
        /// </summary>
        private void OnWindowMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (searchPopup.IsOpen)
            {
                searchPopup.IsOpen = false;
            }
        }

        /// <summary>
        /// Scrolls one line per wheel event regardless of Delta's size, with zero counting as down,
        /// and marks the event handled so the ScrollViewer's own wheel scrolling does not also run.
        /// </summary>
        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = sender as ScrollViewer;
            if (e.Delta > 0)
            {
                scrollViewer.LineUp();
            }
            else
            {
                scrollViewer.LineDown();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Writes a checkbox state into a segment group ID's enabled flag. The DataContext must be
        /// a SectionTreeViewModel wrapping a SectionsSectionSegmentGroupID; anything else, or an
        /// indeterminate IsChecked whose Value throws, shows the general error.
        /// </summary>
        private void OnCheckBoxChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                var checkBox = e.Source as CheckBox;
                var sectionTreeViewModel = checkBox.DataContext as SectionTreeViewModel;
                var segmentGroupId = sectionTreeViewModel.ObjectItem as SectionsSectionSegmentGroupID;
                segmentGroupId.enabled = checkBox.IsChecked.Value;
            }
            catch (Exception)
            {
                ShowErrorMessage("generalError");
            }
        }
    }
}
