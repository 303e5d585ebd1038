using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Windows.Input;

namespace RALNOZA.QRCT.ModuleLib.Controls
{
    /// <summary>
    /// Combo Box View model to populate combo box with data
    /// </summary>
    public class QComboBoxViewModel : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Collection of combobox data members organized in ObservableCollection
        /// </summary>
        private ObservableCollection<QComboBoxItem> qComboBoxItems;

        /// <summary>
        /// Value/Key selected 
        /// </summary>
        private String valueSelected;

        /// <summary>
        /// Object selected
        /// </summary>
        private object itemSelected;

        /// <summary>
        /// Index of the selected item
        /// </summary>
        private int indexSelected;

        #endregion

        #region Properties

        /// <summary>
        /// Collection of combobox data members organized in ObservableCollection
        /// </summary>
        public ObservableCollection<QComboBoxItem> QComboBoxItems
        {
            get { return qComboBoxItems; }
            private set
            {
                // Only a different collection instance raises a change; items added or removed
                // inside the same collection are reported by the ObservableCollection itself. The
                // setter is private, so only this class can swap the instance.
                if (qComboBoxItems != value)
                {
                    qComboBoxItems = value;
                    NotifyPropertyChanged("QComboBoxItems");
                }
            }
        }

        /// <summary>
        /// Value/Key selected 
        /// </summary>
        public string ValueSelected
        {
            get { return valueSelected; }
            set
            {
                // Strings compare by value here, so assigning an equal string raises nothing,
                // which stops a two-way binding from echoing the same value back.
                if (valueSelected != value)
                {
                    valueSelected = value;
                    NotifyPropertyChanged("ValueSelected");                    
                }
            }
        }

        /// <summary>
        /// Object selected
        /// </summary>
        public object ItemSelected
        {
            get { return itemSelected; }
            set
            {
                // This is a reference comparison, so a distinct but equal object still counts as a
                // change.
                if (itemSelected != value)
                {
                    itemSelected = value;
                    NotifyPropertyChanged("ItemSelected");
                }
            }
        }


