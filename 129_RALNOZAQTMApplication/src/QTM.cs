/*
 * Applies the current security state to the main window and handles login and logout from the
 * Login tool. QSecurity_UserAccessLevelChanged turns each access level into window styles, a set
 * of enabled toolbar tools and a background colour. SetSecurity reads QSecurity's password mode,
 * impersonation and password-login state to choose between a password login, an ordinary login and
 * a logout. SetSecurity and UpdateLoginButton both keep the Login tool's tooltip and image in step
 * with whether a user is logged in. Before the login dialog or a logout, an engineer with unsaved
 * test tree changes is offered a save.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using Infragistics.Win.UltraWinDock;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinStatusBar;
using COMKERNELLib;
using RALNOZA.QTMSecurity;

using RALNOZA.QTMDotNetKernelDotNet;
using RALNOZA.QTMTargetHelper;
using QSPR._3rdParty;
using HIVECOMKERNELLib;

namespace RALNOZA.QTMApplication
{
    public partial class QTM : System.Windows.Forms.Form, IUIElementCreationFilter
    {
        /// <summary>
        /// Sets the dock, status bar and toolbar styles for the new level, then the enabled state
        /// of each toolbar tool, then the background through UpdateWindowBG. A level that matches
        /// none of the three cases changes nothing.
        /// </summary>
        private void QSecurity_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)
        {
            // An exception at any step stops the remaining assignments, and the empty catch hides
            // it. The tools after that step keep their previous state.
            try
            {

                switch (e.UserAccessLevel)
                {
                    // The operator (guest) level also switches to a different visual style from the other
                    // levels. This makes the read-only state recognisable.
                    case AccessLevel.Operator:

                        this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005;
                        this.ultraStatusBar1.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.VisualStudio2005;
                        this.ultraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.VisualStudio2005;
                        // Operator is the only level that disables Cut, Copy and Paste. The Technician and
                        // ENGINEER cases never re-enable them, so they stay disabled after a later
                        // change to those levels.
                        UltraToolbarsManager.Tools["Edit"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["Cut"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["Copy"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["Paste"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["New"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["Save"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["SaveAs"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["Synchronize"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["Show Static View of Parameters"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["Show Parameters"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["Options"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["View"].SharedProps.Enabled = false;

                        UltraToolbarsManager.Tools["Simulation Mode"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["Tools"].SharedProps.Enabled = false;

                        UltraToolbarsManager.Tools["DVTTest"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["Debug"].SharedProps.Enabled = false;
                        UpdateWindowBG(SystemColors.Control);
                        break;
                    // Technicians get the view, options, simulation and debug tools, but Save and
                    // SaveAs are always disabled at this level.
                    case AccessLevel.Technician:
                        this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2003;
                        this.ultraStatusBar1.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2003;
                        this.ultraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
                        UltraToolbarsManager.Tools["Edit"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["New"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Save"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["SaveAs"].SharedProps.Enabled = false;
                        UltraToolbarsManager.Tools["Synchronize"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Show Static View of Parameters"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Show Parameters"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Options"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["View"].SharedProps.Enabled = true;

                        UltraToolbarsManager.Tools["Simulation Mode"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Tools"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["DVTTest"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Debug"].SharedProps.Enabled = true;
                        UpdateWindowBG(SystemColors.Control);
                        break;

                    case AccessLevel.Engineer:
                        this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2003;
                        this.ultraStatusBar1.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2003;
                        this.ultraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;

                        UltraToolbarsManager.Tools["Edit"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["New"].SharedProps.Enabled = true;
                        // Save follows the group lock. With LockedQGroup true, an engineer still
                        // has SaveAs but not Save.
                        UltraToolbarsManager.Tools["Save"].SharedProps.Enabled = !QSecurity.LockedQGroup;
                        UltraToolbarsManager.Tools["SaveAs"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Synchronize"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Show Static View of Parameters"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Show Parameters"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Options"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["View"].SharedProps.Enabled = true;

                        UltraToolbarsManager.Tools["Simulation Mode"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Tools"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["DVTTest"].SharedProps.Enabled = true;
                        UltraToolbarsManager.Tools["Debug"].SharedProps.Enabled = true;
                        // In password mode the engineer level is marked with an orange background.
                        // Otherwise the background is the same control colour the other levels
                        // use.
                        if (QSecurity.IsPasswordMode)
                        {
                            UpdateWindowBG(Color.Orange);
                        }
                        else
                        {
                            UpdateWindowBG(SystemColors.Control);
                        }

                        break;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Static, so it needs no form instance. It writes the same tooltip and image pair that
        /// SetSecurity sets inline: true gives the Logout look and false gives the Login look.
        /// </summary>
        public static void UpdateLoginButton(bool loggedIn)
        {
            if (loggedIn)
            {
                UltraToolbarsManager.Tools["Login"].SharedProps.ToolTipText = "Logout";
                UltraToolbarsManager.Tools["Login"].SharedProps.AppearancesSmall.Appearance.Image = LOGOUT_IMAGE;
            }
            else
            {
                UltraToolbarsManager.Tools["Login"].SharedProps.ToolTipText = "Login";
                UltraToolbarsManager.Tools["Login"].SharedProps.AppearancesSmall.Appearance.Image = 16;
            }
        }

        /// <summary>
        /// Toggles the session from the Login tool, choosing a branch from QSecurity's state at the
        /// time of the call. Password mode without a password login opens the password login.
        /// Non-password mode without impersonation opens the ordinary login. Every other state,
        /// such as a password login in password mode or impersonation outside it, is treated as a
        /// logout request.
        /// </summary>
        private void SetSecurity()
        {
            try
            {
                if (!(QSecurity.LoggedInWithPassword()) && QSecurity.IsPasswordMode)
                {
                    // Only an OK result changes the Login tool to its Logout look. Any other
                    // result leaves the tool as it was.
                    PasswordLoginScreen oLogin = new PasswordLoginScreen(false);
                    if (oLogin.ShowDialog() == DialogResult.OK)
                    {
                        UltraToolbarsManager.Tools["Login"].SharedProps.ToolTipText = "Logout";
                        UltraToolbarsManager.Tools["Login"].SharedProps.AppearancesSmall.Appearance.Image = LOGOUT_IMAGE;
                    }

                }
                else if (!(QSecurity.Impersonating) && !QSecurity.IsPasswordMode)
                {
                    // The save is offered before the login dialog opens, so it runs at the level
                    // in force now. Only engineers are asked, and Engineer is the only level at
                    // which Save can be enabled.
                    if (this.TestTreeWindowCollection.TreeChanged && QSecurity.IsEngineer)
                    {
                        DialogResult result;
                        result = AppMessageDialog.Show("Do you want to save the Test Tree?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.UIWarning);

                        if (result == DialogResult.Yes)
                        {
                            // The save goes through the test tree windows' handling of the Save
                            // tool key, the same route a toolbar click takes.
                            this.TestTreeWindowCollection.HandleToolsClick("Save");
                        }
                    }

                    LoginScreen oLogin = new LoginScreen();
                    if (oLogin.ShowDialog() == DialogResult.OK)
                    {
                        UltraToolbarsManager.Tools["Login"].SharedProps.ToolTipText = "Logout";
                        UltraToolbarsManager.Tools["Login"].SharedProps.AppearancesSmall.Appearance.Image = LOGOUT_IMAGE;
                    }
                }
                else
                {
                    DialogResult result;
                    // Yes is the default button. Answering No returns before any save prompt or
                    // logout, so the session and the Login tool stay as they are.
                    result = AppMessageDialog.Show("Do you really want to Logout?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning);

                    if (result == DialogResult.No)
                    {
                        return;
                    }

                    //ask before logging out if saving is allowed
                    if (this.TestTreeWindowCollection.TreeChanged && QSecurity.IsEngineer)
                    {
                        // This prompt must come before the logout calls below, because it reads
                        // IsEngineer for the user who is still logged in.
                        result = AppMessageDialog.Show("Do you want to save the Test Tree?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.UIWarning);

                        if (result == DialogResult.Yes)
                        {
                            this.TestTreeWindowCollection.HandleToolsClick("Save");
                        }

                    }

                    // The logout call matches the state that led to this branch: PasswordLogout
                    // after a password login, and Logout after impersonation in non-password mode.
                    if (QSecurity.IsPasswordMode)
                    {
                        QSecurity.PasswordLogout();
                    }
                    else
                    {
                        QSecurity.Logout();
                    }

                    // After either logout path the tool goes back to its Login look, using the
                    // same values UpdateLoginButton(false) sets.
                    UltraToolbarsManager.Tools["Login"].SharedProps.ToolTipText = "Login";
                    UltraToolbarsManager.Tools["Login"].SharedProps.AppearancesSmall.Appearance.Image = 16;
                }

            }
            catch
            {
                // An exception from a dialog or from QSecurity ends the method with no message.
                // The Login tool keeps whatever look it had when the exception was thrown.
                return;
            }

        }
    }
}
