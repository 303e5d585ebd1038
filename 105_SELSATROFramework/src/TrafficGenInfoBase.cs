/*
 * Holds per-instance traffic generation state plus two static timeout settings shared by all
 * instances; DeepCopy copies each field into a new object.
 */
using System;

namespace SELSATRO.Framework
{
	public class TrafficGenInfoBase : IDeepCopyable<TrafficGenInfoBase> //Directionless info
	{
		public static int timeoutPeriod = 60;	//seconds
		public static int timeoutPerPacket = 1;	//seconds - default is 1

		public UInt64 id;
        public TrafficEndType endType;
		public TrafficGenStatus status;
		public DateTime startTime;
		public DateTime stopTime;
		public Boolean stop;

        /// <summary>
        /// Always constructs the base type, so a derived class must override this to copy its own
        /// fields and keep its type.
        /// </summary>
        public virtual TrafficGenInfoBase DeepCopy()
		{
			TrafficGenInfoBase copy = new TrafficGenInfoBase();

			copy.id = this.id;
			copy.endType = this.endType;
			copy.status = this.status;
			copy.startTime = this.startTime;
			copy.stopTime = this.stopTime;
			copy.stop = this.stop;

			return copy;
		}
	}
}
