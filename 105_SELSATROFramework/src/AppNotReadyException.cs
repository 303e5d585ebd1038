/*
 * Exception type offering the three standard constructors: no arguments, a message, or a message
 * with an inner exception passed to Exception.
 */
using System;

namespace SELSATRO.Framework

{
    public class AppNotReadyException : Exception
    {
      public AppNotReadyException()
        : base()
      {
      }

      public AppNotReadyException(String message)
        : base(message)
      {
      }


      public AppNotReadyException(String message, Exception inner)
        : base(message, inner)
      {

      }
    }
}
