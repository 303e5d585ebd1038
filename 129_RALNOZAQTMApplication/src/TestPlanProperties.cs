/*
 * Represents a test plan as a root tree. It adds read-only plan identity fields, ordered in the
 * grid by PropertySorter and PropertyOrder, and makes TestName report TestPlanName.
 */
using System;
using System.ComponentModel;
using OrderedPropertyGrid;

namespace RALNOZA.QTMApplication
{
    [TypeConverter(typeof(PropertySorter))]
    public class TestPlanProperties : RootTestProperties
    {
        public TestPlanProperties()
            : base()
        { 
        
        }

        /// <summary>
        /// Copies each field RootTestProperties declares, plus the protected or public fields it
        /// inherits; private fields of its base classes are not copied. Copied references are
        /// shared, including EditQGroups and the OnTreeTypeChanged handlers.
        /// </summary>
        public TestPlanProperties(RootTestProperties source)
        {
            // Shallow copy of all fields
            var flags = System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.Public |
                            System.Reflection.BindingFlags.NonPublic;
            var srcFields = typeof(RootTestProperties).GetFields(flags);

            // If source is itself a test plan, its TestName already returns its own TestPlanName.
            TestPlanName = source.TestName;
            foreach (var field in srcFields)
            {
                field.SetValue(this, field.GetValue(source));
            }
        }

        [ReadOnly(true)]
        public bool Dirty { get; set; }

        [Category("Test Plan")]
        [PropertyOrder(120)]
        [ReadOnly(true)]
        [Description("")]
        public String TestPlanName { get; set; }
        public override string TestName
        {
            get
            {
                return this.TestPlanName;
            }
            // Assignments through TestName are discarded; the plan name changes only through
            // TestPlanName.
            set
            {
            }
        }

        // Database ID for this test plan
        [ReadOnly(true)]
        [Category("Test Plan")]
        [PropertyOrder(110)]
        [Browsable(false)]
        [Description("The Database ID for this test plan.")]
        public long TestPlanVersionID { get; set; }

        // Database ID for this test plan
        [ReadOnly(true)]
        [Category("Test Plan")]
        [PropertyOrder(110)]
        [Browsable(false)]
        [Description("The Database ID for this test plan.")]
        public long TestPlanMasterID { get; set; }

        // Id for this test plan
        [ReadOnly(true)]
        [Category("Test Plan")]
        [PropertyOrder(110)]
        [Description("The Display ID for this test plan.")]
        public long ID { get; set; }

        // Who created this test plan version
        [ReadOnly(true)]
        [Category("Test Plan")]
        [Description("The user who created the test plan.")]
        public String CreatedBy { get; set; }

        // Status of this test plan
        [ReadOnly(true)]
        [Category("Test Plan")]
        [Description("The status of the test plan.")]
        public String Status { get; set; }

        // Version of this test plan
        [ReadOnly(true)]
        [Category("Test Plan")]
        [Description("The version of the test plan.")]
        public UInt32 Version { get; set; }

        public void SetAsTestPlan()
        {
            // Sets the field directly, so OnTreeTypeChanged is not raised and the change can't be
            // cancelled.
            this.treeType = TreeTypes.TestPlan;
        }

        [Category("Settings")]
        [Description("The DLL version loaded must be equal or greater than the DLL version the test was created with.")]
        [ReadOnly(true)]
        public override bool EnforceTestDllVersions
        {
            // Test plans always enforce DLL versions; only the getter is overridden, and it
            // ignores any value assigned.
            get { return true; }
        }
    }
}
