/*
 * Interface for objects that mark themselves changed by field name, raise an event carrying that
 * name, and link to a parent and children.
 */
using System;
using System.Collections.Generic;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    public interface IObjectChanged
    {
        void Changed(string changedFieldName);
        void ResetChange();
        void EstablishParentChildRelationship();
        IObjectChanged Parent { get; set; }
        bool HasObjectChanged { get; set; }
        List<IObjectChanged> Children { get; set; }
        event Action<String> ObjectChanged;
    }
}
