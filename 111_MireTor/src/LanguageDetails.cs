/*
 * Supplies the user-interface text for a fixed set of integer keys in either English or Chinese.
 * The constructor fills two hash tables, one per language, with the same keys. It then points the
 * active table at the English one. Setting CurrentLanguage moves that pointer, and GetData looks
 * up every key in whichever table is active at the moment of the call. The tables are filled once
 * and never changed afterwards, so switching language is just swapping a reference.
 */
using System.Linq;
using System.Collections;

namespace MireTor
{
    public class LanguageDetails
    {
        // Target types
        public const int TARGET_RFCalVerify = 0;
        /// <summary>
        /// The target keys run from 0 to 11. All of the key groups below share one table per
        /// language, so each number must be distinct across every group; a repeat would make
        /// Hashtable.Add throw an ArgumentException while the constructor runs.
        /// </summary>
        public const int TARGET_RFStationCal = 1;
        public const int TARGET_LossEditorRF = 2;
        public const int TARGET_LossEditorBTWLAN = 3;
        public const int TARGET_RFRadiatedVerify = 4;
        public const int TARGET_BTWLAN = 5;
        public const int TARGET_BTWLANStationCal = 6;
        public const int TARGET_LossEditorRFRadiated = 7;
        public const int TARGET_StationCfg = 8;
        public const int TARGET_QSEQ = 9;
        public const int TARGET_MULTIPLEX = 10;
        public const int TARGET_GPS = 11;

        /// <summary>
        /// Keys 20 to 34 are labels for test categories and the loss-editor groups; they start
        /// above 11 so they never collide with the target keys.
        /// </summary>
        public const int TXT_CONDUCTION_TEST = 20;
        public const int TXT_CONNECTIVITY_TEST = 21;
        public const int TXT_RADIATED_TEST = 22;
        public const int TXT_CABLELOSS_EDITOR = 23;
        public const int TXT_OTHERS = 24;
        public const int TXT_RFCALVERIFY = 25;
        public const int TXT_RFSTATIONCAL = 26;
        public const int TXT_BTWLAN = 27;
        public const int TXT_BTWLAN_STATIONCAL = 28;
        public const int TXT_RFVERIFY_RADIATED = 29;
        public const int TXT_BTWLAN_RADIATED = 30;
        public const int TXT_STATION_CFG = 31;
        public const int TXT_LOSS_CONDUCTION = 32;
        public const int TXT_LOSS_CONNECTIVITY = 33;
        public const int TXT_LOSS_RADIATED = 34;

        /// <summary>
        /// Keys 100 to 130 hold menu, option and dialog text.
        /// </summary>
        public const int TXT_AUTORUN = 100;
        public const int TXT_SAVE = 101;
        public const int TXT_RF_CALVERIFY = 102;
        public const int TXT_RF_STATIONCAL = 103;
        public const int TXT_WCN = 104;
        public const int TXT_WCN_STATIONCAL = 105;
        public const int TXT_RFCAL_LOSSEDIT = 106;
        public const int TXT_WCN_LOSSEDIT = 107;

        public const int TXT_SETTING = 108;
        public const int TXT_HELP = 109;
        public const int TXT_LAN = 110;
        public const int TXT_AUTORUN_DETAIL = 111;
        public const int TXT_SAVEAS_DETAIL = 112;
        public const int TXT_BACKUP_DETAIL = 113;
        public const int TXT_SWITCH_OR_NOT = 114;
        public const int TXT_SWITCH_WARNING = 115;
        public const int TXT_TARGET = 116;
        public const int TXT_ABOUT = 117;
        public const int TXT_BEMULT = 118;// Multi Duts
        public const int TXT_QMSCTPANELS = 119;    // QMSCT Panels
        public const int TXT_LOAD_DEFAULT = 120;    // Auto populate default setting for new DUT

        /// <summary>
        /// These are button captions for the save, load, apply and cancel actions, plus the help
        /// viewer.
        /// </summary>
        public const int TXT_SAVE_AS = 121;
        public const int TXT_LOAD_FROM = 122;
        public const int TXT_APPLY = 123;
        public const int TXT_CANCEL = 124;
        public const int TXT_HELP_VIEW = 125;

