using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    /// <summary>
    /// Abstract base for a stored device setting. Among the members shown, only IsModified raises
    /// PropertyChanged.
    /// </summary>
    public abstract class NVItemBase : INotifyPropertyChanged
    {
        #region Nested Types

        /// <summary>
        /// Numbering starts at 1, so default(NVItemDataState) matches no named state.
        /// </summary>
        public enum NVItemDataState
        {
            /// <summary>
            /// Data is organized for a tree view display containing column words.
            /// This is the most normal type
            /// </summary>
            Tree = 1,
            /// <summary>
            /// Data is organized for a tree view display containing words
            /// This is a simplified tree view used for variant data
            /// </summary>
            SingleSidedTree,
            /// <summary>
            /// Data is organized for a table view containing column words
            /// </summary>
            Grid,
        }

        /// <summary>
        /// Flags combine bitwise, so test membership by masking or HasFlag rather than by equality.
        /// </summary>
        [Flags]
        public enum NVTypeAttributeBitField
        {
            /// <summary>
            /// This is a regular NV item.
            /// </summary>
            LegacyNVItem = 0x0001,
            /// <summary>
            /// This is a variant regular.
            /// </summary>
            VariantNV = 0x0002,
            /// <summary>
            /// This is a tree style NV item
            /// </summary>
            LegacyTreeNV = 0x004,
            /// <summary>
            /// This is a tree style NV item
            /// </summary>
            VariantTreeNV = 0x008,
            /// <summary>
            /// This is an EFS file
            /// </summary>
            EfsNVItem = 0x010,
        }

        #endregion

        /// <summary>
        /// This is never initialized here, so it stays null until assigned.
        /// </summary>
        public Dictionary<string, DataTable> TreeGrids;

        /// <summary>
        /// DataState has no setter, so only subclasses can change this, and the change raises no
        /// PropertyChanged.
        /// </summary>
        protected NVItemDataState _DataState = NVItemDataState.Tree;

        public NVItemDataState DataState
        {
            get { return _DataState; }
        }

        private bool _isModified;

        public virtual bool IsModified
        {
            get
            {
                return _isModified;
            }
            set
            {
                // The guard stops repeated equal assignments from raising PropertyChanged.
                if (_isModified != value)
                {
                    _isModified = value;
                    OnPropertyChanged();
                }
            }
        }

        public virtual string Name { get; set; }
        public virtual uint ID { get; set; }
        public virtual string Tech { get; set; }
        public virtual string Band { get; set; }
        public virtual string Purpose { get; set; }
        public virtual bool Variant { get; set; }
        // Indicates the length field is an additional two bytes
        public virtual bool VariableSize { get; set; }
        public virtual bool Compressed { get; set; }
        public string Index { get; set; }
        public string SubscriptionId { get; set; }
        public virtual List<NVItemMember> Members { get; set; }
        public virtual string ErrorMessage { get; set; }
        public virtual bool ValuesInHex { get; set; }
        /// <summary>
        /// Indicates how to factor the generic handling of this NV item of specialized.
        /// </summary>
        public virtual NVTypeAttributeBitField NVTypeAttributes { get; set; }

        /// <summary>
        /// Indicates that the tree model that this NV item uses data from is indexed on first indexed
        /// item only.
        /// </summary>
        public virtual bool TreeModelSingleSided { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the caller's name, for example "IsModified" from that setter.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Construction

        /// <summary>
        /// Each member clears its own children before the list is emptied. Members must not be
        /// null. IsModified is left unchanged.
        /// </summary>
        public void ClearMembers()
        {
            foreach (var item in Members)
            {
                item.ClearMembers();
            }
            Members.Clear();
        } 
        #endregion
    }
}
