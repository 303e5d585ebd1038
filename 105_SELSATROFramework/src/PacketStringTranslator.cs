/*
 * Parses a text command of the form "Name: Field=value, Field=value" and writes the values into a
 * packet object through reflection. StringToPacket checks the command against the packet's type
 * name, zeroes every property of the packet's nested UserFieldsWrapper object through
 * ClearProperty, applies the packet's defaults, then hands each argument to SetProperty.
 * SetProperty chooses between direct assignment and the wrapper's "Set<Field>As..." methods, and
 * ConvertToValues tries those methods one by one before falling back to hex parsing. The method
 * enumerator is shared: ConvertToValues advances it and SetProperty invokes whichever method it
 * stopped on. ClearProperty also reports, through ref parameters, the element type, properties and
 * list of a list of nested objects, which the argument loop later fills element by element.
 */
namespace SELSATRO.Framework
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Contains the methods necessary to update the fields of a packet given a certain string.
    /// </summary>
    public static class PacketStringTranslator
    {
        /// <summary>
        /// Splits the command name from its arguments; only the first colon counts, so any later
        /// colons stay in the argument text.
        /// </summary>
        private const char COMMAND_COLON = ':';
        /// <summary>
        /// Arguments are split on commas first and each is then split at its first equals sign into
        /// name and value, so a value cannot contain a comma.
        /// </summary>
        private const char COMMAND_ARGSDELIMIETER = ',';
        private const char COMMAND_ARGSASSIGN = '=';
        /// <summary>
        /// The next four characters turn a field-info parameter name into the PascalCase argument
        /// name: underscores and hyphens become spaces, and the words are capitalised and joined,
        /// so "item_id" and "item-id" both become "ItemId".
        /// </summary>
        private const char UIMEMBER_LINKER = '_';
        private const char UIMEMBER_LINKER_REPLACEMENT = ' ';
        private const char UIMEMBER_DELIMITER = '-';
        private const char UIMEMBER_DELIMITER_REPLACEMENT = ' ';
        /// <summary>
        /// An opening bracket marks an indexed field-info name such as "slot[0]"; only the text
        /// before it is matched.
        /// </summary>
        private const char UIMEMBER_ARRAY_INDEXER_START = '[';
        /// <summary>
        /// Inside one element of a "Collection" setter value, pipes separate "Name=Value" pairs.
        /// </summary>
        private const char PIPE = '|';
        private const char EQUALS = '=';
        /// <summary>
        /// Plain unsigned decimal digits only; a sign, a decimal point or inner spaces do not
        /// match.
        /// </summary>
        private const string REGEX_INTS = "^[0-9]+$";
        /// <summary>
        /// "0x" followed by zero or more hex digits, so a bare "0x" also matches.
        /// </summary>
        private const string REGEX_HEXES_OR_EMPTY = "^0x[A-Fa-f0-9]*$";
        /// <summary>
        /// Splits a list value at runs of whitespace only where neither neighbour is whitespace, a
        /// pipe or an equals sign, so "A=1|B=2 A=3" gives two elements while "A = 1" stays whole.
        /// </summary>
        private const string REGEX_MULTIPLEFIELDTYPE = "(?<![\\s|=])\\s+(?![\\s|=])";

        /// <summary>
        /// Assigns the values found in <paramref name="textString"/> to <paramref name="packet"/>. 
        /// </summary>
        /// <param name="textString"></param>
        /// <param name="packet"></param>
        /// <returns>
        /// <c>true</c> if all parameters that were required were correctly set.
        /// </returns>
        /// <remarks>If <paramref name="textString"/> has no assignments, this method will
        /// return <c>true</c> and <paramref name="packet"/> should be set to the default values.</remarks>
        public static bool StringToPacket(string textString, PacketBase packet)
        {
            // With a count of 2, "Move: X=1, Y=2" gives "Move" and " X=1, Y=2"; because empty
            // entries are removed, ":X=1" yields only "X=1", which is then taken as the command.
            string[] texStringBits = textString.Split(new[] { COMMAND_COLON }, 2, StringSplitOptions.RemoveEmptyEntries); // command, args
            string command = texStringBits.Length > 0 ? texStringBits[0].Trim() : string.Empty;

            Type packetType = packet.GetType();
            // The command must equal the packet's runtime type name, ignoring case; on a mismatch
            // the packet is left untouched.
            if (packetType.Name.ToLower() != command.ToLower())
            {
                return false;
            }

            // Packets without a nested type of this name are reported as fully set, with no
            // clearing and no defaults applied.
            Type userFieldType = packetType.GetNestedType("UserFieldsWrapper");
            Type nestedType = null;

            if (userFieldType == null)
            {
                // This packet doesn't use the UserFieldsWrapper
                return true;
            }

            // The wrapper instance is reached through the first public packet property whose type
            // is the wrapper; First throws if there is none.
            PropertyInfo userFields = packetType.GetProperties().First(propertyInfo => propertyInfo.PropertyType == userFieldType);
            PropertyInfo[] userFieldsProperties = userFieldType.GetProperties();
            List<PropertyInfo> nestedFieldsInfos = null;

            // Every wrapper property is zeroed before parsing; the ref arguments come back set
            // only when a property is a list of nested objects, and nested arguments later depend
            // on them.
            object userFieldsValue = userFields.GetValue(packet, null);
            IList nestedFieldList = null;
            foreach (PropertyInfo parameter in userFieldsProperties)
            {
                ClearProperty(parameter, userFieldsValue, ref nestedType, ref nestedFieldsInfos, ref nestedFieldList);
            }
            // Defaults are applied after zeroing, so fields that no argument names end up with
            // their defaults rather than zero.
            packet.SetDefaultValues();

            // No text after the colon means there is nothing to assign.
            if (texStringBits.Length < 2)
            {
                return true;
            }
            #region COMMAND ARGUMENTS

            int setParameterCount = 0;
            var args = new List<string>(texStringBits[1].Split(
                new[] { COMMAND_ARGSDELIMIETER }, StringSplitOptions.RemoveEmptyEntries));

            // nestedFieldIndex selects the element of the nested list being filled;
            // nestedFieldUsedMask holds one bit per nested property index already assigned to that
            // element.
            int nestedFieldIndex = 0;
            int nestedFieldUsedMask = 0;
            foreach (string parameterString in args)
            {
                // Splits at the first equals sign only; a bare "Name" with no equals sign gives an
                // empty value string.
                string[] parameterStringBits = parameterString.Split(new[] { COMMAND_ARGSASSIGN }, 2, StringSplitOptions.RemoveEmptyEntries);
                string parameterName = parameterStringBits.Length > 0 ? parameterStringBits[0].Trim() : string.Empty;
                string parameterValueString = parameterStringBits.Length == 2 ? parameterStringBits[1].Trim() : string.Empty;

                // A list property is matched with "List" appended, so argument "Slot" matches
                // property "SlotList"; a scalar must match exactly, case included.
                PropertyInfo propertyInfo = userFieldsProperties.FirstOrDefault(_propertyInfo =>
                    _propertyInfo.Name == parameterName + (_propertyInfo.PropertyType.IsGenericType ? "List" : "")
                );
                if (propertyInfo != null)
                {
                    // The data-entry mode comes from the field info whose PascalCased parameter
                    // name equals the argument name, e.g. "item_count" gives "ItemCount"; failing
                    // that, from an indexed name such as "slot-id[0]", matched by its part before
                    // the bracket, "SlotId".
                    SetProperty(propertyInfo, userFieldsValue, parameterValueString, (packet.Info.FieldInfoList.Find(packetFieldInfo =>
                        {
                            // Each word is capitalised and the rest lower-cased, so "ITEM" becomes
                            // "Item"; doubled separators produce empty words, which are dropped
                            // before s[0] is read.
                            string[] packetFieldBits = packetFieldInfo.ParameterName.Replace(UIMEMBER_LINKER, UIMEMBER_LINKER_REPLACEMENT).Replace(UIMEMBER_DELIMITER, UIMEMBER_DELIMITER_REPLACEMENT).Split(new[] { UIMEMBER_DELIMITER_REPLACEMENT }, StringSplitOptions.RemoveEmptyEntries);
                            return string.Join(string.Empty, packetFieldBits.Select(s => string.Concat(char.ToUpper(s[0]), s.ToLower().Remove(0, 1)))) == parameterName;
                        }) ?? packet.Info.FieldInfoList.Find(packetFieldInfo =>
                        {
                            if (packetFieldInfo.ParameterName.Contains(UIMEMBER_ARRAY_INDEXER_START))
                            {
                                string[] packetFieldBits = packetFieldInfo.ParameterName.Remove(packetFieldInfo.ParameterName.IndexOf(UIMEMBER_ARRAY_INDEXER_START)).Replace(UIMEMBER_LINKER, UIMEMBER_LINKER_REPLACEMENT).Replace(UIMEMBER_DELIMITER, UIMEMBER_DELIMITER_REPLACEMENT).Split(new[] { UIMEMBER_DELIMITER_REPLACEMENT }, StringSplitOptions.RemoveEmptyEntries);
                                return string.Join(string.Empty, packetFieldBits.Select(s => string.Concat(char.ToUpper(s[0]), s.ToLower().Remove(0, 1)))) == parameterName;
                            }
                            return false;
                        })).DataEntryMode);
                    setParameterCount++;
                }
                else
                {
                    // nested type
                    int nestedFieldsInfosIndex = nestedFieldsInfos.FindIndex(_propertyInfo =>
                        _propertyInfo.Name == (parameterName + (_propertyInfo.PropertyType.IsGenericType ? "List" : ""))
                    );
                    // Arguments that name no wrapper property are looked up among the properties
                    // of the nested list's element type that ClearProperty recorded.
                    PropertyInfo nestedFieldsInfo = nestedFieldsInfos[nestedFieldsInfosIndex];
                    int usedBitMask = 1 << nestedFieldsInfosIndex;
                    // A property already assigned starts the next element. With element properties
                    // Id (bit 1) and Count (bit 2), "Id=1, Count=2, Id=3" fills element 0 with Id
                    // 1 and Count 2; the repeated Id then moves to element 1 and resets the mask
                    // before setting Id 3.
                    if ((nestedFieldUsedMask & usedBitMask) == usedBitMask)
                    {
                        // we've already assigned these fields so move onto the next one
                        nestedFieldIndex++;
                        nestedFieldUsedMask = 0;
                    }
                    // For nested elements the mode is taken only from an indexed field-info name,
                    // matched by its part before the bracket.
                    SetProperty(nestedFieldsInfo, nestedFieldList[nestedFieldIndex], parameterValueString, packet.Info.FieldInfoList.Find(packetFieldInfo =>
                    {
                        if (packetFieldInfo.ParameterName.Contains(UIMEMBER_ARRAY_INDEXER_START))
                        {
                            string[] packetFieldBits = packetFieldInfo.ParameterName.Remove(packetFieldInfo.ParameterName.IndexOf(UIMEMBER_ARRAY_INDEXER_START)).Replace(UIMEMBER_LINKER, UIMEMBER_LINKER_REPLACEMENT).Replace(UIMEMBER_DELIMITER, UIMEMBER_DELIMITER_REPLACEMENT).Split(new[] { UIMEMBER_DELIMITER_REPLACEMENT }, StringSplitOptions.RemoveEmptyEntries);
                            return string.Join(string.Empty, packetFieldBits.Select(s => string.Concat(char.ToUpper(s[0]), s.ToLower().Remove(0, 1)))) == parameterName;
                        }
                        return false;
                    }).DataEntryMode);
                    nestedFieldUsedMask |= usedBitMask;
                    setParameterCount++;
                }
                // Field info is refreshed from the packet after each argument, not once at the
                // end.
                packet.Info.UpdateFieldInfoFromPacket();
            }
            // Compares the number of arguments counted as assigned with the number of
            // comma-separated arguments.
            return setParameterCount == args.Count;
            
            #endregion COMMAND ARGUMENTS
        }

        /// <summary>
        /// Resets one property of member to zero and recurses into lists of nested objects; the ref
        /// parameters report the nested element type, its property list and the list itself to the
        /// caller.
        /// </summary>
        private static void ClearProperty(PropertyInfo propertyInfo, object member, ref Type nestedType, ref List<PropertyInfo> nestedFieldsInfos, ref IList subFieldList)
        {
            if (propertyInfo.PropertyType.IsGenericType)
            {
                // Generic properties are treated as lists; each list is cleared in place and keeps
                // its length.
                IList fieldList = propertyInfo.GetValue(member, null) as IList;
                Type genericType = propertyInfo.PropertyType.GetGenericArguments()[0];
                if (genericType.IsValueType)
                {
                    // it's an array of value types e.g. uint[]
                    for (int index = 0; index < fieldList.Count; index++)
                    {
                        // Every element receives a uint zero.
                        fieldList[index] = 0u;
                    }
                }
                else
                {
                    // it's an array containing a nested type e.g. InventorySpace[]
                    nestedType = genericType;
                    // These outputs are overwritten by each nested-list property, so after
                    // StringToPacket's loop they describe the last such property.
                    nestedFieldsInfos = nestedType.GetProperties().ToList();
                    subFieldList = fieldList;

                    // Throwaway ref targets for the recursive calls, so properties of nested
                    // elements don't replace the outer results.
                    Type packetType = null;
                    List<PropertyInfo> fieldsInfos = null;
                    IList field = null;
                    for (int index = 0; index < fieldList.Count; index++)
                    {
                        foreach (PropertyInfo nestedFieldInfo in nestedFieldsInfos)
                        {
                            ClearProperty(nestedFieldInfo, fieldList[index], ref packetType, ref fieldsInfos, ref field);
                        }
                    }
                }
            }
            else
            {
                // Read-only scalars are skipped; writable ones receive a uint zero.
                if (propertyInfo.CanWrite)
                {
                    propertyInfo.SetValue(member, 0u, null);
                }
            }
        }

        /// <summary>
        /// Converts parameterValueString and writes it to propertyInfo on member, either directly
        /// or through a "Set&lt;Name&gt;As..." method on member's type.
        /// </summary>
        private static void SetProperty(PropertyInfo propertyInfo, object member, string parameterValueString, DataEntryMode dataEntryMode)
        {
            Type memberType = propertyInfo.PropertyType;

            // List properties end in "List", which is cut off: "SlotList" gives field name "Slot",
            // and the search is for methods such as "SetSlotAs...".
            string fieldName = memberType.IsGenericType ? propertyInfo.Name.Remove(propertyInfo.Name.Length - 4) : propertyInfo.Name;

            // The enumerator is not started here; ConvertToValues moves through it, and when that
            // method reports enum values, Current is the setter that parsed them.
            var setMethods = member.GetType().GetMethods().Where(methodInfo => methodInfo.Name.StartsWith(string.Format("Set{0}As", fieldName))).GetEnumerator();
            object[] propertySetValues;
            bool propertyValuesAreEnums;
            if (memberType.IsGenericType)
            {
                IList fieldList = propertyInfo.GetValue(member, null) as IList;
                // List values are converted for the list's current length, one value per element.
                ConvertToValues(parameterValueString, memberType, fieldList.Count, dataEntryMode, setMethods, out propertySetValues, out propertyValuesAreEnums);
                if (propertyValuesAreEnums)
                {
                    for (int index = 0; index < fieldList.Count; index++)
                    {
                        // Setters for list elements take the element index first and the value
                        // second.
                        setMethods.Current.Invoke(member, new[] { index as object, propertySetValues[index] });
                    }
                }
                else
                {
                    for (int index = 0; index < fieldList.Count; index++)
                    {
                        // Hex results are written straight into the list elements.
                        fieldList[index] = propertySetValues[index];
                    }
                }
            }
            else
            {
                // A plain decimal number is converted to the property type directly and bypasses
                // the setters; for example, "12" for a uint property becomes 12u.
                if (Regex.IsMatch(parameterValueString, REGEX_INTS))
                {
                    propertySetValues = new object[] { Convert.ChangeType(parameterValueString, memberType) };
                    propertyValuesAreEnums = false;
                }
                else
                {
                    ConvertToValues(parameterValueString, memberType, 1, dataEntryMode, setMethods, out propertySetValues, out propertyValuesAreEnums);
                }

                if (propertyValuesAreEnums)
                {
                    // Scalar setters receive the single converted value as their only argument.
                    setMethods.Current.Invoke(member, propertySetValues);
                }
                else
                {
                    propertyInfo.SetValue(member, propertySetValues[0], null);
                }
            }
        }

        /// <summary>
        /// Fills parameterValues with fieldCount converted values, trying each remaining candidate
        /// setter in turn and then hex; valuesAreEnums tells the caller whether the setter at
        /// setMethod.Current must be used.
        /// </summary>
        private static void ConvertToValues(string parameterValueString, Type fieldType, int fieldCount, DataEntryMode dataEntryMode, IEnumerator<MethodInfo> setMethod, out object[] parameterValues, out bool valuesAreEnums)
        {
            parameterValues = new object[fieldCount];
            while (setMethod.MoveNext())
            {
                // Without a list, only the first slot holds a value: the whole string.
                string[] parameterValueStrings = new string[fieldCount];
                parameterValueStrings[0] = parameterValueString;
                // Setters ending in "Collection" take an object whose properties are filled from
                // "Name=Value|Name=Value" text; Single requires exactly one non-value-type
                // parameter.
                if (setMethod.Current.Name.EndsWith("Collection"))
                {
                    ParameterInfo parameterInfo = setMethod.Current.GetParameters().Single(_parameterInfo => !_parameterInfo.ParameterType.IsValueType);
                    PropertyInfo[] nestedFields = parameterInfo.ParameterType.GetProperties();
                    if (fieldType.IsGenericType)
                    {
                        // CopyTo needs the split to yield no more pieces than fieldCount.
                        Regex.Split(parameterValueString, REGEX_MULTIPLEFIELDTYPE).CopyTo(parameterValueStrings, 0);
                    }

                    try
                    {
                        for (int index = 0; index < fieldCount; index++)
                        {
                            // Each element gets a fresh instance of the setter's object parameter
                            // type, built with its parameterless constructor.
                            parameterValues[index] = Activator.CreateInstance(parameterInfo.ParameterType);
                            string[] maskStrings = parameterValueStrings[index].Split(new[] { PIPE }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string maskString in maskStrings)
                            {
                                string[] maskDetails = maskString.Split(new[] { EQUALS }, 2, StringSplitOptions.RemoveEmptyEntries);
                                PropertyInfo fieldInfo;
                                try
                                {
                                    // Property names match ignoring case; if none matches,
                                    // underscores are removed and the lookup retried, so
                                    // "item_type" finds "ItemType".
                                    fieldInfo = nestedFields.First(propertyInfo => propertyInfo.Name.Equals(maskDetails[0].Trim(), StringComparison.OrdinalIgnoreCase));
                                }
                                catch (InvalidOperationException)
                                {
                                    fieldInfo = nestedFields.First(
                                        propertyInfo => propertyInfo.Name.Equals(
                                            maskDetails[0].Trim().Replace("_", ""), StringComparison.OrdinalIgnoreCase)
                                    );
                                }
                                Type nestedFieldType = fieldInfo.PropertyType;
                                if (maskDetails.Length == 2)
                                {
                                    maskDetails[1] = maskDetails[1].Trim();
                                    if (Regex.IsMatch(maskDetails[1], REGEX_INTS))
                                    {
                                        // it's an int
                                        fieldInfo.SetValue(parameterValues[index], Convert.ChangeType(maskDetails[1], nestedFieldType), null);
                                    }
                                    else if (Regex.IsMatch(maskDetails[1], REGEX_HEXES_OR_EMPTY, RegexOptions.IgnoreCase))
                                    {
                                        // it's hex so use the convert
                                        MethodInfo methodInfo = typeof(Convert).GetMethod("To" + nestedFieldType.Name, new[] { typeof(string), typeof(int) });
                                        // Hex text is parsed with the Convert method named after
                                        // the property type, e.g. Convert.ToUInt16 for a ushort.
                                        fieldInfo.SetValue(parameterValues[index], methodInfo.Invoke(null, new object[] { maskDetails[1], 16 }), null);
                                    }
                                    else
                                    {
                                        // it must be an enum
                                        fieldInfo.SetValue(
                                            parameterValues[index],
                                            Enum.Parse(nestedFieldType, maskDetails[1], true),
                                            null);
                                    }
                                }
                                else
                                {
                                    // A name given without a value goes through a lookup class:
                                    // for property type "Foo.BarEnum", the type "Foo.BarInfo" in
                                    // the same assembly supplies a static "ValueToBar(uint)",
                                    // which is called with 1.
                                    Type lookupClass = nestedFieldType.Assembly.GetType(nestedFieldType.FullName.Replace("Enum", "Info"));
                                    MethodInfo convertMethod = lookupClass.GetMethod("ValueTo"+nestedFieldType.Name.Replace("Enum",""), new [] {typeof(uint)});
                                    fieldInfo.SetValue(parameterValues[index], convertMethod.Invoke(null, new object[] { (uint) 1 }), null);
                                    // indexes start at 0, but values start at 1
                                }
                            }
                        }
                        // All elements were parsed, so this setter is the one the caller will
                        // invoke.
                        valuesAreEnums = true;
                        return;
                    }
                    catch  (InvalidOperationException) 
                    {
                        // A failed property-name lookup abandons this setter, and the next
                        // candidate is tried.
                        continue;
                    }
                }
                else
                {
                    // Other setters must have exactly one enum parameter; values are parsed as
                    // that enum ignoring case, and Enum.Parse also accepts numeric text.
                    ParameterInfo parameterInfo = setMethod.Current.GetParameters().Single(_parameterInfo => _parameterInfo.ParameterType.IsEnum);
                    if (fieldType.IsGenericType)
                    {
                        // List values are separated here by one or more spaces, one value per
                        // element.
                        parameterValueString.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries).CopyTo(parameterValueStrings, 0);
                    }

                    // maybe we have an bunch of enums / ints?
                    try
                    {
                        for (int index = 0; index < fieldCount; index++)
                        {
                            parameterValues[index] = Enum.Parse(parameterInfo.ParameterType, parameterValueStrings[index], true);
                        }
                        valuesAreEnums = true;
                        return;
                    }
                    catch (ArgumentException)
                    {
                        // A value that is not a valid enum name moves on to the next setter.
                        continue;
                    }
                }
            }

            

            // nope? maybe it's hex
            if (Regex.IsMatch(parameterValueString, REGEX_HEXES_OR_EMPTY, RegexOptions.IgnoreCase))
            {
                // Reached only after every setter has failed or when none exists; the "0x" prefix
                // is dropped before padding.
                parameterValueString = parameterValueString.Substring(2);

                switch (dataEntryMode)
                {
                    case DataEntryMode.RightAlignedHex:
                        {
                            // Right alignment pads with leading zeros to two digits per field:
                            // with fieldCount 4, "0x1A2" becomes "000001A2".
                            parameterValueString = parameterValueString.PadLeft(2 * fieldCount, '0'); // right align by default
                            break;
                        }
                    case DataEntryMode.LeftAlignedHex:
                        {
                            // Left alignment first makes the length even, then pads at the end:
                            // with fieldCount 4, "0x1A2" becomes "01A20000". Other modes leave the
                            // digits as given.
                            parameterValueString = parameterValueString
                                .PadLeft(parameterValueString.Length + parameterValueString.Length % 2, '0') // ensure a whole number of bytes in the hex array
                                .PadRight(2 * fieldCount, '0'); // left align
                            break;
                        }
                }

                if (fieldType.IsGenericType)
                {
                    MethodInfo methodInfo = typeof(Convert).GetMethod("To" + fieldType.GetGenericArguments()[0].Name, new[] { typeof(string), typeof(int) });
                    for (int i = 0; i < fieldCount; i++)
                    {
                        // Each element takes the next two hex digits, so "000001A2" gives 0x00,
                        // 0x00, 0x01 and 0xA2 for four elements.
                        var sr = parameterValueString.Substring(2*i, 2);
                        parameterValues[i] = methodInfo.Invoke(null, new object[] { sr, 16 });
                    }
                }
                else
                {
                    MethodInfo methodInfo = typeof(Convert).GetMethod("To" + fieldType.Name, new[] { typeof(string), typeof(int) });
                    // A scalar is parsed from the whole padded digit string in base 16.
                    parameterValues[0] = methodInfo.Invoke(null, new object[] { parameterValueString, 16 });
                }
                valuesAreEnums = false;
                return;
            }

            // Text that no setter accepts and that is not hex ends here with an exception.
            throw new Exception("Failed to convert parameter string " + parameterValueString);
        }
    }
}
