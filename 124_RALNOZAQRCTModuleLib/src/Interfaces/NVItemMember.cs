namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    using System;
    using System.Collections.Generic;

    public abstract class NVItemMember : NVItemMemberBarebones
    {
        /// <summary>
        /// Both events start with an empty handler so the Trigger methods can raise them without a
        /// null check.
        /// </summary>
        public event EventHandler<NVMemberValueChangedEventArgs> OnValueChanged = (c, e) => { };

        public event EventHandler<NVMemberNameChangedEventArgs> OnNameChanged = (c, e) => { };

        /// <summary>
        /// This upwardly generic field defines any specific type (e.g. carrier type) 
        /// to be distinguished from an unidentified type. (Optional.)
        /// </summary>
        virtual public string TypeId { get; set; }

        virtual public bool TopLevelVariant { get; set; }

        virtual public List<NVItemMember> Members { get; set; }

        virtual public NVItemMember Parent { get; set; }

        virtual public NVItemBase ParentNVItem { get; set; }

        /// <summary>
        /// This specifies the location of a variant within the main data structure 
        /// corresponding to a particular UE EFS file such as nv.bin
        /// </summary>
		virtual public NVItemMember TargetDataMember { get; set; }

        /// <summary>
        /// This specifies the location of the current index within the main data structure 
        /// corresponding to a particular UE EFS file such as nv.bin
        /// </summary>
        virtual public List<NVItemMember> SourceIndexMembers { get; set; }

        public string UI_DisplayName { get; set; }

        public bool UI_Visible { get; set; }

        protected virtual void TriggerOnNVItemMemberValueChanged(NVMemberValueChangedEventArgs e)
        {
            OnValueChanged(this, e);
        }

        protected virtual void TriggerOnNVItemMemberNameChanged(NVMemberNameChangedEventArgs e)
        {
            OnNameChanged(this, e);
        }

        public virtual void ClearEvents()
        {
            OnValueChanged = null;
            OnNameChanged = null;
        }

        /// <summary>
        /// Clears the whole subtree depth-first. Each child empties its own members and drops its
        /// event handlers before this list is emptied. Members must be non-null at every level, or
        /// this throws NullReferenceException.
        /// </summary>
        public void ClearMembers()
        {
            foreach (NVItemMember member in this.Members)
            {
                member.ClearMembers();
            }

            this.Members.Clear();
            // Handlers are dropped last, after the children have been released.
            ClearEvents();
        }
    }
}
