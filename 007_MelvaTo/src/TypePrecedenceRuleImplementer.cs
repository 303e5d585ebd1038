/*
 * Picks one of two value types by a fixed rank, so the wider type wins: String ranks highest, then
 * Double, Single, Int64 and Int32. The constructor fills the rank table once, and
 * GetTypeByPrecedence then reads it.
 */
namespace MelvaTo
{
    using System;
    using System.Collections.Generic;

    public class TypePrecedenceRuleImplementer
    {
        #region DataMembers

        private Dictionary<Type, int> precedenceInfo;

        #endregion        

        #region PublicMethods
        
        public TypePrecedenceRuleImplementer()
        {
            precedenceInfo = new Dictionary<Type, int>();
            ResetPrecedenceInformation();
        }

        public Type GetTypeByPrecedence(Type newType, Type oldType)
        {
            // Types missing from the table rank 0, so any listed type beats them.
            int newValue = 0;
            int oldValue = 0;

            if (precedenceInfo.ContainsKey(newType))
                newValue = precedenceInfo[newType];

            if (precedenceInfo.ContainsKey(oldType))
                oldValue = precedenceInfo[oldType];

            // Ties keep oldType. For example, a new Int32 (1) against an old Double (4) returns
            // Double.
            if (newValue <= oldValue)
                return oldType;
            else
                return newType;
        }

        #endregion

        #region PrivateMethods

        private void ResetPrecedenceInformation()
        {
            precedenceInfo.Add(typeof(System.String), 5);
            precedenceInfo.Add(typeof(System.Double), 4);
            precedenceInfo.Add(typeof(System.Single), 3);
            precedenceInfo.Add(typeof(System.Int64), 2);
            precedenceInfo.Add(typeof(System.Int32), 1);
        }

        #endregion
    }
}
