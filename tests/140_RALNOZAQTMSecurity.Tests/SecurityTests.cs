using System.Collections.Generic;
using System.Windows.Forms;
using RALNOZA.QTMSecurity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QTMSecurity.Tests
{
    /// <summary>
    /// Users, levels and rights of the security module; the login screens need a display (Xvfb).
    /// </summary>
    public class SecurityTests
    {
        [Theory]
        [InlineData(AccessLevel.Operator, true, false, false)]
        [InlineData(AccessLevel.Technician, true, true, false)]
        [InlineData(AccessLevel.Engineer, true, true, true)]
        public void HigherLevelsHoldTheRightsOfLowerOnes(AccessLevel level, bool operatorRights, bool technicianRights, bool engineerRights)
        {
            QSecurity.SetAccessLevel(level);

            Assert.Equal(operatorRights, QSecurity.IsOperator);
            Assert.Equal(technicianRights, QSecurity.IsTechnician);
            Assert.Equal(engineerRights, QSecurity.IsEngineer);
            QSecurity.SetAccessLevel(AccessLevel.Operator);
        }

        [Fact]
        public void LevelChangesAreAnnouncedOnce()
        {
            QSecurity.SetAccessLevel(AccessLevel.Operator);
            List<AccessLevel> announced = new List<AccessLevel>();
            UserAccessLevelChangedEventHandler handler = (sender, e) => announced.Add(e.UserAccessLevel);
            QSecurity.UserAccessLevelChanged += handler;
            try
            {
                QSecurity.SetAccessLevel(AccessLevel.Technician);
                QSecurity.SetAccessLevel(AccessLevel.Technician);
                QSecurity.PasswordLogout();
            }
            finally
            {
                QSecurity.UserAccessLevelChanged -= handler;
            }

            Assert.Equal(new List<AccessLevel> { AccessLevel.Technician, AccessLevel.Operator }, announced);
        }

        [Fact]
        public void LoginsThatCannotBeCheckedAreRefused()
        {
            QSecurity.SetAccessLevel(AccessLevel.Operator);

            Assert.False(QSecurity.Login("engineer", "secret", "LAB"));
            Assert.False(QSecurity.PasswordLogin("secret"));
            Assert.False(QSecurity.IsSecurityDisabled);
            Assert.False(QSecurity.IsEngineer);
        }

        [Fact]
        public void OnlyAnEngineerMayTurnOnPasswordMode()
        {
            QSecurity.SetAccessLevel(AccessLevel.Technician);

            Assert.False(QSecurity.EnablePasswordMode("secret", "secret"));
            Assert.False(QSecurity.ChangePassword("", "secret", "secret"));
            Assert.False(QSecurity.IsPasswordMode);
            QSecurity.SetAccessLevel(AccessLevel.Operator);
        }

        [Fact]
        public void LoginScreenRefusesAUserItCannotLogOn()
        {
            using (LoginScreen screen = new LoginScreen())
            {
                screen.Show();
                Application.DoEvents();
                ((TextBox)screen.Controls.Find("txtUsername", true)[0]).Text = "engineer";
                ((TextBox)screen.Controls.Find("txtPassword", true)[0]).Text = "secret";
                ((ComboBox)screen.Controls.Find("cmbDomains", true)[0]).Text = "LAB";

                ((Button)screen.Controls.Find("btnOk", true)[0]).PerformClick();

                Assert.True(screen.Controls.Find("lblFailed", true)[0].Visible);
                Assert.False(QSecurity.IsEngineer);
                screen.Close();
            }
        }

        [Fact]
        public void PasswordLoginScreenRefusesAWrongPassword()
        {
            using (PasswordLoginScreen screen = new PasswordLoginScreen(false))
            {
                screen.Show();
                Application.DoEvents();
                ((TextBox)screen.Controls.Find("txtPassword", true)[0]).Text = "guess";

                ((Button)screen.Controls.Find("btnOk", true)[0]).PerformClick();

                Assert.True(screen.Controls.Find("lblFailed", true)[0].Visible);
                Assert.Equal(AccessLevel.Operator, QSecurity.UserAccessLevel);
                screen.Close();
            }
        }
    }
}
