using System.Security;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using ELBERIA.bandhelper;


namespace ELBERIA.QMSL_CommandCenter
{
}
