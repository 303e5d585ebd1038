/*
 * Holds one named, typed member of an NV item, tracks whether its text value has changed, and
 * checks candidate values against its type name and size. Setting ValueString to a different value
 * sets IsModified, which raises PropertyChanged only when the flag actually flips. ValidateValue
 * does not read the stored value: callers pass the already-split values and get back the error
 * text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public class NVItemMemberBarebones : INotifyPropertyChanged
    {
        public bool ValueValidationDisabled { get; set; } = false;

        public virtual string Name { get; set; }

        public virtual string TypeName { get; set; }

        private string _valueString = null;
        public virtual string ValueString
        {
            get
            {
                return _valueString;
            }
            set
            {
                // Assigning the same text again leaves IsModified untouched, so rebinding an
                // unchanged value does not mark the member as modified.
                if (_valueString != value)
                {
                    _valueString = value;
                    // This only ever sets the flag; clearing it takes an explicit assignment of
                    // false to IsModified.
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// For numeric types this is the expected count of values; for "string" it is the buffer
        /// length including the terminator.
        /// </summary>
        public int SizeOf{ get; set; }

        public virtual string ErrorMessage { get; set; }

        bool _isModified = false;
        public virtual bool IsModified
        {
            get
            {
                return _isModified;
            }
            set
            {
                if (_isModified != value)
                {
                    _isModified = value;
                    OnPropertyChanged("IsModified");
                }
            }
        }

        /// <summary>
        /// Returns null when validation is switched off or no type is set, an empty string when
        /// every check passes, and otherwise one message per line. All count and parse failures are
        /// collected rather than stopping at the first.
        /// </summary>
        public string ValidateValue(string[] values)
        {
            if (ValueValidationDisabled)
                return null;

            if (TypeName == null)
                return null;

            List<String> errors = new List<String>();

            if (TypeName != "string")
            {
                // With SizeOf 4 and three values, one count error is added, and the three values
                // are still parsed below.
                if (values.Length != SizeOf)
                {
                    errors.Add(String.Format("Wrong number of values for field {0} ({1} != {2})", Name, values.Length, SizeOf));
                }
            }
            else
            {
                // Only the first entry is checked for strings; with SizeOf 8, a 7-character string
                // passes and an 8-character one fails.
                if (values[0].Length >= SizeOf)
                {
                    errors.Add(String.Format("String is too long for field {0} ({1} != {2})", Name, values[0].Length, SizeOf - 1));
                    // one character should be reserved for null sign ... 
                }
            }

            // Makes an unrecognized type get reported once, not once per value.
            bool firstUnknownTypeName = false;

            foreach (var value in values)
            {
                // For non-string types, empty or whitespace values are rejected without a parse
                // attempt; for strings they are allowed.
                if (TypeName != "string")
                    if (String.IsNullOrWhiteSpace(value))
                    {
                        errors.Add(String.Format("Invalid value For data type ({0} {1} = {2}) {3}", TypeName, Name, value, "Value field is empty"));
                        continue;
                    }

                try
                {
                    switch (TypeName)
                    {
                        case "uint8":
                            // Parse results are discarded, because only whether parsing throws on
                            // format or overflow matters; the catch below turns a throw into a
                            // message.
                            byte.Parse(value);
                            break;
                        case "int8":
                            sbyte.Parse(value);
                            break;
                        case "uint16":
                            UInt16.Parse(value);
                            break;
                        case "int16":
                            Int16.Parse(value);
                            break;
                        case "uint32":
                            UInt32.Parse(value);
                            break;
                        case "int32":
                            Int32.Parse(value);
                            break;
                        case "uint64":
                            UInt64.Parse(value);
                            break;
                        case "int64":
                            Int64.Parse(value);
                            break;
                        case "string":
                            break;
                        default:
                            if (TypeName.StartsWith("bits"))
                            {
                                // The bit width is the single character at index 6 of the type
                                // name, so only one-digit widths are read. If that character is
                                // '5', values up to 31 pass and 32 fails.
                                int bitsCount = int.Parse(TypeName[6].ToString());
                                UInt64 val = UInt64.Parse(value);
                                if (val >= ((UInt64)1 << bitsCount))
                                {
                                    errors.Add(String.Format("Too big value For bit-field data type ({0} {1} = {2})", TypeName, Name, value));
                                }
                            }
                            else
                            {
                                if (firstUnknownTypeName == false)
                                {
                                    errors.Add("Unknown type name: " + TypeName);
                                    firstUnknownTypeName = true;
                                }
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Each parse exception is reported for its own value, with the runtime's
                    // message appended.
                    errors.Add(String.Format("Invalid value for data type ({0} {1} = {2}) {3}", TypeName, Name, value, ex.Message));
                }
            }

            return String.Join("\n", errors);
        }


        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
