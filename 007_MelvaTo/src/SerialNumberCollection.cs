namespace MelvaTo
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a collection of <see cref="SerialNumberInfoItem"/>
    /// </summary>
    public class SerialNumberCollection : List<SerialNumberInfoItem>
    {
        #region PublicMethods

        /// <summary>
        /// Gets the distinct serial number infor as a part of the item
        /// </summary>
        /// <returns></returns>
        public List<string> GetDistinctSerialNumbers()
        {
            // Keeps serials seen exactly once, in first-seen order. For A, B, A, C the result is
            // B, C.
            List<string> serialsCollection = new List<string>();

            List<string> duplicatedItems = new List<string>();

            foreach (SerialNumberInfoItem serialItem in this)
            {
                // duplicatedItems holds every serial seen so far. A second sighting removes the
                // serial from the result, and later sightings find nothing to remove. Both lookups
                // are linear, so the whole pass is quadratic.
                if (duplicatedItems.Contains(serialItem.UUT_SN))
                {
                    if (serialsCollection.Contains(serialItem.UUT_SN))
                        serialsCollection.Remove(serialItem.UUT_SN);
                }
                else
                {
                    duplicatedItems.Add(serialItem.UUT_SN);
                    serialsCollection.Add((serialItem.UUT_SN));
                }
            }

            return serialsCollection;
        }

        #endregion
    }
}
