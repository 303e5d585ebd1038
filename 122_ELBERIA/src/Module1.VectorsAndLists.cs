/*
 * Provides native-memory helpers for growable arrays of elements, ints and ushorts, for
 * small-string buffers and for raw iterators, plus a rate lookup table and three class-remapping
 * switches. Each array is held as three pointers (first, last, end). Initialize methods null all
 * three. Append methods call the matching Reserve routine when last equals end, then store at last
 * and advance it. Begin and End methods copy first or last into a caller-supplied iterator, and
 * Release methods hand the storage to DestroyContainerBase and delete before nulling the pointers.
 * Iteration steps _Ptr with an Advance method and stops when an IsNotEqual check on two iterators
 * returns false.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Frees native storage; the Release methods call it on _Myfirst only after checking it is
    /// non-null.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true), SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// Copies p2 bytes from p1 to p0 and returns p0; AssignIntList relies on that return value to
    /// compute the new end pointer.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true), SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// Receives a container cast to its base header and is called before that container's storage
    /// is freed or overwritten.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true), SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DestroyContainerBase(NativeStd._Container_base0* p0);

    /// <summary>
    /// Picks a fixed rate by tech, then scs, then bw; any combination without a case, including a
    /// tech other than 18 or 17, returns 0.0. Example: tech 18, scs 1, bw 20000 returns 805.0,
    /// while tech 17 with scs 1 returns 0.0 because that scs has no case.
    /// </summary>
    internal static double GetBandwidthRate(int tech, int bw, int scs)
    {
        // Stays 0.0 when the scs switch has no matching case, because that switch has no default
        // branch.
        double num = 0.0;
        if (tech == 18)
        {
            switch (scs)
            {
                case 0:
                    // bw is matched exactly, so a value such as 20001 falls to the default and
                    // yields 0.0.
                    switch (bw)
                    {
                        case 5000: num = 242.5; break;
                        case 10000: num = 312.5; break;
                        case 15000: num = 382.5; break;
                        case 20000: num = 452.5; break;
                        case 25000: num = 522.5; break;
                        case 30000: num = 592.5; break;
                        case 40000: num = 552.5; break;
                        case 50000: num = 692.5; break;
                        default: num = 0.0; break;
                    }
                    break;

                case 1:
                    switch (bw)
                    {
                        case 5000: num = 505.0; break;
                        case 10000: num = 665.0; break;
                        case 15000: num = 645.0; break;
                        case 20000: num = 805.0; break;
                        case 25000: num = 785.0; break;
                        case 30000: num = 945.0; break;
                        case 40000: num = 905.0; break;
                        case 50000: num = 1045.0; break;
                        case 60000: num = 825.0; break;
                        case 80000: num = 925.0; break;
                        case 90000: num = 885.0; break;
                        case 100000: num = 845.0; break;
                        default: num = 0.0; break;
                    }
                    break;

                case 2:
                    switch (bw)
                    {
                        case 10000: num = 1010.0; break;
                        case 15000: num = 990.0; break;
                        case 20000: num = 1330.0; break;
                        case 25000: num = 1310.0; break;
                        case 30000: num = 1290.0; break;
                        case 40000: num = 1610.0; break;
                        case 50000: num = 1570.0; break;
                        case 60000: num = 1530.0; break;
                        case 80000: num = 1450.0; break;
                        case 90000: num = 1410.0; break;
                        case 100000: num = 1370.0; break;
                        default: num = 0.0; break;
                    }
                    break;
            }
        }
        else if (tech == 17)
        {
            switch (scs)
            {
                case 2:
                    switch (bw)
                    {
                        case 50000: num = 1210.0; break;
                        case 100000: num = 2450.0; break;
                        case 200000: num = 4930.0; break;
                        default: num = 0.0; break;
                    }
                    break;

                case 3:
                    switch (bw)
                    {
                        case 50000: num = 1900.0; break;
                        case 100000: num = 2420.0; break;
                        case 200000: num = 4900.0; break;
                        case 400000: num = 9860.0; break;
                        default: num = 0.0; break;
                    }
                    break;

                case 4:
                    switch (bw)
                    {
                        case 100000: num = 3800.0; break;
                        case 200000: num = 7720.0; break;
                        case 400000: num = 15560.0; break;
                        default: num = 0.0; break;
                    }
                    break;
            }
        }
        return num;
    }

    /// <summary>
    /// Subtracting one makes the switch zero-based. Inputs 1 to 6 and 9 give a class, with 2 and 3
    /// both giving 2 and 4 giving 3. Any other input, including 0, 7, 8 and negatives, returns 0.
    /// Example: bwclass 9 reaches case 8 and returns 8.
    /// </summary>
    internal static int MapBandwidthClassSmall(int bwclass)
    {
        switch ((bwclass - 1))
        {
            case 0:
                return 1;

            case 1:
            case 2:
                return 2;

            case 3:
                return 3;

            case 4:
                return 4;

            case 5:
                return 5;

            case 8:
                return 8;
        }
        return 0;
    }

    /// <summary>
    /// Accepts bwclass 1 to 11 and returns 0 otherwise; several inputs share a result. Example:
    /// bwclass 6 reaches case 5 and returns 3, the same as bwclass 4.
    /// </summary>
    internal static int MapBandwidthClassMedium(int bwclass)
    {
        switch ((bwclass - 1))
        {
            case 0:
                return 1;

            case 1:
            case 2:
                return 2;

            case 3:
                return 3;

            case 4:
                return 4;

            case 5:
                return 3;

            case 6:
                return 4;

            case 7:
                return 5;

            case 8:
                return 6;

            case 9:
                return 7;

            case 10:
                return 8;
        }
        return 0;
    }

    /// <summary>
    /// Accepts bwclass 1 to 16 and returns 0 otherwise. Results repeat in runs starting at 2.
    /// Example: bwclass 14 reaches case 13 and returns 2, the same as bwclass 2, 4 and 7.
    /// </summary>
    internal static int MapBandwidthClassLarge(int bwclass)
    {
        switch ((bwclass - 1))
        {
            case 0:
                return 1;

            case 1:
                return 2;

            case 2:
                return 3;

            case 3:
                return 2;

            case 4:
                return 3;

            case 5:
                return 4;

            case 6:
                return 2;

            case 7:
                return 3;

            case 8:
                return 4;

            case 9:
                return 5;

            case 10:
                return 6;

            case 11:
                return 7;

            case 12:
                return 8;

            case 13:
                return 2;

            case 14:
                return 3;

            case 15:
                return 4;
        }
        return 0;
    }

    /// <summary>
    /// Measures a NUL-terminated string and forwards it with that length to the length-taking
    /// overload. _Ptr must be non-null and terminated, or the scan runs past the buffer.
    /// </summary>
    internal unsafe static NativeStd.BasicString* AssignFromCString(NativeStd.BasicString* _Myptr, sbyte* _Ptr)
    {
        sbyte* ptr = _Ptr;
        // Testing the first byte keeps ptr at _Ptr for an empty string, so the length is 0 and
        // nothing past the terminator is read.
        if (_Ptr[0] != 0)
        {
            do
            {
                ptr++;
            }
            while (ptr[0] != 0);
        }
        // Pointer difference gives the count of bytes before the terminator; for "abc" ptr ends
        // three bytes past _Ptr, so len is 3.
        int len = (int) (ptr - _Ptr);
        return AssignFromCStringLength(_Myptr, _Ptr, (uint) len);
    }

    /// <summary>
    /// Does the same terminator scan as AssignFromCString, then forwards _Off with the measured
    /// length to the four-argument overload and returns its result.
    /// </summary>
    internal unsafe static uint AssignFromCStringOffset(NativeStd.BasicString* _Myptr, sbyte* _Ptr, uint _Off)
    {
        sbyte* ptr = _Ptr;
        if (_Ptr[0] != 0)
        {
            do
            {
                ptr++;
            }
            while (ptr[0] != 0);
        }
        int len = (int) (ptr - _Ptr);
        return AssignFromCStringOffset(_Myptr, _Ptr, _Off, (uint) len);
    }

    /// <summary>
    /// Puts a vector into the empty state that AppendElement and ReleaseVector expect: with all
    /// three pointers null, the first append sees last equal to end and reserves.
    /// </summary>
    internal unsafe static NativeStd.IntVector* InitializeVector(NativeStd.IntVector* _Myptr)
    {
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
        return _Myptr;
    }

    /// <summary>
    /// Appends a copy of *_Val at _Mylast. It reserves one more slot first when the array is full.
    /// </summary>
    internal unsafe static void AppendElement(NativeStd.IntVector* _Myptr, NativeStd.ElementPointer* _Val)
    {
        NativeStd.ElementPointer* oldLast = _Myptr->_Mylast;
        // True when _Val points into this vector's own live elements. In that case a reserve that
        // moves the storage would leave _Val pointing at freed memory, so the position is saved as
        // an index instead.
        if (_Val < oldLast && _Myptr->_Myfirst <= _Val)
        {
            // The element index survives a move of the storage; for example _Val at _Myfirst + 2
            // gives index 2, and the source is rebuilt from the new _Myfirst after reserving.
            long index = _Val - _Myptr->_Myfirst;
            if (oldLast == _Myptr->_Myend)
            {
                ReserveVector(_Myptr, 1);
            }
            // Recomputed only after ReserveVector, so it reads from whatever block _Myfirst points
            // to now.
            NativeStd.ElementPointer* source = _Myptr->_Myfirst + index;
            NativeStd.ElementPointer* slot = _Myptr->_Mylast;
            // Stays false only if the store throws, so the finally block passes the slot to delete
            // on failure and _Mylast is never advanced past an unwritten element.
            bool constructed = false;
            try
            {
                // A null slot skips the store, but control still reaches the increment of _Mylast.
                if (slot != null)
                {
                    *slot = *source;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
        else
        {
            // Here _Val lies outside the live range, so it can be dereferenced directly after
            // reserving.
            if (oldLast == _Myptr->_Myend)
            {
                ReserveVector(_Myptr, 1);
            }
            NativeStd.ElementPointer* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *_Val;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
    }

    /// <summary>
    /// Frees the vector's block and returns it to the empty state. Calling it again is harmless,
    /// because the null _Myfirst skips the free.
    /// </summary>
    internal unsafe static void ReleaseVector(NativeStd.IntVector* _Myptr)
    {
        if (_Myptr->_Myfirst != null)
        {
            // Container teardown runs before the block is freed, while _Myfirst still points at
            // it.
            DestroyContainerBase((NativeStd._Container_base0*) _Myptr);
            delete(_Myptr->_Myfirst);
        }
        // Nulling all three pointers keeps first, last and end consistent with an empty vector for
        // later appends.
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
    }

    /// <summary>
    /// Writes the iterator into caller-owned storage and returns that same pointer, so calls can be
    /// chained.
    /// </summary>
    internal unsafe static NativeStd.ElementIterator* GetVectorBegin(NativeStd.IntVector* _Myptr, NativeStd.ElementIterator* rsrv)
    {
        rsrv->_Ptr = _Myptr->_Myfirst;
        return rsrv;
    }

    internal unsafe static NativeStd.ElementIterator* GetVectorEnd(NativeStd.IntVector* _Myptr, NativeStd.ElementIterator* rsrv)
    {
        rsrv->_Ptr = _Myptr->_Mylast;
        return rsrv;
    }

    /// <summary>
    /// No range check: _Pos counts elements, not bytes, and must be below the size; for example
    /// _Pos 2 returns _Myfirst + 2 elements.
    /// </summary>
    internal unsafe static NativeStd.ElementPointer* GetElementAt(NativeStd.IntVector* _Myptr, uint _Pos)
    {
        return _Myptr->_Myfirst + _Pos;
    }

    internal unsafe static NativeStd.IntBuffer* InitializeBuffer(NativeStd.IntBuffer* _Myptr)
    {
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
        return _Myptr;
    }

    /// <summary>
    /// Follows the same self-aliasing and reserve-then-store steps as AppendElement, using
    /// ReserveIntBuffer and an index counted in ints.
    /// </summary>
    internal unsafe static void AppendInt(NativeStd.IntBuffer* _Myptr, int* _Val)
    {
        int* oldLast = _Myptr->_Mylast;
        if (_Val < oldLast && _Myptr->_Myfirst <= _Val)
        {
            long index = _Val - _Myptr->_Myfirst;
            if (oldLast == _Myptr->_Myend)
            {
                ReserveIntBuffer(_Myptr, 1);
            }
            int* source = _Myptr->_Myfirst + index;
            int* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *source;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
        else
        {
            if (oldLast == _Myptr->_Myend)
            {
                ReserveIntBuffer(_Myptr, 1);
            }
            int* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *_Val;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
    }

    internal unsafe static NativeStd.HandleIterator* GetHandleBegin(NativeStd.HandleRange* _Pnext, NativeStd.HandleIterator* rsrv)
    {
        rsrv->_Ptr = _Pnext->_Ptr;
        return rsrv;
    }

    internal unsafe static NativeStd.SliceIterator* GetSliceBegin(NativeStd.SliceRange* _Pnext, NativeStd.SliceIterator* rsrv)
    {
        rsrv->_Ptr = _Pnext->_Ptr;
        return rsrv;
    }

    internal unsafe static NativeStd.HeaderRef* GetRefBegin(NativeStd.RefRange* _Range, NativeStd.HeaderRef* rsrv)
    {
        rsrv->_Ptr = _Range->_Ptr;
        return rsrv;
    }

    internal unsafe static NativeStd.FooterRef* GetPairBegin(NativeStd.PairRange* _Range, NativeStd.FooterRef* rsrv)
    {
        rsrv->_Ptr = _Range->_Ptr;
        return rsrv;
    }

    /// <summary>
    /// Replaces the holder's string with a copy of _Newstr.
    /// </summary>
    internal unsafe static void AssignStringFromSource(NativeStd.StringHolder* _Myptr, NativeStd.BasicString* _Newstr)
    {
        NativeStd.StringStorage* storage = (NativeStd.StringStorage*) &_Myptr->data;
        // The existing contents are tidied before the new characters are assigned into the same
        // storage.
        TidyStringStorage(storage);
        uint size = (uint) _Newstr->_Mysize;
        // A capacity of 16 or more means the characters are on the heap at _Bx._Ptr; below that
        // they sit inline in _Bx. For example _Myres 15 reads inline, while _Myres 31 follows the
        // pointer.
        sbyte* _Srcptr = (16u <= (uint) _Newstr->_Myres) ? ((sbyte*) _Newstr->_Bx._Ptr) : ((sbyte*) &_Newstr->_Bx);
        AssignStringStorage(storage, _Srcptr, size, *(int*) ((byte*) storage + 64));
    }

    /// <summary>
    /// Zeroes only the first four bytes of the iterator, through an int cast.
    /// </summary>
    internal unsafe static NativeStd.ElementIterator* ClearIterator(NativeStd.ElementIterator* _Pnext)
    {
        *(int*)_Pnext = 0;
        return _Pnext;
    }

    internal unsafe static NativeStd.ElementPointer* GetIteratorTarget(NativeStd.ElementIterator* _Pnext)
    {
        return _Pnext->_Ptr;
    }

    /// <summary>
    /// Pointer increment moves by one element's size, not by one byte.
    /// </summary>
    internal unsafe static NativeStd.ElementIterator* AdvanceIterator(NativeStd.ElementIterator* _Pnext)
    {
        _Pnext->_Ptr++;
        return _Pnext;
    }

    /// <summary>
    /// Compares the stored pointers, not the values they point at; the U1 marshal attribute returns
    /// the result as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualValue(NativeStd.ValueRef* _Myptr, NativeStd.ValueRef* _Right)
    {
        return (false == (_Myptr->_Ptr == _Right->_Ptr));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyRange(NativeStd.RangeView* _Pnext)
    {
        // Empty means _Mychunk is zero; no other field is consulted.
        return 0 == _Pnext->_Mychunk;
    }

    internal unsafe static NativeStd.BufferPointer* GetBufferAfterHeader(NativeStd.BufferHolder* _Myptr)
    {
        // Reads the pointer stored at the start of the holder and offsets it by 16 bytes, not 16
        // elements.
        return (NativeStd.BufferPointer*) (*(byte**) _Myptr + 16);
    }

    internal unsafe static NativeStd.HandleIterator* ResetHandle(NativeStd.HandleIterator* _Pnext)
    {
        *(int*)_Pnext = 0;
        return _Pnext;
    }

    internal unsafe static NativeStd.HeaderPointer* GetHeaderEnd(NativeStd.HandleIterator* _Pnext)
    {
        // Adds 12 bytes to the iterator's target and reinterprets the address as the result type.
        return (NativeStd.HeaderPointer*) ((byte*) _Pnext->_Ptr + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualHandle(NativeStd.HandleRef* _Myptr, NativeStd.HandleRef* _Right)
    {
        return (false == (_Myptr->_Ptr == _Right->_Ptr));
    }

    /// <summary>
    /// Like ClearIterator, clears just the first four bytes through an int cast.
    /// </summary>
    internal unsafe static NativeStd.SliceIterator* ResetSlice(NativeStd.SliceIterator* _Pnext)
    {
        *(int*)_Pnext = 0;
        return _Pnext;
    }

    internal unsafe static NativeStd.ChannelDefinitionRef* GetSliceEnd(NativeStd.SliceIterator* _Pnext)
    {
        // Byte offset of 12 from the slice iterator's target, reinterpreted as a
        // channel-definition reference.
        return (NativeStd.ChannelDefinitionRef*) ((byte*) _Pnext->_Ptr + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualCursor(NativeStd.CursorRef* _Myptr, NativeStd.CursorRef* _Right)
    {
        return (false == (_Myptr->_Ptr == _Right->_Ptr));
    }

    internal unsafe static NativeStd.FloatBuffer* InitializeList(NativeStd.FloatBuffer* _Myptr)
    {
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
        return _Myptr;
    }

    /// <summary>
    /// The pointers are nulled first, so CopyListElements works on an empty target instead of
    /// uninitialized fields.
    /// </summary>
    internal unsafe static NativeStd.FloatBuffer* CopyConstructList(NativeStd.FloatBuffer* _Myptr, NativeStd.FloatBuffer* _Right)
    {
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
        CopyListElements(_Myptr, _Right);
        return _Myptr;
    }

    /// <summary>
    /// Appends an int using the same aliasing guard as AppendElement; ReserveList is called when
    /// _Mylast reaches _Myend.
    /// </summary>
    internal unsafe static void AppendListInt(NativeStd.FloatBuffer* _Myptr, int* _Val)
    {
        int* oldLast = _Myptr->_Mylast;
        if (_Val < oldLast && _Myptr->_Myfirst <= _Val)
        {
            long index = _Val - _Myptr->_Myfirst;
            if (oldLast == _Myptr->_Myend)
            {
                ReserveList(_Myptr, 1);
            }
            int* source = _Myptr->_Myfirst + index;
            int* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *source;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
        else
        {
            if (oldLast == _Myptr->_Myend)
            {
                ReserveList(_Myptr, 1);
            }
            int* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *_Val;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
    }

    /// <summary>
    /// Same teardown order as ReleaseVector: base teardown, free, then null all three pointers.
    /// </summary>
    internal unsafe static void ReleaseList(NativeStd.FloatBuffer* _Myptr)
    {
        if (_Myptr->_Myfirst != null)
        {
            DestroyContainerBase((NativeStd._Container_base0*) _Myptr);
            delete(_Myptr->_Myfirst);
        }
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
    }

    /// <summary>
    /// Begin and end copy _Myfirst and _Mylast, so an empty list gives equal iterators and a loop
    /// body never runs.
    /// </summary>
    internal unsafe static NativeStd.IntTargetIterator* GetListBegin(NativeStd.FloatBuffer* _Myptr, NativeStd.IntTargetIterator* rsrv)
    {
        rsrv->_Ptr = _Myptr->_Myfirst;
        return rsrv;
    }

    internal unsafe static NativeStd.IntTargetIterator* GetListEnd(NativeStd.FloatBuffer* _Myptr, NativeStd.IntTargetIterator* rsrv)
    {
        rsrv->_Ptr = _Myptr->_Mylast;
        return rsrv;
    }

    /// <summary>
    /// Appends at the end exactly as AppendListInt does, including the aliasing guard and
    /// ReserveList call.
    /// </summary>
    internal unsafe static void InsertListInt(NativeStd.FloatBuffer* _Myptr, int* _Val)
    {
        int* oldLast = _Myptr->_Mylast;
        if (_Val < oldLast && _Myptr->_Myfirst <= _Val)
        {
            long index = _Val - _Myptr->_Myfirst;
            if (oldLast == _Myptr->_Myend)
            {
                ReserveList(_Myptr, 1);
            }
            int* source = _Myptr->_Myfirst + index;
            int* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *source;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
        else
        {
            if (oldLast == _Myptr->_Myend)
            {
                ReserveList(_Myptr, 1);
            }
            int* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *_Val;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
    }

    internal unsafe static NativeStd.FloatBlockHandle* GetEndOfHeader(NativeStd.HeaderRef* _Ref)
    {
        // Reinterprets the address 12 bytes past the reference's target.
        return (NativeStd.FloatBlockHandle*) ((byte*) _Ref->_Ptr + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualEntry(NativeStd.EntryRef* _Myptr, NativeStd.EntryRef* _Right)
    {
        return (false == (_Myptr->_Ptr == _Right->_Ptr));
    }

    internal unsafe static NativeStd.IntListStorage* InitializeIntList(NativeStd.IntListStorage* _Myptr)
    {
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
        return _Myptr;
    }

    /// <summary>
    /// Same push pattern as AppendElement for int storage, growing through ReserveIntList.
    /// </summary>
    internal unsafe static void AppendIntList(NativeStd.IntListStorage* _Myptr, int* _Val)
    {
        int* oldLast = _Myptr->_Mylast;
        if (_Val < oldLast && _Myptr->_Myfirst <= _Val)
        {
            long index = _Val - _Myptr->_Myfirst;
            if (oldLast == _Myptr->_Myend)
            {
                ReserveIntList(_Myptr, 1);
            }
            int* source = _Myptr->_Myfirst + index;
            int* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *source;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
        else
        {
            if (oldLast == _Myptr->_Myend)
            {
                ReserveIntList(_Myptr, 1);
            }
            int* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *_Val;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
    }

    /// <summary>
    /// Frees and nulls an int list; a second call finds _Myfirst null and only re-nulls the
    /// pointers.
    /// </summary>
    internal unsafe static void ReleaseIntList(NativeStd.IntListStorage* _Myptr)
    {
        if (_Myptr->_Myfirst != null)
        {
            DestroyContainerBase((NativeStd._Container_base0*) _Myptr);
            delete(_Myptr->_Myfirst);
        }
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
    }

    /// <summary>
    /// Copies _Right's ints into this list and returns this list. It reuses the existing block when
    /// it is large enough and replaces the block otherwise.
    /// </summary>
    internal unsafe static NativeStd.IntListStorage* AssignIntList(NativeStd.IntListStorage* _Myptr, NativeStd.IntListStorage* _Right)
    {
        // Self-assignment is skipped, because the branches below could free or overwrite the
        // source before reading it.
        if (_Myptr != _Right)
        {
            DestroyContainerBase((NativeStd._Container_base0*) _Myptr);
            int* _First1 = _Right->_Myfirst;
            int* _Last1 = _Right->_Mylast;
            int _Count = (int) (_Last1 - _First1);
            // An empty source clears this list through ClearIntList instead of copying zero bytes.
            if (_Count == 0)
            {
                ClearIntList(_Myptr);
            }
            else
            {
                int* _First2 = _Myptr->_Myfirst;
                int oldSize = (int) (_Myptr->_Mylast - _First2);
                // The source fits within the current size: one memmove of count * 4 bytes, then
                // the end is set to first + count. Example: 3 ints into a list of 5 leaves size 3.
                if ((uint) _Count <= (uint) oldSize)
                {
                    memmove(_First2, _First1, (uint) ((_Last1 - _First1) * 4));
                    _Myptr->_Mylast = _Myptr->_Myfirst + (_Right->_Mylast - _Right->_Myfirst);
                }
                else if ((uint) _Count <= (uint) (_Myptr->_Myend - _First2))
                {
                    // The source fits the capacity but not the size. The first oldSize ints
                    // overwrite existing elements, and the rest go to _Mylast. Example: 5 ints
                    // into size 3 with capacity 8 copies 3, then moves 2 ints (8 bytes).
                    int* _Mid1 = _First1 + oldSize;
                    CopyIntRange(_First1, _Mid1, _First2);
                    int* _Dest = _Myptr->_Mylast;
                    uint count = (uint) ((_Right->_Mylast - _Mid1) * 4);
                    // The new end is memmove's returned destination plus the byte count, converted
                    // back to an int pointer.
                    _Myptr->_Mylast = (int*) ((byte*) memmove(_Dest, _Mid1, count) + count);
                }
                else
                {
                    // Capacity is too small, so the old block is freed before a block sized to the
                    // source count is allocated.
                    if (_First2 != null)
                    {
                        delete(_First2);
                    }
                    uint _Count2 = (uint) (_Right->_Mylast - _Right->_Myfirst);
                    // Elements are copied only if AllocateIntList reports success; on failure
                    // _Mylast is not updated here.
                    if (AllocateIntList(_Myptr, _Count2))
                    {
                        _Myptr->_Mylast = UninitializedCopyIntRange(_Myptr, _Right->_Myfirst, _Right->_Mylast, _Myptr->_Myfirst);
                    }
                }
            }
        }
        return _Myptr;
    }

    internal unsafe static NativeStd.ShortBuffer* InitializeShortBuffer(NativeStd.ShortBuffer* _Myptr)
    {
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
        return _Myptr;
    }

    /// <summary>
    /// Same aliasing-guarded push for ushort storage; the saved index counts ushorts, so it stays
    /// valid after ReserveShortBuffer.
    /// </summary>
    internal unsafe static void AppendUShort(NativeStd.ShortBuffer* _Myptr, ushort* _Val)
    {
        ushort* oldLast = _Myptr->_Mylast;
        if (_Val < oldLast && _Myptr->_Myfirst <= _Val)
        {
            long index = _Val - _Myptr->_Myfirst;
            if (oldLast == _Myptr->_Myend)
            {
                ReserveShortBuffer(_Myptr, 1);
            }
            ushort* source = _Myptr->_Myfirst + index;
            ushort* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *source;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
        else
        {
            if (oldLast == _Myptr->_Myend)
            {
                ReserveShortBuffer(_Myptr, 1);
            }
            ushort* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *_Val;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
    }

    /// <summary>
    /// Copies the first and last ushort pointers into caller storage, bounding a loop over the
    /// buffer.
    /// </summary>
    internal unsafe static NativeStd.StepCounter* GetShortBegin(NativeStd.ShortBuffer* _Myptr, NativeStd.StepCounter* rsrv)
    {
        rsrv->_Ptr = _Myptr->_Myfirst;
        return rsrv;
    }

    internal unsafe static NativeStd.StepCounter* GetShortEnd(NativeStd.ShortBuffer* _Myptr, NativeStd.StepCounter* rsrv)
    {
        rsrv->_Ptr = _Myptr->_Mylast;
        return rsrv;
    }

    internal unsafe static NativeStd.GroupPointer* GetFooterEnd(NativeStd.FooterRef* _Ref)
    {
        // Offsets the reference's target by 12 bytes and reinterprets the result.
        return (NativeStd.GroupPointer*) ((byte*) _Ref->_Ptr + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualGroup(NativeStd.GroupRef* _Myptr, NativeStd.GroupRef* _Right)
    {
        return (false == (_Myptr->_Ptr == _Right->_Ptr));
    }

    /// <summary>
    /// Returns the iterator's raw position as a ushort pointer, so callers can read the current
    /// element.
    /// </summary>
    internal unsafe static ushort* GetUShortPointer(NativeStd.StepCounter* _Pnext)
    {
        return (ushort*) ((void*) _Pnext->_Ptr);
    }

    internal unsafe static NativeStd.CursorIterator* GetCursorBegin(NativeStd.CursorRange* _Pnext, NativeStd.CursorIterator* rsrv)
    {
        rsrv->_Ptr = _Pnext->_Ptr;
        return rsrv;
    }

    /// <summary>
    /// Unlike the _Ptr comparisons, this one compares the _Mychunk fields of the two tags.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualTag(NativeStd.TagRef* _Left, NativeStd.TagRef* _Right)
    {
        return (false == (_Left->_Mychunk == _Right->_Mychunk));
    }

    internal unsafe static NativeStd.IntVectorStorage* InitializeIntVector(NativeStd.IntVectorStorage* _Myptr)
    {
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
        return _Myptr;
    }

    /// <summary>
    /// Nulling before CopyIntVectorElements gives the copy an empty starting state.
    /// </summary>
    internal unsafe static NativeStd.IntVectorStorage* CopyConstructIntVector(NativeStd.IntVectorStorage* _Myptr, NativeStd.IntVectorStorage* _Right)
    {
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
        CopyIntVectorElements(_Myptr, _Right);
        return _Myptr;
    }

    /// <summary>
    /// Push with the same self-reference handling as AppendElement, growing through
    /// ReserveIntVector.
    /// </summary>
    internal unsafe static void AppendIntVector(NativeStd.IntVectorStorage* _Myptr, int* _Val)
    {
        int* oldLast = _Myptr->_Mylast;
        if (_Val < oldLast && _Myptr->_Myfirst <= _Val)
        {
            long index = _Val - _Myptr->_Myfirst;
            if (oldLast == _Myptr->_Myend)
            {
                ReserveIntVector(_Myptr, 1);
            }
            int* source = _Myptr->_Myfirst + index;
            int* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *source;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
        else
        {
            if (oldLast == _Myptr->_Myend)
            {
                ReserveIntVector(_Myptr, 1);
            }
            int* slot = _Myptr->_Mylast;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *slot = *_Val;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(slot, slot);
                }
            }
            _Myptr->_Mylast++;
        }
    }

    /// <summary>
    /// Frees the block and leaves all three pointers null, so it can be called more than once.
    /// </summary>
    internal unsafe static void ReleaseIntVector(NativeStd.IntVectorStorage* _Myptr)
    {
        if (_Myptr->_Myfirst != null)
        {
            DestroyContainerBase((NativeStd._Container_base0*) _Myptr);
            delete(_Myptr->_Myfirst);
        }
        _Myptr->_Myfirst = null;
        _Myptr->_Mylast = null;
        _Myptr->_Myend = null;
    }

    internal unsafe static NativeStd.IntIterator2* GetIntVectorBegin(NativeStd.IntVectorStorage* _Myptr, NativeStd.IntIterator2* rsrv)
    {
        rsrv->_Ptr = _Myptr->_Myfirst;
        return rsrv;
    }

    internal unsafe static NativeStd.IntIterator2* GetIntVectorEnd(NativeStd.IntVectorStorage* _Myptr, NativeStd.IntIterator2* rsrv)
    {
        rsrv->_Ptr = _Myptr->_Mylast;
        return rsrv;
    }

    internal unsafe static int* GetIntPointer(NativeStd.IntIterator2* _Pnext)
    {
        return _Pnext->_Ptr;
    }

    /// <summary>
    /// Compares _Mychunk rather than _Ptr, like IsNotEqualTag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualMark(NativeStd.MarkRef* _Left, NativeStd.MarkRef* _Right)
    {
        return (false == (_Left->_Mychunk == _Right->_Mychunk));
    }

    internal unsafe static int* GetIntTarget(NativeStd.IntTargetIterator* _Pnext)
    {
        return _Pnext->_Ptr;
    }

    /// <summary>
    /// Moves the iterator forward one int, that is, four bytes.
    /// </summary>
    internal unsafe static NativeStd.IntTargetIterator* AdvanceIntIterator(NativeStd.IntTargetIterator* _Pnext)
    {
        _Pnext->_Ptr++;
        return _Pnext;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualToken(NativeStd.TokenRef* _Left, NativeStd.TokenRef* _Right)
    {
        return (false == (_Left->_Ptr == _Right->_Ptr));
    }

    internal unsafe static void DestroyChannelDefinitionAt(NativeStd.ChannelDefinitionRef* _Owner)
    {
        // Passes the address of the embedded _Cu field, so the definition is torn down in place
        // and not freed as a separate block.
        DestroyChannelDefinition((CChannelDefinition*) &_Owner->_Cu);
    }

    internal unsafe static void ReleaseSection(NativeStd.HandleRef2* _Owner)
    {
        // Treats the whole handle as a section base and releases it.
        ReleaseSectionBase((NativeStd.SectionBase*) _Owner);
    }

    internal unsafe static void ReleaseSectionOfGroup(NativeStd.GroupSection* _Owner)
    {
        // The section lives in the owner's data field, so its address is what gets released.
        NativeStd.HandleRef2* _Left = (NativeStd.HandleRef2*) &_Owner->data;
        ReleaseSectionBase((NativeStd.SectionBase*) _Left);
    }

    internal unsafe static void ReleaseSectionOfSet(NativeStd.SetSection* _Owner)
    {
        NativeStd.HandleRef2* _Left = (NativeStd.HandleRef2*) &_Owner->data;
        ReleaseSectionBase((NativeStd.SectionBase*) _Left);
    }

    internal unsafe static void ReleaseIntListOfBlock(NativeStd.BlockIntList* _Owner)
    {
        // Inline form of ReleaseIntList applied to the list embedded in the owner's data field.
        NativeStd.IntListStorage* _Left = (NativeStd.IntListStorage*) &_Owner->data;
        if (_Left->_Myfirst != null)
        {
            DestroyContainerBase((NativeStd._Container_base0*) _Left);
            delete(_Left->_Myfirst);
        }
        _Left->_Myfirst = null;
        _Left->_Mylast = null;
        _Left->_Myend = null;
    }

    internal unsafe static void ReleaseIntListOfRecord(NativeStd.PairHandle* _Owner)
    {
        // Same in-place teardown as ReleaseIntListOfBlock, for the list embedded in a pair handle.
        NativeStd.IntListStorage* _Left = (NativeStd.IntListStorage*) &_Owner->data;
        if (_Left->_Myfirst != null)
        {
            DestroyContainerBase((NativeStd._Container_base0*) _Left);
            delete(_Left->_Myfirst);
        }
        _Left->_Myfirst = null;
        _Left->_Mylast = null;
        _Left->_Myend = null;
    }

    /// <summary>
    /// Empties a string. A heap buffer is freed only when capacity is 16 or more, then capacity is
    /// set back to the inline size of 15.
    /// </summary>
    internal unsafe static void ResetShortString(NativeStd.ShortString* _Text)
    {
        // Below 16 the characters are inline and there is nothing to free.
        if (16u <= (uint) _Text->_Myres)
        {
            delete(_Text->_Bx._Ptr);
        }
        // Capacity 15 with size 0 marks the string as inline and empty, so later code does not
        // follow the old heap pointer.
        _Text->_Myres = 15;
        _Text->_Mysize = 0;
        *(sbyte*) _Text = 0;
    }

    internal unsafe static void DestroyChannelDefinitionIn(NativeStd.ChannelSection* _Owner)
    {
        DestroyChannelDefinition((CChannelDefinition*) &_Owner->_Cu);
    }

    internal unsafe static void ReleaseSectionOfPart(NativeStd.PartSection* _Owner)
    {
        // Uses the owner's _Buff field as the section to release.
        NativeStd.HandleRef2* _Left = (NativeStd.HandleRef2*) &_Owner->_Buff;
        ReleaseSectionBase((NativeStd.SectionBase*) _Left);
    }

    internal unsafe static void ReleaseSectionOfItem(NativeStd.ItemSection* _Owner)
    {
        // Same as ReleaseSectionOfPart, for an item section's _Buff field.
        NativeStd.HandleRef2* _Left = (NativeStd.HandleRef2*) &_Owner->_Buff;
        ReleaseSectionBase((NativeStd.SectionBase*) _Left);
    }

    internal unsafe static void ReleaseIntListOfEntry(NativeStd.EntryIntList* _Owner)
    {
        // Clears the int list held in _Buff with the same free-then-null steps as ReleaseIntList.
        NativeStd.IntListStorage* _Left = (NativeStd.IntListStorage*) &_Owner->_Buff;
        if (_Left->_Myfirst != null)
        {
            DestroyContainerBase((NativeStd._Container_base0*) _Left);
            delete(_Left->_Myfirst);
        }
        _Left->_Myfirst = null;
        _Left->_Mylast = null;
        _Left->_Myend = null;
    }
}
