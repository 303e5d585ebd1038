/*
 * Wraps a FeaturesList packet that has no user-editable fields: the field list is only cleared,
 * and edits are ignored.
 */
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class FeaturesListInfo : PacketInfoBase
	{
		public		FeaturesListInfo		(	FeaturesList		packet	):
			base								(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Features List";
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
			
			FeaturesList	featuresList = ( FeaturesList )packet;

			fieldInfoList.Clear( );
		}

		/// <summary>
		/// With no fields, no index maps to a packet member, so this method writes nothing.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}
}
