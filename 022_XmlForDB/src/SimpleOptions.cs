using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Data;

namespace XmlForDB
{
    /// <summary>
    /// Base for the single-value lookup caches. Each subclass returns its own static dictionaries,
    /// so every instance of one subclass shares the same known and pending values.
    /// </summary>
    public abstract class SimpleOptions
    {
        /// <summary>
        /// Containts value look up
        /// </summary>
        public abstract Dictionary<string, string> ValueLookup { get;}
        /// <summary>
        /// Containts new lookup
        /// </summary>
        public abstract Dictionary<string, string> NewValueLookup { get;}

        /// <summary>
        /// Add to New Look Up List
        /// </summary>
        /// <param name="value">Value</param>
        public virtual void AddToNewLookUpList(string value)
        {
            // Keys are trimmed so that " Pass" and "Pass" count as one pending value. A null value
            // throws here.
            string key = value.Trim();
            // Duplicates are skipped so each pending value appears once in the exported XML.
            if (false == NewValueLookup.ContainsKey(key))
            {
                NewValueLookup.Add(key, Constants.NEWEMPTYVALUE);
            }
        }

        /// <summary>
        /// Checks the condition for the given value.
        /// </summary>
        public virtual bool CheckCondition(string value)
        {
            // The base accepts every value. Subclasses may override this to filter input.
            return true;
        }

        /// <summary>
        /// Remove new Values
        /// </summary>
        public virtual void ClearNewValues()
        {
            NewValueLookup.Clear();
        }

        /// <summary>
        /// Get ID from the Lookups Value
        /// </summary>
        /// <param name="key">Value of the lookup.</param>
        /// <returns></returns>
        public virtual string GetIDFromLookup(string key)
        {
            string id = string.Empty;
            // The key is trimmed to match how pending values are stored. A miss returns an empty
            // string rather than null, so callers test for empty to find unknown values.
            if(ValueLookup.TryGetValue(key.Trim(), out id))
            {
                return id;
            }
            return string.Empty;
        }

        /// <summary>
        /// Get the new options data.
        /// </summary>
        public virtual string GetNewValues()
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                // An empty NewLine keeps the writer from inserting line breaks, so the XML comes
                // out as one line.
                stringWriter.NewLine = string.Empty;

                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                // The declaration is omitted so the string can be passed on as a bare fragment.
                xmlWriterSettings.OmitXmlDeclaration = true;

                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, xmlWriterSettings))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    // With no pending values this still writes an empty root element.
                    foreach (KeyValuePair<string, string> pair in NewValueLookup)
                    {
                        xmlWriter.WriteStartElement(Constants.NEWVALUE_ELEMENTNAME);
                        xmlWriter.WriteStartElement(Constants.NEWLOOKUPVALUE_ELEMENTNAME);
                        xmlWriter.WriteString(pair.Key);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                }

                return stringWriter.ToString();
            }
            
        }

        /// <summary>
        /// Populate the Values to be reused.
        /// </summary>
        /// <param name="ds">Dataset</param>
        public virtual void PopulateValues(DataSet ds)
        {
            // A null DataSet or one with no tables leaves the cache unchanged. Only the first
            // table is read.
            if (null != ds && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The first row wins when the table repeats a value. Unlike pending keys, the
                    // stored value is not trimmed, so a padded value in the table will not match a
                    // trimmed lookup key.
                    if (false == ValueLookup.ContainsKey(dr[Constants.VALUE].ToString()))
                    {
                        ValueLookup.Add(dr[Constants.VALUE].ToString(),dr[Constants.ID].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Remove the older values
        /// </summary>
        public virtual void ClearLookupValues()
        {
            ValueLookup.Clear();
        }

        /// <summary>
        /// Check if the lookup has values to be refered.
        /// </summary>
        /// <returns>TRUE if has values FALSE else.</returns>
        public virtual bool LookupHasValues()
        {
            return (ValueLookup.Count > 0);
        }

        /// <summary>
        /// Get the count of new values.
        /// </summary>
        /// <returns></returns>
        public virtual int NewValueCount()
        {
            return NewValueLookup.Count;
        }
    }
}
