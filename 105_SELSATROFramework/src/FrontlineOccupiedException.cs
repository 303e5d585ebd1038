/*
 * Exception type whose three constructors pass nothing, a message, or a message plus inner
 * exception straight to System.Exception, adding no state of its own.
 */
using System;

namespace SELSATRO.Framework
{
    public class FrontlineOccupiedException : System.Exception
    {
      
        public FrontlineOccupiedException()
          : base()
        {

        }

        public FrontlineOccupiedException(String message)
            : base(message)
        {
        }

        public FrontlineOccupiedException(String message, System.Exception inner)
            : base(message, inner)
        {

        }
    }
}
