/*
 * Nested value-type data: a component with options, each option holding a list of name and path
 * pairs.
 */
using System.Collections.Generic;

public struct ELBERIAComponent
{
    public string file;
    public string componentName;
    /// <summary>
    /// Copying this struct copies only the list reference, so the copies share one options list.
    /// </summary>
    public List<Option> option_list;

    public struct Option
    {
        public string optionName;
        public List<FileAttr> fileAttr_list;

        public struct FileAttr
        {
            public string name;
            public string path;
        }
    }
}
