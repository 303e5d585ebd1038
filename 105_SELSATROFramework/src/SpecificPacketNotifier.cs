using System;
using System.Collections.Generic;

namespace SELSATRO.Framework
{
	/// <summary>
	/// This class provides notifications for specific packet types.  This is Adds an extra layer of abstraction so that "Notify"
	/// does not need to be called with a packet class.
	/// </summary>
	public class SpecificPacketNotifier : IObserver<PacketBase>
	{

		public delegate void PacketNotifier(PacketBase packet);

		/// <summary>
		/// Three parallel lists share one index per registration, so every add and clear must keep
		/// them the same length.
		/// </summary>
		private List<Type> packetTypeForNotification = new List<Type>();
		private List<PacketNotifier> callbackToNotify = new List<PacketNotifier>();

		private List<Boolean> notifyEnabled = new List<Boolean>();
			/// <summary>
			/// Add a specific packet that the notifier will notify with.  If the packet type already has this notifier,
			/// it is not added again.
			/// </summary>
			/// <param name="type"> The packet that tells which type we are adding.</param>
			/// <param name="pktNotify"> The notifier to notify with.</param>
			public void AddPacketNotification(Type type, PacketNotifier pktNotify)
		{
			int indexIsNotUsed;
			// A registration is identified by the exact type together with the delegate, so the
			// same callback can be registered for several types.
			Boolean pktNotifierIsFound = FindPacketNotifier(type, pktNotify, out indexIsNotUsed);
			if(!pktNotifierIsFound)
			{
				packetTypeForNotification.Add(type);
				callbackToNotify.Add(pktNotify);

				//Add all notify as enabled by default
				notifyEnabled.Add(true);
			}
		}

		public void SetPacketNotification(Type type, PacketNotifier pktNotify, bool enabled)
		{
			int foundIndex;
			Boolean pktNotifierIsFound = FindPacketNotifier(type, pktNotify, out foundIndex);

			if(pktNotifierIsFound)
			{
				notifyEnabled[foundIndex] = enabled;
				return;
			}

			// Only registrations already present can be toggled; a pair that was never added
			// raises an exception.
			throw new KeyNotFoundException(String.Format("Packet Type: {0} with packet notifier: {1} not found!", type.ToString(), 
					pktNotify.ToString()));
		}

		public void ClearAllPacketNotification()
		{
			packetTypeForNotification.Clear();
			callbackToNotify.Clear();
			notifyEnabled.Clear();
		}

		public void NotifyObserver(PacketBase packet)
		{
			Type type = packet.GetType();
		
			try
			{ 
				for(int x=0; x<packetTypeForNotification.Count;x++)
				{
					// Matches the exact runtime type, so a callback registered for a base packet
					// type is not called for its subclasses.
					if(packetTypeForNotification[x] == type && notifyEnabled[x])
					{
						// A callback that changes the lists during notification can shift indexes;
						// a resulting out-of-range exception ends the loop without reaching later
						// entries.
						callbackToNotify[x](packet);
					}
				}
			}
			catch(System.ArgumentOutOfRangeException)
			{
			}
		}

		private Boolean FindPacketNotifier(Type type, PacketNotifier pktNotify, out int foundIndex)
		{
			Boolean pktNotifierIsFound = false;
			foundIndex = -1;
			for(int x=0; x<packetTypeForNotification.Count; x++)
			{
				// Delegate equality compares target and method, so an equivalent delegate made
				// again still matches; with duplicates the last index wins.
				if(type == packetTypeForNotification[x] && pktNotify == callbackToNotify[x])
				{
					pktNotifierIsFound = true;
					foundIndex = x;
				}
			}
			return pktNotifierIsFound;
		}
	}//end of class
}//end of namespace
