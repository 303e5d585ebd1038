/*
 * Wraps native phone test commands and supplies helpers that work directly on raw native memory.
 * The command wrappers run PrepareCommand on a CmdDispTableWan pointer, fetch a handle with
 * GetPhoneHandle and return the native call's byte unchanged; ClearNvDefinition takes its handle
 * from QLIB_ConnectServer instead. Other methods zero fixed table offsets or compute two
 * correction values from a phase angle in degrees and an amplitude ratio. The rest are container
 * primitives over a 32-bit layout: vectors tracked by begin, last and end pointers at offsets 0, 4
 * and 8, short strings whose capacity at offset 20 decides whether a buffer is freed, and
 * string-node trees freed recursively.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Clears the EVDO non-signaling PER status
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte ClearEvdoNsPerStatus(CmdDispTableWan* table)
    {
        // The command wrappers below share one order: PrepareCommand runs on the table with
        // argument 0 before GetPhoneHandle(table, true, 0) is asked for the handle, and the byte
        // the native call returns passes straight back to the caller. The cast to CmdDispTable*
        // only reinterprets the same address for helpers that take that pointer type.
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_EVDO_NS_ClearPER_Status(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Releases the EVDO test call
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte ReleaseEvdoCommand(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_EVDO_CMD_RELEASE(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Moves the phone to the EVDO idle state
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte SetEvdoIdle(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_EVDO_SET_IDLE(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Resets EVDO forward link statistics
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte ResetEvdoFwdStat(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_EVDO_RESET_FWD_STAT(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Sets AGPS tests to idle mode
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte SetAgpsIdleMode(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_AGPS_IDLE_MODE(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Sets AGPS tests to standalone test mode
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte SetAgpsStandaloneTestMode(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_AGPS_STANDALONE_TEST_MODE(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Stops the LTE TX waveform
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte StopLteTxWaveform(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_LTE_STOP_TX_WAVEFORM(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Starts LTE PDSCH BLER logging
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte StartLteBlerLog(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_LTE_PDSCH_BLER_Start_Log(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Stops LTE PDSCH BLER logging
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte StopLteBlerLog(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_LTE_PDSCH_BLER_Stop_Log(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Instructs the target to switch to FTM mode
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte ActivateFtmProtocol(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_COMMON_ACTIVATE_FTM_PROTOCOL(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Puts the FTM subsystem in batch mode
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte ActivateSeqBatchMode(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_SEQ_ActivateBatchMode(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Deactivates FTM batch mode
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte DeactivateSeqBatchMode(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_SEQ_DeactivateBatchMode(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Executes all commands in the batch mode command buffer
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte FlushSeqCommandBuffer(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_SEQ_Flush_Command_Buffer(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    /// <summary>
    /// Returns a fixed 1 without reading the table, and has the same signature as the command
    /// wrappers around it.
    /// </summary>
    internal static unsafe byte ReturnTrue(CmdDispTableWan* table)
    {
        return 1;
    }

    /// <summary>
    /// Counterpart of ReturnTrue that yields a fixed 0.
    /// </summary>
    internal static unsafe byte ReturnFalse(CmdDispTableWan* table)
    {
        return 0;
    }

    internal static unsafe byte DropAllTdscdmaBer(CmdDispTableWan* table)
    {
        // The TDSCDMA wrappers from here on keep the same PrepareCommand-then-GetPhoneHandle order
        // as the wrappers above, with no other step.
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_TDSCDMA_BER_DropAll(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    internal static unsafe byte StopTdscdmaBerSession(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_TDSCDMA_BER_StopSession(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    internal static unsafe byte StartTdscdmaRxAgcLog(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_TDSCDMA_RxAGC_Start_Log(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    internal static unsafe byte StopTdscdmaRxAgcLog(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_TDSCDMA_RxAGC_Stop_Log(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    internal static unsafe byte StartTdscdmaTxAgcLog(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_TDSCDMA_TxAGC_Start_Log(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    internal static unsafe byte StopTdscdmaTxAgcLog(CmdDispTableWan* table)
    {
        PrepareCommand((CmdDispTable*)table, 0);
        return QLIB_FTM_TDSCDMA_TxAGC_Stop_Log(GetPhoneHandle((CmdDispTable*)table, true, 0));
    }

    internal static unsafe void ResetStringBuffer(NativeStd.StringStreamBuffer* self)
    {
        // The object handled here is not self itself but the one 88 bytes into it, reinterpreted
        // as a StringStreamBuffer.
        var buffer = (NativeStd.StringStreamBuffer*)((nint)self + 88);
        ClearStringStreamBuffer(buffer);
        // The contents are cleared first, and only then is the same address reinterpreted as a
        // BufferTag and destroyed.
        DestroyBufferTag((NativeStd.BufferTag*)buffer);
    }

    internal static unsafe double ComputePhaseGainCorrection(CmdDispTableWan* table, double phaseImbalance, double amplitudeImbalance)
    {
        // Converts degrees to radians, divides the cosine by the amplitude ratio and scales the
        // excess over 1 by 1024. Example: phase 60, amplitude 1 gives (0.5 / 1 - 1) * 1024 = -512;
        // phase 0, amplitude 1 gives 0. An amplitude of 0 produces an infinity under double
        // arithmetic instead of an exception.
        return (Math.Cos(phaseImbalance * (Math.PI / 180d)) / amplitudeImbalance - 1d) * 1024d;
    }

    internal static unsafe double ComputeQuadratureCorrection(CmdDispTableWan* table, double phaseImbalance, double amplitudeImbalance)
    {
        // Negated sine of the phase over the amplitude ratio, scaled by 512. Example: phase 30,
        // amplitude 1 gives about -(0.5 / 1) * 512 = -256; a negative phase flips the sign, so
        // phase -30 gives about +256.
        return -(Math.Sin(phaseImbalance * Math.PI / 180d) / amplitudeImbalance) * 512d;
    }

    /// <summary>
    /// Zeroes three blocks of the table with the same shape, four ints followed by two doubles for
    /// 32 bytes in all, starting at offsets 1908, 2100 and 2132. Fields outside those blocks keep
    /// their values.
    /// </summary>
    internal static unsafe void ClearImbalanceState(CmdDispTableWan* table)
    {
        *(double*)((nint)table + 1924) = 0d;
        *(double*)((nint)table + 1932) = 0d;
        *(int*)((nint)table + 1908) = 0;
        *(int*)((nint)table + 1916) = 0;
        *(int*)((nint)table + 1920) = 0;
        *(int*)((nint)table + 1912) = 0;
        *(double*)((nint)table + 2148) = 0d;
        *(double*)((nint)table + 2156) = 0d;
        *(int*)((nint)table + 2132) = 0;
        *(int*)((nint)table + 2140) = 0;
        *(int*)((nint)table + 2144) = 0;
        *(int*)((nint)table + 2136) = 0;
        *(double*)((nint)table + 2116) = 0d;
        *(double*)((nint)table + 2124) = 0d;
        *(int*)((nint)table + 2100) = 0;
        *(int*)((nint)table + 2108) = 0;
        *(int*)((nint)table + 2112) = 0;
        *(int*)((nint)table + 2104) = 0;
    }

    /// <summary>
    /// Zeroes a contiguous 24-byte run from offset 3447 to 3470: two ints at 3447 and 3451, then
    /// two doubles at 3455 and 3463.
    /// </summary>
    internal static unsafe void ClearCalibrationState(CmdDispTableWan* table)
    {
        *(double*)((nint)table + 3463) = 0d;
        *(double*)((nint)table + 3455) = 0d;
        *(int*)((nint)table + 3451) = 0;
        *(int*)((nint)table + 3447) = 0;
    }

    /// <summary>
    /// Resets the leading part of the table: every int from offset 8 through 76 and every double
    /// from 80 through 136 becomes 0, while the int at 144 is set to 13 rather than 0. Offsets 0, 4
    /// and 140 are not written.
    /// </summary>
    internal static unsafe void ClearAllState(CmdDispTableWan* table)
    {
        *(int*)((nint)table + 20) = 0;
        *(double*)((nint)table + 80) = 0d;
        *(double*)((nint)table + 88) = 0d;
        *(double*)((nint)table + 96) = 0d;
        *(double*)((nint)table + 104) = 0d;
        *(double*)((nint)table + 136) = 0d;
        *(double*)((nint)table + 112) = 0d;
        *(double*)((nint)table + 120) = 0d;
        *(double*)((nint)table + 128) = 0d;
        *(int*)((nint)table + 24) = 0;
        *(int*)((nint)table + 32) = 0;
        *(int*)((nint)table + 40) = 0;
        *(int*)((nint)table + 48) = 0;
        *(int*)((nint)table + 28) = 0;
        *(int*)((nint)table + 36) = 0;
        *(int*)((nint)table + 44) = 0;
        *(int*)((nint)table + 52) = 0;
        *(int*)((nint)table + 144) = 13;
        *(int*)((nint)table + 16) = 0;
        *(int*)((nint)table + 8) = 0;
        *(int*)((nint)table + 12) = 0;
        *(int*)((nint)table + 56) = 0;
        *(int*)((nint)table + 64) = 0;
        *(int*)((nint)table + 72) = 0;
        *(int*)((nint)table + 60) = 0;
        *(int*)((nint)table + 68) = 0;
        *(int*)((nint)table + 76) = 0;
    }

    /// <summary>
    /// Connects to the server and clears the NV definition
    /// </summary>
    /// <param name="table">A <see cref="CmdDispTableWan"/> structure</param>
    internal static unsafe byte ClearNvDefinition(CmdDispTableWan* table)
    {
        // Unlike the wrappers above it calls neither PrepareCommand nor GetPhoneHandle; the handle
        // comes from QLIB_ConnectServer(1) and is passed straight to the native call.
        return QLIB_NV_ClearNVDefinition(QLIB_ConnectServer(1u));
    }

    /// <summary>
    /// Copies the 4-byte value at offset 4 of the storage into the iterator and returns it;
    /// GetRootNodePointer reads the same slot.
    /// </summary>
    internal static unsafe NativeStd.ForwardIterator* CopyIteratorValue(NativeStd.TableStorage* self, NativeStd.ForwardIterator* _Pnodeptr)
    {
        *(int*)_Pnodeptr = *(int*)((nint)self + 4);
        return _Pnodeptr;
    }

    internal static unsafe NativeStd.TreeIterator* ResetIndex(NativeStd.TreeIterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIndex(NativeStd.TreeIterator* self, NativeStd.TreeIterator* _Right)
    {
        // Iterators compare by the single 4-byte node pointer they hold; IsEqualIndex below is the
        // exact negation.
        return *(int*)self != *(int*)_Right;
    }

    internal static unsafe void PushBackInt(NativeStd.IntContainer* self, int* _Val)
    {
        // Appends one int. Begin, last and end-of-capacity pointers sit at offsets 0, 4 and 8 of
        // the container as 4-byte values, and last is advanced by 4 after the write in either
        // branch.
        var last = *(uint*)((nint)self + 4);
        // True when begin <= _Val < last, that is, when the value to append is itself one of this
        // container's live elements.
        var insideContainer = !((uint)_Val >= last) && !(*(uint*)self > (uint)_Val);

        if (insideContainer)
        {
            // For a value inside the container, its position is saved as an index (byte distance
            // divided by 4) before any growth, so the source can be re-derived from begin once
            // ReserveIntCapacity has run. Example: begin 0x1000 and _Val 0x100C give index 3.
            var index = ((nint)_Val - *(int*)self) >> 2;
            // Growth is requested, for one more element, only when last has reached the
            // end-of-capacity pointer.
            if (last == *(uint*)((nint)self + 8))
                ReserveIntCapacity(self, 1u);
            // Rebuilds the source address from the current begin and the saved index, then writes
            // at last.
            var source = (int*)(index * 4 + *(int*)self);
            var dest = (int*)*(int*)((nint)self + 4);
            // constructed stays false only if the write throws, in which case the finally passes
            // dest to delete.
            var constructed = false;
            try
            {
                if (dest != null)
                    *dest = *source;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)dest, (void*)dest);
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 4;
        }
        else
        {
            // A value outside the container needs no index bookkeeping; it is read through _Val
            // after any growth.
            if (last == *(uint*)((nint)self + 8))
                ReserveIntCapacity(self, 1u);
            var dest = (int*)*(int*)((nint)self + 4);
            var constructed = false;
            try
            {
                if (dest != null)
                    *dest = *_Val;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)dest, (void*)dest);
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 4;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNonZeroFlag(NativeStd.FlagState* self)
    {
        // True when the int at offset 100 is nonzero.
        return ((*(int*)((nint)self + 100) != 0) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Assigns the elements of _Right to self
    /// </summary>
    /// <param name="self">A <see cref="NativeStd.ShortBuffer"/> vector to assign elements in</param>
    /// <param name="_Right">A <see cref="NativeStd.ShortBuffer"/> to copy elements from</param>
    /// <returns>A <see cref="NativeStd.ShortBuffer"/></returns>
    internal static unsafe NativeStd.ShortBuffer* AssignStringContents(NativeStd.ShortBuffer* self, NativeStd.ShortBuffer* _Right)
    {
        // Self-assignment does nothing; otherwise DestroyContainerBase runs on self before any
        // copying.
        if ((nint)self != (nint)_Right)
        {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            var myBegin = *(ushort**)self;
            var rightEnd = *(uint*)((nint)_Right + 4);
            var rightBegin = *(ushort**)_Right;
            // Counts are byte spans halved, as elements are 2 bytes: a source spanning 10 bytes
            // holds 5.
            var rightCount = (int)(rightEnd - (uint)rightBegin >> 1);

            // An empty source empties self through ClearShortBuffer instead of copying.
            if (rightCount == 0)
            {
                ClearShortBuffer(self);
            }
            else
            {
                var myCount = (int)((*(uint*)((nint)self + 4) - (uint)myBegin) >> 1);
                // When the source is no longer than the current contents, all of it is moved over
                // the existing elements and last is set to begin plus the source count times 2;
                // memmove tolerates overlapping ranges.
                if ((uint)rightCount <= (uint)myCount)
                {
                    memmove((void*)myBegin, (void*)rightBegin,
                        (uint)(int)(rightEnd - (uint)rightBegin >> 1 << 1));
                    *(int*)((nint)self + 4) = (int)(*(uint*)((nint)_Right + 4) - *(uint*)_Right >> 1) * 2 +
                                              *(int*)self;
                }
                else
                {
                    // Otherwise, if the source still fits within the capacity (end minus begin, in
                    // elements), the existing storage is reused.
                    var fitsCapacity = (uint)rightCount <=
                                       (uint)(*(uint*)((nint)self + 8) - (uint)myBegin >> 1);
                    if (fitsCapacity)
                    {
                        // The first myCount source elements overwrite the current ones, the rest
                        // are moved to the slot at last, and last becomes memmove's returned
                        // destination plus the tail bytes. Example: size 3, capacity 8, source 5
                        // gives 3 copied in place and a 4-byte tail, so last moves by 4.
                        var rightMid = rightBegin + myCount;
                        CopyWCharRange(rightBegin, rightMid, myBegin);
                        var tailBytes = (uint)(int)((*(uint*)((nint)_Right + 4) - (uint)rightMid >> 1) * 2);
                        *(int*)((nint)self + 4) =
                            (int)((nint)memmove((void*)*(int*)((nint)self + 4), (void*)rightMid, tailBytes) + (int)tailBytes);
                    }
                    else
                    {
                        // The source exceeds capacity: the old block is released, a block for the
                        // full source count is requested, and last is set from the copy only when
                        // AllocateShortBuffer returns true.
                        if (myBegin != null)
                            delete((void*)myBegin);
                        var newCount = (uint)(*(int*)((nint)_Right + 4) - *(int*)_Right >> 1);
                        if (AllocateShortBuffer(self, newCount))
                            *(int*)((nint)self + 4) = (int)CopyWCharRangeTo(self, *(ushort**)_Right, *(ushort**)((nint)_Right + 4), *(ushort**)self);
                    }
                }
            }
        }

        return self;
    }

    /// <summary>
    /// Appends one 2-byte element by the same steps as PushBackInt, with the index taken as byte
    /// distance divided by 2, ReserveShortCapacity for growth and last advanced by 2.
    /// </summary>
    internal static unsafe void PushBackChar(NativeStd.ShortBuffer* self, ushort* _Val)
    {
        var last = *(uint*)((nint)self + 4);
        var insideContainer = !((uint)_Val >= last) && !(*(uint*)self > (uint)_Val);
        if (insideContainer)
        {
            // Index saved before growth so the source can be rebuilt from begin afterwards;
            // example: _Val 6 bytes past begin gives index 3.
            var index = ((nint)_Val - *(int*)self) >> 1;
            if (last == *(uint*)((nint)self + 8))
                ReserveShortCapacity(self, 1u);
            var source = (ushort*)(index * 2 + *(int*)self);
            var dest = (ushort*)*(int*)((nint)self + 4);
            var constructed = false;
            try
            {
                if (dest != null)
                    *dest = *source;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)dest, (void*)dest);
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 2;
        }
        else
        {
            if (last == *(uint*)((nint)self + 8))
                ReserveShortCapacity(self, 1u);
            var dest = (ushort*)*(int*)((nint)self + 4);
            var constructed = false;
            try
            {
                if (dest != null)
                    *dest = *_Val;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)dest, (void*)dest);
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 2;
        }
    }

    /// <summary>
    /// Writes zero into begin, last and end, giving an empty vector that owns no storage.
    /// </summary>
    internal static unsafe NativeStd.PropertyVector* InitVectorEmpty(NativeStd.PropertyVector* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe void ClearVector(NativeStd.PropertyVector* self)
    {
        // Storage is released only when begin is nonzero; the three pointers are zeroed either
        // way, so a second call finds begin 0 and frees nothing.
        if (*(int*)self != 0)
        {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete(*(void**)self);
        }

        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }

    /// <summary>
    /// Writes begin into result; GetVectorEnd below writes last.
    /// </summary>
    internal static unsafe NativeStd.NodeLink* GetVectorBegin(NativeStd.PropertyVector* self, NativeStd.NodeLink* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe NativeStd.NodeLink* GetVectorEnd(NativeStd.PropertyVector* self, NativeStd.NodeLink* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    internal static unsafe uint GetVectorCount(NativeStd.PropertyVector* self)
    {
        // Elements are 12 bytes, so the byte span is divided by 12. Example: last minus begin of
        // 36 gives 3.
        return (uint)(*(int*)((nint)self + 4) - *(int*)self) / 0xCu;
    }

    internal static unsafe void ResetSmallString(NativeStd.StringBuffer2* self)
    {
        // A capacity of 16 or more at offset 20 means the first word holds a heap pointer, which
        // is freed; below that nothing is freed. Afterwards capacity is 15, the length at offset
        // 16 is 0 and the first character is 0. Example: capacity 31 frees the block; capacity 15
        // only resets the fields.
        var capacity = (uint*)((nint)self + 20);
        if (0x10 <= *capacity)
            delete(*(void**)self);
        *capacity = 0xF;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }

    internal static unsafe void ResetSmallWString(NativeStd.WideStringBuffer* self)
    {
        // Wide counterpart of ResetSmallString: the threshold is 8, the reset capacity 7, and the
        // first 2-byte character is zeroed.
        var capacity = (uint*)((nint)self + 20);
        if (0x8 <= *capacity)
            delete(*(void**)self);
        *capacity = 0x7;
        *(int*)((nint)self + 16) = 0;
        *(ushort*)self = 0;
    }

    /// <summary>
    /// Only stores the node FindLowerBound returns for the key into result; no node is added here.
    /// </summary>
    internal static unsafe NativeStd.ForwardIterator* InsertKeyValue(NativeStd.TableStorage* self, NativeStd.ForwardIterator* result, NativeStd.BasicString* _Keyval)
    {
        *(int*)result = (int)FindLowerBound(self, _Keyval);
        return result;
    }

    internal static unsafe NativeStd.InsertResult* InsertKeyValueIterator(NativeStd.TableStorage* self, NativeStd.InsertResult* result, NativeStd.BasicString* _Keyval)
    {
        // InsertUnique fills result in place and the same pointer is returned.
        InsertUnique(self, result, _Keyval);
        return result;
    }

    internal static unsafe void FreeListHead(NativeStd.TreeValue* self)
    {
        // Frees the block whose pointer sits at offset 4.
        delete(*(void**)((nint)self + 4));
    }

    internal static unsafe NativeStd.BasicString* GetNodeValue3(NativeStd.StringTree._Node* _Pnode)
    {
        // A node's string value starts 12 bytes in, after the 4-byte link slots at 0, 4 and 8;
        // GetNodeStringPointer and both iterator accessors use the same offset.
        return (NativeStd.BasicString*)((nint)_Pnode + 12);
    }

    internal static unsafe NativeStd.NodeAllocator3* GetAllocator(NativeStd.NodeAllocator3* self)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualIndex(NativeStd.TreeIterator* self, NativeStd.TreeIterator* _Right)
    {
        return ((*(int*)self == *(int*)_Right) ? 1 : 0) != 0;
    }

    internal static unsafe NativeStd.NodePointer* InitNodePointer(NativeStd.NodePointer* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe NativeStd.StringTree._Node* GetNodePointer(NativeStd.NodePointer* self)
    {
        return *(NativeStd.StringTree._Node**)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInRange(NativeStd.IntContainer* self, int* _Ptr)
    {
        // Half-open test: true only when begin <= _Ptr < last, so a pointer equal to last yields
        // false.
        var inRange = _Ptr >= (int*)*(uint*)((nint)self + 4) || *(uint*)self > (uint)_Ptr ? 0 : 1;
        return (inRange != 0 ? 1 : 0) != 0;
    }

    internal static unsafe void NoOpRange(NativeStd.IntContainer* self, int* _OldPtr, int* _NewPtr)
    {
    }

    /// <summary>
    /// The iterator keeps just the node address; only _Pnode is stored.
    /// </summary>
    internal static unsafe NativeStd.ForwardIterator* InitIteratorFromNode(NativeStd.ForwardIterator* self, NativeStd.StringTree._Node* _Pnode, NativeStd.TreeValue* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    internal static unsafe NativeStd.StringBuffer2* GetIteratorStringPointer(NativeStd.ForwardIterator* self)
    {
        // Dereferences the iterator's node pointer and adds 12 to reach the stored string.
        return (NativeStd.StringBuffer2*)((nint)(*(NativeStd.StringTree._Node**)self) + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasPendingFlag(NativeStd.PendingState* self)
    {
        // True when the int at offset 84 is nonzero.
        return ((*(int*)((nint)self + 84) != 0) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Checks whether a pointer lies inside the vector's elements
    /// </summary>
    /// <param name="self">A <see cref="NativeStd.PropertyVector"/> container</param>
    /// <param name="_Ptr">A pointer to a <see cref="ftm_rf_test_property_data_type"/></param>
    /// <returns>A value indicating whether the pointer lies between the vector's first and last element</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPointerInRange(NativeStd.PropertyVector* self, ftm_rf_test_property_data_type* _Ptr)
    {
        // The bound is half-open: a pointer equal to last is reported as outside.
        var inRange = _Ptr >= (ftm_rf_test_property_data_type*)*(uint*)((nint)self + 4) || *(ftm_rf_test_property_data_type**)self > _Ptr ? 0 : 1;
        return (inRange != 0 ? 1 : 0) != 0;
    }

    internal static unsafe void ClearVectorStorage(NativeStd.PropertyVector* self)
    {
        // Same release-then-zero sequence as ClearVector.
        if (*(int*)self != 0)
        {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete(*(void**)self);
        }

        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }

    internal static unsafe void NoOpFill(NativeStd.PropertyVector* self, ftm_rf_test_property_data_type* _NewPtr, ftm_rf_test_property_data_type* _OldPtr)
    {
    }

    internal static unsafe NativeStd.PropertyVectorValue* InitAllocatorVector(NativeStd.PropertyVectorValue* self, NativeStd.ElementAllocator* _Al)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe void NoOpDestroy(NativeStd.PropertyVectorValue* self)
    {
    }

    internal static unsafe NativeStd.ElementAllocator* AssignAllocator(NativeStd.ElementAllocator* self, NativeStd.ElementAllocator* other)
    {
        return self;
    }

    internal static unsafe NativeStd.ElementAllocator* GetAllocatorRef(NativeStd.ElementAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// Stores _Parg as the iterator's single 4-byte value and returns the iterator.
    /// </summary>
    internal static unsafe NativeStd.NodeLink* InitIteratorFromPointer(NativeStd.NodeLink* self, ftm_rf_test_property_data_type* _Parg, NativeStd._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    internal static unsafe NativeStd.StringBuffer2* GetNodeStringPointer(NativeStd.StringTree._Node* _Pnode)
    {
        return (NativeStd.StringBuffer2*)((nint)_Pnode + 12);
    }

    internal static unsafe NativeStd.NodeAllocator3* AssignAllocatorRef(NativeStd.NodeAllocator3* self, NativeStd.NodeAllocator3* other)
    {
        return self;
    }

    internal static unsafe void FreeNode(NativeStd.TreeNodeAllocator* self, NativeStd.StringTree._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe NativeStd.TreeIterator* InitIndexFromNode(NativeStd.TreeIterator* self, NativeStd.StringTree._Node* _Pnode, NativeStd.TreeValue* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    internal static unsafe NativeStd.StringBuffer2* GetIndexStringPointer(NativeStd.TreeIterator* self)
    {
        return (NativeStd.StringBuffer2*)((nint)(*(NativeStd.StringTree._Node**)self) + 12);
    }

    internal static unsafe uint CalcGrowCapacity(NativeStd.IntContainer* self, uint _Count)
    {
        // Current capacity in ints is the byte span from begin to end divided by 4.
        var capacity = (*(uint*)((nint)self + 8) - *(uint*)self) / 4;
        // Grows by half when that stays within 0x3FFFFFFF, which is 0xFFFFFFFF / 4, the most
        // 4-byte ints a 32-bit byte count can cover; otherwise grown is 0 and _Count decides.
        // Example: capacity 10 gives 15; capacity 0 gives 0.
        var grown = (0x3FFFFFFFu - (capacity >> 1) >= capacity) ? ((capacity >> 1) + capacity) : 0;
        var newCapacity = grown;
        // The result is never below _Count. Example: capacity 10 with _Count 20 returns 20.
        if (grown < _Count)
            newCapacity = _Count;
        return newCapacity;
    }

    internal static unsafe uint GetVectorCapacity(NativeStd.PropertyVector* self)
    {
        // Capacity in 12-byte elements: end minus begin divided by 12.
        return (uint)(*(int*)((nint)self + 8) - *(int*)self) / 12u;
    }

    internal static unsafe uint GetMaxVectorSize(NativeStd.PropertyVector* self)
    {
        // 0x15555555 is 0xFFFFFFFF / 12, the most 12-byte elements a 32-bit byte count can cover.
        return 0x15555555u;
    }

    internal static unsafe void NoOpRangeInit(NativeStd.PropertyVector* self, ftm_rf_test_property_data_type* _First, ftm_rf_test_property_data_type* _Last)
    {
    }

    internal static unsafe uint CalcVectorGrowCapacity(NativeStd.PropertyVector* self, uint _Count)
    {
        // Same growth rule as CalcGrowCapacity for 12-byte elements, bounded by 0x15555555.
        // Example: capacity 4 gives 6, and a request for 9 then returns 9.
        var capacity = (*(uint*)((nint)self + 8) - *(uint*)self) / 12;
        var grown = (0x15555555u - (capacity >> 1) >= capacity) ? ((capacity >> 1) + capacity) : 0;
        var newCapacity = grown;
        if (grown < _Count)
            newCapacity = _Count;
        return newCapacity;
    }

    internal static unsafe void FreeAllocatedBlock(NativeStd.ElementAllocator* self, ftm_rf_test_property_data_type* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe NativeStd.PropertyIterator* InitPointerIterator(NativeStd.PropertyIterator* self, ftm_rf_test_property_data_type* _Parg, NativeStd._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    /// <summary>
    /// Moves the stored pointer by _Off 2-byte elements: _Off 3 adds 6 bytes, _Off -1 subtracts 2.
    /// </summary>
    internal static unsafe NativeStd.StepCounter* AdvanceIteratorBy2(NativeStd.StepCounter* self, int _Off)
    {
        *(int*)self += _Off << 1;
        return self;
    }

    internal static unsafe NativeStd.StringTree._Node** GetRootNodePointer(NativeStd.TableStorage* self)
    {
        // The 4-byte slot at offset 4 of the storage holds the head node; this returns that
        // address retyped as a pointer to a node pointer.
        return (NativeStd.StringTree._Node**)*(int*)((nint)self + 4);
    }

    internal static unsafe NativeStd.StringTree._Node** GetRootNodeLeft(NativeStd.TableStorage* self)
    {
        // Address of the head node's slot at offset 4; GetRootNodeRight returns the slot at offset
        // 8.
        return (NativeStd.StringTree._Node**)(*(int*)((nint)self + 4) + 4);
    }

    internal static unsafe sbyte* GetNodeColorPointer(NativeStd.StringTree._Node* _Pnode)
    {
        // Address of the byte at offset 44 of a node.
        return (sbyte*)((nint)_Pnode + 44);
    }

    internal static unsafe sbyte* GetNodeIsNilPointer(NativeStd.StringTree._Node* _Pnode)
    {
        // Address of the byte at offset 45; FreeTreeNodes stops at a node where this byte is
        // nonzero.
        return (sbyte*)((nint)_Pnode + 45);
    }

    internal static unsafe NativeStd.StringTree._Node** CastToNodePointer(NativeStd.StringTree._Node* _Pnode)
    {
        return (NativeStd.StringTree._Node**)_Pnode;
    }

    internal static unsafe NativeStd.StringTree._Node** GetNodeLeftPointer(NativeStd.StringTree._Node* _Pnode)
    {
        return (NativeStd.StringTree._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe NativeStd.StringTree._Node** GetNodeRightPointer(NativeStd.StringTree._Node* _Pnode)
    {
        return (NativeStd.StringTree._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe NativeStd.StringTree* InitMapFromArg(NativeStd.StringTree* self, NativeStd.SortKey* _Parg, NativeStd.NodeAllocator3* _Al)
    {
        var argument = *_Parg;
        return self;
    }

    internal static unsafe NativeStd.StringTree._Node* AllocateNodes(NativeStd.TreeNodeAllocator* self, uint _Count)
    {
        // Forwards the count to AllocateNodeArray with 0 as the second argument.
        return AllocateNodeArray(_Count, 0);
    }

    internal static unsafe NativeStd.NodePointer* InitNodeListFromNode(NativeStd.NodePointer* self, NativeStd.StringTree._Node* _Pnode, NativeStd.TreeValue* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    internal static unsafe ftm_rf_test_property_data_type* AllocatePointerBlock(NativeStd.ElementAllocator* self, uint _Count)
    {
        return AllocatePropertyArray(_Count, 0);
    }

    internal static unsafe uint GetMaxAllocCount(NativeStd.ElementAllocator* self)
    {
        return 0x15555555u;
    }

    /// <summary>
    /// Same arithmetic as AdvanceIteratorBy2: the offset is doubled, so it steps in 2-byte units.
    /// </summary>
    internal static unsafe NativeStd.UShortIterator* AdvanceIteratorBy4(NativeStd.UShortIterator* self, int _Off)
    {
        *(int*)self += _Off << 1;
        return self;
    }

    internal static unsafe void FreeTreeNodes(NativeStd.TableStorage* self, NativeStd.StringTree._Node* _Rootnode)
    {
        // Tears down a subtree: recursion handles the child at offset 8 while the loop follows the
        // pointer at offset 0, so stack depth grows only along offset-8 chains. The loop ends at a
        // node whose byte at offset 45 is nonzero, and that node is not freed.
        while (*(sbyte*)((nint)_Rootnode + 45) == 0)
        {
            FreeTreeNodes(self, *(NativeStd.StringTree._Node**)((nint)_Rootnode + 8));
            // The offset-0 pointer is read before the node is deleted, because the node's memory
            // is gone afterwards.
            var next = *(NativeStd.StringTree._Node**)_Rootnode;
            // The node's string is reset as in ResetSmallString, releasing its buffer when
            // capacity is 16 or more.
            var value = (NativeStd.StringBuffer2*)((nint)_Rootnode + 12);
            var capacity = (uint*)((nint)value + 20);
            if (0x10 <= *capacity)
                delete(*(void**)value);
            *capacity = 0xF;
            *(int*)((nint)value + 16) = 0;
            *(sbyte*)value = 0;
            delete((void*)_Rootnode);
            _Rootnode = next;
        }
    }

    internal static unsafe NativeStd.StringTree._Node** GetRootNodeRight(NativeStd.TableStorage* self)
    {
        return (NativeStd.StringTree._Node**)(*(int*)((nint)self + 4) + 8);
    }

    internal static unsafe NativeStd.KeyHolder* InitFromValue(NativeStd.KeyHolder* self, NativeStd.SortKey _Parg)
    {
        return self;
    }

    internal static unsafe NativeStd.TreeIterator* ClearIndexTree(NativeStd.TreeIterator* self)
    {
        // ClearNodePointer receives the iterator's address reinterpreted as a NodePointer.
        ClearNodePointer((NativeStd.NodePointer*)self);
        return self;
    }

    internal static unsafe NativeStd.OutputStream* AppendByteChar(NativeStd.OutputStream* _Ostr, byte _Ch)
    {
        // The byte is reinterpreted as sbyte with the same bit pattern, so 200 arrives as -56.
        return AppendChar(_Ostr, (sbyte)_Ch);
    }

    internal static unsafe NativeStd.InputStream* ReadCharValue(NativeStd.InputStream* _Istr, ushort* _Val)
    {
        // Forwards to ReadUShortValue and returns the stream it gives back.
        return ReadUShortValue(_Istr, _Val);
    }

    internal static unsafe void InsertByteRange(NativeStd.ByteVector* self, NativeStd.ByteIterator _Where, byte* _First, byte* _Last)
    {
        NativeStd.forward_iterator_tag iteratorTag = default;
        // A default forward_iterator_tag only selects the tagged overload; the tag carries no
        // data.
        InsertByteRangeTagged(self, _Where, _First, _Last, iteratorTag);
    }

    internal static unsafe NativeStd.ForwardIterator* InsertStringValue(NativeStd.TableStorage* self, NativeStd.ForwardIterator* _Pnodeptr, NativeStd.TreeIterator _Where, NativeStd.StringBuffer2* _Val)
    {
        // BuildStringNode makes the node from _Val before InsertNodeAt links it at _Where;
        // _Pnodeptr receives the result and is returned.
        InsertNodeAt(self, _Pnodeptr, _Where, BuildStringNode((NativeStd.TreeValue*)self, _Val));
        return _Pnodeptr;
    }

    internal static unsafe int* ReturnIntPointer3(int* _Val)
    {
        return _Val;
    }

    internal static unsafe int* ReturnIntArg(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructIntAt(NativeStd.IntAllocator4* _Alval, int* _Pdest, int* _Src)
    {
        // Copies *_Src into *_Pdest when _Pdest is non-null; a null destination writes nothing yet
        // still counts as constructed.
        var constructed = false;
        try
        {
            if (_Pdest != null)
                *_Pdest = *_Src;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)_Pdest, (void*)_Pdest);
        }
    }

    internal static unsafe ushort* CopyWCharRange(ushort* _First, ushort* _Last, ushort* _Dest)
    {
        // The byte count is the span rounded down to whole 2-byte elements, so 10 stays 10 and 11
        // becomes 10; memmove allows overlapping ranges, and the return is the end of the written
        // range.
        var ptrDiff = (uint)(int)(((nint)_Last - (nint)_First >> 1) * 2);
        memmove((void*)_Dest, (void*)_First, ptrDiff);
        return (ushort*)((int)ptrDiff + (nint)_Dest);
    }

    internal static unsafe ushort* CopyWCharRangeTo(NativeStd.ShortBuffer* self, ushort* _First, ushort* _Last, ushort* _Ptr)
    {
        var count = (uint)(int)(((nint)_Last - (nint)_First >> 1) * 2);
        // Same copy as CopyWCharRange but takes memmove's returned destination as the base of the
        // end pointer.
        return (ushort*)((nint)memmove((void*)_Ptr, (void*)_First, count) + (int)count);
    }

    internal static unsafe ftm_rf_test_property_data_type* ReturnPointer(ftm_rf_test_property_data_type* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.BasicString* CastToStringNode(NativeStd.StringBuffer2* _Val)
    {
        return (NativeStd.BasicString*)_Val;
    }

    internal static unsafe int* CopyIntRangeTo(NativeStd.IntContainer* self, int* _First, int* _Last, int* _Ptr)
    {
        // Rounds the span down to whole 4-byte ints; example: 12 bytes copies 3 ints and returns
        // _Ptr plus 12 bytes.
        var ptrDiff = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (int*)((nint)memmove((void*)_Ptr, (void*)_First, ptrDiff) + (int)ptrDiff);
    }

    internal static unsafe ftm_rf_test_property_data_type* CopyRangeTo(NativeStd.PropertyVector* self, ftm_rf_test_property_data_type* _First, ftm_rf_test_property_data_type* _Last,
        ftm_rf_test_property_data_type* _Ptr)
    {
        NativeStd._Nonscalar_ptr_iterator_tag iteratorTag = default;
        // The allocator sits 12 bytes into the vector, after the begin, last and end slots; the
        // default non-scalar tag selects the UninitializedCopy overload for that tag.
        return UninitializedCopy(_First, _Last, _Ptr, (NativeStd.ElementAllocator*)((nint)self + 12), 0, iteratorTag);
    }

    internal static unsafe void NoOpDestroyRange(ftm_rf_test_property_data_type* _First, ftm_rf_test_property_data_type* _Last, NativeStd.ElementAllocator* _Al)
    {
    }

    internal static unsafe NativeStd.StringBuffer2* ReturnStringArg(NativeStd.StringBuffer2* _Val)
    {
        return _Val;
    }

    internal static unsafe void ResetStringAt(NativeStd.NodeAllocator3* _Alval, NativeStd.StringBuffer2* _Pdest)
    {
        // Same reset as ResetSmallString, applied at _Pdest.
        var capacity = (uint*)((nint)_Pdest + 20);
        if (0x10u <= *capacity)
            delete(*(void**)_Pdest);
        *capacity = 0xFu;
        *(int*)((nint)_Pdest + 16) = 0;
        *(sbyte*)_Pdest = 0;
    }

    internal static unsafe NativeStd.TreeNodeAllocator* ReturnNodeArg(NativeStd.TreeNodeAllocator* self, NativeStd.NodeAllocator3* allocator)
    {
        return self;
    }

    internal static unsafe void ConstructStringAt(NativeStd.NodeAllocator3* self, NativeStd.StringBuffer2* _Ptr)
    {
        // Same reset again: it frees and empties the string at _Ptr rather than filling in a new
        // value.
        var capacity = (uint*)((nint)_Ptr + 20);
        if (0x10 <= *capacity)
            delete(*(void**)_Ptr);
        *capacity = 0xF;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }

    internal static unsafe void ConstructIntPointerAt(NativeStd.IntAllocator4* self, int* _Ptr, int* _Val)
    {
        var constructed = false;
        try
        {
            // Same null-checked copy as ConstructIntAt.
            if (_Ptr != null)
                *_Ptr = *_Val;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)_Ptr, (void*)_Ptr);
        }
    }

    internal static unsafe uint GetTreeSize(NativeStd.TableStorage* self)
    {
        // The element count is kept at offset 8 of the storage.
        return *(uint*)((nint)self + 8);
    }

    internal static unsafe NativeStd.TreeIterator* ClearIndexList(NativeStd.TreeIterator* _Where)
    {
        // ResetNodePointer receives the iterator's address as a NodePointer; ClearIteratorList
        // does the same for a ForwardIterator.
        ResetNodePointer((NativeStd.NodePointer*)_Where);
        return _Where;
    }

    internal static unsafe uint GetMaxTreeSize(NativeStd.TableStorage* self)
    {
        return 0x7FFFFFFu;
    }

    internal static unsafe NativeStd.ForwardIterator* ClearIteratorList(NativeStd.ForwardIterator* _Where)
    {
        ResetNodePointer((NativeStd.NodePointer*)_Where);
        return _Where;
    }

    internal static unsafe uint GetMaxStringSize(NativeStd.NodeAllocator3* self)
    {
        return 0x7FFFFFFu;
    }

    internal static unsafe NativeStd.InputStream* ReturnStreamArg(NativeStd.InputStream* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ftm_rf_test_property_data_type* ReturnSourcePointer(ftm_rf_test_property_data_type* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Stores _Src into the slot at _Dest as a 4-byte value and returns _Dest.
    /// </summary>
    internal static unsafe ftm_rf_test_property_data_type** AssignPointerAt(ftm_rf_test_property_data_type** _Dest,
        ftm_rf_test_property_data_type* _Src)
    {
        *(int*)_Dest = (int)_Src;
        return _Dest;
    }

    internal static unsafe NativeStd.random_access_iterator_tag* ReturnIteratorArg(NativeStd.random_access_iterator_tag* self, byte** iterator)
    {
        return self;
    }

    internal static unsafe a.IStreamHandle* ReturnBkxArg(a.IStreamHandle* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.StringBuffer2* ReturnStringNodeArg(NativeStd.StringBuffer2* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.bidirectional_iterator_tag* ReturnBidirIteratorArg(NativeStd.bidirectional_iterator_tag* self, NativeStd.TreeIterator* iterator)
    {
        return self;
    }

    internal static unsafe ushort* CopyWCharRangeScalar(ushort* _First, ushort* _Last, ushort* _Dest, NativeStd._Scalar_ptr_iterator_tag __unnamed003)
    {
        // Same byte count and copy as CopyWCharRange; the scalar tag only selects this overload.
        var ptrDiff = (uint)(int)(((nint)_Last - (nint)_First >> 1) * 2);
        memmove((void*)_Dest, (void*)_First, ptrDiff);
        return (ushort*)((int)ptrDiff + (nint)_Dest);
    }

    internal static unsafe ushort* CopyWCharRangeAlloc(ushort* _First, ushort* _Last, ushort* _Dest, NativeStd.ByteAllocator3* _Al)
    {
        var count = (uint)(int)(((nint)_Last - (nint)_First >> 1) * 2);
        // Same as CopyWCharRangeTo, with an allocator argument in place of the container.
        return (ushort*)((nint)memmove((void*)_Dest, (void*)_First, count) + (int)count);
    }

    internal static unsafe ftm_rf_test_property_data_type* ReturnPointerArg(ftm_rf_test_property_data_type* _Arg)
    {
        // Returns the pointer unchanged, as ReturnPointer and ReturnPointerArgAlt do.
        return _Arg;
    }

    internal static unsafe ftm_rf_test_property_data_type* ReturnPointerArgAlt(ftm_rf_test_property_data_type* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.TreeIterator* ReturnIndexArg(NativeStd.TreeIterator* _Arg)
    {
        // The iterator pointer comes back unchanged.
        return _Arg;
    }
}
