/*
 * Exposes native band and channel helpers to managed callers. Each method forwards its arguments
 * to one native function and returns the result unchanged. Both frequency calculations pass true
 * as a third argument.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
namespace ELBERIA.bandhelper
{
	public unsafe class CManagedBandHelper
	{
		public CManagedBandHelper()
		{
		}
		public Double CalculateDLFrequency(Int32 band, Int32 channel)
		{
			return Module1.CalculateDLFrequency(band, channel, true);
		}
		public Double CalculateULFrequency(Int32 band, Int32 channel)
		{
			return Module1.CalculateULFrequency(band, channel, true);
		}
		/// <summary>
		/// Marshals the bool return as a single byte for interop callers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean IsValidChannel(Int32 band, Int32 channel)
		{
			return Module1.IsChannelValid(band, channel);
		}
		public Int32 BandTypeToRFMode(Int32 bandType)
		{
			return Module1.ToBandCode(bandType);
		}
		/// <summary>
		/// Forwards to MapStatusCode rather than a band-named function.
		/// </summary>
		public Int32 RFModeToBandType(Int32 rfMode)
		{
			return Module1.MapStatusCode(rfMode);
		}
		public Int32 CalculateULChan(Int32 band, Int32 dlChan)
		{
			return Module1.CalculateULChannel(band, dlChan);
		}
		public Int32 CalculateDLChan(Int32 band, Int32 ulChan)
		{
			return Module1.CalculateDLChannel(band, ulChan);
		}
		public Double GetTurnaroundConstant(Int32 band)
		{
			return Module1.GetTA(band);
		}
	}
}
