/*
 * Defines two attributes: one for classes or structs, carrying a public Description string that
 * starts empty, and one with no data for classes, methods or fields.
 */
using System;

namespace RALNOZA.CTE.BT
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class QSPRClassDescription : Attribute
    {
        public string Description;

        public QSPRClassDescription()
        {
            this.Description = "";
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Field)]
    public class QSPRTestInternal : Attribute
    {
        public QSPRTestInternal()
        {
        }
    }
    
}
