/*
 * Builds and maintains the handover section of an abstract test configuration. The section uses
 * either single lists or per-carrier arrays of lists: DL channel strings, plus channel bandwidth
 * and subcarrier-spacing lists. Within each list, position k stands for the same handover, so the
 * add, remove and populate helpers change a DL channel list together with the bandwidth and
 * spacing lists of the same shape. The first AddHandover overload picks the shapes from the tech
 * name and DL carrier count. The other public methods branch on whether CarrierDlChannels is
 * non-null and fall back to DlChannel. UpdateHandoverAbstract resizes the carrier arrays to a new
 * carrier count using single-value defaults, and PopulateHandoverLists then pads shorter lists by
 * repeating their last value until they match the longest DL channel list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QSEQ_TestRecord_Schema;

namespace QSEQCtrl.Utils
{
    /// <summary>
    /// Stateless static helpers; every method reads and changes only the objects passed to it.
    /// </summary>
    public class HandoverAbstractConfigUtils
    {
        /// <summary>
        /// Replaces any existing handover section with a new one holding exactly one handover. The
        /// DL channel and bandwidth shape follows "LTE with more than one DL carrier", and the
        /// spacing shape follows "NR with more than one DL carrier"; the two choices are made
        /// independently. For example, LTE with dlCarriers 3 gives three carrier DL lists of [""],
        /// three carrier bandwidth lists of [_5MHz] and a single SubCarrierSpacing of [_30kHz]. NR
        /// with dlCarriers 2 gives a single DlChannel of [""], no bandwidth list, and two carrier
        /// spacing lists of [_30kHz].
        /// </summary>
        public static void AddHandover(AbstractConfig abstractConfig, QSEQTestRecordTestPlanTech tech)
        {
            try
            {
                // Assigning a new object discards any handover data already on this config.
                abstractConfig.HandoverAbstract = new AbstractConfigHandoverAbstract();

                if (tech != null && tech.name.Equals(TechName.LTE) && tech.dlCarriers > 1)
                {
                    // Starting from an empty array lets AddCarrierDlChannel fill every index from
                    // 0 to dlCarriers-1 with a carrier holding one blank channel.
                    abstractConfig.HandoverAbstract.CarrierDlChannels = new AbstractConfigHandoverAbstractDlChannel1[0];
                    abstractConfig.HandoverAbstract.CarrierDlChannels = HandoverAbstractConfigUtils.AddCarrierDlChannel(abstractConfig.HandoverAbstract.CarrierDlChannels, string.Empty, tech.dlCarriers);

                    abstractConfig.HandoverAbstract.CarrierChBandwidths = new AbstractConfigHandoverAbstractChBandwidth1[0];
                    abstractConfig.HandoverAbstract.CarrierChBandwidths = HandoverAbstractConfigUtils.AddCarrierChBandwidth(abstractConfig.HandoverAbstract.CarrierChBandwidths, ChBW._5MHz, tech.dlCarriers);
                }
                else
                {
                    abstractConfig.HandoverAbstract.DlChannel = new AbstractConfigHandoverAbstractDlChannel();
                    // A blank string stands for a channel not yet entered; HasNullHandoverValues
                    // counts it as missing.
                    abstractConfig.HandoverAbstract.DlChannel.values = ArrayUtils<string>.Add(abstractConfig.HandoverAbstract.DlChannel.values, "");

                    // In the single shape only LTE gets a bandwidth list; NR and a null tech leave
                    // ChBandwidth null, and the helpers below skip it when null.
                    if (tech != null && tech.name.Equals(TechName.LTE))
                    {
                        abstractConfig.HandoverAbstract.ChBandwidth = new AbstractConfigHandoverAbstractChBandwidth();
                        abstractConfig.HandoverAbstract.ChBandwidth.values = ArrayUtils<ChBW>.Add(abstractConfig.HandoverAbstract.ChBandwidth.values, ChBW._5MHz);
                    }
                }

                // This test is separate from the LTE test above, so an LTE section always ends up
                // with the single SubCarrierSpacing list.
                if (tech != null && tech.name.Equals(TechName.NR) && tech.dlCarriers > 1)
                {
                    abstractConfig.HandoverAbstract.CarrierSubCarrierSpacings = new AbstractConfigHandoverAbstractSubCarrierSpacing1[0];
                    abstractConfig.HandoverAbstract.CarrierSubCarrierSpacings = HandoverAbstractConfigUtils.AddCarrierSCS(abstractConfig.HandoverAbstract.CarrierSubCarrierSpacings, SCS._30kHz, tech.dlCarriers);
                }
                else
                {
                    abstractConfig.HandoverAbstract.SubCarrierSpacing = new AbstractConfigHandoverAbstractSubCarrierSpacing();
                    abstractConfig.HandoverAbstract.SubCarrierSpacing.values = ArrayUtils<SCS>.Add(abstractConfig.HandoverAbstract.SubCarrierSpacing.values, SCS._30kHz);
                }
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object, but its stack trace restarts at
                // this method.
                throw ex;
            }
        }

        /// <summary>
        /// Appends one handover at the end of the lists of whichever shape is present. Per-carrier
        /// wins when CarrierDlChannels is set. A null argument, or a section with neither DL list,
        /// does nothing.
        /// </summary>
        public static void AddHandover(AbstractConfigHandoverAbstract handoverAbstract)
        {
            try
            {
                if (handoverAbstract?.CarrierDlChannels != null)
                {
                    HandoverAbstractConfigUtils.AddCarrierDlChannel(handoverAbstract);
                }
                else if (handoverAbstract?.DlChannel != null)
                {
                    HandoverAbstractConfigUtils.AddDlChannel(handoverAbstract);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Brings each carrier array to tech.dlCarriers entries: longer arrays are cut first, then
        /// shorter ones get new carriers holding one default value. A null array stays null, since
        /// a lifted comparison against null is false. tech must not be null, because
        /// tech.dlCarriers is read in every comparison. New carriers hold only one handover: two
        /// carriers with three handovers each, raised to four, gives two new carriers of [""],
        /// which PopulateHandoverLists can then pad to three.
        /// </summary>
        public static void UpdateHandoverAbstract(AbstractConfigHandoverAbstract handoverAbstract, QSEQTestRecordTestPlanTech tech)
        {
            try
            {
                if (handoverAbstract?.CarrierDlChannels?.Length > tech.dlCarriers)
                {
                    handoverAbstract.CarrierDlChannels = ArrayUtils<AbstractConfigHandoverAbstractDlChannel1>.ResizeArray(handoverAbstract.CarrierDlChannels, tech.dlCarriers);
                }
                if (handoverAbstract?.CarrierChBandwidths?.Length > tech.dlCarriers)
                {
                    handoverAbstract.CarrierChBandwidths = ArrayUtils<AbstractConfigHandoverAbstractChBandwidth1>.ResizeArray(handoverAbstract.CarrierChBandwidths, tech.dlCarriers);
                }
                if (handoverAbstract?.CarrierSubCarrierSpacings?.Length > tech.dlCarriers)
                {
                    handoverAbstract.CarrierSubCarrierSpacings = ArrayUtils<AbstractConfigHandoverAbstractSubCarrierSpacing1>.ResizeArray(handoverAbstract.CarrierSubCarrierSpacings, tech.dlCarriers);
                }

                // Growth uses the same defaults as the first AddHandover overload: a blank
                // channel, _5MHz bandwidth and _30kHz spacing.
                if (handoverAbstract?.CarrierDlChannels?.Length < tech.dlCarriers)
                {
                    handoverAbstract.CarrierDlChannels = HandoverAbstractConfigUtils.AddCarrierDlChannel(handoverAbstract.CarrierDlChannels, string.Empty, tech.dlCarriers);
                }
                if (handoverAbstract?.CarrierChBandwidths?.Length < tech.dlCarriers)
                {
                    handoverAbstract.CarrierChBandwidths = HandoverAbstractConfigUtils.AddCarrierChBandwidth(handoverAbstract.CarrierChBandwidths, ChBW._5MHz, tech.dlCarriers);
                }
                if (handoverAbstract?.CarrierSubCarrierSpacings?.Length < tech.dlCarriers)
                {
                    handoverAbstract.CarrierSubCarrierSpacings = HandoverAbstractConfigUtils.AddCarrierSCS(handoverAbstract.CarrierSubCarrierSpacings, SCS._30kHz, tech.dlCarriers);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pads lists so every DL channel list reaches the longest DL list's length, and each
        /// bandwidth and spacing list reaches the length of its DL list. Target lengths come only
        /// from DL channel lists, and longer lists are never trimmed here.
        /// </summary>
        public static void PopulateHandoverLists(AbstractConfigHandoverAbstract handoverAbstract)
        {
            try
            {
                // In the single shape this is DlChannel's own length, so only the bandwidth and
                // spacing lists can grow there.
                int maxLength = HandoverAbstractConfigUtils.GetMaxLengthOfHandoverLists(handoverAbstract);

                if (handoverAbstract?.CarrierDlChannels != null)
                {
                    HandoverAbstractConfigUtils.PopulateCarrierDlChannelLists(handoverAbstract, maxLength);
                }
                else if (handoverAbstract?.DlChannel != null)
                {
                    HandoverAbstractConfigUtils.PopulateDlChannelLists(handoverAbstract, maxLength);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes handover index from every list of the present shape. Lists that become empty are
        /// dropped. Removing the last handover can therefore set CarrierDlChannels or DlChannel to
        /// null, which changes which branch later calls take.
        /// </summary>
        public static void RemoveHandoverByIndex(AbstractConfigHandoverAbstract handoverAbstract, int index)
        {
            try
            {
                if (handoverAbstract?.CarrierDlChannels != null)
                {
                    HandoverAbstractConfigUtils.RemoveCarrierDlChannelByIndex(handoverAbstract, index);
                }
                else if (handoverAbstract?.DlChannel != null)
                {
                    HandoverAbstractConfigUtils.RemoveDlChannelByIndex(handoverAbstract, index);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the longest per-carrier DL list length in carrier shape, the single DL list
        /// length otherwise, and 0 when neither is set. For example, carriers with 3, 1 and 2
        /// values give 3. A carrier whose values is null would throw a NullReferenceException here.
        /// </summary>
        public static int GetMaxLengthOfHandoverLists(AbstractConfigHandoverAbstract handoverAbstract)
        {
            try
            {
                int maxLength = 0;
                if (handoverAbstract?.CarrierDlChannels != null)
                {
                    foreach (AbstractConfigHandoverAbstractDlChannel1 dlChannel in handoverAbstract.CarrierDlChannels)
                    {
                        if (dlChannel.values.Length > maxLength)
                        {
                            maxLength = dlChannel.values.Length;
                        }
                    }
                }
                else if (handoverAbstract?.DlChannel != null)
                {
                    maxLength = handoverAbstract.DlChannel.values.Length;
                }
                return maxLength;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reports whether a DL channel value is null, empty or whitespace only; bandwidth and
        /// spacing lists are not examined. Null or empty lists yield false.
        /// </summary>
        public static bool HasNullHandoverValues(AbstractConfigHandoverAbstract handoverAbstract)
        {
            try
            {
                bool hasNullHandoverValues = false;

                if (handoverAbstract?.CarrierDlChannels?.Length > 0)
                {
                    // A carrier whose values list is null contributes nothing instead of throwing.
                    hasNullHandoverValues = handoverAbstract.CarrierDlChannels
                        .ToList()
                        .SelectMany(carrierDlChannel =>
                            carrierDlChannel.values != null ? carrierDlChannel.values.ToList() : new List<string>())
                        .Any(value => string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value));
                }

                if (handoverAbstract?.DlChannel?.values?.Length > 0)
                {
                    hasNullHandoverValues = handoverAbstract.DlChannel.values
                        .ToList()
                        .Any(value => string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value));
                }

                return hasNullHandoverValues;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the array resized to newLength, writing a fresh entry whose only value is
        /// newValue into each slot from the old length up to newLength-1. For example, old length 1
        /// and newLength 3 fill indexes 1 and 2. When newLength is not larger, the loop writes
        /// nothing. The input array must not be null, because its Length is read first.
        /// </summary>
        private static AbstractConfigHandoverAbstractChBandwidth1[] AddCarrierChBandwidth(
            AbstractConfigHandoverAbstractChBandwidth1[] carrierUlChBandwidthList, ChBW newValue, int newLength)
        {
            try
            {
                int currentLength = carrierUlChBandwidthList.Length;
                carrierUlChBandwidthList = ArrayUtils<AbstractConfigHandoverAbstractChBandwidth1>.ResizeArray(
                    carrierUlChBandwidthList, newLength);
                // Starting at the old length writes only the slots added by the resize; entries
                // below it are not written.
                for (int i = currentLength; i < newLength; i++)
                {
                    // Each slot gets its own entry and its own values array, so later edits to one
                    // carrier do not reach another.
                    carrierUlChBandwidthList.SetValue(new AbstractConfigHandoverAbstractChBandwidth1 { values = new ChBW[] { newValue } }, i);
                }
                return carrierUlChBandwidthList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern as AddCarrierChBandwidth, applied to per-carrier spacing entries.
        /// </summary>
        private static AbstractConfigHandoverAbstractSubCarrierSpacing1[] AddCarrierSCS(
            AbstractConfigHandoverAbstractSubCarrierSpacing1[] carrierSCSList, SCS newValue, int newLength)
        {
            try
            {
                int currentLength = carrierSCSList.Length;
                carrierSCSList = ArrayUtils<AbstractConfigHandoverAbstractSubCarrierSpacing1>.ResizeArray(
                    carrierSCSList, newLength);
                for (int i = currentLength; i < newLength; i++)
                {
                    carrierSCSList.SetValue(new AbstractConfigHandoverAbstractSubCarrierSpacing1 { values = new SCS[] { newValue } }, i);
                }
                return carrierSCSList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern, applied to per-carrier DL channel entries; callers pass a blank string, so
        /// each new carrier starts with one unentered channel.
        /// </summary>
        private static AbstractConfigHandoverAbstractDlChannel1[] AddCarrierDlChannel(
            AbstractConfigHandoverAbstractDlChannel1[] carrierDlChannelList, string newValue, int newLength)
        {
            try
            {
                int currentLength = carrierDlChannelList.Length;
                carrierDlChannelList = ArrayUtils<AbstractConfigHandoverAbstractDlChannel1>.ResizeArray(
                    carrierDlChannelList, newLength);
                for (int i = currentLength; i < newLength; i++)
                {
                    carrierDlChannelList.SetValue(new AbstractConfigHandoverAbstractDlChannel1 { values = new string[] { newValue } }, i);
                }
                return carrierDlChannelList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Appends one handover to every carrier: a blank channel, and, where the per-carrier
        /// bandwidth and spacing arrays exist, _5MHz and _30kHz. This keeps the new handover at the
        /// same last position in each per-carrier list. Only per-carrier arrays are touched.
        /// </summary>
        private static void AddCarrierDlChannel(AbstractConfigHandoverAbstract handoverAbstract)
        {
            try
            {
                for (int i = 0; i < handoverAbstract.CarrierDlChannels.Length; i++)
                {
                    handoverAbstract.CarrierDlChannels[i].values = ArrayUtils<string>.Add(handoverAbstract.CarrierDlChannels[i].values, "");
                }
                if (handoverAbstract?.CarrierChBandwidths != null)
                {
                    for (int i = 0; i < handoverAbstract.CarrierChBandwidths.Length; i++)
                    {
                        // The default matches the one used when a carrier is first created, so a
                        // new handover's bandwidth is predictable until it is edited.
                        handoverAbstract.CarrierChBandwidths[i].values = ArrayUtils<ChBW>.Add(handoverAbstract.CarrierChBandwidths[i].values, ChBW._5MHz);
                    }
                }
                if (handoverAbstract?.CarrierSubCarrierSpacings != null)
                {
                    for (int i = 0; i < handoverAbstract.CarrierSubCarrierSpacings.Length; i++)
                    {
                        handoverAbstract.CarrierSubCarrierSpacings[i].values = ArrayUtils<SCS>.Add(handoverAbstract.CarrierSubCarrierSpacings[i].values, SCS._30kHz);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Single-shape counterpart: appends a blank channel and, where those lists exist, a _5MHz
        /// bandwidth and a _30kHz spacing.
        /// </summary>
        private static void AddDlChannel(AbstractConfigHandoverAbstract handoverAbstract)
        {
            try
            {
                handoverAbstract.DlChannel.values = ArrayUtils<string>.Add(handoverAbstract.DlChannel.values, "");
                if (handoverAbstract?.ChBandwidth != null)
                {
                    handoverAbstract.ChBandwidth.values = ArrayUtils<ChBW>.Add(handoverAbstract.ChBandwidth.values, ChBW._5MHz);
                }
                if (handoverAbstract?.SubCarrierSpacing != null)
                {
                    handoverAbstract.SubCarrierSpacing.values = ArrayUtils<SCS>.Add(handoverAbstract.SubCarrierSpacing.values, SCS._30kHz);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes position index from every carrier's DL, bandwidth and spacing lists. A carrier
        /// whose list becomes empty is dropped from its array, and an array left with no carriers
        /// becomes null. For example, removing index 0 from two carriers with one handover each
        /// empties both, so CarrierDlChannels becomes null and the section no longer counts as
        /// carrier shape.
        /// </summary>
        private static void RemoveCarrierDlChannelByIndex(AbstractConfigHandoverAbstract handoverAbstract, int index)
        {
            try
            {
                for (int i = 0; i < handoverAbstract.CarrierDlChannels.Length; i++)
                {
                    handoverAbstract.CarrierDlChannels[i].values = ArrayUtils<string>.RemoveAtIndex(handoverAbstract.CarrierDlChannels[i].values, index);
                    // A carrier whose list comes back null is kept; only a non-null empty list
                    // marks the carrier for removal.
                    if (handoverAbstract.CarrierDlChannels[i].values != null)
                    {
                        if (handoverAbstract.CarrierDlChannels[i].values.Length.Equals(0))
                        {
                            // Nulling inside the loop and filtering afterwards keeps the array
                            // length fixed while the loop walks it.
                            handoverAbstract.CarrierDlChannels[i] = null;
                        }
                    }
                }
                handoverAbstract.CarrierDlChannels = handoverAbstract.CarrierDlChannels?.Where(
                    carrierDlChannel => carrierDlChannel != null).ToArray();
                if (handoverAbstract.CarrierDlChannels != null)
                {
                    if (handoverAbstract.CarrierDlChannels.Length.Equals(0))
                    {
                        // Null rather than an empty array is what the public methods test, so they
                        // fall through to the DlChannel branch.
                        handoverAbstract.CarrierDlChannels = null;
                    }
                }

                // The bandwidth array can be absent, for example on NR sections, so it is handled
                // only when set.
                if (handoverAbstract.CarrierChBandwidths != null)
                {
                    for (int i = 0; i < handoverAbstract.CarrierChBandwidths.Length; i++)
                    {
                        handoverAbstract.CarrierChBandwidths[i].values = ArrayUtils<ChBW>.RemoveAtIndex(handoverAbstract.CarrierChBandwidths[i].values, index);
                        if (handoverAbstract.CarrierChBandwidths[i].values != null)
                        {
                            if (handoverAbstract.CarrierChBandwidths[i].values.Length.Equals(0))
                            {
                                handoverAbstract.CarrierChBandwidths[i] = null;
                            }
                        }
                    }
                    handoverAbstract.CarrierChBandwidths = handoverAbstract.CarrierChBandwidths?.Where(
                        carrierChBandWidth => carrierChBandWidth != null).ToArray();
                    if (handoverAbstract.CarrierChBandwidths != null)
                    {
                        if (handoverAbstract.CarrierChBandwidths.Length.Equals(0))
                        {
                            handoverAbstract.CarrierChBandwidths = null;
                        }
                    }
                }

                if (handoverAbstract.CarrierSubCarrierSpacings != null)
                {
                    for (int i = 0; i < handoverAbstract.CarrierSubCarrierSpacings.Length; i++)
                    {
                        handoverAbstract.CarrierSubCarrierSpacings[i].values = ArrayUtils<SCS>.RemoveAtIndex(handoverAbstract.CarrierSubCarrierSpacings[i].values, index);
                        if (handoverAbstract.CarrierSubCarrierSpacings[i].values != null)
                        {
                            if (handoverAbstract.CarrierSubCarrierSpacings[i].values.Length.Equals(0))
                            {
                                handoverAbstract.CarrierSubCarrierSpacings[i] = null;
                            }
                        }
                    }
                    handoverAbstract.CarrierSubCarrierSpacings = handoverAbstract.CarrierSubCarrierSpacings?.Where(
                        carrierSCS => carrierSCS != null).ToArray();
                    if (handoverAbstract.CarrierSubCarrierSpacings != null)
                    {
                        if (handoverAbstract.CarrierSubCarrierSpacings.Length.Equals(0))
                        {
                            handoverAbstract.CarrierSubCarrierSpacings = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Single-shape counterpart: removes position index from the DL list and, where present,
        /// from the bandwidth and spacing lists. It sets a list's holder to null once that list is
        /// empty.
        /// </summary>
        private static void RemoveDlChannelByIndex(AbstractConfigHandoverAbstract handoverAbstract, int index)
        {
            try
            {
                handoverAbstract.DlChannel.values = ArrayUtils<string>.RemoveAtIndex(handoverAbstract.DlChannel.values, index);
                if (handoverAbstract.DlChannel != null)
                {
                    if (handoverAbstract.DlChannel.values.Length.Equals(0))
                    {
                        handoverAbstract.DlChannel = null;
                    }
                }
                if (handoverAbstract.ChBandwidth != null)
                {
                    handoverAbstract.ChBandwidth.values = ArrayUtils<ChBW>.RemoveAtIndex(handoverAbstract.ChBandwidth.values, index);
                    if (handoverAbstract.ChBandwidth != null)
                    {
                        if (handoverAbstract.ChBandwidth.values.Length.Equals(0))
                        {
                            handoverAbstract.ChBandwidth = null;
                        }
                    }
                }

                if (handoverAbstract.SubCarrierSpacing != null)
                {
                    handoverAbstract.SubCarrierSpacing.values = ArrayUtils<SCS>.RemoveAtIndex(handoverAbstract.SubCarrierSpacing.values, index);
                    if (handoverAbstract.SubCarrierSpacing != null)
                    {
                        if (handoverAbstract.SubCarrierSpacing.values.Length.Equals(0))
                        {
                            handoverAbstract.SubCarrierSpacing = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// First grows the bandwidth and spacing arrays to as many carriers as CarrierDlChannels.
        /// Each new carrier copies the last existing carrier's first value, or uses _20MHz and
        /// _30kHz when the array is empty. Then, per carrier, the DL list is padded to maxLength by
        /// repeating its last value, and the bandwidth and spacing lists are padded to that DL
        /// length in the same way.
        /// </summary>
        private static void PopulateCarrierDlChannelLists(AbstractConfigHandoverAbstract handoverAbstract, int maxLength)
        {
            try
            {
                // The arrays are only grown, so bandwidth carriers beyond the DL carrier count are
                // left in place.
                if (handoverAbstract.CarrierChBandwidths != null && handoverAbstract.CarrierDlChannels.Length > handoverAbstract.CarrierChBandwidths.Length)
                {
                    // The copied value is values[0] of the last carrier, so that carrier's values
                    // list must be non-empty.
                    handoverAbstract.CarrierChBandwidths = HandoverAbstractConfigUtils.AddCarrierChBandwidth(
                        handoverAbstract.CarrierChBandwidths, handoverAbstract.CarrierChBandwidths.Length != 0 ?
                        handoverAbstract.CarrierChBandwidths[handoverAbstract.CarrierChBandwidths.Length - 1].values[0] : ChBW._20MHz,
                        handoverAbstract.CarrierDlChannels.Length);
                }
                if (handoverAbstract?.CarrierSubCarrierSpacings != null)
                {
                    if (handoverAbstract.CarrierDlChannels.Length > handoverAbstract.CarrierSubCarrierSpacings.Length)
                    {
                        handoverAbstract.CarrierSubCarrierSpacings = HandoverAbstractConfigUtils.AddCarrierSCS(
                            handoverAbstract.CarrierSubCarrierSpacings, handoverAbstract.CarrierSubCarrierSpacings.Length != 0 ?
                            handoverAbstract.CarrierSubCarrierSpacings[handoverAbstract.CarrierSubCarrierSpacings.Length - 1].values[0] : SCS._30kHz,
                            handoverAbstract.CarrierDlChannels.Length);
                    }
                }

                // Bandwidth and spacing arrays are indexed by i here, which relies on the step
                // above having made them at least as long as CarrierDlChannels.
                for (int i = 0; i < handoverAbstract.CarrierDlChannels.Length; i++)
                {
                    // With maxLength 3, ["100"] becomes ["100","100","100"] and ["100","200"]
                    // becomes ["100","200","200"]. Copying values[currentLength - 1] needs at
                    // least one value; an empty list here would throw IndexOutOfRangeException.
                    if (handoverAbstract.CarrierDlChannels[i].values.Length < maxLength)
                    {
                        int currentLength = handoverAbstract.CarrierDlChannels[i].values.Length;
                        List<string> currentList = new List<string>();
                        for (int j = 0; j < maxLength; j++)
                        {
                            currentList.Add(j < currentLength ?
                                handoverAbstract.CarrierDlChannels[i].values[j] : handoverAbstract.CarrierDlChannels[i].values[currentLength - 1]);
                        }
                        handoverAbstract.CarrierDlChannels[i].values = currentList.ToArray();
                    }
                    if (handoverAbstract?.CarrierChBandwidths != null)
                    {
                        // The target is this carrier's DL length after padding, not maxLength, so
                        // each bandwidth lines up with a channel of the same carrier.
                        int currentLength = handoverAbstract.CarrierChBandwidths[i].values.Length;
                        if (handoverAbstract.CarrierDlChannels[i].values.Length > currentLength)
                        {
                            List<ChBW> currentList = new List<ChBW>();
                            for (int j = 0; j < handoverAbstract.CarrierDlChannels[i].values.Length; j++)
                            {
                                currentList.Add(j < currentLength ?
                                    handoverAbstract.CarrierChBandwidths[i].values[j] : handoverAbstract.CarrierChBandwidths[i].values[currentLength - 1]);
                            }
                            handoverAbstract.CarrierChBandwidths[i].values = currentList.ToArray();
                        }

                    }
                    if (handoverAbstract?.CarrierSubCarrierSpacings != null)
                    {
                        int currentLength = handoverAbstract.CarrierSubCarrierSpacings[i].values.Length;
                        if (handoverAbstract.CarrierDlChannels[i].values.Length > currentLength)
                        {
                            List<SCS> currentList = new List<SCS>();
                            for (int j = 0; j < handoverAbstract.CarrierDlChannels[i].values.Length; j++)
                            {
                                currentList.Add(j < currentLength ?
                                    handoverAbstract.CarrierSubCarrierSpacings[i].values[j] : handoverAbstract.CarrierSubCarrierSpacings[i].values[currentLength - 1]);
                            }
                            handoverAbstract.CarrierSubCarrierSpacings[i].values = currentList.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Single-shape counterpart: pads DlChannel to maxLength, then pads ChBandwidth and
        /// SubCarrierSpacing, where present, to the DL length, each by repeating its last value.
        /// </summary>
        private static void PopulateDlChannelLists(AbstractConfigHandoverAbstract handoverAbstract, int maxLength)
        {
            try
            {
                // Reached from PopulateHandoverLists, this block does not run, since maxLength is
                // then the DL list's own length.
                if (handoverAbstract.DlChannel.values.Length < maxLength)
                {
                    int currentLength = handoverAbstract.DlChannel.values.Length;
                    List<string> currentList = new List<string>();
                    for (int i = 0; i < maxLength; i++)
                    {
                        currentList.Add(i < currentLength ?
                            handoverAbstract.DlChannel.values[i] : handoverAbstract.DlChannel.values[currentLength - 1]);
                    }
                    handoverAbstract.DlChannel.values = currentList.ToArray();
                }
                if (handoverAbstract?.ChBandwidth != null)
                {
                    // A DL list of 3 with bandwidth [_5MHz] gives [_5MHz,_5MHz,_5MHz]; a list
                    // already at least as long is left unchanged.
                    int currentLength = handoverAbstract.ChBandwidth.values.Length;
                    if (handoverAbstract.DlChannel.values.Length > currentLength)
                    {
                        List<ChBW> currentList = new List<ChBW>();
                        for (int i = 0; i < handoverAbstract.DlChannel.values.Length; i++)
                        {
                            currentList.Add(i < currentLength ?
                                handoverAbstract.ChBandwidth.values[i] : handoverAbstract.ChBandwidth.values[currentLength - 1]);
                        }
                        handoverAbstract.ChBandwidth.values = currentList.ToArray();
                    }
                }
                // Same padding for spacings; an empty spacing list would fail on
                // values[currentLength - 1], as above.
                if (handoverAbstract?.SubCarrierSpacing != null)
                {
                    int currentLength = handoverAbstract.SubCarrierSpacing.values.Length;
                    if (handoverAbstract.DlChannel.values.Length > currentLength)
                    {
                        List<SCS> currentList = new List<SCS>();
                        for (int i = 0; i < handoverAbstract.DlChannel.values.Length; i++)
                        {
                            currentList.Add(i < currentLength ?
                                handoverAbstract.SubCarrierSpacing.values[i] : handoverAbstract.SubCarrierSpacing.values[currentLength - 1]);
                        }
                        handoverAbstract.SubCarrierSpacing.values = currentList.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
