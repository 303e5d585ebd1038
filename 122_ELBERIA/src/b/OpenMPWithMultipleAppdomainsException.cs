/*
 * Declares a serializable exception with no message of its own. The protected constructor rebuilds
 * it from serialization data, and the public one creates a default instance.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Remoting;
using System.Security.Permissions;
namespace b
{
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public OpenMPWithMultipleAppdomainsException()
            :base()
        {
        }
    }
 }
