using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using QsprMiscShared.Utilities;
using RALNOZA.QsprShared.Utilities;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Groups menu items and toolbar buttons by their Tag text so one key can update every control
    /// that shares it.
    /// </summary>
    public class MenuToolBarManager
    {
        #region Private variables
        private UIElement parentWindow;
        /// <summary>
        /// These defaults are replaced by the constructor arguments, which may be null.
        /// </summary>
        private MenuBase menu = new Menu();
        private ToolBar toolBar = new ToolBar();
        private Dictionary<string, List<Control>> toolsDict = new Dictionary<string, List<Control>>();
        #endregion

        #region Constructor
        public MenuToolBarManager(MenuBase menu, ToolBar toolBar, UIElement parentWindow)
        {
            this.menu = menu;
            this.toolBar = toolBar;
            this.parentWindow = parentWindow;

            // The dictionary is built once here; items added to the menu or toolbar later are not
            // tracked.
            PopulateToolsDict();
        }
        #endregion

        #region Populate Tools Dictionary

        private void PopulateToolsDict()
        {
            //menu is not null, add it's items to the dictionary.
            if(menu != null)
            {
                // Only top-level MenuItem entries are walked; separators and other content are
                // skipped.
                foreach (var item in menu.Items)
                {
                    //only menu items
                    if (item is MenuItem)
                    {
                        var menuItem = (MenuItem)item;
                        this.AddMenuItem(menuItem);
                    }
                }
            }

            //toolbar is not null, add it's items to the dictionary.
            if (toolBar != null)
            {
                // Only buttons are tracked, and only at the top level of the toolbar.
                foreach (var item in toolBar.Items)
                {
                    //only buttons
                    if (item is Button)
                    {
                        var btn = (Button)item;
                        var key = GetControlKey(btn);
                        AddToToolsDict(btn, key);
                    }
                }
            }
        }

        /// <summary>
        /// A recursive method to add menu item and child menu items to the dictionary.
        /// </summary>
        /// <param name="menuItem"></param>
        private void AddMenuItem(MenuItem menuItem)
        {
            // Every level is registered, so a parent and its child with the same Tag both respond
            // to that key.
            if (menuItem != null)
            {
                var key = GetControlKey(menuItem);
                AddToToolsDict(menuItem, key);
                if (menuItem.Items != null && menuItem.Items.Count > 0)
                {
                    foreach (var item in menuItem.Items)
                    {
                        //only menu items
                        if (item is MenuItem)
                        {
                            var childMenuItem = (MenuItem)item;
                            this.AddMenuItem(childMenuItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get tag value for given control.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static string GetControlKey(Control control)
        {
            // Controls with no Tag give null, which AddToToolsDict ignores.
            if (control.Tag != null)
            {
                return control.Tag.ToString();
            }
            return null;
        }

        private void AddToToolsDict(Control control, string key)
        {
            // Blank or null keys are never stored, so untagged controls cannot be reached by key.
            if (!string.IsNullOrWhiteSpace(key))
            {
                // Duplicate keys are allowed; each control is appended to the shared list.
                if(toolsDict.ContainsKey(key))
                {
                    toolsDict[key].Add(control);
                }
                else
                {
                    var lst = new List<Control>();
                    lst.Add(control);
                    toolsDict[key] = lst;
                }
            }
        }
        #endregion

        #region Set and Update Controls
        /// <summary>
        /// Set image for given control
        /// </summary>
        /// <param name="key"></param>
        /// <param name="imageUrl"></param>
        public void SetImage(string key, string imageUrl)
        {
            // Retries the whole call on the UI thread, since WPF images may only be changed there.
            if(this.parentWindow.InvokeRequired())
            {
                this.parentWindow.Invoke(new Action(() => {
                SetImage(key, imageUrl);
                }));
                return;
            }

            List<Control> controls = GetMatchingControls(key);
            if (controls != null && controls.Count > 0)
            {
                for (int index = 0; index < controls.Count; index++)
                {
                    if (controls[index] is Button)
                    {
                        Button button = (Button)controls[index];
                        // Only buttons whose content is already an Image are updated; text buttons
                        // are left alone.
                        Image buttonImage = button.Content as Image;
                        if (buttonImage != null)
                        {
                            // imageUrl must be an absolute URI, or the Uri constructor throws.
                            buttonImage.Source = new BitmapImage(new Uri(imageUrl));
                        }
                    }
                    else if (controls[index] is MenuItem)
                    {
                        MenuItem menuItem = (MenuItem)controls[index];
                        Image menuImage = menuItem.Icon as Image;
                        if (menuImage != null)
                        {
                            menuImage.Source = new BitmapImage(new Uri(imageUrl));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set IsEnabled for given control.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="enabledValue"></param>
        public void SetEnabled(string key, bool enabledValue)
        {
            PerformActionOnSetofTools(key, (ctrl) => { ctrl.IsEnabled = enabledValue; });
        }

        /// <summary>
        /// Set Visibility for given control.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="visiblilty"></param>
        public void SetVisible(string key, bool visiblilty)
        {
            System.Windows.Visibility visibilityState = QTMUtility.ConvertBoolVisibilityToWPFVisibility(visiblilty);
            PerformActionOnSetofTools(key, (ctrl) => { ctrl.Visibility = visibilityState; });
        }

        /// <summary>
        /// Set tooltip for given control.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="toolTipText"></param>
        public void SetToolTipText(string key, string toolTipText)
        {
            if(this.parentWindow.InvokeRequired())
            {
                this.parentWindow.Invoke(new Action(() => {
                SetToolTipText(key, toolTipText);
                }));
                return;
            }

            // A single ToolTip object is assigned to every matching control.
            ToolTip sampleMenuToolTip = new ToolTip();
            sampleMenuToolTip.Content = toolTipText;

            PerformActionOnSetofTools(key, (ctrl) => { ctrl.ToolTip = sampleMenuToolTip; });
        }
        #endregion

        #region Tool action helpers
        /// <summary>
        /// Get list of controls that matches given key.
        /// </summary>
        /// <param name="toolkey"></param>
        /// <returns></returns>
        private List<Control> GetMatchingControls(string toolkey)
        {
            // Null is returned for unknown or blank keys; callers check for it.
            if(!string.IsNullOrWhiteSpace(toolkey) && this.toolsDict.ContainsKey(toolkey))
            {
                return this.toolsDict[toolkey];
            }
            return null;
        }
        /// <summary>
        /// Method to perform given action(delegate) on set of controls.
        /// int case of menu item, the first control might not be menu item.
        /// Hence check for invokeRequired on the actionToPerform.
        /// </summary>
        /// <param name="toolKey"></param>
        /// <param name="actionToPerform"></param>
        private void PerformActionOnSetofTools(string toolKey, Action<Control> actionToPerform)
        {
            if (actionToPerform != null)
            {
                List<Control> tools = GetMatchingControls(toolKey);

                //perform action on all matching tools.
                if(tools != null && tools.Count > 0)
                {
                    // Each control is marshalled separately, so the change is queued to the UI
                    // thread instead of throwing off it.
                    tools.ForEach((ctrl) => 
                        {
                            //dispatcher invoke
                            if (this.parentWindow.InvokeRequired())
                            {
                                this.parentWindow.Invoke(new Action(() =>
                                {
                                    actionToPerform.Invoke(ctrl);
                                }));
                                return;
                            }
                            actionToPerform.Invoke(ctrl);
                        });
                }
            }
        }
        #endregion
    }
}
