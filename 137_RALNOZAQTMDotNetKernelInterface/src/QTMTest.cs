/*
 * Defines a method-level attribute that marks a method as a QTM test and carries its description,
 * error code and setup, teardown and test-plan flags. The constructors each set a subset of these
 * values, and anything not passed keeps its field default: IsQTMTest true, both strings empty, and
 * the three other flags false.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.ComponentModel;

using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface
{
    [AttributeUsage(AttributeTargets.Method)]
    public class QTMTest : Attribute
    {
        /// <summary>
        /// These three flags start false; only the six-argument constructor or the setters change
        /// them.
        /// </summary>
        private bool isSetupTest;
        private bool isTearDownTest;
        private bool canAddToTestPlan;

        /// <summary>
        /// Leaves every value at its field default.
        /// </summary>
        public QTMTest()
        {
        }

        /// <summary>
        /// Field initializers run before this body, so the argument overrides the default of true.
        /// </summary>
        public QTMTest(bool isQTMTest)
        {
            this.IsQTMTest = isQTMTest;
        }

        public QTMTest(string description)
        {
            this.Description = description;
        }

        public QTMTest(string description, string errorCode)
        {
            this.Description = description;
            this.ErrorCode = errorCode;
        }

        public QTMTest(bool isQTMTest, string description)
        {
            this.IsQTMTest = isQTMTest;
            this.Description = description;
        }

        public QTMTest(bool isQTMTest, string description, string errorCode)
        {
            this.IsQTMTest = isQTMTest;
            this.Description = description;
            this.ErrorCode = errorCode;
         }

        /// <summary>
        /// This is the only constructor that sets the setup, teardown and test-plan flags. It
        /// writes their fields directly, not through the properties.
        /// </summary>
        public QTMTest(bool isQTMTest, string description, string errorCode, 
            bool isSetupTest, bool isTearDownTest, bool canAddToTestPlan)
        {
            this.IsQTMTest = isQTMTest;
            this.Description = description;
            this.ErrorCode = errorCode;
            this.isSetupTest = isSetupTest;
            this.isTearDownTest = isTearDownTest;
            this.canAddToTestPlan = canAddToTestPlan;
        }

        /// <summary>
        /// Set to false when you not want the method to be available as a QTMTest.
        /// </summary>
        private bool isQTMTest = true;

        /// <summary>
        /// These start as empty strings rather than null, so readers get "" unless a caller passes
        /// null.
        /// </summary>
        private string description = "";

        private string errorCode = "";

        public bool IsQTMTest
        {
            get { return this.isQTMTest; }
            set {this.isQTMTest = value;}
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public string ErrorCode
        {
            get { return this.errorCode; }
            set { this.errorCode = value; }
        }

        public bool IsSetupTest
        {
            get { return this.isSetupTest; }
            set { this.isSetupTest = value; }
        }

        public bool IsTearDownTest
        {
            get { return this.isTearDownTest; }
            set { this.isTearDownTest = value; }
        }

        public bool CanAddToTestPlan
        {
            get { return this.canAddToTestPlan; }
            set { this.canAddToTestPlan = value; }
        }
    }
}