        public const int TXT_WARNING = 126;
        /// <summary>
        /// The three save-failure keys are fragments of one message rather than whole sentences.
        /// The English table spreads the instruction across all three, while the Chinese table
        /// leaves the prefix empty and puts the instruction in the middle and suffix parts. Any
        /// code that joins them therefore has to handle an empty fragment.
        /// </summary>
        public const int TXT_SAVE_FAIL_PRE = 127;
        public const int TXT_SAVE_FAIL_MID = 128;
        public const int TXT_SAVE_FAIL_SUFFIX = 129;

        public const int TXT_FILE = 130;

        /// <summary>
        /// Keys 200 and 201 hold short error texts, one for an empty required value and one for a
        /// failed save.
        /// </summary>
        public const int TXT_ERROR_NULL = 200;
        public const int TXT_ERROR_SAVE_FAIL = 201;

        // For instruments
        public const int TXT_INSTRUMENT_NAME = 301;
        /// <summary>
        /// Keys 301 to 317 label instrument fields and instrument types in the configuration
        /// screens.
        /// </summary>
        public const int TXT_INSTRUMENT_REMOTE = 302;
        public const int TXT_INSTRUMENT_PAD = 303;
        public const int TXT_INSTRUMENT_SAD = 304;
        public const int TXT_INSTRUMENT_IP = 305;
        public const int TXT_INSTRUMENT_USB = 306;
        public const int TXT_INSTRUMENT_WAVEPATH_BT = 307;
        public const int TXT_INSTRUMENT_WAVEPATH_WLAN = 308;
        public const int TXT_INSTRUMENT_LITEPOINT_EXE_PATH = 309;

        public const int TXT_INSTRUMENT_SAME_REMOTE = 310;
        public const int TXT_INSTRUMENT_SAME_WAVEPATH = 311;

        public const int TXT_BLUETOOTH = 312;
        public const int TXT_WLAN = 313;
        public const int TXT_CALLPROCESSOR = 314;
        public const int TXT_POWERSUPPLY = 315;
        public const int TXT_SIGNALGENERATOR = 316;
        public const int TXT_POWERMETER = 317;

        /// <summary>
        /// ENGLISH has the underlying value 0, so a fresh instance reports ENGLISH through
        /// CurrentLanguage even though the constructor never assigns currentLang.
        /// </summary>
        public enum Language { ENGLISH, CHINESE };
        // The hash table which holds current language data
        Hashtable currentLangData;

        /// <summary>
        /// This field is only written by the CurrentLanguage setter. It stays at its default of
        /// ENGLISH until that setter runs, which matches the English table the constructor selects.
        /// </summary>
        Language currentLang;

        // The hash table which holds English Data
        Hashtable englishData = new Hashtable();
        // The hash table which holds Chinese Data
        Hashtable chineseData = new Hashtable();
        // CTOR; initializes the language dictionaries
        public LanguageDetails()
        {
            // Both tables are fully built before either one is selected, so the instance can
            // switch language later without any further loading.
            AddToEnglishData();
            AddToChineseData();
            // The constructor sets the active table directly instead of going through the
            // CurrentLanguage setter. This is consistent only because currentLang already defaults
            // to ENGLISH.
            currentLangData = englishData;
        }

