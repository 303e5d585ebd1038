/*
 * Exposes three QTM test methods that each show a modal Windows Forms dialog and return true only
 * when the user closes it with OK. SelectFromOptions loads the current user's remembered choices
 * from the registry into rememberChoices on its first call. It uses the value remembered for the
 * current test name to preselect an option, then stores a new non-empty pick back to both the
 * dictionary and the registry. SelectCheckBox and SelectGlobalVariables split their comma lists
 * and pass them to their forms. All three methods catch exceptions, report them through errorMsg
 * and return false instead of throwing.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
using RALNOZA.CYSAVO.QSPRWCNUtility.UI_Tests;

namespace RALNOZA.CTE.QSPRWCNUtility.UI_Tests
{
    public class WCNUITests
    {
        /// <summary>
        /// Registry path under HKEY_CURRENT_USER where each value name is a test name and its data
        /// is the option value last chosen for that test.
        /// </summary>
        private const string USER_CHOICES_REGISTRY_LOCATION = @"Software\Talvavan\QSPR\WCNUtil\Choices";
        /// <summary>
        /// Stays null until the first SelectFromOptions call, then lives for the whole instance, so
        /// the registry is read at most once per instance.
        /// </summary>
        private Dictionary<string, string> rememberChoices = null;

        [QTMParameter(ArgumentName = "options", Description = "Comma separated list of strings to indicate options to choose from", TestList = "SelectFromOptions")]
        [QTMParameter(ArgumentName = "optionValues", Description = "Comma separated list of strings to indicate values chosen", TestList = "SelectFromOptions")]
        [QTMParameter(ArgumentName = "message", Description = "Message to be shown", TestList = "SelectFromOptions")]
        [QTMParameter(ArgumentName = "title", Description = "Title of the popup UI")]
        [QTMParameter(ArgumentName = "selectedOptionValue", Description = "Selected option value", TestList = "SelectFromOptions")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        [QTMTest]
        public bool SelectFromOptions(string options, string optionValues, string message, string title, out string selectedOptionValue, out string errorMsg)
        {
            errorMsg = "";
            selectedOptionValue = "";
            // Index into optionValues that the dialog preselects; it stays 0 when no choice is
            // remembered for this test.
            int lastSelectionIndex = 0;
            try
            {
                // Fetch choices
                if (rememberChoices == null)
                {
                    // Initialize with earlier choices
                    rememberChoices = new Dictionary<string, string>();
                    // Registry failures here are only logged, so the dialog still opens with
                    // whatever choices were loaded before the error.
                    try
                    {
                        RegistryKey regKey = Registry.CurrentUser.OpenSubKey(USER_CHOICES_REGISTRY_LOCATION);
                        if (regKey == null)
                        {
                            // Creating the key on first use means the writable open further down
                            // finds it when a choice is saved.
                            regKey = Registry.CurrentUser.CreateSubKey(USER_CHOICES_REGISTRY_LOCATION);
                        }
                        if (regKey != null)
                        {
                            string[] previouslyRemembered = regKey.GetValueNames();
                            for (int rem = 0; rem < previouslyRemembered.Length; rem++)
                            {
                                // ToString turns any stored registry value type into the string
                                // form that is compared with optionValues.
                                rememberChoices.Add(previouslyRemembered[rem], regKey.GetValue(previouslyRemembered[rem]).ToString());
                            }
                            regKey.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugMessage.Write("Log", "Ignoring error in accessing registry: " + ex.Message);
                    }
                }

                if (rememberChoices.ContainsKey(QTMInfo.CurrentTestName))
                {
                    string[] selValues = optionValues.Split(',');
                    // Counts up to the matching value: for optionValues "a,b,c" with "b"
                    // remembered, the index ends at 1. If the remembered value is absent, it ends
                    // at the number of values (3 here), and that number is passed on.
                    lastSelectionIndex = 0;
                    foreach (string selVal in selValues)
                    {
                        if (rememberChoices[QTMInfo.CurrentTestName] == selVal)
                        {
                            break;
                        }
                        lastSelectionIndex++;
                    }
                }

                ShowOptions form1 = new ShowOptions();
                form1.Message = message;
                form1.UITitle = title;
                // Both lists are split on bare commas with no trimming, so a space after a comma
                // stays part of the following item.
                form1.LoadOptionsAndSetSelectText(options.Split(','), optionValues.Split(','), lastSelectionIndex);

                if (form1.ShowDialog() == DialogResult.OK)
                {
                    selectedOptionValue = form1.SelectedOption;
                    // An empty selection still counts as OK but is neither remembered nor saved.
                    if (selectedOptionValue.CompareTo("") != 0)
                    {
                        if (rememberChoices.ContainsKey(QTMInfo.CurrentTestName))
                        {
                            // Updates the in-memory copy first, so later calls on this instance
                            // see the new choice even if the registry write below fails.
                            rememberChoices[QTMInfo.CurrentTestName] = selectedOptionValue;
                        }
                        else
                        {
                            rememberChoices.Add(QTMInfo.CurrentTestName, selectedOptionValue);
                        }
                        try
                        {
                            // The key is opened writable. If it does not exist, nothing is saved
                            // and only the dictionary keeps the choice.
                            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(USER_CHOICES_REGISTRY_LOCATION, true);
                            if (regKey != null)
                            {
                                regKey.SetValue(QTMInfo.CurrentTestName, selectedOptionValue);
                                regKey.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            DebugMessage.Write("Log", "Ignoring error in accessing registry: " + ex.Message);
                        }
                    }

                    // True means the dialog was confirmed, even when selectedOptionValue is empty.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The error text is the exception's Source and Message joined by a colon, and
                // selectedOptionValue keeps the empty string set at the start.
                errorMsg = ex.Source + ": " + ex.Message;
                return false;
            }
        }

        [QTMParameter(ArgumentName = "CheckboxName", Description = "Comma separated list of strings to indicate varied checkboxes ", TestList = "SelectCheckBox")]
        [QTMTest]
        public bool SelectCheckBox(string CheckboxesName, string title, out string errorMsg)
        {
            errorMsg = "";
            try
            {
                // Only the dialog result comes back from this method; no checkbox state is read
                // from the form here.
                ShowCheckBoxes form1 = new ShowCheckBoxes();
                form1.LoadCheckboxes(CheckboxesName.Split(','));
                form1.UITitle = title;
                if (form1.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.Source + ": " + ex.Message;
                return false;
            }
        }

        [QTMParameter(ArgumentName = "NumberOfDUTs", Description = "Number of DUTs", DefaultValue = "1")]
        [QTMParameter(ArgumentName = "ListOfGVs", Description = "Comma separated list of global variables")]
        [QTMTest]
        public bool SelectGlobalVariables(string ListOfGVs, int NumberOfDUTs, out string errorMsg)
        {
            errorMsg = "";
            try
            {
                // A null or empty list returns false without showing a dialog and leaves errorMsg
                // empty, so callers cannot tell it apart from a cancel.
                if (!string.IsNullOrEmpty(ListOfGVs))
                {
                    SetGlobalVariables form1 = new SetGlobalVariables();

                    // NumberOfDUTs is passed unchanged to the form; its declared default is 1.
                    form1.LoadCustomForm(ListOfGVs.Split(','), NumberOfDUTs);

                    // Any result other than OK, such as closing the window, returns false.
                    if (form1.ShowDialog() == DialogResult.OK)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.Source + ": " + ex.Message;
                return false;
            }
        }
    }
}
