/*
 * Holds fixed values shared as text. The struct keeps a constraint string, an integer display hint
 * and a data type string together; these match the types of Constrains, DisplayHint and DataType
 * on HIVEUI_ParamDetails. The class has only const strings: field labels, plain data type words,
 * option and result words, and hivek type tokens.
 */
using System;

namespace ManagedQSPR
{
    /// <summary>
    /// As a struct this is copied on assignment, so editing a copy leaves the stored value
    /// unchanged. default(OriginalSUITEValue) has null strings and a display hint of 0.
    /// </summary>
    public struct OriginalSUITEValue
    {
        public string SUITEConstraint;
        public int SUITEDisplayHint;
        public string SUITEDataType;

        /// <summary>
        /// Stores each argument as given, without checks, so null strings stay null.
        /// </summary>
        public OriginalSUITEValue(string originalConstraint, int originalDisplayHint, string originalDataType)
        {
            SUITEConstraint = originalConstraint;
            SUITEDisplayHint = originalDisplayHint;
            SUITEDataType = originalDataType;
        }
    }

    /// <summary>
    /// Every member is const, and C# copies const values into the code that uses them. Code built
    /// against these must be rebuilt before a changed value takes effect.
    /// </summary>
    public class HIVEUI_Constants
    {
        public const string LABEL_TEST_NODE_NAME               = "Test Node Name";											
        public const string LABEL_TEST_NODEID                  = "Test Node ID";    									
        public const string LABEL_TEST_CLASS_NAME              = "Test Class Name";            
        public const string LABEL_TEST_CLASS_VERSION           = "Test Class Version";
        public const string LABEL_TARGET                       = "Target";                    
        /// <summary>
        /// The range -2 to +2 is only label text. Nothing here enforces it.
        /// </summary>
        public const string LABEL_RUNTIME_PRIOR                = "Runtime Priority (-2 to +2)";
        public const string LABEL_LOOP_COMPLETED               = "Loop Iterations Completed";
        public const string LABEL_LOOP_REQUESTED               = "Loop Iterations Requested";
        public const string LABEL_FAIL_LEVEL                   = "Fail Level";               
        public const string LABEL_BOOK_KEEPING                 = "Bookkeeping";

        /// <summary>
        /// These words are all lowercase. A default == comparison is case-sensitive, so "String"
        /// would not equal DATATYPE_STRING.
        /// </summary>
        public const string DATATYPE_STRING = "string";
        public const string DATATYPE_INT = "integer";
        public const string DATATYPE_DOUBLE = "double";
        public const string DATATYPE_BOOLEAN = "boolean";
        public const string NODE_MODULE = "Module";
        public const string NODE_MODULE_PATH = "Module Path";

        public const string STR_LINK    = "Linked to another document";
        public const string STR_NEVER   = "Never";                    
        public const string STR_ALWAYS  = "Always";                   
        public const string STR_PASS    = "Pass";                     
        public const string STR_FAIL    = "Fail";                     
        public const string STR_PASSFAIL= "Tristate (Pass/Fail)";     
        public const string STR_ERROR   = "Error";                    
		
		/// <summary>
		/// Each token is "hivek" plus the rest of the constant name, with its case kept, as in
		/// HIVEK_CString giving "hivekCString". Matching on these values is case-sensitive.
		/// </summary>
		public const string HIVEK_UNKNOWN       = "hivekUNKNOWN";     
		public const string HIVEK_NULL          = "hivekNULL";        
        public const string HIVEK_WORD          = "hivekWORD";        
        public const string HIVEK_INT           = "hivekINT";         
        public const string HIVEK_HEX           = "hivekHEX";         
        public const string HIVEK_OCT           = "hivekOCT";         
        public const string HIVEK_BOOL          = "hivekBOOL";        
        public const string HIVEK_DOUBLE        = "hivekDOUBLE";      
        public const string HIVEK_STRING        = "hivekSTRING";      
        public const string HIVEK_CString       = "hivekCString";     
        public const string HIVEK_BUFFER        = "hivekBUFFER";      
        public const string HIVEK_PRIVATE       = "hivekPRIVATE";     
        public const string HIVEK_SYSTEM        = "hivekSYSTEM";      
        public const string HIVEK_NAME          = "hivekNAME";        
        public const string HIVEK_MESSAGE       = "hivekMESSAGE";     
        public const string HIVEK_INTARRAY      = "hivekINTARRAY";    
        public const string HIVEK_DOUBLEARRAY   = "hivekDOUBLEARRAY"; 
        public const string HIVEK_HEXARRAY      = "hivekHEXARRAY";    
        public const string HIVEK_OCTARRAY      = "hivekOCTARRAY";    
        public const string HIVEK_BOOLARRAY     = "hivekBOOLARRAY";   
        public const string HIVEK_STRINGARRAY   = "hivekSTRINGARRAY"; 
        /// <summary>
        /// Each of these four adds "wCONSTRAINS" to the INT, DOUBLE, HEX or STRING token.
        /// </summary>
        public const string HIVEK_INTwCONSTRAINS     = "hivekINTwCONSTRAINS";     
        public const string HIVEK_DOUBLEwCONSTRAINS  = "hivekDOUBLEwCONSTRAINS";  
        public const string HIVEK_HEXwCONSTRAINS     = "hivekHEXwCONSTRAINS";     
        public const string HIVEK_STRINGwCONSTRAINS  = "hivekSTRINGwCONSTRAINS";  
        /// <summary>
        /// TYPEMAX is a string like the other tokens, not a number or count.
        /// </summary>
        public const string HIVEK_TYPEMAX       = "hivekTYPEMAX";     
    }
}
