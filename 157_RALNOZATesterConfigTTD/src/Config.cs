using System;


namespace RALNOZA.TesterConfigTTD
{
        /// <summary>
        /// One configuration item of a named set. It holds the value plus its description,
        /// validation pattern, dropdown choices and display flags, and XmlSerializer writes every
        /// public property shown.
        /// </summary>
        [Serializable()]
        public class Config
        {
            private bool editableAtGoNoGo = false;

            private bool displayAtGoNoGo = false;

            private bool partOfUnitID = false;

            private String errorMsg;

            public Config() { }

            /// <summary>
            /// Pattern that Value is to be checked against. It defaults to an empty string, not
            /// null.
            /// </summary>
            public string RegEx
            {
                set
                {
                    regEX = value;
                }

                get
                {
                    return regEX;
                }
            }

            /// <summary>
            /// Unlike the other string fields, this one starts null, so an item never given a
            /// message has no ErrorMsg after saving.
            /// </summary>
            public string ErrorMsg
            {
                set
                {
                    errorMsg = value;
                }

                get
                {
                    return errorMsg;
                }
            }

            /// <summary>
            /// Name of the configuration item.
            /// </summary>
            private string name = "";          
            public string Name
            {
                set
                {
                    name = value;
                }
                get
                {
                    return name;
                }
            }

            /// <summary>
            /// Value is kept as text whatever it stands for, and starts empty rather than null.
            /// </summary>
            private string val = "";
            public string Value
            { set { val = value; } get { return val; } }

            private string description = "";
            public string Description
            {
                set
                {
                    description = value;
                }
                get
                {
                    return description;
                }
            }
            /// <summary>
            /// Per-item link path, separate from the set-level LinkFile. No file-presence check is
            /// made here.
            /// </summary>
            private string linkFile = "";
            public string LinkFile
            {
                set
                {
                    linkFile = value;
                }
                get
                {
                    return linkFile;
                }
            }

            /// <summary>
            /// Both GO/NoGo flags default to false, so a new item is neither shown nor editable
            /// there unless set.
            /// </summary>
            public bool EditableAtGoNoGo
            {
                set
                {
                    editableAtGoNoGo = value;
                }

                get
                {
                    return editableAtGoNoGo;
                }
            }

            /**
             * Determines if this config should be included in the test results.
             */
            private bool includeInTestResults = true;

            /**
             * Determines if this config should be included in the test results.
             */
            public bool IncludeInTestResults
            {
                set
                {
                    includeInTestResults = value;
                }
                get
                {
                    return includeInTestResults;
                }
            }

            /**
             * Determines whether this config is to be displayed at GO/NoGo.
             */
            public bool DisplayAtGoNoGo
            {
                set
                {
                    displayAtGoNoGo = value;
                }
                get
                {
                    return displayAtGoNoGo;
                }
            }

            /**
             * indicates whether this config item is part of the unit Id.
             */
            public bool PartOfUnitID
            {
                set
                {
                    partOfUnitID = value;
                }
                get
                {
                    return partOfUnitID;
                }
            }

            /**
             * indicates whether this config is to remember the last value the user entered. 
             */
            private bool rememberLastValue = true;

            /**
             * indicates whether this config is to remember the last value the user entered. 
             */
            public bool RememberLastValue
            {
                set
                {
                    rememberLastValue = value;
                }
                get
                {
                    return rememberLastValue;
                }
            }


            /// <summary>
            /// Defaults to true.
            /// </summary>
            private bool overwriteWhenLinked = true;

               /**
             * indicates whether the previous value of this config should be overwritten when this config is used in linking.
             */
            public bool OverwriteWhenLinked
            {
                set
                {
                    overwriteWhenLinked = value;
                }
                get
                {
                    return overwriteWhenLinked;
                }
            }

            private string regEX = "";

            /// <summary>
            /// Auto-property with no initializer, so it stays null unless set. The format of the
            /// text is not defined here.
            /// </summary>
            public String DropdownOptions { set; get; }
        }
    
}
