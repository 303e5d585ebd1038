/*
 * Selects a channel between the read-only ChannelMin and ChannelMax bounds.
 */
namespace RALNOZA.TILib.GenericInterface
{
	public interface IMultiChannel
    {
        int ChannelMax{get;}
        int ChannelMin{get;}
		int Channel{get;set;}
    }
}
