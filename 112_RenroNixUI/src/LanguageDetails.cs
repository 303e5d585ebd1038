/*
 * Maps integer text IDs to English or Chinese display strings. The constructor fills one Hashtable
 * per language and makes English the active table. Setting CurrentLanguage swaps the active table,
 * and GetData looks an ID up in whichever table is active. Callers pass one of the TXT_ constants,
 * so each constant needs an entry in both tables.
 */
using System;
using System.Collections;

namespace RenroNix.UI
{
    public class LanguageDetails
    {
        /// <summary>
        /// ENGLISH is the first member, so it is the default value of an unset currentLang field,
        /// which matches the English table chosen in the constructor.
        /// </summary>
        public enum Language
        {
            ENGLISH,
            CHINESE
        }

        /// <summary>
        /// Text IDs run consecutively from 1 to 30. A new text needs a new unused number here plus
        /// an Add call in both AddToEnglishData and AddToChineseData, or GetData fails for that ID
        /// in the language that lacks it.
        /// </summary>
        public const int TXT_START = 1;
        public const int TXT_QUIT = 2;
        public const int TXT_PASSED_COUNT = 3;
        public const int TXT_FAILED_COUNT = 4;
        public const int TXT_YIELD = 5;
        public const int TXT_START_NEXT_TEST_IMMEDIATELY = 6;
        public const int TXT_TEST_TIME = 7;
        public const int TXT_TEST_NODE = 8;
        public const int TXT_AVG_TEST_TIME = 9;

        public const int TXT_TESTER_ID = 10;
        
        public const int TXT_PC_NAME = 11;
        public const int TXT_IP_ADDRESS = 12;
        public const int TXT_TREE_ID = 13;
        public const int TXT_SN = 14;
        public const int TXT_MCN = 15;
        public const int TXT_ERROR_CODE = 16;
        public const int TXT_ERROR_STRING = 17;
        public const int TXT_OPERATOR_ID = 18;
        public const int TXT_SFIS = 19;

        public const int TXT_RETEST = 20;
        public const int TXT_EDIT_CONFIG = 21;
        public const int TXT_MINIMIZE = 22;

        public const int TXT_MAKESAMPLE = 23;
        public const int TXT_TESTSTATION = 24;

        public const int TXT_FORM_NAME = 25;

        public const int TXT_STATUS_STANDBY = 26;
        public const int TXT_STATUS_RUNNING = 27;
        public const int TXT_STATUS_PASS = 28;
        public const int TXT_STATUS_FAIL = 29;

        public const int TXT_TOTAL_TEST_TIME = 30;
        
        /// <summary>
        /// Points at either englishData or chineseData rather than holding a copy, so switching
        /// language only swaps a reference.
        /// </summary>
        private Hashtable currentLangData;
        private Hashtable englishData = new Hashtable();
        private Hashtable chineseData = new Hashtable();

        private Language currentLang;
        /// <summary>
        /// Both tables are filled once here, and Hashtable.Add throws on a repeated key, so two
        /// constants sharing a number would make construction fail.
        /// </summary>
        public LanguageDetails()
        {
            AddToEnglishData();
            AddToChineseData();

            // Set explicitly because no language assignment runs during construction; without it
            // GetData would dereference a null table.
            currentLangData = englishData;
        }

