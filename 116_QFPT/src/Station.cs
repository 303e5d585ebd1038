/*
 * Value-type data: a display string plus a list of component and option name pairs.
 */
using System.Collections.Generic;

public struct Station
{
    public string UIDisplay;
    public List<Config> config_list;

    public struct Config
    {
        public string component;
        public string option;
    }
}
