/*
 * Wraps a Reset packet that has no editable fields, so the field list stays empty and edits do
 * nothing.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class ResetInfo : PacketInfoBase
	{
		public		ResetInfo		(	Reset		packet	):
			base						(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Reset";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "Common Control";
			}
		}

		public override void UpdateFieldInfoFromPacket( )
		{
			
			Reset	reset = ( Reset )packet;

			fieldInfoList.Clear( );
		}

		/// <summary>
		/// An empty field list means no index is valid, so nothing is written.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}
}