        /// <summary>
        /// The int keys are boxed, and Hashtable compares them by value, so a later lookup with the
        /// same constant finds the entry.
        /// </summary>
        private void AddToEnglishData()
        {
            englishData.Add(TXT_START, "START");
            englishData.Add(TXT_QUIT, "QUIT");
            englishData.Add(TXT_PASSED_COUNT, "PASSED");
            englishData.Add(TXT_FAILED_COUNT, "FAILED");
            englishData.Add(TXT_YIELD, "YIELD");
            englishData.Add(TXT_START_NEXT_TEST_IMMEDIATELY, "Start Next Test Immediately");
            englishData.Add(TXT_TEST_TIME, "Test Time");
            englishData.Add(TXT_TEST_NODE, "Test Node");
            englishData.Add(TXT_AVG_TEST_TIME, "Average Test Time");

            englishData.Add(TXT_TESTER_ID, "Tester ID");
            
            englishData.Add(TXT_PC_NAME, "PC");
            englishData.Add(TXT_IP_ADDRESS, "IP Address");
            englishData.Add(TXT_TREE_ID, "Tree ID");
            englishData.Add(TXT_SN, "SN");
            englishData.Add(TXT_MCN, "MCN");
            englishData.Add(TXT_ERROR_CODE, "Error Code");
            englishData.Add(TXT_ERROR_STRING, "Error String");
            englishData.Add(TXT_OPERATOR_ID, "Operator ID");
            englishData.Add(TXT_SFIS, "SFIS");

            englishData.Add(TXT_RETEST, "Retest");
            englishData.Add(TXT_EDIT_CONFIG, "Edit loss");
            englishData.Add(TXT_MINIMIZE, "Minimize QSPR");

            englishData.Add(TXT_MAKESAMPLE, "Make GoldUnit");
            englishData.Add(TXT_TESTSTATION, "Station Cal");

            englishData.Add(TXT_FORM_NAME, "ELBERIA_MFG-GoldUnitStationCal");

            englishData.Add(TXT_STATUS_STANDBY, "Standby");
            englishData.Add(TXT_STATUS_RUNNING, "Running");
            englishData.Add(TXT_STATUS_PASS, "Passed");
            englishData.Add(TXT_STATUS_FAIL, "Failed");

            englishData.Add(TXT_TOTAL_TEST_TIME, "Total Test Time");

        }
        /// <summary>
        /// Mirrors AddToEnglishData key for key, so switching language changes the text but never
        /// the set of available IDs.
        /// </summary>
        private void AddToChineseData()
        {
            chineseData.Add(TXT_START, "开始");
            chineseData.Add(TXT_QUIT, "退出");
            chineseData.Add(TXT_PASSED_COUNT, "通过计数");
            chineseData.Add(TXT_FAILED_COUNT, "失败计数");
            chineseData.Add(TXT_YIELD, "通过率");
            chineseData.Add(TXT_START_NEXT_TEST_IMMEDIATELY, "立刻开始下一待测件");
            chineseData.Add(TXT_TEST_TIME, "测试时间");
            chineseData.Add(TXT_TEST_NODE, "测试节点");
            chineseData.Add(TXT_AVG_TEST_TIME, "平均测试时间");

            chineseData.Add(TXT_TESTER_ID, "测试仪ID");

            chineseData.Add(TXT_PC_NAME, "PC机名称");
            chineseData.Add(TXT_IP_ADDRESS, "PC机IP地址");
            chineseData.Add(TXT_TREE_ID, "测试脚本ID");
            chineseData.Add(TXT_SN, "SN串号");
            chineseData.Add(TXT_MCN, "MCN");
            chineseData.Add(TXT_ERROR_CODE, "错误码");
            chineseData.Add(TXT_ERROR_STRING, "错误码说明");
            chineseData.Add(TXT_OPERATOR_ID, "操作工 ID");
            chineseData.Add(TXT_SFIS, "开启SFIS");

            chineseData.Add(TXT_RETEST, "重新测试");
            chineseData.Add(TXT_EDIT_CONFIG, "预设线损");
            chineseData.Add(TXT_MINIMIZE, "最小化 QSPR");

            chineseData.Add(TXT_MAKESAMPLE, "制作金板");
            chineseData.Add(TXT_TESTSTATION, "测量线损");

            chineseData.Add(TXT_FORM_NAME, "ELBERIA_MFG-金机/线损校准工具");

            chineseData.Add(TXT_STATUS_STANDBY, "等待开始");
            chineseData.Add(TXT_STATUS_RUNNING, "运行中");
            chineseData.Add(TXT_STATUS_PASS, "成功");
            chineseData.Add(TXT_STATUS_FAIL, "失败");

            chineseData.Add(TXT_TOTAL_TEST_TIME, "总测试时间");


        }

        public Language CurrentLanguage
        {
            set {
                currentLang = value; 
                // Every value other than ENGLISH selects the Chinese table, including an
                // out-of-range value cast to Language.
                if (currentLang == Language.ENGLISH) 
                    currentLangData = englishData;
                else
                    currentLangData = chineseData;
            }
            get { return currentLang; }
        }


        /// <summary>
        /// Reads from whichever table CurrentLanguage last selected, or English if it was never
        /// set.
        /// </summary>
        public string GetData(int key)
        {
            // An ID with no entry makes the indexer return null, so ToString throws
            // NullReferenceException instead of returning an empty string. For example,
            // GetData(TXT_YIELD) after switching to CHINESE returns the Chinese entry stored under
            // key 5.
            return currentLangData[key].ToString();
        }
    }

}