        // Adds language data strings to English Data dictionary
        private void AddToEnglishData()
        {

            // The entries are not added in numeric key order. Order does not matter because a
            // Hashtable is looked up by key, and the int keys are boxed when added.
            englishData.Add(TARGET_RFCalVerify, "RF - Equip Config");
            englishData.Add(TARGET_RFStationCal, "RF - Station Calibration Equip Config");
            englishData.Add(TARGET_BTWLAN, "BT & WLAN - Equip Config");
            englishData.Add(TARGET_BTWLANStationCal, "BT & WLAN - Station Calibration Equip Config");
            englishData.Add(TARGET_RFRadiatedVerify, "RF Radiated Verify");
            englishData.Add(TARGET_LossEditorRF, "RF - Path Loss Editor");
            englishData.Add(TARGET_LossEditorBTWLAN, "BT & WLAN - Path Loss Editor");
            englishData.Add(TARGET_LossEditorRFRadiated, "Path Loss Editor ( RF Radiated)");
            englishData.Add(TARGET_StationCfg, "Station Configuration");
            englishData.Add(TARGET_QSEQ, "QSeq Configuration");
            englishData.Add(TARGET_MULTIPLEX, "Multi-DUT Configuration");
            englishData.Add(TARGET_GPS, "GPS - Equip Config");
            englishData.Add(TXT_SAVE, "SAVE");
            englishData.Add(TXT_AUTORUN, "AutoRun");
            englishData.Add(TXT_SETTING, "Settings");
            englishData.Add(TXT_FILE,"File");
            englishData.Add(TXT_HELP, "Help");
            // TXT_LAN holds the name of the other language, not the current one. A toggle bound to
            // it therefore shows the language it would switch to: the English table shows the
            // Chinese name and the Chinese table shows "English".
            englishData.Add(TXT_LAN, "中文");
            englishData.Add(TXT_AUTORUN_DETAIL, "Auto start QSPR/QMSCT after save");
            englishData.Add(TXT_SAVEAS_DETAIL, "Save confile file as function");
            englishData.Add(TXT_BACKUP_DETAIL, "Backup confile file before edit");
            englishData.Add(TXT_SWITCH_OR_NOT, "Do you want to save the edited values ? ");
            englishData.Add(TXT_SWITCH_WARNING, "Warning");
            englishData.Add(TXT_TARGET, "Target");
            englishData.Add(TXT_ABOUT, "About MireTor");
            englishData.Add(TXT_BEMULT, "Multi-DUT");
            englishData.Add(TXT_QMSCTPANELS, "QMSCT Panels ");
            englishData.Add(TXT_LOAD_DEFAULT, "Auto populate default setting for new DUT");
            englishData.Add(TXT_SAVE_AS, "Save as");
            englishData.Add(TXT_LOAD_FROM, "Load from");
            englishData.Add(TXT_APPLY, "Apply");
            englishData.Add(TXT_CANCEL, "Cancel");
            englishData.Add(TXT_HELP_VIEW, "View Help");
            englishData.Add(TXT_WARNING, "Warning");
            englishData.Add(TXT_SAVE_FAIL_PRE, "Please enter values for items ");
            englishData.Add(TXT_SAVE_FAIL_MID, "highlighted with");
            englishData.Add(TXT_SAVE_FAIL_SUFFIX, "and try to re-save.");
            englishData.Add(TXT_ERROR_NULL, "Not null");
            englishData.Add(TXT_ERROR_SAVE_FAIL, "Failed to save! ");

            // For config 
            englishData.Add(TXT_INSTRUMENT_NAME, "name"); // not translated
            englishData.Add(TXT_INSTRUMENT_REMOTE, "remote");// not translated
            englishData.Add(TXT_INSTRUMENT_PAD, "pad");// not translated
            englishData.Add(TXT_INSTRUMENT_SAD, "sad"); // not translated
            englishData.Add(TXT_INSTRUMENT_IP, "ip");// not translated
            englishData.Add(TXT_INSTRUMENT_USB, "usb");// not translated
            englishData.Add(TXT_INSTRUMENT_WAVEPATH_BT, "BT wavefile path");
            englishData.Add(TXT_INSTRUMENT_WAVEPATH_WLAN, "WLAN wavefile path");
            englishData.Add(TXT_INSTRUMENT_LITEPOINT_EXE_PATH, "StartLitePointConnectivityServer.exe path");
            englishData.Add(TXT_INSTRUMENT_SAME_REMOTE, "Same Remote Ctrol");
            englishData.Add(TXT_INSTRUMENT_SAME_WAVEPATH, "Same Wave Path");
            englishData.Add(TXT_BLUETOOTH, "BlueTooth");
            englishData.Add(TXT_WLAN, "WLAN");
            englishData.Add(TXT_CALLPROCESSOR, "Call Processor");
            englishData.Add(TXT_POWERSUPPLY, "Power Supply");
            englishData.Add(TXT_SIGNALGENERATOR, "Signal Generator");
            englishData.Add(TXT_POWERMETER, "Power Meter");
            englishData.Add(TXT_CONDUCTION_TEST, "Conduction test");
            englishData.Add(TXT_CONNECTIVITY_TEST, "Connectivity test");
            englishData.Add(TXT_RADIATED_TEST, "Radiated test");
            englishData.Add(TXT_CABLELOSS_EDITOR, "Cableloss editor");
            englishData.Add(TXT_OTHERS, "Others");
            englishData.Add(TXT_RFCALVERIFY, "RF Cal_Verify");
            englishData.Add(TXT_RFSTATIONCAL, "RF StationCal");
            englishData.Add(TXT_BTWLAN, "BT_WLAN");
            englishData.Add(TXT_BTWLAN_STATIONCAL, "BT_WLAN StationCal");
            englishData.Add(TXT_RFVERIFY_RADIATED, "RF Verify");
            englishData.Add(TXT_BTWLAN_RADIATED, "BT_WLAN Verify");
            englishData.Add(TXT_STATION_CFG, "Station config");
            englishData.Add(TXT_LOSS_CONDUCTION, "Conduction");
            englishData.Add(TXT_LOSS_CONNECTIVITY, "Connectivity");
            englishData.Add(TXT_LOSS_RADIATED, "Radiated");
        }

