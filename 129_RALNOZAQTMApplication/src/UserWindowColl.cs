/*
 * Hosts plugin user windows as pages of a docked tab control, one page per window, and keeps them
 * in a Hashtable keyed by window name. Adding a window also wires its plugin callback back to this
 * control, so requests raised by the window arrive at OnUserPluginHandler. That handler acts only
 * on special messages, which ProcessSpecialMessage matches by key, and turns any exception into a
 * failed result with its message.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.ComponentModel;

using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QTMInterface;
using RALNOZA.QTMApplication.Utilities;
using RALNOZA.QsprTestObjects.Tests;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Summary description for UserWindowColl.
    /// </summary>
    public class UserWindowColl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.TabControl tabControl;
        /// <summary>
        /// Keyed by UserWindows.Name; Hashtable keys must be unique and non-null.
        /// </summary>
        private System.Collections.Hashtable winCollection = new Hashtable();
        public QSPRMainWindow QSPRWindow { get; set; }
        
        public UserWindowColl()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1056, 528);
            this.tabControl.TabIndex = 0;
            // 
            // UserWindowColl
            // 
            this.Controls.Add(this.tabControl);
            this.Name = "UserWindowColl";
            this.Size = new System.Drawing.Size(1056, 528);
            this.Enter += new System.EventHandler(this.UserWindowColl_Enter);
            this.Leave += new System.EventHandler(this.UserWindowColl_Leave);
            this.ResumeLayout(false);

        }

      
        public void AddDebugWindowPlugIn(UserWindows dWin)
        {
            try
            {
                // A duplicate or null window name makes Hashtable.Add throw before the page is
                // attached to the tab control. In that case no tab appears and the catch shows the
                // error in a dialog.
                this.SuspendLayout();

                //add page to tab control for the given user window
                System.Windows.Forms.TabPage tabBox = new System.Windows.Forms.TabPage();
                //set caption
                tabBox.Text = dWin.Name;
                //add this user window to hash table collection
                winCollection.Add(dWin.Name, dWin);
                //add tab to collection
                this.tabControl.Controls.Add(tabBox);
                //add user window to tab control
                tabBox.Controls.Add(dWin);
                dWin.Dock = DockStyle.Fill;
                // Every page gets the same Name and TabIndex, so pages are told apart by their
                // Text caption and the window they hold, not by Name.
                tabBox.Name = "tabWinView";
                tabBox.TabIndex = 0;
                // Plain assignment replaces any handler the window already had, so the window
                // reports to the collection it was added to most recently.
                dWin.OnUserPluginHandler = new  UserWindows.UserPluginHandler(OnUserPluginHandler);   
                
                this.ResumeLayout(false);
            }
            catch (System.Exception e)
            {
                AppMessageDialog.Show("AddDebugWindowPlugIn: " + e.Message, DialogResult.OK, MessageDialogType.ERROR);
            }
        }

        /// <summary>
        /// Returns the result of ProcessSpecialMessage for special messages, otherwise a new
        /// CallbackResultInfo with its defaults. Run-sequence and plain commands are accepted without doing
        /// anything.
        /// </summary>
        private CallbackResultInfo OnUserPluginHandler(object sender, TTDPluginEventArgs e)
        {
            CallbackResultInfo callbackResult = new CallbackResultInfo();
            try
            {
                switch (e.MessageCategory)
                {
                    case CallbackCategory.SPECIAL_MESSAGE:
                        callbackResult = ProcessSpecialMessage(e);
                        break;

                    case CallbackCategory.PLUGIN_RUNSEQUENCE_COMMAND:
                        break;

                    case CallbackCategory.MENU_MESSAGE:
                        break;
                }
            }

            catch (System.Exception ex)
            {
                // Any exception escaping the switch becomes a failed result carrying the exception
                // text instead of propagating to the caller.
                callbackResult.Message = ex.Message;
                callbackResult.Result = false;
            }

            return callbackResult;
        }

        private CallbackResultInfo ProcessSpecialMessage(TTDPluginEventArgs e)
        {
            CallbackResultInfo callbackResult = new CallbackResultInfo();
            // Starts as failure, so any key other than the listed one reports Result false; keys
            // are matched by exact, case-sensitive comparison.
            callbackResult.Result = false;

            try
            {
               switch(e.Key)
               {
                   case "Update Global Variables with Tester Config":

                                   // Result becomes true only if this call returns without
                                   // throwing; otherwise the catch keeps it false and sets the
                                   // message.
                                   QTM.UpdateGlobalVble(true);

                                   callbackResult.Result = true;
                                   break;
               }
            }
            catch (System.Exception ex)
            {
                callbackResult.Message = ex.Message;
                callbackResult.Result = false;
            }
            return callbackResult;
        }

       
        private void UserWindowColl_Enter(object sender, System.EventArgs e)
        {
          
        }
        private void UserWindowColl_Leave(object sender, System.EventArgs e)
        {
        
        }
    }
}
