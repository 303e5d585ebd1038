/*
 * Defines a scenario precondition whose validity depends on its condition type and, for types tied
 * to a test, on a test index.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// Condition class for test scenario preconditions
    /// </summary>
    [Serializable]
    public class ScenarioCondition :  BaseCondition
    {

        private string testIndex   = "";


        public ScenarioCondition()
        {
            
        }

        public string TestIndex
        {
            get{ return testIndex; }
            set{ testIndex = value; }
        }

        /// <summary>
        /// The condition is valid only when the base condition is valid, and then it depends on the
        /// type: TestParameters and TestResult also need a TestIndex other than the empty string,
        /// GlobalVariables needs nothing more, and every other type is invalid. For example,
        /// TestResult with TestIndex "" breaks out of the switch and returns false.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if( base.IsValid )
                {
                    switch( TestConditionType )
                    {
                        case ConditionType.TestParameters:
                        case ConditionType.TestResult:

                            if( testIndex != "" )
                            {

                                return true;

                            }
                            break;
                        case ConditionType.GlobalVariables:
                            return true;
                    }

                    return false;
                }
                else
                {
                    return false;
                }

            }
        } 
    }//end ScenarioCondition
}