        // Adds language data strings to Chinese Data dictionary
        private void AddToChineseData()
        {
            // This table has to contain every key that the English table holds. If a key is
            // missing here, GetData works in English but fails as soon as Chinese is selected.
            chineseData.Add(TARGET_RFCalVerify, "射频 - 测试仪设置");
            chineseData.Add(TARGET_RFStationCal, "射频 - 站位校准仪器设置");
            chineseData.Add(TARGET_BTWLAN, "蓝牙无线 - 测试仪设置");
            chineseData.Add(TARGET_BTWLANStationCal, "蓝牙无线 - 站位校准仪器设置");
            chineseData.Add(TARGET_RFRadiatedVerify, "射频 - 天线测试");
            chineseData.Add(TARGET_LossEditorRF, "射频 - 线损编辑");
            chineseData.Add(TARGET_LossEditorBTWLAN, "蓝牙无线 - 线损编辑");
            chineseData.Add(TARGET_LossEditorRFRadiated, "天线测试 - 线损编辑");
            chineseData.Add(TARGET_StationCfg, "站位配置");
            chineseData.Add(TARGET_QSEQ, "QSeq 配置");
            chineseData.Add(TARGET_MULTIPLEX, "多路测试配置");
            chineseData.Add(TARGET_GPS, "GPS - 测试仪配置");
            chineseData.Add(TXT_SAVE, "保存");
            chineseData.Add(TXT_AUTORUN, "立刻运行");
            chineseData.Add(TXT_SETTING, "设置");
            chineseData.Add(TXT_FILE, "文件");
            chineseData.Add(TXT_HELP, "帮助");
            chineseData.Add(TXT_LAN, "English");
            chineseData.Add(TXT_AUTORUN_DETAIL, "保存后立刻运行QSPR/QMSCT");
            chineseData.Add(TXT_SAVEAS_DETAIL, "配置文件另存为");
            chineseData.Add(TXT_BACKUP_DETAIL, "备份原始文件");
            chineseData.Add(TXT_SWITCH_OR_NOT, "是否保存编辑结果 ?");
            chineseData.Add(TXT_SWITCH_WARNING, "提示");
            chineseData.Add(TXT_TARGET, "目标");
            chineseData.Add(TXT_ABOUT, "关于MireTor");
            chineseData.Add(TXT_BEMULT, "多路测试");
            chineseData.Add(TXT_QMSCTPANELS, "QMSCT面板数");
            chineseData.Add(TXT_LOAD_DEFAULT, "为新增DUT填充默认数据");
            chineseData.Add(TXT_SAVE_AS, "另存为");
            chineseData.Add(TXT_LOAD_FROM, "载入");
            chineseData.Add(TXT_APPLY, "应用");
            chineseData.Add(TXT_CANCEL, "取消");
            chineseData.Add(TXT_HELP_VIEW, "查看帮助");
            chineseData.Add(TXT_WARNING, "提示");
            // The prefix is deliberately empty here; in this language the instruction is carried
            // entirely by the middle and suffix fragments.
            chineseData.Add(TXT_SAVE_FAIL_PRE, "");
            chineseData.Add(TXT_SAVE_FAIL_MID, "请对高亮部分");
            chineseData.Add(TXT_SAVE_FAIL_SUFFIX, "重新输入并保存.");
            chineseData.Add(TXT_ERROR_NULL, "不能为空");
            chineseData.Add(TXT_ERROR_SAVE_FAIL, "保存失败!");

            // For config 
            chineseData.Add(TXT_INSTRUMENT_NAME, "名称");
            chineseData.Add(TXT_INSTRUMENT_REMOTE, "程控类型");
            chineseData.Add(TXT_INSTRUMENT_PAD, "主地址");
            chineseData.Add(TXT_INSTRUMENT_SAD, "辅地址");
            chineseData.Add(TXT_INSTRUMENT_IP, "IP地址");
            chineseData.Add(TXT_INSTRUMENT_USB, "USB地址");
            chineseData.Add(TXT_INSTRUMENT_WAVEPATH_BT, "蓝牙波形文件路径");
            chineseData.Add(TXT_INSTRUMENT_WAVEPATH_WLAN, "无线波形文件路径");
            chineseData.Add(TXT_INSTRUMENT_LITEPOINT_EXE_PATH, "StartLitePointConnectivityServer.exe 路径");
            chineseData.Add(TXT_INSTRUMENT_SAME_REMOTE, "相同的程控设置");
            chineseData.Add(TXT_INSTRUMENT_SAME_WAVEPATH, "相同的波形路径");
            chineseData.Add(TXT_BLUETOOTH, "蓝牙");
            chineseData.Add(TXT_WLAN, "无线");
            chineseData.Add(TXT_CALLPROCESSOR, "综测仪");
            chineseData.Add(TXT_POWERSUPPLY, "电源");
            chineseData.Add(TXT_SIGNALGENERATOR, "信号发生器");
            chineseData.Add(TXT_POWERMETER, "功率计");
            chineseData.Add(TXT_CONDUCTION_TEST, "传导测试");
            chineseData.Add(TXT_CONNECTIVITY_TEST, "连接测试");
            chineseData.Add(TXT_RADIATED_TEST, "天线测试");
            chineseData.Add(TXT_CABLELOSS_EDITOR, "手动线损补偿");
            chineseData.Add(TXT_OTHERS, "其他");
            chineseData.Add(TXT_RFCALVERIFY, "射频校准测试");
            // The automatic loss-compensation label is the same for RF station calibration and
            // BT/WLAN station calibration. Repeated values are fine; only the keys have to be
            // unique.
            chineseData.Add(TXT_RFSTATIONCAL, "自动线损补偿");
            chineseData.Add(TXT_BTWLAN, "蓝牙无线");
            chineseData.Add(TXT_BTWLAN_STATIONCAL, "自动线损补偿");
            chineseData.Add(TXT_RFVERIFY_RADIATED, "射频天线");
            chineseData.Add(TXT_BTWLAN_RADIATED, "蓝牙无线天线");
            chineseData.Add(TXT_STATION_CFG, "站位配置");
            chineseData.Add(TXT_LOSS_CONDUCTION, "传导");
            chineseData.Add(TXT_LOSS_CONNECTIVITY, "连接");
            chineseData.Add(TXT_LOSS_RADIATED, "天线");
        }

        /// <summary>
        /// Reading this property returns the stored enum value. Writing it also swaps the active
        /// table, so the very next GetData call returns text in the new language.
        /// </summary>
        public Language CurrentLanguage
        {
            get { return currentLang; }
            set
            {
                currentLang = value;
                // Only ENGLISH selects the English table. Every other value, including an integer
                // cast to Language that names no member, falls through to the Chinese table.
                if (currentLang == Language.ENGLISH)
                    currentLangData = englishData;
                else
                    currentLangData = chineseData;
            }
        }

        /// <summary>
        /// Returns the display string for a key in the active language. For example,
        /// GetData(TXT_SAVE) returns "SAVE" at first and "保存" after CurrentLanguage is set to
        /// CHINESE.
        /// </summary>
        public string GetData(int key)
        {
            // The Hashtable indexer returns null for a key that is absent, and calling ToString on
            // that null throws a NullReferenceException. For example, GetData(12) throws because
            // no constant uses 12. Lookup itself works because boxed ints compare by value, so the
            // key passed here matches the constant used in Add.
            return currentLangData[key].ToString();
        }

    }
}
