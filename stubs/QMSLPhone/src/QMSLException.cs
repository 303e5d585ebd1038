// Stand-in for QC.QMSL (QMSL library core): the error the library raises when a call fails.
using System;

namespace QC.QMSL
{
    public class QMSLException : Exception
    {
        public QMSLException(string message) : base(message) { }
    }
}
