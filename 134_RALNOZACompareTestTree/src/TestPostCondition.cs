/*
 * Defines a test postcondition whose validity is exactly that of BaseCondition, with no extra rule
 * of its own.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// Condition class for test postconditions
    /// </summary>
    [Serializable]
    public class TestPostCondition :  BaseCondition
    {

        public TestPostCondition()
        {
        }


        public override bool IsValid
        {
            get
            {
                return base.IsValid;
            }
        }

    }//end TestPostCondition
}
