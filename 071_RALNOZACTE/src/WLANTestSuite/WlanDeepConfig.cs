/*
 * Models named groups of string options: a WlanDeepConfig pairs one group name with a list of
 * WlanDeepConfigItem entries, and each item wraps one string key and its string value, both stored
 * in the serializable KeyValuePair struct declared below.
 */
using System;
using System.Collections.Generic;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public class WlanDeepConfig
    {
        public KeyValuePair<string, List<WlanDeepConfigItem>> deepConfigOptionsForOneClass;
        public WlanDeepConfig()
        {
        }

        public WlanDeepConfig(string key, List<WlanDeepConfigItem> options)
        {
            deepConfigOptionsForOneClass = new KeyValuePair<string, List<WlanDeepConfigItem>>(key, options);
        }
    }

    public class WlanDeepConfigItem
    {
        public KeyValuePair<string, string> item;

        public WlanDeepConfigItem()
        { }

        public WlanDeepConfigItem(string key, string val)
        {
            item = new KeyValuePair<string,string>(key,val);
        }
    }


    /// <summary>
    /// Inside this namespace the name KeyValuePair binds to this struct rather than the imported
    /// System.Collections.Generic type, and unlike that type its Key and Value can be reassigned
    /// after construction.
    /// </summary>
    [Serializable]
    public struct KeyValuePair<K, V>
    {
        K _key;
        V _val;

        public K Key { get { return _key; } set { _key = value; } }
        public V Value { get { return _val; } set { _val = value; } }

        public KeyValuePair(K key, V val)
        {
            _key = key;
            _val = val;
        }
    }
}
