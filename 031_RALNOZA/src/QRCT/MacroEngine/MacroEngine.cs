/*
 * Records and replays user input on a WPF element tree, and saves or restores snapshots of its
 * input values. For recording, MapVisualTree builds a pruned MappedElement tree of the visible
 * inputs under BaseElement and subscribes change handlers to them. Each handler stores a MacroStep
 * whose ElementLocator path leads from the root to the control, then re-maps so the map follows
 * controls that appear or disappear. PlayMacro re-maps, resolves each step's path against the
 * fresh map and applies its value, with optional highlighting and pauses. SaveState builds a map
 * without handlers and stores one step per input with its current value. Files go through
 * MacroManager, chosen by file dialogs, and progress is reported through the three message events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using RALNOZA.QRCT.ModuleLib.Macro;
using RALNOZA.QRCT.MacroEngine.Models;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using Microsoft.Win32;
using System.Windows.Threading;

namespace RALNOZA.QRCT.MacroEngine
{
    /// <summary>
    /// Holds one current Macro and one mapped tree at a time, so recording, playback and state
    /// saving share that state and each replaces it.
    /// </summary>
    public class MacroEngine : IMacroEngine
    {
        #region HA State m/c members and variables

        /// <summary>
        /// Leaf input types: mapping stops at an instance of any of these and never descends into
        /// its template, so its inner parts get no entries or handlers.
        /// </summary>
        private static List<Type> INPUT_ELEMENT_TYPES = new List<Type>
        {
            typeof(CheckBox), typeof(TextBox), typeof(ComboBox), typeof(Button), typeof(RadioButton)
        };

        /// <summary>
        /// Container types that are flagged as input yet still descended into, so a TabControl
        /// records its selected tab and its pages' controls are mapped too.
        /// </summary>
        private static List<Type> INPUT_CONTAINER_TYPES = new List<Type>
        {
            typeof(TabControl)
        };

        /// <summary>
        /// Set by StartRecording and cleared by StopRecording; every change handler checks it
        /// before storing a step.
        /// </summary>
        private bool Recording;
        /// <summary>
        /// Set for the duration of PlayMacro; StopPlayback clears it and the loop rechecks it
        /// before each step.
        /// </summary>
        private bool InPlayback;
        /// <summary>
        /// The macro being recorded, played or saved; StartRecording, SaveState and PlayMacro each
        /// replace it, and SaveMacro writes whatever it holds.
        /// </summary>
        private Macro Macro;
        /// <summary>
        /// Root of every mapping; all locator paths start at this element.
        /// </summary>
        private FrameworkElement BaseElement { get; set; }

        /// <summary>
        /// Pruned map from the last mapping, or null when unmapped; locator indices refer to
        /// positions in its Children lists. It is also null when the root has no visible input
        /// beneath it.
        /// </summary>
        private MappedElement BaseMappedElement { get; set; }

        /// <summary>
        /// Shown in log text in place of an empty or whitespace control name.
        /// </summary>
        private static string CONTROL_NAME_PLACEHOLDER = "Unnamed";
        #endregion
        /// <summary>
        /// These events are invoked without a null check, so a handler must be subscribed to each
        /// before recording, playback, saving or loading runs.
        /// </summary>
        public event LogMessageHandler LogMessageEvent;
        public event ErrorMessageHandler ErrorMessageEvent;
        public event WarningMessageHandler WarningMessageEvent;

        /// <summary>
        /// Macro and state files are both written and read through MacroManager; only the extension
        /// and dialog filter differ.
        /// </summary>
        private readonly string MACRO_EXTENSION = ".qmacro";
        private readonly string MACRO_FILTER = "Macro (*.qmacro)|*.qmacro";

        private readonly string STATE_EXTENSION = ".qstate";
        private readonly string STATE_FILTER = "Panel State (*.qstate)|*.qstate";

        #region Constructors

        /// <summary>
        /// Only stores the root; nothing is mapped or subscribed until recording, playback or
        /// SaveState.
        /// </summary>
        public MacroEngine(FrameworkElement baseElement)
        {
            this.BaseElement = baseElement;
        }
        #endregion

        #region Properties
        /// <summary>
        /// True between StartRecording and StopRecording.
        /// </summary>
        public bool IsRecording
        {
            get
            {
                return Recording;
            }
        }

        /// <summary>
        /// True while PlayMacro is running its steps.
        /// </summary>
        public bool IsPlayingMacro
        {
            get
            {
                return InPlayback;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The message is a format string with {0} for the control name and {1} for the value; an
        /// empty or whitespace name sends it as a warning with the placeholder instead of as a log
        /// line.
        /// </summary>
        private void UpdateLog(string message, string controlName, string value)
        {
            if (String.IsNullOrWhiteSpace(controlName))
            {
                WarningMessageEvent(String.Format(message, CONTROL_NAME_PLACEHOLDER, value), null);
            }
            else
            {            
                LogMessageEvent(String.Format(message, controlName, value), null);
            }
        }

        /// <summary>
        /// Pure yellow, with red 255, green 255 and blue 0, swapped in as the background of the
        /// control being played back.
        /// </summary>
        private SolidColorBrush HIGHLIGHT_BACKGROUND_BRUSH = new SolidColorBrush(Color.FromRgb(255, 255, 0));

        /// <summary>
        /// Original backgrounds saved by HighlightControlBorder so RestoreControlBorder can put
        /// them back; Dictionary.Add throws if the same element is highlighted again before being
        /// restored.
        /// </summary>
        Dictionary<Control, Brush> ControlBackgroundMapping = new Dictionary<Control, Brush>();
        Dictionary<Panel, Brush> PanelBackgroundMapping = new Dictionary<Panel, Brush>();
        Dictionary<Border, Brush> BorderBackgroundMapping = new Dictionary<Border, Brush>();

        /// <summary>
        /// Swaps the element's background for the highlight brush and remembers the original.
        /// StackPanels and any element that is not a Control are left unchanged. A plain ComboBox
        /// also has every visible descendant Control, Panel and Border recolored; a QComboBox is
        /// excluded from that step.
        /// </summary>
        private void HighlightControlBorder(FrameworkElement inputElement)
        {
            if((inputElement as StackPanel) != null)
            {
                return;
            }

            Control inputElementControl = inputElement as Control;

            if (inputElementControl != null)
            {
                ControlBackgroundMapping.Add(inputElementControl, inputElementControl.Background);
                inputElementControl.Background = HIGHLIGHT_BACKGROUND_BRUSH;

                if ((inputElementControl as ComboBox) != null && (inputElementControl as RALNOZA.WPF.Controls.CustomControls.QComboBox) == null)
                {
                    // GetAllChildFrameworkElements returns all visible descendants, so each of
                    // these three loops filters the same walk for one element kind.
                    foreach (Control control in GetAllChildFrameworkElements(inputElementControl).Where(x => x is Control).Select(x => x as Control).ToList())
                    {
                        ControlBackgroundMapping.Add(control, control.Background);
                        control.Background = HIGHLIGHT_BACKGROUND_BRUSH;
                    }

                    foreach (Panel panel in GetAllChildFrameworkElements(inputElementControl).Where(x => x is Panel).Select(x => x as Panel).ToList())
                    {
                        PanelBackgroundMapping.Add(panel, panel.Background);
                        panel.Background = HIGHLIGHT_BACKGROUND_BRUSH;
                    }

                    foreach (Border border in GetAllChildFrameworkElements(inputElementControl).Where(x => x is Border).Select(x => x as Border).ToList())
                    {
                        BorderBackgroundMapping.Add(border, border.Background);
                        border.Background = HIGHLIGHT_BACKGROUND_BRUSH;
                    }
                }
            }
            // Flushes pending UI work so the highlight is drawn before PlayMacro pauses the
            // thread.
            DoUIEvents();
        }

        /// <summary>
        /// Undoes HighlightControlBorder for an element it recolored and drops the saved entries.
        /// Only descendants that are visible now are enumerated, so a part hidden since
        /// highlighting keeps its saved entry and highlight color.
        /// </summary>
        private void RestoreControlBorder(FrameworkElement inputElement)
        {
            Control inputElementControl = inputElement as Control;

            if (inputElementControl != null && ControlBackgroundMapping.ContainsKey(inputElementControl))
            {
                inputElementControl.Background = ControlBackgroundMapping[inputElementControl];
                ControlBackgroundMapping.Remove(inputElementControl);

                if ((inputElementControl as ComboBox) != null && (inputElementControl as RALNOZA.WPF.Controls.CustomControls.QComboBox) == null)
                {
                    foreach (Control control in GetAllChildFrameworkElements(inputElementControl).Where(x => x is Control).Select(x => x as Control).ToList())
                    {
                        if(ControlBackgroundMapping.ContainsKey(control))
                        {
                            control.Background = ControlBackgroundMapping[control];
                            ControlBackgroundMapping.Remove(control);
                        }                        
                    }

                    foreach (Panel panel in GetAllChildFrameworkElements(inputElementControl).Where(x => x is Panel).Select(x => x as Panel).ToList())
                    {
                        if(PanelBackgroundMapping.ContainsKey(panel))
                        {
                            panel.Background = PanelBackgroundMapping[panel];
                            PanelBackgroundMapping.Remove(panel);
                        }                        
                    }

                    foreach (Border border in GetAllChildFrameworkElements(inputElementControl).Where(x => x is Border).Select(x => x as Border).ToList())
                    {
                        if(BorderBackgroundMapping.ContainsKey(border))
                        {
                            border.Background = BorderBackgroundMapping[border];
                            BorderBackgroundMapping.Remove(border);
                        }                        
                    }
                }            
            }

            DoUIEvents();
        }

        /// <summary>
        /// Copies the step's locators so the stored list is not consumed, then matches the first
        /// locator against the map root as index 0. Needs at least one locator and a non-null map,
        /// since First and the root lookup would throw otherwise.
        /// </summary>
        private FrameworkElement GetFrameworkElementForMacroStep(MacroStep macroStep)
        {
            List<ElementLocator> elementLocators = new List<ElementLocator>();
            elementLocators.AddRange(macroStep.ElementLocators);
           
            ElementLocator currentElementLocator = elementLocators.First();
            elementLocators.RemoveAt(0);
            
            return GetFrameworkElementForElementLocators(currentElementLocator, elementLocators, BaseMappedElement, 0);          
        }

        /// <summary>
        /// Depth-first match of a locator path against the mapped tree. A locator with a name
        /// matches any element of the same type and name, whatever its position; otherwise type and
        /// the position among the parent's pruned children must both agree. On a match the next
        /// locator is popped and tried against each child with that child's index. For example
        /// [Grid 0, Border 2 unnamed, TextBox 1 named "t"] matches the root Grid, then only its
        /// child at position 2 if it is a Border, then a TextBox named "t" at any position under
        /// it.
        /// </summary>
        private FrameworkElement GetFrameworkElementForElementLocators(ElementLocator currentElementLocator, List<ElementLocator> elementLocators, MappedElement mappedElement, int parentIndex)
        {
            MappedElement currentMappedElement = null;
            if (!String.IsNullOrWhiteSpace(currentElementLocator.Name) && mappedElement.Name == currentElementLocator.Name && mappedElement.Element.GetType().ToString() == currentElementLocator.ControlType)
            {
                currentMappedElement = mappedElement;
            }
            else if (currentElementLocator.Index == parentIndex && mappedElement.Element.GetType().ToString() == currentElementLocator.ControlType)
            {
                currentMappedElement = mappedElement;
            }

            if (currentMappedElement != null)
            {
                if (!elementLocators.Any())
                {
                    return currentMappedElement.Element;
                }

                currentElementLocator = elementLocators.First();
                elementLocators.RemoveAt(0);

                for (int i = 0; i < currentMappedElement.Children.Count; i++)
                {
                    // Each child gets its own copy of the remaining locators so a failed attempt
                    // on one sibling does not shorten the path for the next.
                    FrameworkElement frameworkElement = GetFrameworkElementForElementLocators(currentElementLocator, new List<ElementLocator>(elementLocators), currentMappedElement.Children[i], i);
                    if (frameworkElement != null)
                    {
                        return frameworkElement;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A locator records the full type name, the position among the parent's mapped children
        /// and the element's Name, which is empty for unnamed controls.
        /// </summary>
        private ElementLocator GetElementLocatorForFrameworkElement(FrameworkElement element, int index)
        {
            return new ElementLocator()
            {
                ControlType = element.GetType().ToString(),
                Index = index,
                Name = GetName(element)
            };
        }

        private string GetName(FrameworkElement element)
        {
            return element.Name;
        }

        /// <summary>
        /// Rebuilds the map from the live visual tree and subscribes handlers to its inputs.
        /// Unsubscribing first keeps one handler per element, because WPF events accept the same
        /// handler more than once. The flush lets pending layout and visibility changes apply
        /// before the walk.
        /// </summary>
        private void MapVisualTree()
        {
            UnmapVisualTree();
            DoUIEvents();

            MappedElement currentMappedElement = GetMappedElement(BaseElement);

            // UnmapVisualTree has just set BaseMappedElement to null, so the first argument is
            // null here and every input in the new map gets handlers.
            AttachEventHandlersToElements(BaseMappedElement, currentMappedElement);

            BaseMappedElement = currentMappedElement;
        }

        /// <summary>
        /// Unsubscribes every mapped input and forgets the map; returns at once when nothing is
        /// mapped.
        /// </summary>
        private void UnmapVisualTree()
        {
            UnattachEventHandlersFromElements(BaseMappedElement);
            BaseMappedElement = null;
        }

        /// <summary>
        /// Builds the mapped subtree for one element and returns null when it holds no input. Only
        /// visible FrameworkElement children are walked. Input-free branches are dropped, so
        /// positions in Children count only branches that lead to inputs. For example, a Grid with
        /// children Label, TextBox and an empty Border maps to a Grid whose only child is the
        /// TextBox, at index 0.
        /// </summary>
        private MappedElement GetMappedElement(FrameworkElement targetElement)
        {
            MappedElement mappedElement = new MappedElement(targetElement);

            // Check if input element
            if (INPUT_ELEMENT_TYPES.Any(e => e.IsInstanceOfType(targetElement)))
            {
                // Leaf input: its own visual children are never examined.
                mappedElement.IsInput = true;
                return mappedElement;
            }

            // Check if parent input type
            if (INPUT_CONTAINER_TYPES.Any(e => e.IsInstanceOfType(targetElement)))
            {
                // Containers keep IsInput even when none of their descendants are inputs, so they
                // are never pruned.
                mappedElement.IsInput = true;
            }

            // Recursion Start
            List<FrameworkElement> childFrameworkElements = new List<FrameworkElement>();
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(targetElement); i++)
            {
                FrameworkElement child = VisualTreeHelper.GetChild(targetElement, i) as FrameworkElement;
                // Make sure child Element exists and is visible
                if (child != null && child.Visibility == Visibility.Visible)
                {
                    childFrameworkElements.Add(child);
                }
            }

            for (int i = 0; i < childFrameworkElements.Count; i++)
            {
                FrameworkElement FrameworkElement = childFrameworkElements[i];
                MappedElement mappedChildElement = GetMappedElement(FrameworkElement);
                if (mappedChildElement != null)
                {
                    mappedElement.Children.Add(mappedChildElement);
                }
            }

            // Pruning point: a non-input element with no mapped descendants is dropped from its
            // parent's Children.
            if (!mappedElement.Children.Any() && !mappedElement.IsInput)
            {
                return null;
            }

            return mappedElement;
        }

        /// <summary>
        /// Reference search for an input entry among the descendants of a mapped element; the
        /// element passed as the root is not compared itself.
        /// </summary>
        bool ExistsInMappedElement(FrameworkElement targetElement, MappedElement mappedElement)
        {
            foreach (var child in mappedElement.Children)
            {
                if (child.IsInput && child.Element == targetElement)
                {
                    return true;
                }

                if (ExistsInMappedElement(targetElement, child))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns all visible FrameworkElement descendants, unpruned and including non-inputs.
        /// Direct children come first, followed by each child's descendants in child order; a
        /// collapsed or hidden element hides its whole subtree.
        /// </summary>
        List<FrameworkElement> GetAllChildFrameworkElements(FrameworkElement targetFrameworkElement)
        {
            List<FrameworkElement> childFrameworkElements = new List<FrameworkElement>();
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(targetFrameworkElement); i++)
            {
                FrameworkElement child = VisualTreeHelper.GetChild(targetFrameworkElement, i) as FrameworkElement;
                // Make sure child Element exists and is visible
                if (child != null && child.Visibility == Visibility.Visible)
                {
                    childFrameworkElements.Add(child);
                }
            }

            var localChildFrameworkElements = new List<FrameworkElement>();
            for (int i = 0; i < childFrameworkElements.Count; i++)
            {
                FrameworkElement FrameworkElement = childFrameworkElements[i];
                localChildFrameworkElements.AddRange(GetAllChildFrameworkElements(FrameworkElement));
            }

            childFrameworkElements.AddRange(localChildFrameworkElements);

            return childFrameworkElements;
        }

        #endregion

        #region Public Methods

        #region Macro actions

        /// <summary>
        /// Starts an empty macro; only changes made after this call become steps, since current
        /// values are not captured.
        /// </summary>
        public void StartRecording()
        {
            Macro = new Macro();

            Recording = true;

            MapVisualTree();

            LogMessageEvent("Started Recording Macro", null);
        }

        /// <summary>
        /// Same as the parameterless overload, but the new macro carries the given name, initial
        /// state and unique name.
        /// </summary>
        public void StartRecording(string macroName, PanelCollection initialState, string uniqueName)
        {
           Macro = new Macro(macroName, initialState, uniqueName);
            
            Recording = true;

            MapVisualTree();

            LogMessageEvent("Started Recording Macro", null);
        }

        /// <summary>
        /// Unsubscribes all inputs so later changes are ignored, and returns the recorded macro,
        /// which is also kept for SaveMacro.
        /// </summary>
        public IMacro StopRecording()
        {
            Recording = false;

            UnmapVisualTree();

            LogMessageEvent("Macro Recording Ended", null);

            return Macro;
        }

        /// <summary>
        /// Snapshots every mapped input's current value into a new macro and writes it to a
        /// user-chosen file; cancelling the dialog changes nothing. The map is built without
        /// subscribing handlers, so no change events are recorded. The new macro replaces the
        /// current one, so a later SaveMacro writes this snapshot.
        /// </summary>
        public void SaveState(string macroName, string uniqueName)
        {
            string stateFile = GetStateFileName();
            if (!String.IsNullOrEmpty(stateFile))
            {
                PanelCollection initialState = null;
                Macro = new Macro(macroName, initialState, uniqueName);

                UnmapVisualTree();
                DoUIEvents();

                MappedElement currentMappedElement = GetMappedElement(BaseElement);
                BaseMappedElement = currentMappedElement;

                CacheElementsValues(currentMappedElement);

                SaveState(Macro, stateFile);
            }
        }

        /// <summary>
        /// Returns an empty string when the dialog is cancelled or closed.
        /// </summary>
        private string GetStateFileName()
        {
            string fileName = string.Empty;

            SaveFileDialog dialog = new SaveFileDialog
            {
                DefaultExt = STATE_EXTENSION,
                Filter = STATE_FILTER
            };

            bool? result = dialog.ShowDialog();
            if (result == true)
            {
                fileName = dialog.FileName;
            }
            return fileName;
        }

        /// <summary>
        /// Errors from MacroManager are reported through ErrorMessageEvent and not rethrown.
        /// </summary>
        private void SaveState(Macro macro, String stateFile)
        {
            try
            {
                MacroManager.SaveMacro(macro, stateFile);

                LogMessageEvent(String.Format("Successfully saved state: {0}", stateFile), null);
            }
            catch (Exception e)
            {
                ErrorMessageEvent(String.Format("Error saving state: {0}", e.Message), null);
            }
        }
        #endregion

            /// <summary>
            /// Adds a step for each input below the given mapped element, parents before their
            /// descendants; the element passed in is not checked itself. It expects a non-null map.
            /// </summary>
            private void CacheElementsValues(MappedElement currentElement)
            {
                foreach (MappedElement child in currentElement.Children)
                {
                    if (child.IsInput)
                    {
                        this.UpdateMacroStep(child.Element);
                    }
                    this.CacheElementsValues(child);
                }
            }

        /// <summary>
        /// Encodes an input's current value in the form ExecuteMacroStep parses. Check boxes and
        /// radio buttons give "True", "False", or an empty string for a null state; text boxes give
        /// their text; combo boxes give the selected index, "-1" when nothing is selected. Tab
        /// controls give the selected TabItem's Name and expect that item to be a TabItem.
        /// </summary>
        private void UpdateMacroStep(FrameworkElement frameworkElement)
        {
            string value = String.Empty;

            if (frameworkElement is CheckBox)
            {
                value = ((CheckBox)frameworkElement).IsChecked.ToString();
            }
            else if (frameworkElement is TextBox)
            {
                value = ((TextBox)frameworkElement).Text.ToString();
            }
            else if (frameworkElement is ComboBox)
            {
                value = ((ComboBox)frameworkElement).SelectedIndex.ToString();
            }
            else if (frameworkElement is TabControl)
            {
                value = ((TabItem)((TabControl)frameworkElement).SelectedItem).Name;
            }
            else if (frameworkElement is RadioButton)
            {
                value = ((RadioButton)frameworkElement).IsChecked.ToString();
            }

            // Buttons hold no state to restore, so a snapshot skips them.
            if (!(frameworkElement is Button))
            {
                MacroStep macroStep = GetMacroStep(frameworkElement, value);
                Macro.Steps.Add(macroStep);
            }
        }

        #region Accessors
        /// <summary>
        /// Plays with highlighting and pauses, the same mode PlayMacro uses for visible macro
        /// playback.
        /// </summary>
        public void PlayMacro(IMacro macro)
        {
            this.PlayMacro(macro, true);
        }

        /// <summary>
        /// Replays each step on the calling thread. The argument must be a Macro, since the cast
        /// result is used directly. Handlers stay subscribed during playback, so each applied value
        /// re-maps the tree and later steps resolve against controls revealed by earlier ones. With
        /// highlighting off the run is quiet and logged as loading state.
        /// </summary>
        public void PlayMacro(IMacro macro, bool isHighlightControls)
        {
            Macro = macro as Macro;
            MapVisualTree();

            InPlayback = true;

            string modeString = isHighlightControls ? "Macro Playback " : "Loading state ";

            LogMessageEvent(modeString + "started", null);

            // The flag is rechecked before each step, so StopPlayback ends the run at the next
            // step; that return skips the end log and the unmapping below.
            for (int i = 0; i < Macro.Steps.Count; i++)
            {
                // Stop Macro Playback
                if (!InPlayback)
                {
                    return;
                }

                MacroStep macroStep = Macro.Steps[i];
                FrameworkElement inputElement = GetFrameworkElementForMacroStep(macroStep);

                if (inputElement != null)
                {
                    if (isHighlightControls)
                    {
                        HighlightControlBorder(inputElement);
                        // Pauses 400 ms with the highlight shown, and pauses again after applying
                        // the value, so each highlighted step takes at least 800 ms.
                        System.Threading.Thread.Sleep(400);
                        inputElement.BringIntoView();
                    }

                    ExecuteMacroStep(inputElement, macroStep.Value, isLogRequired: isHighlightControls);

                    if (isHighlightControls)
                    {
                        System.Threading.Thread.Sleep(400);
                        RestoreControlBorder(inputElement);
                    }
                }
                else
                {
                    // Step numbers in this warning are zero-based, and the control shown is the
                    // last locator of the path.
                    WarningMessageEvent(String.Format("Unable to execute " + modeString + "step {0}. Could not find control {1} at index {2}", i, macroStep.ElementLocators.Last().Name, macroStep.ElementLocators.Last().Index), null);
                }
            }

            InPlayback = false;
            
            LogMessageEvent(modeString + "ended", null);

            UnmapVisualTree();
        }

        /// <summary>
        /// Only clears the flag; PlayMacro notices it before its next step.
        /// </summary>
        public void StopPlayback()
        {
            InPlayback = false;

            LogMessageEvent("Macro Playback stopped", null);
        }

        /// <summary>
        /// Refuses while recording or when no macro exists, then writes the current macro to a
        /// user-chosen file.
        /// </summary>
        public void SaveMacro()
        {
            if (Recording)
            {
                ErrorMessageEvent("Cannot save macro while recording is in progress", null);
                return;
            }

            if (Macro == null)
            {
                ErrorMessageEvent("No macro currently recorded or loaded", null);
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog
            {
                DefaultExt = MACRO_EXTENSION,
                Filter = MACRO_FILTER
                
            };

            bool? result = dialog.ShowDialog();
            if (result == true)
            {
                SaveMacro(Macro, dialog.FileName);
            }
        }

        /// <summary>
        /// Writes the given macro to the path; errors are reported through ErrorMessageEvent.
        /// </summary>
        public void SaveMacro(Macro macro, String macroDestinationPath)
        {
            try
            {
               MacroManager.SaveMacro(macro, macroDestinationPath);

                LogMessageEvent(String.Format("Successfully saved macro: {0}", macroDestinationPath), null);
            }
            catch (Exception e)
            {
                ErrorMessageEvent(String.Format("Error saving macro: {0}", e.Message), null);
            }
        }

        /// <summary>
        /// Returns null while recording, on a cancelled dialog or on a failed load. The result is
        /// not stored as the current macro; it takes effect when passed to PlayMacro.
        /// </summary>
        public IMacro LoadMacro()
        {
            if (Recording)
            {
                ErrorMessageEvent("Cannot load while recording is in progress", null);
                return null;
            }
            OpenFileDialog dialog = new OpenFileDialog
            {
                DefaultExt = MACRO_EXTENSION,
                Filter = MACRO_FILTER
            };

            bool? result = dialog.ShowDialog();
            if (result == true)
            {
                string filename = dialog.FileName;
                return LoadMacro(filename);
            }
            return null;
        }

        /// <summary>
        /// State files use the same macro format, so this differs from LoadMacro only in its dialog
        /// filter and refusal message.
        /// </summary>
        public IMacro LoadState()
        {
            if (Recording)
            {
                ErrorMessageEvent("Cannot load state while macro recording is in progress", null);
                return null;
            }
            OpenFileDialog dialog = new OpenFileDialog
            {
                DefaultExt = STATE_EXTENSION,
                Filter = STATE_FILTER
            };

            bool? result = dialog.ShowDialog();
            if (result == true)
            {
                string filename = dialog.FileName;
                return LoadMacro(filename);
            }
            return null;
        }

        /// <summary>
        /// Returns null when MacroManager throws; the error goes to ErrorMessageEvent.
        /// </summary>
        public Macro LoadMacro(String macroSourcePath)
        {
            Macro macro = null;
            try
            {
                macro = MacroManager.LoadMacro(macroSourcePath);

                LogMessageEvent(String.Format("Successfully loaded : {0}", macroSourcePath), null);
            }
            catch (Exception e)
            {
                ErrorMessageEvent(String.Format("Error loading : {0}", e.Message), null);
            }

            return macro;
        }
        #endregion

        #region MacroStep Methods

        /// <summary>
        /// Adds a step only while recording.
        /// </summary>
        private void StoreMacroStep(FrameworkElement inputElement, string value)
        {
            if (Recording)
            {
                MacroStep macroStep = GetMacroStep(inputElement, value);
                Macro.Steps.Add(macroStep);
            }
        }

        /// <summary>
        /// Builds the full path for a mapped input: the map root at index 0, then one locator per
        /// level down to the element. For example root Grid, its second mapped child StackPanel,
        /// then that panel's first mapped child TextBox gives [Grid 0, StackPanel 1, TextBox 0].
        /// The element must be in the current map, since the lookup returns null otherwise.
        /// </summary>
        private MacroStep GetMacroStep(FrameworkElement inputElement, string value)
        {
            List<ElementLocator> elementLocators = new List<ElementLocator>
            {
                GetElementLocatorForFrameworkElement(BaseMappedElement.Element, 0)
            };

            elementLocators.AddRange(GetElementLocatorsForFrameworkElement(inputElement, BaseMappedElement));
            return new MacroStep(elementLocators, value);
        }

        /// <summary>
        /// Depth-first search returning the locators from this element's children down to the
        /// target, or null when absent. A match needs IsInput and the same instance. Positions are
        /// indices in the pruned Children list, and each level's locator is placed in front on the
        /// way back up.
        /// </summary>
        private List<ElementLocator> GetElementLocatorsForFrameworkElement(FrameworkElement element, MappedElement mappedElement)
        {
            List<ElementLocator> elementLocators = new List<ElementLocator>();
            for (int i = 0; i < mappedElement.Children.Count; i++)
            {
                if (mappedElement.Children[i].IsInput && mappedElement.Children[i].Element == element)
                {
                    return new List<ElementLocator>
                    {
                        GetElementLocatorForFrameworkElement(element, i)
                    };
                }

                List<ElementLocator> newElementLocators = GetElementLocatorsForFrameworkElement(element, mappedElement.Children[i]);
                if (newElementLocators != null)
                {
                    ElementLocator locator = GetElementLocatorForFrameworkElement(mappedElement.Children[i].Element, i);
                    elementLocators.Add(locator);
                    elementLocators.AddRange(newElementLocators);
                    return elementLocators;
                }
            }
            return null;
        }

        /// <summary>
        /// Applies one recorded value by setting the control's property or raising a Click, which
        /// also fires the handlers subscribed by MapVisualTree. The value must have the form
        /// UpdateMacroStep and the handlers store. The flush at the end lets the UI react before
        /// the next step is resolved.
        /// </summary>
        private void ExecuteMacroStep(FrameworkElement inputElement, string value, bool isLogRequired = true)
        {
            if (inputElement is CheckBox)
            {
                ((CheckBox)inputElement).IsChecked = Boolean.Parse(value);

                if (isLogRequired)
                {
                    UpdateLog("CheckBox ({0}) is now {1}", inputElement.Name, value);
                }
            }
            else if (inputElement is TextBox)
            {
                ((TextBox)inputElement).Text = value;

                if (isLogRequired)
                {
                    UpdateLog("TextBox ({0}) is now {1}", inputElement.Name, value);
                }
            }
            else if (inputElement is ComboBox)
            {
                ((ComboBox)inputElement).SelectedIndex = int.Parse(value);

                if (isLogRequired)
                {
                    UpdateLog("ComboBox ({0}) is now {1}", inputElement.Name, value);
                }
            }
            else if (inputElement is Button)
            {
                ((Button)inputElement).RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));

                if (isLogRequired)
                {
                    UpdateLog("Button ({0}) is pressed", inputElement.Name, String.Empty); 
                }
            }
            else if (inputElement is RadioButton)
            {
                ((RadioButton)inputElement).IsChecked = Boolean.Parse(value);

                if (isLogRequired)
                {
                    UpdateLog("Radio Button ({0}) is now {1}", inputElement.Name, value);
                }
            }
            else if (inputElement is TabControl)
            {
                TabControl tabInputElement = inputElement as TabControl;
                // Only the matching TabItem is focused. Focus fires the
                // one-shot GotFocus handler added by the tab SelectionChanged handler.
                for (int i = 0; i < tabInputElement.Items.Count; i++)
                {
                    TabItem tabItem = tabInputElement.Items[i] as TabItem;
                    if (tabItem != null && tabItem.Name == value)
                    {
                        // Setting SelectedIndex raises SelectionChanged, whose handler subscribes
                        // the GotFocus handler before Focus runs below.
                        tabInputElement.SelectedIndex = i;
                    }
                    if (tabItem != null && tabItem.Name == value)
                    {
                        tabItem.Focus();
                    }
                }
            }

            // Lets layout and visibility changes from this step apply before the next lookup or
            // restore.
            DoUIEvents();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Subscribes inputs below the given element, recursively, skipping any already present in
        /// the previous map; the element passed as root is not subscribed itself.
        /// </summary>
        private void AttachEventHandlersToElements(MappedElement currentBaseMappedElement, MappedElement currentElement)
        {
            foreach (MappedElement child in currentElement.Children)
            {
                if (child.IsInput)
                {
                    if (currentBaseMappedElement == null || !ExistsInMappedElement(child.Element, currentBaseMappedElement))
                    {
                        AttachEventHandler(child.Element);
                    }
                }
                this.AttachEventHandlersToElements(currentBaseMappedElement, child);
            }
        }

        /// <summary>
        /// Unsubscribes every input below the given element, recursively.
        /// </summary>
        private void UnattachEventHandlersFromElements(MappedElement currentMappedElement)
        {
            if (currentMappedElement == null)
            {
                return;
            }

            foreach (MappedElement child in currentMappedElement.Children)
            {
                if (child.IsInput)
                {
                    UnattachEventHandler(child.Element);
                }
                this.UnattachEventHandlersFromElements(child);
            }
        }

        /// <summary>
        /// Check boxes listen to both Checked and Unchecked, so either change is recorded; radio
        /// buttons listen only to Checked, so only the button being selected is recorded.
        /// </summary>
        private void AttachEventHandler(FrameworkElement frameworkElement)
        {
            if (frameworkElement is CheckBox)
            {
                ((CheckBox)frameworkElement).Checked += MacroModuleCheckBox_Checked;
                ((CheckBox)frameworkElement).Unchecked += MacroModuleCheckBox_Checked;
            }
            else if (frameworkElement is TextBox)
            {
                ((TextBox)frameworkElement).TextChanged += MacroModuleTextBox_TextChanged;
            }
            else if (frameworkElement is ComboBox)
            {
                ((ComboBox)frameworkElement).SelectionChanged += MacroModuleComboBox_SelectionChanged;
            }
            else if (frameworkElement is Button)
            {
                ((Button)frameworkElement).Click += MacroModuleComboBox_ButtonClicked;
            }
            else if (frameworkElement is TabControl)
            {
                ((TabControl)frameworkElement).SelectionChanged += MacroModuleTabControl_SelectionChanged;
            }
            else if (frameworkElement is RadioButton)
            {
                ((RadioButton)frameworkElement).Checked += MacroRadioButton_Checked;
            }
        }

        /// <summary>
        /// Mirrors AttachEventHandler, removing the same handlers.
        /// </summary>
        private void UnattachEventHandler(FrameworkElement frameworkElement)
        {
            if (frameworkElement == null)
            {
                return;
            }
            if (frameworkElement is CheckBox)
            {
                ((CheckBox)frameworkElement).Checked -= MacroModuleCheckBox_Checked;
                ((CheckBox)frameworkElement).Unchecked -= MacroModuleCheckBox_Checked;
            }
            else if (frameworkElement is TextBox)
            {
                ((TextBox)frameworkElement).TextChanged -= MacroModuleTextBox_TextChanged;
            }
            else if (frameworkElement is ComboBox)
            {
                ((ComboBox)frameworkElement).SelectionChanged -= MacroModuleComboBox_SelectionChanged;
            }
            else if (frameworkElement is Button)
            {
                ((Button)frameworkElement).Click -= MacroModuleComboBox_ButtonClicked;
            }
            else if (frameworkElement is TabControl)
            {
                ((TabControl)frameworkElement).SelectionChanged -= MacroModuleTabControl_SelectionChanged;
            }
            else if (frameworkElement is RadioButton)
            {
                ((RadioButton)frameworkElement).Checked -= MacroRadioButton_Checked;
            }
        }

        /// <summary>
        /// Records the new state while recording, then re-maps in every case so the map and
        /// subscriptions follow controls whose visibility changed in response.
        /// </summary>
        private void MacroModuleCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            String value = checkBox.IsChecked.ToString();
            String name = checkBox.Name;


            if (Recording)
            {
                StoreMacroStep(checkBox, value);

                if (String.IsNullOrWhiteSpace(name))
                {
                    WarningMessageEvent(String.Format("CheckBox ({0}) is now {1}", CONTROL_NAME_PLACEHOLDER, value), null);
                }
                else
                {
                    LogMessageEvent(String.Format("CheckBox ({0}) is now {1}", name, value), null);
                }
            }
            MapVisualTree();
        }

        /// <summary>
        /// Records the full text after every edit, so typing a word yields one step per keystroke.
        /// </summary>
        private void MacroModuleTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            String value = textBox.Text.ToString();
            String name = textBox.Name;

            if (Recording)
            {
                StoreMacroStep(textBox, value);

                if (String.IsNullOrWhiteSpace(name))
                {
                    WarningMessageEvent(String.Format("TextBox ({0}) is now {1}", CONTROL_NAME_PLACEHOLDER, value), null);
                }
                else
                {
                    LogMessageEvent(String.Format("TextBox ({0}) is now {1}", name, value), null);
                }
            }
            MapVisualTree();
        }

        /// <summary>
        /// Records the selected index; playback sets SelectedIndex back from it, so the step
        /// depends on the item order staying the same.
        /// </summary>
        private void MacroModuleComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            String value = comboBox.SelectedIndex.ToString();
            String name = comboBox.Name;

            if (Recording)
            {
                StoreMacroStep(comboBox, value);

                if (String.IsNullOrWhiteSpace(name))
                {
                    WarningMessageEvent(String.Format("ComboBox ({0}) is now {1}", CONTROL_NAME_PLACEHOLDER, value), null);
                }
                else
                {
                    LogMessageEvent(String.Format("ComboBox ({0}) is now {1}", name, value), null);
                }
            }
            MapVisualTree();
        }

        /// <summary>
        /// Records a click with an empty value; playback raises Click again.
        /// </summary>
        private void MacroModuleComboBox_ButtonClicked(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            String value = String.Empty;
            String name = button.Name;

            if (Recording)
            {
                StoreMacroStep(button, value);

                if (String.IsNullOrWhiteSpace(name))
                {
                    WarningMessageEvent(String.Format("Button ({0}) is pressed", CONTROL_NAME_PLACEHOLDER), null);
                }
                else
                {
                    LogMessageEvent(String.Format("Button ({0}) is pressed", name), null);
                }                
            }
            MapVisualTree();
        }

        /// <summary>
        /// Records only selection, since Unchecked is not subscribed.
        /// </summary>
        private void MacroRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            String name = radioButton.Name;
            String value = radioButton.IsChecked.ToString();

            if (Recording)
            {
                StoreMacroStep(radioButton, value);
                
                if (String.IsNullOrWhiteSpace(name))
                {
                    WarningMessageEvent(string.Format("Radio Button ({0}) is now {1}", CONTROL_NAME_PLACEHOLDER, value), null);
                }
                else
                {
                    LogMessageEvent(String.Format("Radio Button ({0}) is now {1}", name, value), null);
                }
                
            }
            MapVisualTree();
        }

        /// <summary>
        /// SelectionChanged bubbles up from selectors inside the tab pages, so only events raised
        /// by this TabControl itself are handled. The step stores the tab's Name. Re-mapping is
        /// deferred to a one-shot GotFocus handler on the selected tab.
        /// </summary>
        private void MacroModuleTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource is TabControl && e.OriginalSource == sender)
            {
                TabControl tabControl = sender as TabControl;
                TabItem tabItem = (TabItem)tabControl.SelectedItem;
                string tabName = tabItem.Name;

                string tabControlName = tabControl.Name;

                if (String.IsNullOrWhiteSpace(tabControlName))
                {
                    tabControlName = CONTROL_NAME_PLACEHOLDER;
                }

                if (Recording)
                {
                    StoreMacroStep(tabControl, tabName);
                    tabItem.GotFocus += MacroModuleTabItem_Focused;
                }
                else if (InPlayback)
                {
                    tabItem.GotFocus += MacroModuleTabItem_Focused;
                }              
                
                // Logged whether or not recording is on, unlike the other handlers.
                LogMessageEvent(String.Format("TabControl ({0}) is now {1}", tabControlName, tabName), null);
            }
        }

        /// <summary>
        /// Unsubscribes itself so it runs once per selection, and re-maps only while recording;
        /// during playback it just removes itself.
        /// </summary>
        private void MacroModuleTabItem_Focused(object sender, RoutedEventArgs e)
        {
            if (sender is TabItem)
            {
                ((TabItem)sender).GotFocus -= MacroModuleTabItem_Focused;

                if (Recording)
                {
                    MapVisualTree();
                }
            }

        }

        /// <summary>
        /// Runs an empty delegate synchronously at Background priority, so it returns only after
        /// queued dispatcher work of higher priority, such as layout, rendering and input, has been
        /// processed. Returns at once when there is no WPF Application.
        /// </summary>
        public static void DoUIEvents()
        {
            if (Application.Current == null)
            {
                return;
            }

            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
        }

        #endregion
        #endregion
    }
}
