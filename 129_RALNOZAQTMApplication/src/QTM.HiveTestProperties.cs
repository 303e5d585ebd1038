using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Data.OleDb;

using RALNOZA.QTMInterface;
using RALNOZA.QTMApplication.TestConditions;

namespace RALNOZA.QTMApplication
{
    [Serializable]
    public class HiveTestProperties : TestProperties
    {
        public HiveTestProperties() : base() { }

        /// <summary>
        /// Parameters are built from ParamColl. dllName keeps its "" initial value.
        /// </summary>
        public HiveTestProperties(Object ParamColl) 
        {
            this.parameters = new ParameterCollection(ParamColl);
        }


        [ReadOnly(true)]
        [Description("DLL name to which test belongs.")]
        [Category("Settings")]
        [DefaultValue("")]
        public string DLLName
        {
			get
			{
				return dllName;
			}
			set
			{
				dllName=value;
			}
		}
        
        string dllName="";

        /// <summary>
        /// dllName is copied here. Copy fills in the fields of the base class.
        /// </summary>
        public override TestProperties Clone()
        {
            HiveTestProperties properties = new HiveTestProperties();
            properties.dllName = this.dllName;
            Copy(properties);
            return properties;
        }




		private UInt32 nodeProp;
		/// <summary>
		/// Bit flags packed into one UInt32. For example, 0x000003 means STOP_ON_PASS and
		/// STOP_ON_FAIL, and 0x0C0000 means MUST_RUN and MUST_RUN_TREE.
		/// </summary>
		private enum eProcessProperties
		{
			STOP_ON_PASS  = 0x000001,
			STOP_ON_FAIL  = 0x000002,
			BRANCH_ON_PASS= 0x000004,	// Branch stuff as all one byte, always ORd with STOP.
			BRANCH_ON_FAIL= 0x000008,
			STOP_MASK     = (STOP_ON_PASS | STOP_ON_FAIL | BRANCH_ON_PASS | BRANCH_ON_FAIL),
			LOOP_ON       = 0x000010,
			LOOP_BY_COUNT = 0x000020,	// Loop stuff when set combine with COUNT or PARAM
			LOOP_BY_PARAM = 0x000040,
			LOOP_MASK     = (LOOP_ON | LOOP_BY_COUNT | LOOP_BY_PARAM),
			DEBUG_FLAG    = 0x000080,	// This and all above flags are generally visible
			DEBUG_MASK    = (STOP_MASK | LOOP_MASK | DEBUG_FLAG),
			EMBEDDED      = 0x000100,	// All ATTRIBUTES AND FLAGS are "invisible," i.e., not available
			EXEMPT        = 0x000200,	// For use during Setup Edits and GUI behavior.
			OK_TO_LOOP    = 0x000400,
			ANONYMOUS     = 0x000800,
			SINGLETON     = 0x001000,
			PROXY         = 0x002000,
			IMMORTAL      = 0x004000,
			SERIAL        = 0x008000, // Applies to scan tests primarily (should be only), but maybe not
			SERIAL_GLOBAL = 0x010000,
			NOT_LOGGED    = 0x020000,
			MUST_RUN	   = 0x040000,
			MUST_RUN_TREE = 0x080000,
			SKIP_CHECKSUM = 0x100000,
			BOOKKEEPING   = 0x200000,
			SKIP          = 0x800000,
			ATTRIBUTE_MASK= 0xFFFF00,    // Applies to Tester GUI to expose attributes

            ATTRIBUTE_USER_MASK = 0xBD0000,

            LOOP_FLAG       = 0x01000000,
            SKIP_FLAG       = 0x02000000,
            WARNING_FLAG    = 0x04000000,

			FLAGS_MASK    = 0x0F000000,  // These are "private" and though they are OR'ed into the actual process properties, they only reflect current actual status.
			LINK          = 0x10000000,
			LOCK          = 0x20000000
		}


		// This one is really only used by the Process GUI
		public UInt32 HIVENodeProperties
		{
			// Reads always give 0. The stored bits only drive the settings applied by the setter.
			get
			{
				return 0;
			}
			set
			{
				nodeProp = value;

				// STOP_ON_FAIL clears the post condition. STOP_ON_PASS is checked afterwards, so
				// with both bits set (0x3), a fresh post condition replaces the cleared one.
				if ((nodeProp & (UInt32)eProcessProperties.STOP_ON_FAIL) != 0)
				{
					// Set Stop on Fail
					this.StopOnError = StopOnErrorTypes.CompleteStop;

                    // remove postconditions, as they conflict/muddle with Stop on Error (both determine when to stop)
                    this.PostCondition = null;
				}
				if ((nodeProp & (UInt32)eProcessProperties.STOP_ON_PASS) != 0)
				{
                    // Builds a single enabled condition C1 on TestResult.Fail, whose action is
                    // CompleteStop.
                    this.PostCondition = new ConditionMgr();

                    BaseCondition condition = new BaseCondition();
                    condition.Name = "C1";
                    condition.Result = RALNOZA.QTMInterface.TestResult.Failed;
                    condition.TestConditionType = ConditionType.TestResult;
                    this.PostCondition.AddCondition(condition);
                    this.PostCondition.Action = PostConditionActions.CompleteStop;
                    this.PostCondition.Expression = "C1";
                    this.PostCondition.Enabled = true;
				}

                if ((nodeProp & (UInt32)eProcessProperties.MUST_RUN_TREE) != 0)
                {
                    this.TreeMustRun = true;
                }

                // MUST_RUN sets TreeMustRun just as MUST_RUN_TREE does. Cleared bits never reset
                // TreeMustRun, BookKeeping or StopOnError, so this setter only ever turns settings
                // on.
                if ((nodeProp & (UInt32)eProcessProperties.MUST_RUN) != 0)
                {
                    this.TreeMustRun = true;
                }

                if ((nodeProp & (UInt32)eProcessProperties.BOOKKEEPING) != 0)
                {
                    this.BookKeeping = true;
                }
			}


        }
    };
}
