/*
 * Keeps an ordered list of strings in an ArrayList and exposes it to XmlSerializer as repeated
 * Item elements through the Items array, with bounds-checked indexing, linear search and a
 * delimited text form.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;

namespace RALNOZA.TILib
{
    public class ItemList
    {
        private ArrayList items;

        [XmlElement("Item")]
        public string[] Items
        {
            get { 
                // Returns a new array, so edits to it do not change the list.
                string[] items= new string[this.items.Count];
                this.items.CopyTo(items); 
                return items;
            }
            set 
            {
                // Assigning null keeps the current contents instead of clearing them.
                if (value == null) return;
                string[] items= (string[]) value;
                this.items.Clear();
                foreach (string item in items)
                    this.items.Add(item);
            }
        }

        public ItemList()
        {
            this.items = new ArrayList();
        }

        public override string ToString()
        {
            string str = "";
            // Every item gets a trailing separator, so "a","b" gives "a", char 15, "b", char 15,
            // and an empty list gives "".
            char spliter = Convert.ToChar(15);
            foreach (string item in this.items)
            {
                str = str + item + spliter;
            }
            return str;
        }

        public string this[int index]
        {
            get
            {
                // Bad indexes throw a plain Exception.
                if (index < 0 || index >= this.items.Count)
                {
                    throw new Exception("Index is out of range.");
                }
                return (string)this.items[index];
            }
            set
            {
                if (index < 0 || index >= this.items.Count)
                {
                    throw new Exception("Index is out of range.");
                }
                this.items[index] = value;
            }
        }

        public int IndexOf(string value)
        {
            for (int i = 0; i < this.items.Count; ++i)
            {
                // Returns the first ordinal match, or -1 when none matches.
                if ((string)this.items[i] == value)
                {
                    return i;
                }
            }
            return -1;
        }

    }
}
