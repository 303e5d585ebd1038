/*
 * Provides low-level helpers that work on raw memory at fixed byte offsets: fields of an IQ FFT
 * configuration block and a PhoneFFT block, buffer reallocation sized from sample counts, string
 * and character-range helpers that strip control characters, and a growable vector of
 * dispatch-table pointers together with a static binding to a command dispatcher. Each structure
 * is addressed as a base pointer plus a byte offset, and stored pointers are held as 32-bit ints,
 * so setters and getters must agree on offsets. Vector-like containers hold three words (begin,
 * end and capacity end); appends reserve space, construct in the end slot, then advance the end
 * word.
 */
using System;
using System.Runtime.InteropServices;
using NativeStd;

internal sealed partial class Module1
{
    /// <summary>
    /// Copies the 4-byte value at _Src into _Pdest as an int bit pattern, so the uint value is
    /// unchanged; a null _Pdest skips the write. If the write throws, constructed stays false and
    /// the finally passes the slot to delete. The Copy and Assign methods below use the same
    /// construct-in-place pattern.
    /// </summary>
    internal static unsafe void CopyIntToPointer(UIntAllocator* _Alval, uint* _Pdest, uint* _Src)
    {
        uint* target;
        void* place = _Pdest;
        target = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, place);
            }
        }
    }

    /// <summary>
    /// The Release methods here have empty bodies, so destroying one of these integer or byte
    /// elements does nothing.
    /// </summary>
    internal static unsafe void ReleaseUIntStorage(UIntAllocator* _Alval, uint* _Pdest)
    {
    }

    internal static unsafe void ReleaseByteStorage(ByteAllocator* allocator, byte* _Ptr)
    {
    }

    internal static unsafe void ReleaseIntStorage(IntAllocator3* allocator, int* _Ptr)
    {
    }

    internal static unsafe void CopyIntToIntPointer(IntAllocator4* allocator, int* _Ptr, int* _Val)
    {
        int* target;
        void* place = _Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, place);
            }
        }
    }

    internal static unsafe void ReleaseIntPointer(IntAllocator4* allocator, int* _Ptr)
    {
    }

    internal static unsafe void CopyUIntValue(UIntAllocator* allocator, uint* _Ptr, uint* _Val)
    {
        uint* target;
        void* place = _Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, place);
            }
        }
    }

    internal static unsafe void ReleaseUIntPointer(UIntAllocator* allocator, uint* _Ptr)
    {
    }

    internal static unsafe int* IdentityIntPointer(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint* IdentityUIntPointer(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ReleaseBytePointer(byte* _Ptr)
    {
    }

    internal static unsafe void ReleaseIntCell(int* _Ptr)
    {
    }

    /// <summary>
    /// Same copy pattern as CopyIntToIntPointer, but without an allocator parameter.
    /// </summary>
    internal static unsafe void CopyIntCell(int* _Ptr, int* _Val)
    {
        int* target;
        void* place = _Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, place);
            }
        }
    }

    internal static unsafe void ReleaseIntBlock(int* _Ptr)
    {
    }

    internal static unsafe void CopyUIntCell(uint* _Ptr, uint* _Val)
    {
        uint* target;
        void* place = _Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, place);
            }
        }
    }

    internal static unsafe void ReleaseUIntCell(uint* _Ptr)
    {
    }

    /// <summary>
    /// Registers ExitCleanupOne with _atexit_m so that it runs at process exit; the other
    /// RegisterExitHandler methods below do the same with their own cleanup callbacks.
    /// </summary>
    internal static unsafe void RegisterExitHandlerOne()
    {
        _atexit_m(&ExitCleanupOne);
    }

    /// <summary>
    /// Frees each buffer pointer and stores a new allocation sized from the current counts at
    /// offsets 92 and 96. Call it after SetFftSize or any other write to those counts, because it
    /// reads them and nothing else. Example: a count of 1024 at 92 gives 8192-byte buffers at the
    /// 8-byte offsets and 4096-byte buffers at 40 and 44.
    /// </summary>
    internal static unsafe void RecalculateBufferSizes(IQFFTInterface* self)
    {
        // Each pair frees the old block first and then stores the new one in the same field. The
        // count at 96 is shifted left by 1 (2 bytes each) unless it exceeds 2147483647, where the
        // shift would overflow; in that case uint.MaxValue is requested instead.
        FreeMemory(*(int*)((ulong)self + 88u));
        *(int*)((ulong)self + 88u) = (int)AllocateMemory(((uint)(*(int*)((ulong)self + 96u))) <= 2147483647u ? (((uint)(*(int*)((ulong)self + 96u))) << 1) : uint.MaxValue);
        // From here on the counts come from offset 92 at 8 bytes each, and 536870911 is the
        // largest count whose ×8 still fits in 32 bits (4294967288).
        FreeMemory(*(int*)((ulong)self + 12u));
        *(int*)((ulong)self + 12u) = (int)AllocateMemory(((uint)(*(int*)((ulong)self + 92u))) <= 536870911u ? (((uint)(*(int*)((ulong)self + 92u))) << 3) : uint.MaxValue);
        FreeMemory(*(int*)((ulong)self + 8u));
        *(int*)((ulong)self + 8u) = (int)AllocateMemory(((uint)(*(int*)((ulong)self + 92u))) <= 536870911u ? (((uint)(*(int*)((ulong)self + 92u))) << 3) : uint.MaxValue);
        FreeMemory(*(int*)((ulong)self + 20u));
        *(int*)((ulong)self + 20u) = (int)AllocateMemory(((uint)(*(int*)((ulong)self + 92u))) <= 536870911u ? (((uint)(*(int*)((ulong)self + 92u))) << 3) : uint.MaxValue);
        FreeMemory(*(int*)((ulong)self + 16u));
        *(int*)((ulong)self + 16u) = (int)AllocateMemory(((uint)(*(int*)((ulong)self + 92u))) <= 536870911u ? (((uint)(*(int*)((ulong)self + 92u))) << 3) : uint.MaxValue);
        // These two buffers use 4 bytes per element, so the saturation limit becomes 1073741823.
        FreeMemory(*(int*)((ulong)self + 44u));
        *(int*)((ulong)self + 44u) = (int)AllocateMemory(((uint)(*(int*)((ulong)self + 92u))) <= 1073741823u ? (((uint)(*(int*)((ulong)self + 92u))) << 2) : uint.MaxValue);
        FreeMemory(*(int*)((ulong)self + 40u));
        *(int*)((ulong)self + 40u) = (int)AllocateMemory(((uint)(*(int*)((ulong)self + 92u))) <= 1073741823u ? (((uint)(*(int*)((ulong)self + 92u))) << 2) : uint.MaxValue);
        FreeMemory(*(int*)((ulong)self + 28u));
        *(int*)((ulong)self + 28u) = (int)AllocateMemory(((uint)(*(int*)((ulong)self + 92u))) <= 536870911u ? (((uint)(*(int*)((ulong)self + 92u))) << 3) : uint.MaxValue);
        FreeMemory(*(int*)((ulong)self + 24u));
        *(int*)((ulong)self + 24u) = (int)AllocateMemory(((uint)(*(int*)((ulong)self + 92u))) <= 536870911u ? (((uint)(*(int*)((ulong)self + 92u))) << 3) : uint.MaxValue);
        FreeMemory(*(int*)((ulong)self + 32u));
        *(int*)((ulong)self + 32u) = (int)AllocateMemory(((uint)(*(int*)((ulong)self + 92u))) <= 536870911u ? (((uint)(*(int*)((ulong)self + 92u))) << 3) : uint.MaxValue);
        FreeMemory(*(int*)((ulong)self + 36u));
        *(int*)((ulong)self + 36u) = (int)AllocateMemory(((uint)(*(int*)((ulong)self + 92u))) <= 536870911u ? (((uint)(*(int*)((ulong)self + 92u))) << 3) : uint.MaxValue);
    }

    /// <summary>
    /// Returns the requested size that SetFftSize stores; most buffers in RecalculateBufferSizes
    /// are sized from it.
    /// </summary>
    internal static unsafe int GetSampleCount(IQFFTInterface* self)
    {
        return *(int*)((ulong)self + 92u);
    }

    /// <summary>
    /// Returns the power-of-two length that SetFftSize derives from the requested size.
    /// </summary>
    internal static unsafe int GetFftLength(IQFFTInterface* self)
    {
        return *(int*)((ulong)self + 104u);
    }

    /// <summary>
    /// Reads offset 80, which is separate from the rate at 112 that GetSampleRateHz returns.
    /// </summary>
    internal static unsafe double GetRawSampleRate(IQFFTInterface* self)
    {
        return *(double*)((ulong)self + 80u);
    }

    /// <summary>
    /// Stores size in both count fields and doubles the count at 96 when the bit format at 100 is
    /// 16. It then sets the FFT length at 104 to size when size is an exact power of two, and
    /// otherwise to 2 raised to the truncated log2. Example: 1000 gives log2 ≈ 9.97, truncated to
    /// 9, so the length is 512; 2048 stays 2048. The bit format is only read here, and buffers are
    /// not resized, so RecalculateBufferSizes has to follow.
    /// </summary>
    internal static unsafe void SetFftSize(IQFFTInterface* self, int size)
    {
        *(int*)((ulong)self + 96u) = size;
        *(int*)((ulong)self + 92u) = size;
        // In 16-bit format the count at 96 is twice the sample count; for example, size 512 stores
        // 1024 there.
        if (*(int*)((ulong)self + 100u) == 16)
        {
            *(int*)((ulong)self + 96u) = size << 1;
        }
        double exponent = Math.Log10(size) / Math.Log10(2.0);
        int wholeExponent = (int)exponent;
        // The ratio is exactly 1.0 only when log2 has no fractional part. For size 1 both values
        // are 0, so the ratio is NaN and the power branch runs with exponent 0.
        if (exponent / (double)wholeExponent != 1.0)
        {
            *(int*)((ulong)self + 104u) = (int)RaisePower(2.0, wholeExponent);
            return;
        }
        *(int*)((ulong)self + 104u) = size;
    }

    internal static unsafe double GetSampleRateHz(IQFFTInterface* self)
    {
        return *(double*)((ulong)self + 112u);
    }

    internal static unsafe int GetBitFormat(IQFFTInterface* self)
    {
        return *(int*)((ulong)self + 100u);
    }

    /// <summary>
    /// Stores enable at 120 and type at 124 as given, without range checks.
    /// </summary>
    internal static unsafe void SetDetectionMode(IQFFTInterface* self, int enable, int type)
    {
        *(int*)((ulong)self + 120u) = enable;
        *(int*)((ulong)self + 124u) = type;
    }

    /// <summary>
    /// Stores the peak-search settings and converts units on the way in: RXOffsetMHz goes to Hz
    /// (1.5 becomes 1500000) and the window size goes from kHz to Hz (25 becomes 25000). The flags
    /// are single bytes at 176, 177 and 184. The RX offset field at 168 is also written by
    /// SetIm2Offset and SetIm3Offset, so whichever of these runs last sets its value.
    /// </summary>
    internal static unsafe void ConfigurePeakSearch(IQFFTInterface* self, [MarshalAs(UnmanagedType.U1)] bool doPeakSearch, double RXOffsetMHz, [MarshalAs(UnmanagedType.U1)] bool doPSWin, double peakSearchWindowSizekHz, [MarshalAs(UnmanagedType.U1)] bool sumPwrAsBins, int totalBins4PwrSum)
    {
        *(bool*)((ulong)self + 176u) = doPeakSearch;
        *(double*)((ulong)self + 168u) = RXOffsetMHz * 1000000.0;
        *(bool*)((ulong)self + 177u) = doPSWin;
        *(double*)((ulong)self + 192u) = peakSearchWindowSizekHz * 1000.0;
        *(bool*)((ulong)self + 184u) = sumPwrAsBins;
        *(int*)((ulong)self + 188u) = totalBins4PwrSum;
    }

    internal static unsafe void GetIqStatistics(IQFFTInterface* self, double* Imean, double* IStdDev, double* Qmean, double* QStdDev)
    {
        *Imean = *(double*)((ulong)self + 48u);
        *Qmean = *(double*)((ulong)self + 56u);
        *IStdDev = *(double*)((ulong)self + 64u);
        *QStdDev = *(double*)((ulong)self + 72u);
    }

    /// <summary>
    /// Returns log10 of x when x is positive, so 1000 gives 3. Zero, negative and NaN inputs all
    /// fail the x &gt; 0 test and get the sentinel -999.
    /// </summary>
    internal static unsafe double ComputeLogPower(IQFFTInterface* self, double x)
    {
        if (x > 0.0)
        {
            return Math.Log10(x);
        }
        return -999.0;
    }

    /// <summary>
    /// Converts both offsets from MHz to Hz, for example 2.0 to 2000000, and overwrites the RX
    /// offset at 168 that is shared with ConfigurePeakSearch.
    /// </summary>
    internal static unsafe void SetIm2Offset(IQFFTInterface* self, double im2OffsetMHz, double rxOffsetMHz)
    {
        *(double*)((ulong)self + 152u) = im2OffsetMHz * 1000000.0;
        *(double*)((ulong)self + 168u) = rxOffsetMHz * 1000000.0;
    }

    /// <summary>
    /// Works like SetIm2Offset but writes the IM3 offset at 160.
    /// </summary>
    internal static unsafe void SetIm3Offset(IQFFTInterface* self, double im3OffsetMHz, double rxOffsetMHz)
    {
        *(double*)((ulong)self + 160u) = im3OffsetMHz * 1000000.0;
        *(double*)((ulong)self + 168u) = rxOffsetMHz * 1000000.0;
    }

    internal static unsafe void RegisterExitHandlerTwo()
    {
        _atexit_m(&ExitCleanupTwo);
    }

    /// <summary>
    /// Stores the caller's buffer address as a 32-bit int and sets the byte flag at 212 to 1. The
    /// data itself is not copied, so the buffer has to stay valid while the stored address is in
    /// use.
    /// </summary>
    internal static unsafe void SetRawData(PhoneFFT* self, ushort* rawData)
    {
        *(int*)((ulong)self + 88u) = (int)rawData;
        *(sbyte*)((ulong)self + 212u) = 1;
    }

    /// <summary>
    /// Sets the counts and bit format the same way SetFftSize does, plus the sample rate at 112,
    /// but leaves the FFT length at 104 untouched. Example: phoneMaxSize 4096 with bitFormat 16
    /// gives 4096 at 92 and 8192 at 96.
    /// </summary>
    internal static unsafe void InitializePhoneFft(PhoneFFT* self, int phoneMaxSize, int bitFormat, double sampleRate, [MarshalAs(UnmanagedType.U1)] bool isMediaflo)
    {
        *(int*)((ulong)self + 92u) = phoneMaxSize;
        *(int*)((ulong)self + 96u) = phoneMaxSize;
        *(int*)((ulong)self + 100u) = bitFormat;
        if (bitFormat == 16)
        {
            *(int*)((ulong)self + 96u) = phoneMaxSize << 1;
        }
        *(double*)((ulong)self + 112u) = sampleRate;
    }

    internal static unsafe void RegisterExitHandlerThree()
    {
        _atexit_m(&ExitCleanupThree);
    }

    /// <summary>
    /// Treats bytes 1 to 31 as removable control characters, except newline (10) and tab (9).
    /// Adding 255 in byte arithmetic maps ch to ch − 1, so a single unsigned test covers 1..31: 13
    /// maps to 12 (≤ 30, control), while 0 maps to 255 and 32 maps to 31 (neither is control).
    /// Negative sbyte values map to 127..254 and are kept.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNonFormattingControlChar(CStringManipulator.is_non_formatting_control_char* predicate, sbyte ch)
    {
        byte isControl;
        if ((byte)(ch + 255) > 30)
        {
            isControl = 0;
        }
        else if (ch != 10 && ch != 9)
        {
            isControl = 1;
        }
        else
        {
            isControl = 0;
        }
        return isControl != 0;
    }

    /// <summary>
    /// When the capacity word at 20 is 16 or more, the text lives in a heap buffer whose address is
    /// the first word; otherwise it is stored inline starting at self. The result view holds only
    /// that character address.
    /// </summary>
    internal static unsafe StringView* CopyStringRepresentation(BasicString* self, StringView* result)
    {
        sbyte* text;
        if (16u <= (uint)(*(int*)((ulong)self + 20u)))
        {
            text = (sbyte*)*(int*)self;
        }
        else
        {
            text = (sbyte*)self;
        }
        *(int*)result = (int)text;
        return result;
    }

    /// <summary>
    /// Zeroes the begin, end and capacity-end words, which gives the empty vector state.
    /// </summary>
    internal static unsafe ElementVector* ClearVectorHeader(ElementVector* self)
    {
        *(int*)self = 0;
        *(int*)((ulong)self + 4u) = 0;
        *(int*)((ulong)self + 8u) = 0;
        return self;
    }

    /// <summary>
    /// Makes self empty first. Then, when the two objects differ, it tidies self, swaps the
    /// container bases, takes the three words from _Right and resets _Right to empty, so only self
    /// holds the buffer afterwards.
    /// </summary>
    internal static unsafe ElementVector* MoveVectorAssign(ElementVector* self, ElementVector* _Right)
    {
        *(int*)self = 0;
        *(int*)((ulong)self + 4u) = 0;
        *(int*)((ulong)self + 8u) = 0;
        bool isDifferent = self != _Right;
        if (isDifferent)
        {
            TidyElementVector(self);
            SwapContainerBase((_Container_base0*)self, (_Container_base0*)_Right);
            *(int*)self = *(int*)_Right;
            *(int*)((ulong)self + 4u) = *(int*)((ulong)_Right + 4u);
            *(int*)((ulong)self + 8u) = *(int*)((ulong)_Right + 8u);
            *(int*)_Right = 0;
            *(int*)((ulong)_Right + 4u) = 0;
            *(int*)((ulong)_Right + 8u) = 0;
        }
        return self;
    }

    /// <summary>
    /// Reads the cursor word as the address of a 28-byte string element.
    /// </summary>
    internal static unsafe BasicString* GetBeginPointer(VectorCursor* self)
    {
        return (BasicString*)*(int*)self;
    }

    internal static unsafe ElementIterator2* CopyFirstIterator(ElementIteratorSource* self, ElementIterator2* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// The end word sits at offset 4, right after begin.
    /// </summary>
    internal static unsafe ElementIterator2* CopyLastIterator(ElementIteratorSource* self, ElementIterator2* result)
    {
        *(int*)result = *(int*)((ulong)self + 4u);
        return result;
    }

    internal static unsafe ElementIterator2* ResetIterator(ElementIterator2* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe sbyte* GetIteratorPointer(ElementIterator2* self)
    {
        return (sbyte*)*(int*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(CharIterator* self, CharIterator* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    /// <summary>
    /// Performs the same transfer as MoveVectorAssign but without clearing self first, so self's
    /// current contents go to TidyElementVector before they are overwritten.
    /// </summary>
    internal static unsafe void MoveAssignVector(ElementVector* self, ElementVector* _Right)
    {
        bool isDifferent = self != _Right;
        if (isDifferent)
        {
            TidyElementVector(self);
            SwapContainerBase((_Container_base0*)self, (_Container_base0*)_Right);
            *(int*)self = *(int*)_Right;
            *(int*)((ulong)self + 4u) = *(int*)((ulong)_Right + 4u);
            *(int*)((ulong)self + 8u) = *(int*)((ulong)_Right + 8u);
            *(int*)_Right = 0;
            *(int*)((ulong)_Right + 4u) = 0;
            *(int*)((ulong)_Right + 8u) = 0;
        }
    }

    /// <summary>
    /// Steps forward 28 bytes, the size of one string element in ElementVector.
    /// </summary>
    internal static unsafe VectorCursor* AdvanceElementPointer(VectorCursor* self)
    {
        *(int*)self = *(int*)self + 28;
        return self;
    }

    /// <summary>
    /// Steps forward by one byte.
    /// </summary>
    internal static unsafe PointerCursor* IncrementPointer(PointerCursor* self)
    {
        *(int*)self = *(int*)self + 1;
        return self;
    }

    /// <summary>
    /// Stores _Parg as the iterator value; _Pvector is not kept.
    /// </summary>
    internal static unsafe ElementIterator2* InitIteratorFromPointer(ElementIterator2* self, sbyte* _Parg, _Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    internal static unsafe ElementIterator2* IncrementIterator(ElementIterator2* self)
    {
        *(int*)self = *(int*)self + 1;
        return self;
    }

    internal static unsafe CharIterator* ResetPointerHolder(CharIterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe sbyte* GetCharPointer(CharIterator* self)
    {
        return (sbyte*)*(int*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameIterator(CharIterator* self, CharIterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// Adds one string at the end by move-assigning from _Val into a freshly emptied slot, then
    /// advances the end word by 28 bytes. There are two paths because _Val may point into this
    /// vector's own buffer, and ReserveElementVector can move that buffer.
    /// </summary>
    internal static unsafe void InsertElementAt(ElementVector* self, BasicString* _Val)
    {
        uint last = (uint)(*(int*)((ulong)self + 4u));
        // Unsigned range check against begin and end; an address outside this buffer takes the
        // second path.
        bool insideVector = (uint)(*(int*)self) <= (uint)_Val && (uint)_Val < last;
        if (insideVector)
        {
            // Saves the element's index rather than its address so the element can be found again
            // after a reallocation. Example: begin 0x1000 and _Val 0x1038 give 0x38 / 28 = 2.
            uint index = (uint)(((int)_Val - *(int*)self) / 28);
            bool isFull = last == (uint)(*(int*)((ulong)self + 8u));
            if (isFull)
            {
                ReserveElementVector(self, 1u);
            }
            BasicString* ptr;
            // Recomputes the source address from the begin word, which may have changed after
            // reserving.
            BasicString* source = (BasicString*)((int)index * 28 + *(int*)self);
            ptr = (BasicString*)*(int*)((ulong)self + 4u);
            BasicString* target;
            BasicString* place = target = ptr;
            bool constructed = false;
            try
            {
                // Sets up an empty inline string (capacity 15, length 0, terminating zero) in the
                // end slot before moving into it, so MoveStringAssign receives a valid target.
                if (ptr != null)
                {
                    *(int*)((ulong)ptr + 20u) = 15;
                    *(int*)((ulong)ptr + 16u) = 0;
                    *(sbyte*)ptr = 0;
                    MoveStringAssign(ptr, source);
                }
                constructed = true;
            }
            finally
            {
                // If construction throws, the slot is passed to delete and the end-word increment
                // below is skipped.
                if (!constructed)
                {
                    delete((void*)target, place);
                }
            }
            *(int*)((ulong)self + 4u) = *(int*)((ulong)self + 4u) + 28;
            return;
        }
        // Same capacity check for an outside value, whose address stays valid across a reserve.
        bool isFullOutside = last == (uint)(*(int*)((ulong)self + 8u));
        if (isFullOutside)
        {
            ReserveElementVector(self, 1u);
        }
        BasicString* slot = (BasicString*)*(int*)((ulong)self + 4u);
        BasicString* slotTarget;
        BasicString* slotPlace = slotTarget = slot;
        bool slotConstructed = false;
        try
        {
            if (slot != null)
            {
                *(int*)((ulong)slot + 20u) = 15;
                *(int*)((ulong)slot + 16u) = 0;
                *(sbyte*)slot = 0;
                MoveStringAssign(slot, _Val);
            }
            slotConstructed = true;
        }
        finally
        {
            if (!slotConstructed)
            {
                delete((void*)slotTarget, slotPlace);
            }
        }
        *(int*)((ulong)self + 4u) = *(int*)((ulong)self + 4u) + 28;
    }

    internal static unsafe ComparisonPredicate* GetAllocatorRef(ElementVector* self, ComparisonPredicate* result)
    {
        return result;
    }

    /// <summary>
    /// Difference of the two raw addresses as ints, which is a byte distance.
    /// </summary>
    internal static unsafe int DiffPointers(PointerCursor* self, PointerCursor* _Right)
    {
        return *(int*)self - *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPointerNotEqual(PointerCursor* self, PointerCursor* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    internal static unsafe CharIterator* InitHolderFromPointer(CharIterator* self, sbyte* _Parg, _Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    internal static unsafe CharIterator* IncrementHolder(CharIterator* self)
    {
        *(int*)self = *(int*)self + 1;
        return self;
    }

    internal static unsafe void NoOpAssignHolder(CharIterator* self, CharIterator* other)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPointerEqual(PointerCursor* self, PointerCursor* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static unsafe void NoOpAssignPointer(PointerCursor* self, PointerCursor* other)
    {
    }

    /// <summary>
    /// Linear search for *_Val in [_First, _Last). Returns the first matching position, or _Last
    /// when nothing matches; an empty range returns _First without reading memory. Example:
    /// searching for 'c' in "abcd" returns _First + 2.
    /// </summary>
    internal static unsafe sbyte* FindCharInRange(sbyte* _First, sbyte* _Last, sbyte* _Val)
    {
        sbyte* ptr = _First;
        bool hasElements = _First != _Last;
        if (hasElements)
        {
            sbyte wanted = *_Val;
            while (*ptr != wanted)
            {
                ptr = ptr + 1;
                bool atEnd = ptr == _Last;
                if (atEnd)
                {
                    break;
                }
            }
        }
        return ptr;
    }

    internal static unsafe ElementVector* IdentityVector(ElementVector* _Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysFalseCompare(ComparisonPredicate* _Left, ComparisonPredicate* _Right)
    {
        return false;
    }

    internal static unsafe sbyte* IdentityCharPointer(sbyte* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Same search as FindCharInRange, but it advances _First itself instead of a copy.
    /// </summary>
    internal static unsafe sbyte* FindCharAdvance(sbyte* _First, sbyte* _Last, sbyte* _Val)
    {
        bool hasElements = _First != _Last;
        if (hasElements)
        {
            sbyte wanted = *_Val;
            while (*_First != wanted)
            {
                _First = _First + 1;
                bool atEnd = _First == _Last;
                if (atEnd)
                {
                    break;
                }
            }
        }
        return _First;
    }

    internal static unsafe sbyte** AssignCharPointer(sbyte** _Dest, sbyte* _Src)
    {
        *(int*)_Dest = (int)_Src;
        return _Dest;
    }

    /// <summary>
    /// Compacts the range in place, dropping characters that match the same control test as
    /// IsNonFormattingControlChar. _First must differ from _Last and point at a slot to overwrite,
    /// such as the position FindFirstControlChar returns; scanning starts one past it. Returns the
    /// new logical end, and bytes after it keep their old values. Example: a, CR, b, TAB, c with
    /// _First at CR writes b, TAB, c, giving a, b, TAB, c.
    /// </summary>
    internal static unsafe sbyte* CopyNonControlChars(sbyte* _First, sbyte* _Last, CStringManipulator.is_non_formatting_control_char _Pred)
    {
        sbyte* ptr = _First;
        _First = _First + 1;
        bool atEnd = _First == _Last;
        if (!atEnd)
        {
            do
            {
                sbyte ch = *_First;
                byte isControl;
                if ((byte)(ch + 255) > 30)
                {
                    isControl = 0;
                }
                else if (ch != 10 && ch != 9)
                {
                    isControl = 1;
                }
                else
                {
                    isControl = 0;
                }
                bool keep = isControl == 0;
                if (keep)
                {
                    *ptr = ch;
                    ptr = ptr + 1;
                }
                _First = _First + 1;
            }
            while (_First != _Last);
        }
        return ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrueCompare(ComparisonPredicate* self, ComparisonPredicate* other)
    {
        return true;
    }

    internal static unsafe StringView* SetStringPointer(StringView* self, sbyte* _Right)
    {
        *(int*)self = (int)_Right;
        return self;
    }

    internal static unsafe sbyte* GetStringPointer(StringView* self)
    {
        return (sbyte*)*(int*)self;
    }

    internal static unsafe StringView* IncrementStringPointer(StringView* self)
    {
        *(int*)self = *(int*)self + 1;
        return self;
    }

    /// <summary>
    /// Returns the first position in [_First, _Last) that holds a removable control character, or
    /// _Last if there is none; an empty range returns _First. This result satisfies the starting
    /// position that CopyNonControlChars requires.
    /// </summary>
    internal static unsafe sbyte* FindFirstControlChar(sbyte* _First, sbyte* _Last, CStringManipulator.is_non_formatting_control_char _Pred)
    {
        bool hasElements = _First != _Last;
        if (hasElements)
        {
            do
            {
                sbyte ch = *_First;
                bool isControl = (byte)(ch + 255) <= 30 && ch != 10 && ch != 9;
                if (isControl)
                {
                    break;
                }
                _First = _First + 1;
            }
            while (_First != _Last);
        }
        return _First;
    }

    internal static unsafe void RegisterExitHandlerFour()
    {
        _atexit_m(&ExitCleanupFour);
    }

    internal static unsafe void RegisterExitHandlerFive()
    {
        _atexit_m(&ExitCleanupFive);
    }

    internal static unsafe void RegisterExitHandlerSix()
    {
        _atexit_m(&ExitCleanupSix);
    }

    internal static unsafe int GetCmdParamCount(CCmdParams* self)
    {
        return *(int*)((ulong)self + 16u);
    }

    /// <summary>
    /// The two parameter blocks sit at fixed offsets 32 and 262212 inside the dispatcher;
    /// BindDispatcher caches these same addresses.
    /// </summary>
    internal static unsafe CCmdParams* GetFirstCmdParams(CCommandDispacher* self)
    {
        return (CCmdParams*)((ulong)self + 32u);
    }

    internal static unsafe CCmdParams* GetSecondCmdParams(CCommandDispacher* self)
    {
        return (CCmdParams*)((ulong)self + 262212u);
    }

    /// <summary>
    /// Caches the dispatcher and the addresses of its two parameter blocks in static fields, so
    /// other code can reach them without the dispatcher pointer. Binding another dispatcher
    /// replaces all three values.
    /// </summary>
    internal static unsafe void BindDispatcher(CmdDispTable* self, CCommandDispacher* dispatcher)
    {
        Module1.activeDispatcher = dispatcher;
        Module1.firstCmdParams = (CCmdParams*)((ulong)dispatcher + 32u);
        Module1.secondCmdParams = (CCmdParams*)((ulong)dispatcher + 262212u);
    }

    internal static unsafe void RegisterExitHandlerSeven()
    {
        _atexit_m(&ExitCleanupSeven);
    }

    /// <summary>
    /// Begin, end and capacity end all set to zero is the empty state.
    /// </summary>
    internal static unsafe CommandVector* InitEmptyDispatchList(CommandVector* self)
    {
        *(int*)self = 0;
        *(int*)((ulong)self + 4u) = 0;
        *(int*)((ulong)self + 8u) = 0;
        return self;
    }

    /// <summary>
    /// Frees the buffer only when begin is non-zero, then resets all three words, so a repeated
    /// call only zeroes again.
    /// </summary>
    internal static unsafe void ReleaseDispatchList(CommandVector* self)
    {
        bool hasStorage = *(int*)self != 0;
        if (hasStorage)
        {
            DestroyContainerBase((_Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((ulong)self + 4u) = 0;
        *(int*)((ulong)self + 8u) = 0;
    }

    internal static unsafe CommandIterator* CopyDispatchBegin(CommandVector* self, CommandIterator* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe CommandIterator* CopyDispatchEnd(CommandVector* self, CommandIterator* result)
    {
        *(int*)result = *(int*)((ulong)self + 4u);
        return result;
    }

    /// <summary>
    /// Appends one 4-byte dispatch-table pointer. A _Val that points into this vector is handled as
    /// in InsertElementAt: its index is saved before ReserveCommandVector may move the buffer.
    /// Example: begin 0x2000 and _Val 0x2008 give index 2, which is read back at the new begin + 8.
    /// </summary>
    internal static unsafe void PushBackDispatch(CommandVector* self, CmdDispTable** _Val)
    {
        uint last = (uint)(*(int*)((ulong)self + 4u));
        bool insideVector = (uint)(*(int*)self) <= (uint)_Val && last > (uint)_Val;
        CmdDispTable** ptr;
        if (insideVector)
        {
            // Shifting right by 2 divides the byte offset by the 4-byte element size.
            uint index = (uint)(((int)_Val - *(int*)self) >> 2);
            bool isFull = last == (uint)(*(int*)((ulong)self + 8u));
            if (isFull)
            {
                ReserveCommandVector(self, 1u);
            }
            CmdDispTable** source = (CmdDispTable**)((int)index * 4 + *(int*)self);
            ptr = (CmdDispTable**)*(int*)((ulong)self + 4u);
            void* target;
            void* place = target = ptr;
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)ptr = *(int*)source;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(target, place);
                }
            }
            *(int*)((ulong)self + 4u) = *(int*)((ulong)self + 4u) + 4;
            return;
        }
        // For an outside value, only capacity matters, because its address cannot move.
        bool isFullOutside = last == (uint)(*(int*)((ulong)self + 8u));
        if (isFullOutside)
        {
            ReserveCommandVector(self, 1u);
        }
        CmdDispTable** slot;
        slot = (CmdDispTable**)*(int*)((ulong)self + 4u);
        void* slotTarget;
        void* slotPlace = slotTarget = slot;
        bool slotConstructed = false;
        try
        {
            if (slot != null)
            {
                *(int*)slot = *(int*)_Val;
            }
            slotConstructed = true;
        }
        finally
        {
            if (!slotConstructed)
            {
                delete(slotTarget, slotPlace);
            }
        }
        *(int*)((ulong)self + 4u) = *(int*)((ulong)self + 4u) + 4;
    }

    internal static unsafe CommandCursor* ResetDispatchIterator(CommandCursor* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe CmdDispTable** GetDispatchIteratorPointer(CommandCursor* self)
    {
        return (CmdDispTable**)*(int*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDispatchIteratorNotEqual(CommandCursor* self, CommandCursor* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    /// <summary>
    /// True when _Ptr lies in [begin, end) as unsigned addresses. This is the same test
    /// PushBackDispatch uses to detect a value inside its own buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDispatchPointerInRange(CommandVector* self, CmdDispTable** _Ptr)
    {
        return (uint)(*(int*)self) <= (uint)_Ptr && (uint)(*(int*)((ulong)self + 4u)) > (uint)_Ptr;
    }

    /// <summary>
    /// Same release sequence as ReleaseDispatchList.
    /// </summary>
    internal static unsafe void ReleaseDispatchBuffer(CommandVector* self)
    {
        bool hasStorage = *(int*)self != 0;
        if (hasStorage)
        {
            DestroyContainerBase((_Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((ulong)self + 4u) = 0;
        *(int*)((ulong)self + 8u) = 0;
    }

    internal static unsafe void NoOpDispatchRange(CommandVector* self, CmdDispTable** first, CmdDispTable** last)
    {
    }

    /// <summary>
    /// Starts the holder empty with three zero words; nothing is taken from _Al.
    /// </summary>
    internal static unsafe CommandAllocatorHolder* InitDispatchAllocator(CommandAllocatorHolder* self, CommandAllocator* _Al)
    {
        *(int*)self = 0;
        *(int*)((ulong)self + 4u) = 0;
        *(int*)((ulong)self + 8u) = 0;
        return self;
    }

    internal static unsafe void NoOpDispatchAllocator(CommandAllocatorHolder* self)
    {
    }

    internal static unsafe CommandAllocator* GetDispatchAllocator(CommandAllocator* self)
    {
        return self;
    }

    internal static unsafe CommandAllocator* SetDispatchAllocator(CommandAllocator* self, CommandAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Steps forward one 4-byte element.
    /// </summary>
    internal static unsafe CommandCursor* IncrementDispatchIterator(CommandCursor* self)
    {
        *(int*)self = *(int*)self + 4;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDispatchIteratorEqual(CommandCursor* self, CommandCursor* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static unsafe CommandIterator* InitDispatchIterator(CommandIterator* self, CmdDispTable** _Parg, _Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    /// <summary>
    /// Element count is the byte distance from begin to end divided by 4; for example, begin 0x2000
    /// and end 0x2010 give 4. A zeroed vector gives 0.
    /// </summary>
    internal static unsafe uint GetDispatchCount(CommandVector* self)
    {
        return (uint)((*(int*)((ulong)self + 4u) - *(int*)self) >> 2);
    }

    /// <summary>
    /// Same computation as GetDispatchCount, using the capacity-end word at offset 8.
    /// </summary>
    internal static unsafe uint GetDispatchCapacity(CommandVector* self)
    {
        return (uint)((*(int*)((ulong)self + 8u) - *(int*)self) >> 2);
    }

    /// <summary>
    /// 1073741823 is the largest count whose byte size, count × 4, still fits in 32 bits
    /// (4294967292).
    /// </summary>
    internal static unsafe uint GetDispatchMaxSize(CommandVector* self)
    {
        return 1073741823u;
    }

    internal static unsafe void NoOpDispatchRangeCopy(CommandVector* self, CmdDispTable** _First, CmdDispTable** _Last)
    {
    }

    /// <summary>
    /// Grows capacity by half, so 10 becomes 15, and uses _Count when that is larger: capacity 10
    /// with _Count 20 gives 20. For capacity 0 or 1 the half is 0, so growth adds nothing and
    /// _Count decides.
    /// </summary>
    internal static unsafe uint CalculateDispatchGrowth(CommandVector* self, uint _Count)
    {
        uint capacity = (uint)((*(int*)((ulong)self + 8u) - *(int*)self) >> 2);
        uint half = capacity >> 1;
        uint grown;
        // Compares against the maximum before adding so capacity + half cannot wrap; past the
        // limit growth becomes 0 and _Count decides.
        bool overflows = 1073741823u - half < capacity;
        if (overflows)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }
        uint newCapacity = grown;
        bool tooSmall = grown < _Count;
        if (tooSmall)
        {
            newCapacity = _Count;
        }
        return newCapacity;
    }

    /// <summary>
    /// Frees the block by its address alone.
    /// </summary>
    internal static unsafe void DeallocateDispatchBlock(CommandAllocator* self, CmdDispTable** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe CommandCursor* InitDispatchHolder(CommandCursor* self, CmdDispTable** _Parg, _Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    internal static unsafe void NoOpDispatchHolder(CommandCursor* self, CommandCursor* other)
    {
    }

    /// <summary>
    /// Delegates to AllocateDispatchArray with the requested element count and 0.
    /// </summary>
    internal static unsafe CmdDispTable** AllocateDispatchBlock(CommandAllocator* self, uint _Count)
    {
        return AllocateDispatchArray(_Count, 0);
    }

    internal static unsafe uint GetDispatchMaxAllocation(CommandAllocator* self)
    {
        return 1073741823u;
    }

    internal static unsafe CmdDispTable** IdentityDispatchPointer(CmdDispTable** _Val)
    {
        return _Val;
    }

    internal static unsafe void CopyDispatchElement(CommandAllocator* _Alval, CmdDispTable** _Pdest, CmdDispTable** _Src)
    {
        CmdDispTable** target = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Pdest);
            }
        }
    }

    internal static unsafe void CopyDispatchElementSafe(CommandAllocator* _Alval, CmdDispTable** _Pdest, CmdDispTable** _Src)
    {
        CmdDispTable** target;
        void* place = _Pdest;
        target = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, place);
            }
        }
    }

    /// <summary>
    /// Copies [_First, _Last) to _Ptr with memmove, which allows the ranges to overlap, and returns
    /// the position just past the last copied element. Example: 3 elements make 12 bytes and return
    /// _Ptr + 12; an empty range returns _Ptr.
    /// </summary>
    internal static unsafe CmdDispTable** MoveDispatchRange(CommandVector* self, CmdDispTable** _First, CmdDispTable** _Last, CmdDispTable** _Ptr)
    {
        uint byteCount = (uint)((((int)_Last - (int)_First) >> 2) * 4);
        return (CmdDispTable**)((int)memmove(_Ptr, _First, byteCount) + (int)byteCount);
    }

    internal static unsafe void NoOpDispatchDestroy(CmdDispTable** _First, CmdDispTable** _Last, CommandAllocator* _Al)
    {
    }

    internal static unsafe void AssignDispatchElement(CommandAllocator* self, CmdDispTable** _Ptr, CmdDispTable** _Val)
    {
        CmdDispTable** target;
        void* place = _Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, place);
            }
        }
    }

    internal static unsafe CmdDispTable** IdentityDispatchSlot(CmdDispTable** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignDispatchElementCopy(CommandAllocator* self, CmdDispTable** _Ptr, CmdDispTable** _Val)
    {
        CmdDispTable** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Ptr);
            }
        }
    }

    internal static unsafe CmdDispTable** IdentityDispatchCell(CmdDispTable** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same copy as MoveDispatchRange, with the destination passed as a separate argument.
    /// </summary>
    internal static unsafe CmdDispTable** MoveDispatchRangeTo(CmdDispTable** _First, CmdDispTable** _Last, CmdDispTable** _Dest, CommandAllocator* allocator)
    {
        uint byteCount = (uint)((((int)_Last - (int)_First) >> 2) * 4);
        return (CmdDispTable**)((int)memmove(_Dest, _First, byteCount) + (int)byteCount);
    }

    /// <summary>
    /// Returns a default-valued tag whatever range is passed.
    /// </summary>
    internal static unsafe _Scalar_ptr_iterator_tag MakeScalarIteratorTag(CmdDispTable** first, CmdDispTable** last)
    {
        _Scalar_ptr_iterator_tag tag = default(_Scalar_ptr_iterator_tag);
        return tag;
    }

    internal static unsafe void NoOpDispatchDestroyTagged(CmdDispTable** _First, CmdDispTable** _Last, CommandAllocator* _Al, _Scalar_ptr_iterator_tag tag)
    {
    }
}
