/*
 * Test settings for a test that calls a .NET method, extending TestProperties with a failure
 * pattern, an option to create a fresh class instance before the run, and the DLL name and minimum
 * version. The attributes group these in a property grid under one category, and Clone builds an
 * independent copy of the settings.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using RALNOZA;
using RALNOZA.QTMInterface;
using RALNOZA.QTMTargetHelper;
using RALNOZA.QTMApplication;
using RALNOZA.QTMSecurity;


namespace RALNOZA.QTMApplication
{
    [Serializable()]
    public class DotNetTestProperties : TestProperties
    {
        private bool createNewInstance;
        /// <summary>
        /// Defaults to the text "False" until a failure pattern is set.
        /// </summary>
        private string failString = "False";
        public DotNetTestProperties()
        {
        }

        /// <summary>
        /// Copies the four settings declared here first, then calls the inherited Copy with the new
        /// object for the settings it inherits.
        /// </summary>
        public override TestProperties Clone()
        {
            DotNetTestProperties dProp = new DotNetTestProperties();

            dProp.failString = this.failString;
            dProp.CreateNewInstance = this.CreateNewInstance;
            dProp.DllName = this.DllName;
            dProp.MinDllVersion = this.MinDllVersion;
            this.Copy(dProp);

            return dProp;
        }

        [Category("Dot Net Test Settings"), Description("Regular expression string for the test failure.\nThe method's return value is matched with this string.")]
        public string FailString
        {
            get { return failString; }
            set
            {
                failString = value;
            }
        }        
        [Category("Dot Net Test Settings"), Description("If TRUE creates new instance of the class before executing the test.")]
        public bool CreateNewInstance
        {
            set
            {
                createNewInstance = value;
            }
            get
            {
                return createNewInstance;
            }
        }
        /// <summary>
        /// Editable in the property grid; DllName below is marked read-only there, but code can
        /// still set it.
        /// </summary>
        [Category("Dot Net Test Settings"), ReadOnly(false)]
        public string MinDllVersion { get; set; }
        [Category("Dot Net Test Settings"), ReadOnly(true)]
        public string DllName { get; set; }
    }
}