        /// <summary>
        /// Index of the selected item
        /// </summary>
        public int IndexSelected
        {
            get { return indexSelected; }
            set
            {
                // A value of -1 means no selection, as set by ClearComboBoxSelection.
                if (indexSelected != value)
                {
                    indexSelected = value;
                    NotifyPropertyChanged("IndexSelected");
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public QComboBoxViewModel()
        {
            QComboBoxItems = new ObservableCollection<QComboBoxItem>();
        }
        #endregion

        #region INotifyProperty Handler

        /// <summary>
        /// implement INotifyProperty interface on QComboBoxViewModel to implement the NotifyPropertyChanged 
        /// event handler in order to the UI to update correctly
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// NotifyPropertyChanged Evenet handler
        /// </summary>
        /// <param name="propertyName">Name of the property that needs to be notified</param>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Function to clear all the selection made in combobox
        /// </summary>
        public void ClearComboBoxSelection()
        {
            // Each of the three setters raises its own notification, in this order: item, index,
            // value.
            ItemSelected = null;
            IndexSelected = -1;
            ValueSelected = null;
        }

        /// <summary>
        ///  Function to add new item in combo box
        /// </summary>
        /// <param name="value">Value to be added</param>
        /// <param name="description">Text to display for the value</param>
        public void AddItem(Int32 value, String description) 
        {
            QComboBoxItem menuItem = new QComboBoxItem();

            // A null or empty description falls back to the number, e.g. AddItem(5, "") displays
            // "5".
            if (!string.IsNullOrEmpty(description))
                menuItem.DisplayMember = description;
            else
                menuItem.DisplayMember = value.ToString();

            menuItem.ValueMember = value;

            QComboBoxItems.Add(menuItem);
        }

        /// <summary>
        /// Function to removed an item from list based on input index
        /// </summary>
        /// <param name="index">Index of the Item to be removed</param>
        public void RemoveItemAtIndex(int index)
        {
            // RemoveAt throws ArgumentOutOfRangeException when the index is below 0 or not less
            // than Count.
            QComboBoxItems.RemoveAt(index);          
        }


        /// <summary>
        /// Function to removed all elements from the list
        /// </summary>
        public void RemoveAllItems() 
        {
            QComboBoxItems.Clear();
        }

        /// <summary>
        /// Function to get the user selected Item name from combo box
        /// </summary>
        /// <returns></returns>
        public String GetSelectedItemName()
        {
            QComboBoxItem selectedItem = null;
            selectedItem = (ItemSelected as QComboBoxItem);

            // Returns an empty string, never null, when nothing is selected or the selection is
            // not a QComboBoxItem.
            if (null != selectedItem)
                return selectedItem.DisplayMember;
            else
                return String.Empty;

        }

        /// <summary>
        /// Function to set QComboBoxItems ObservableCollection data context to a Enum type
        /// </summary>
        /// <typeparam name="SourceType">Enum type to be passed ie. (RCDefines.StillImageMode)</typeparam>
        public void SetComboBoxDataContext<SourceType>()
        {
            //Clear the existing items
            QComboBoxItems.Clear();           

            //Check the Source type is of type Enum
            if (typeof(SourceType).IsEnum)
            {
                //If it is Enum populate all the elements of it to combo box

                foreach (SourceType type in Enum.GetValues(typeof(SourceType)))
                {
                    //Add each Item to a Conribox Item member
                    QComboBoxItem menuItem = new QComboBoxItem();
                    // Enum.GetValues returns values sorted by their unsigned underlying value, not
                    // in declaration order. Values outside the Int32 range throw OverflowException
                    // here.
                    menuItem.ValueMember = Convert.ToInt32(type);
                    //If it has the Description atttribute then retrieve that description attribute
                    //else retrieve the enum name
                    menuItem.DisplayMember = GetEnumDescription(type);
                    //Add to Item to the Combobox Items collection
                    QComboBoxItems.Add(menuItem);
                }
            }
            else 
            {
                // The list is already cleared at this point, so a non-enum type leaves it empty.
                throw new ArgumentException("Unsupported Source Type");
            }
        }


        /// <summary>
        /// Function to set QComboBoxItems ObservableCollection data context to a Dictionary type
        /// </summary>
        public void SetComboBoxDataContext<Key,Value>(Dictionary<Key,Value> dataSource) 
        {
            //Clear the existing items
            QComboBoxItems.Clear();
            // Each key becomes the display text and each value becomes the number, e.g. { "mm", 1
            // } shows "mm" with ValueMember 1.0. The dictionary's enumeration order sets the item
            // order.
            foreach (KeyValuePair<Key, Value> kvp in dataSource)
            {
                //Add each Item to a Conribox Item member
                QComboBoxItem menuItem = new QComboBoxItem();
                // The value must be convertible to a number. A non-convertible type throws
                // InvalidCastException, and a string is parsed with the current culture.
                menuItem.ValueMember = Convert.ToDouble(kvp.Value);
                menuItem.DisplayMember = kvp.Key.ToString();
                //Add to Item to the Combobox Items collection
                QComboBoxItems.Add(menuItem);
            }
        }

        public override String ToString()
        {
            // Returns the selected value, which is null when nothing is selected.
            return ValueSelected;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Function to retrieve the enum description attribute
        /// </summary>
        /// <typeparam name="Enumeration">Enum type</typeparam>
        /// <param name="value">Retrieve the Discription attribute for a given enum value</param>
        /// <returns></returns>
        public static string GetEnumDescription<Enumeration>(Enumeration value)
        {
            // The type parameter has no constraint, so the enum check happens at run time.
            if (typeof(Enumeration).IsEnum)
            {
                // The field is looked up by the value's name, so the value must be a named member
                // of the enum.
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());

                DescriptionAttribute[] attributes =
                (DescriptionAttribute[])
                fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

                // Only the first Description attribute is used. Without one, the member name is
                // shown, e.g. a member Auto displays "Auto".
                if (attributes != null &&
                    attributes.Length != 0)
                    return attributes[0].Description;
                else
                    return value.ToString();
            }
            else
            {
                throw new ArgumentException("Type is not Enum");
            }
        }
        #endregion
    }
}
