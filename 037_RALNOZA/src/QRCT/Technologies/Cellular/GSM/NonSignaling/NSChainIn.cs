/*
 * Carries one byte ChainType value, marked with Order(1).
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling
{
	class NSChainIn
	{
		[Order(1)]
		public byte ChainType { get; set; }
	}
}
