/*
 * Implements two growable native arrays and their helpers. One holds 8-byte pairs: a ushort at
 * offset 0 and an int at offset 4. The other holds 28-byte string objects. Each array header keeps
 * its first element at offset 0, the end of used elements at offset 4 and the end of storage at
 * offset 8. Every push, count, growth, copy and release method below reads or writes those three
 * words. String objects keep their capacity at offset 20 and their length at offset 16. When the
 * capacity is at least 16, the first word is a heap pointer. The file ends with thin wrappers for
 * locking, Win32 calls, settings and handle records.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using NativeStd;

internal partial class Module1
{
    /// <summary>
    /// Appends a copy of *_Val at the used end and advances that end by one 8-byte slot, growing
    /// first when the used end has reached the end of storage. _Val may point into this same array,
    /// so that case takes its own path.
    /// </summary>
    internal unsafe static void PushBackElement(VectorHeader* c, PairElement* _Val)
    {
        PairElement* e;
        PairElement* h;
        // Captures the used-end pointer once. It serves both for the aliasing test and for the
        // full-storage test.
        uint num = (uint)(*(int*)((IntPtr)(void*)c + 4));
        PairElement* p;
        int num2;
        // The test is half-open, [first, used end). A _Val that lies past the last used element,
        // or outside the array, is copied straight from where it is.
        if ((nuint)(nint)_Val < num && (uint)(*(int*)(IntPtr)c) <= (nuint)(nint)_Val)
        {
            num2 = 1;
        }
        else
        {
            num2 = 0;
        }
        PairElement* t;
        if ((byte)num2 != 0)
        {
            // Saves _Val as an element index before ReservePairs can move the storage. For
            // example, _Val at first + 24 gives index 3.
            nint num3 = ((nint)_Val - *(int*)(IntPtr)c) >> 3;
            // Storage is full when the used end equals the end of storage, so a slot must be
            // reserved before writing.
            if ((int)num == *(int*)((IntPtr)(void*)c + 8))
            {
                ReservePairs(c, 1u);
            }
            // Rebuilds the source pointer from the saved index and the possibly new first pointer,
            // so the copy never reads freed memory. Index 3 gives the new first + 24.
            p = (PairElement*)(num3 * 8 + *(int*)(IntPtr)c);
            // The destination slot is the current used end, read again after any reserve.
            h = (PairElement*)(*(int*)((IntPtr)(void*)c + 4));
            PairElement* ptr = h;
            bool flag = false;
            try
            {
                if (h != null)
                {
                    *(ushort*)h = *(ushort*)p;
                    *(int*)((IntPtr)h + 4) = *(int*)((IntPtr)p + 4);
                }
                // flag is set only after the two fields are written. The finally block therefore
                // calls delete only when an exception escapes the copy.
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete((void*)ptr, (void*)h);
                }
            }
            *(int*)((IntPtr)(void*)c + 4) = *(int*)((IntPtr)(void*)c + 4) + 8;
        }
        else
        {
            // Same full-storage test as the aliasing path. Here _Val lies outside the array, so
            // the reserve cannot invalidate it.
            if ((int)num == *(int*)((IntPtr)(void*)c + 8))
            {
                ReservePairs(c, 1u);
            }
            e = (PairElement*)(*(int*)((IntPtr)(void*)c + 4));
            t = e;
            bool flag2 = false;
            try
            {
                if (e != null)
                {
                    *(ushort*)e = *(ushort*)_Val;
                    *(int*)((IntPtr)e + 4) = *(int*)((IntPtr)_Val + 4);
                }
                flag2 = true;
            }
            finally
            {
                if (!flag2)
                {
                    delete((void*)t, (void*)e);
                }
            }
            *(int*)((IntPtr)(void*)c + 4) = *(int*)((IntPtr)(void*)c + 4) + 8;
        }
    }

    /// <summary>
    /// Frees the storage block when one exists, then zeroes all three header words so that later
    /// counts read 0 and a second call does nothing. Elements are not torn down one by one.
    /// </summary>
    internal unsafe static void ReleaseVector(VectorHeader* c)
    {
        if (*(int*)(IntPtr)c != 0)
        {
            DestroyContainerBase((_Container_base0*)c);
            delete(*(int*)(IntPtr)c);
        }
        *(int*)(IntPtr)c = 0;
        *(int*)((IntPtr)(void*)c + 4) = 0;
        *(int*)((IntPtr)(void*)c + 8) = 0;
    }

    /// <summary>
    /// Number of used pairs: the byte distance from first to used end, shifted right by 3 for the
    /// 8-byte stride. An empty header gives 0 - 0 = 0.
    /// </summary>
    internal unsafe static uint CountElements(VectorHeader* c)
    {
        return (uint)((*(int*)((IntPtr)(void*)c + 4) - *(int*)(IntPtr)c) >> 3);
    }

    /// <summary>
    /// No bounds check. _Pos 3 returns first + 24 even when fewer than four pairs are in use.
    /// </summary>
    internal unsafe static PairElement* GetElementAt(VectorHeader* c, uint _Pos)
    {
        return (PairElement*)((int)(_Pos * 8) + *(int*)(IntPtr)c);
    }

    /// <summary>
    /// These store helpers copy one header word into a one-word iterator or cursor and return it.
    /// Begin reads offset 0; end reads offset 4.
    /// </summary>
    internal unsafe static VectorCursor* StoreBeginPointer(ElementVector* c, VectorCursor* e)
    {
        *(int*)e = *(int*)(IntPtr)c;
        return e;
    }

    internal unsafe static StringIterator* StoreBeginIterator(ElementVector* c, StringIterator* e)
    {
        *(int*)e = *(int*)(IntPtr)c;
        return e;
    }

    internal unsafe static VectorCursor* StoreEndPointer(ElementVector* c, VectorCursor* e)
    {
        *(int*)e = *(int*)((IntPtr)(void*)c + 4);
        return e;
    }

    internal unsafe static StringIterator* StoreEndIterator(ElementVector* c, StringIterator* e)
    {
        *(int*)e = *(int*)((IntPtr)(void*)c + 4);
        return e;
    }

    /// <summary>
    /// True only for addresses in [first, used end). An empty array has first equal to used end, so
    /// every pointer gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPointerInRange(ElementVector* c, BasicString* _Ptr)
    {
        int num;
        if ((nuint)_Ptr < (uint)(*(int*)((IntPtr)(void*)c + 4)) && (uint)(*(int*)(IntPtr)c) <= (nuint)_Ptr)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// Empties every string in [first, used end), stepping 28 bytes at a time, then frees the
    /// storage block and zeroes the header. A null first skips straight to the zeroing.
    /// </summary>
    internal unsafe static void ClearStringVector(ElementVector* c)
    {
        if (*(int*)(IntPtr)c != 0)
        {
            DestroyContainerBase((_Container_base0*)c);
            BasicString* _First;
            BasicString* num = (BasicString*)(*(int*)((IntPtr)(void*)c + 4));
            _First = (BasicString*)(*(int*)(IntPtr)c);
            if (_First != num)
            {
                do
                {
                    // A capacity of 16 or more means the first word points to a heap buffer, and
                    // that buffer is released before the reset.
                    if (16u <= (uint)(*(int*)((IntPtr)_First + 20)))
                    {
                        delete(*(int*)_First);
                    }
                    *(int*)((IntPtr)_First + 20) = 15;
                    *(int*)((IntPtr)_First + 16) = 0;
                    *(sbyte*)_First = 0;
                    _First = (BasicString*)((IntPtr)_First + 28);
                }
                while (_First != num);
            }
            delete(*(int*)(IntPtr)c);
        }
        *(int*)(IntPtr)c = 0;
        *(int*)((IntPtr)(void*)c + 4) = 0;
        *(int*)((IntPtr)(void*)c + 8) = 0;
    }

    internal unsafe static void DestroyStringRange(ElementVector* c, BasicString* e, BasicString* h)
    {
    }

    /// <summary>
    /// Sets all three header words to zero, giving an array with no storage and no elements. The
    /// predicate argument is not read.
    /// </summary>
    internal unsafe static EmptyHeader* ConstructEmptyHeader(EmptyHeader* c, ComparisonPredicate* _Al)
    {
        *(int*)(IntPtr)c = 0;
        *(int*)((IntPtr)(void*)c + 4) = 0;
        *(int*)((IntPtr)(void*)c + 8) = 0;
        return c;
    }

    internal unsafe static void DestroyHeader(EmptyHeader* c)
    {
    }

    /// <summary>
    /// Same begin and end copying as the string-array store helpers, but for the pair header and
    /// pair iterator types.
    /// </summary>
    internal unsafe static PairPointerWrapper* StoreFirstPointer(VectorHeader* c, PairPointerWrapper* e)
    {
        *(int*)e = *(int*)(IntPtr)c;
        return e;
    }

    internal unsafe static PairIterator2* StoreFirstIterator(VectorHeader* c, PairIterator2* e)
    {
        *(int*)e = *(int*)(IntPtr)c;
        return e;
    }

    internal unsafe static PairPointerWrapper* StoreLastPointer(VectorHeader* c, PairPointerWrapper* e)
    {
        *(int*)e = *(int*)((IntPtr)(void*)c + 4);
        return e;
    }

    internal unsafe static PairIterator2* StoreLastIterator(VectorHeader* c, PairIterator2* e)
    {
        *(int*)e = *(int*)((IntPtr)(void*)c + 4);
        return e;
    }

    /// <summary>
    /// Same half-open range test as IsPointerInRange, applied to the pair array.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPairPointerInRange(VectorHeader* c, PairElement* _Ptr)
    {
        int num;
        if ((nuint)_Ptr < (uint)(*(int*)((IntPtr)(void*)c + 4)) && (uint)(*(int*)(IntPtr)c) <= (nuint)_Ptr)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// Same release as ReleaseVector. Pair elements own no memory, so freeing the one block is
    /// enough.
    /// </summary>
    internal unsafe static void ReleasePairVector(VectorHeader* c)
    {
        if (*(int*)(IntPtr)c != 0)
        {
            DestroyContainerBase((_Container_base0*)c);
            delete(*(int*)(IntPtr)c);
        }
        *(int*)(IntPtr)c = 0;
        *(int*)((IntPtr)(void*)c + 4) = 0;
        *(int*)((IntPtr)(void*)c + 8) = 0;
    }

    internal unsafe static void DestroyPairRange(VectorHeader* c, PairElement* e, PairElement* h)
    {
    }

    /// <summary>
    /// Zeroes the three header words, like ConstructEmptyHeader. The allocator argument is ignored.
    /// </summary>
    internal unsafe static AllocatorHeader* ConstructEmptyAllocVector(AllocatorHeader* c, PairAllocator2* _Al)
    {
        *(int*)(IntPtr)c = 0;
        *(int*)((IntPtr)(void*)c + 4) = 0;
        *(int*)((IntPtr)(void*)c + 8) = 0;
        return c;
    }

    internal unsafe static void DestroyAllocVector(AllocatorHeader* c)
    {
    }

    /// <summary>
    /// Returns c unchanged; e is never read.
    /// </summary>
    [SpecialName]
    internal unsafe static PairAllocator2* AssignAllocator(PairAllocator2* c, PairAllocator2* e)
    {
        return c;
    }

    /// <summary>
    /// Divides the distance from first to the end of storage (offset 8), not to the used end, by
    /// 28. The result is the capacity in strings.
    /// </summary>
    internal unsafe static uint CountStringElements(ElementVector* c)
    {
        return (uint)((*(int*)((IntPtr)(void*)c + 8) - *(int*)(IntPtr)c) / 28);
    }

    /// <summary>
    /// This is 4294967295 / 28 rounded down: the largest string count whose byte size fits in 32
    /// bits.
    /// </summary>
    internal unsafe static uint GetMaxStringCount(ElementVector* c)
    {
        return 153391689u;
    }

    /// <summary>
    /// Empties each string in [_First, _Last) in place, freeing any heap buffer. The storage itself
    /// is left alone, and _First == _Last does nothing.
    /// </summary>
    internal unsafe static void ClearStringRange(ElementVector* c, BasicString* _First, BasicString* _Last)
    {
        BasicString* ptr = _First;
        if (_First != _Last)
        {
            do
            {
                if (16u <= (uint)(*(int*)((IntPtr)ptr + 20)))
                {
                    delete(*(int*)ptr);
                }
                *(int*)((IntPtr)ptr + 20) = 15;
                *(int*)((IntPtr)ptr + 20 - 4) = 0;
                *(sbyte*)ptr = 0;
                ptr = (BasicString*)((IntPtr)ptr + 28);
            }
            while (ptr != _Last);
        }
    }

    /// <summary>
    /// Proposes a new capacity of the current capacity plus half of it. If that sum would pass the
    /// maximum, it proposes 0 instead. The result is then raised to _Count when smaller. For
    /// example, capacity 10 gives 15, and _Count 20 raises that to 20.
    /// </summary>
    internal unsafe static uint ComputeStringGrowth(ElementVector* c, uint _Count)
    {
        uint num;
        uint num2 = (uint)((*(int*)((IntPtr)(void*)c + 8) - *(int*)(IntPtr)c) / 28);
        uint num3 = num2 >> 1;
        // Overflow guard written as a subtraction so the sum itself is never formed. With capacity
        // 150000000, half is 75000000, and 153391689 - 75000000 = 78391689 is below 150000000. The
        // proposal becomes 0, so _Count is returned.
        if (153391689u - num3 < num2)
        {
            num = 0u;
        }
        else
        {
            num = num3 + num2;
        }
        uint num4 = num;
        if (num < _Count)
        {
            num4 = _Count;
        }
        return num4;
    }

    /// <summary>
    /// Frees the block as a whole. The count argument is not used.
    /// </summary>
    internal unsafe static void DeallocateStrings(ComparisonPredicate* c, BasicString* _Ptr, uint _param0)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static BasicString* AllocateStrings(ComparisonPredicate* c, uint _Count)
    {
        // Forwards _Count to AllocateStringBuffer with a second argument of 0.
        return AllocateStringBuffer(_Count, 0);
    }

    internal unsafe static uint CountPairs(VectorHeader* c)
    {
        // Capacity of the pair array: the distance to the end of storage shifted right by 3.
        // Compare CountElements, which measures to the used end.
        return (uint)((*(int*)((IntPtr)(void*)c + 8) - *(int*)(IntPtr)c) >> 3);
    }

    internal unsafe static uint GetMaxPairCount(VectorHeader* c)
    {
        // This is 4294967295 / 8 rounded down, the 8-byte stride counterpart of the string
        // maximum.
        return 536870911u;
    }

    internal unsafe static void ClearPairRange(VectorHeader* c, PairElement* _First, PairElement* _Last)
    {
    }

    /// <summary>
    /// Same 1.5x growth and overflow rule as ComputeStringGrowth, using an 8-byte stride. Capacity
    /// 8 gives 12; capacity 0 gives 0 and so returns _Count.
    /// </summary>
    internal unsafe static uint ComputePairGrowth(VectorHeader* c, uint _Count)
    {
        uint num;
        uint num2 = (uint)((*(int*)((IntPtr)(void*)c + 8) - *(int*)(IntPtr)c) >> 3);
        uint num3 = num2 >> 1;
        if (536870911u - num3 < num2)
        {
            num = 0u;
        }
        else
        {
            num = num3 + num2;
        }
        uint num4 = num;
        if (num < _Count)
        {
            num4 = _Count;
        }
        return num4;
    }

    internal unsafe static void DeallocatePairs(PairAllocator2* c, PairElement* _Ptr, uint _param0)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static PairElement* AllocatePairs(PairAllocator2* c, uint _Count)
    {
        return AllocatePairBuffer(_Count, 0);
    }

    /// <summary>
    /// Iterators hold only the raw element pointer. The container argument is ignored, so equality
    /// compares addresses alone.
    /// </summary>
    internal unsafe static StringIterator* InitStringIterator(StringIterator* c, BasicString* _Parg, _Container_base0* _Pvector)
    {
        *(int*)c = (int)_Parg;
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StringIteratorNotEquals(StringIterator* c, StringIterator* _Right)
    {
        return ((*(int*)c != *(int*)_Right) ? 1 : 0) != 0;
    }

    internal unsafe static VectorCursor* InitBeginPointer(VectorCursor* c, BasicString* _Parg, _Container_base0* _Pvector)
    {
        *(int*)c = (int)_Parg;
        return c;
    }

    internal unsafe static PairIterator2* InitPairIterator(PairIterator2* c, PairElement* _Parg, _Container_base0* _Pvector)
    {
        *(int*)c = (int)_Parg;
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PairIteratorNotEquals(PairIterator2* c, PairIterator2* _Right)
    {
        return ((*(int*)c != *(int*)_Right) ? 1 : 0) != 0;
    }

    internal unsafe static PairPointerWrapper* InitPairPointer(PairPointerWrapper* c, PairElement* _Parg, _Container_base0* _Pvector)
    {
        *(int*)c = (int)_Parg;
        return c;
    }

    internal unsafe static uint GetMaxStringAllocCount(ComparisonPredicate* c)
    {
        return 153391689u;
    }

    internal unsafe static uint GetMaxPairAllocCount(PairAllocator2* c)
    {
        return 536870911u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StringIteratorEquals(StringIterator* c, StringIterator* _Right)
    {
        return ((*(int*)c == *(int*)_Right) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PairIteratorEquals(PairIterator2* c, PairIterator2* _Right)
    {
        return ((*(int*)c == *(int*)_Right) ? 1 : 0) != 0;
    }

    internal unsafe static void CopyStringIteratorNoOp(StringIterator* c, StringIterator* e)
    {
    }

    internal unsafe static void CopyPairIteratorNoOp(PairIterator2* c, PairIterator2* e)
    {
    }

    /// <summary>
    /// Writes the ushort at offset 0 and the int at offset 4. Bytes 2 and 3 are left as they were,
    /// so comparing whole pairs bytewise is unreliable.
    /// </summary>
    internal unsafe static PairElement* SetPairValues(PairElement* c, ushort* _Val1, uint* _Val2)
    {
        *(ushort*)c = *_Val1;
        *(int*)((IntPtr)c + 4) = *(int*)_Val2;
        return c;
    }

    /// <summary>
    /// Swaps the names so that _First3 carries the start and _First2 the end. The object at offset
    /// 12 of the string header is passed as the allocator argument.
    /// </summary>
    internal unsafe static BasicString* UninitCopyStrings(ElementVector* c, StringIterator _First, StringIterator _Last, BasicString* _Ptr)
    {
        _Nonscalar_ptr_iterator_tag _Tag = default(_Nonscalar_ptr_iterator_tag);
        StringIterator _First2 = _Last;
        StringIterator _First3 = _First;
        _Nonscalar_ptr_iterator_tag _Tag2 = default(_Nonscalar_ptr_iterator_tag);
        _Tag = _Tag2;
        return CopyStringIteratorRange(_First3, _First2, _Ptr, (ComparisonPredicate*)((IntPtr)(void*)c + 12), _Tag);
    }

    internal unsafe static BasicString* ToStringPointer(BasicString* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// The destination is first set to the empty inline state, so AssignSubstring works on a valid
    /// object and not on raw memory. Position 0 with count uint.MaxValue then copies the whole
    /// source. A null _Pdest is skipped.
    /// </summary>
    internal unsafe static void ConstructStringFrom(ComparisonPredicate* _Alval, BasicString* _Pdest, BasicString* _Src)
    {
        BasicString* ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)((IntPtr)_Pdest + 20) = 15;
                *(int*)((IntPtr)_Pdest + 16) = 0;
                *(sbyte*)_Pdest = 0;
                AssignSubstring(_Pdest, _Src, 0u, uint.MaxValue);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Same as ConstructStringFrom. The finally call passes the two saved pointers in the order
    /// (ptr, ptr2).
    /// </summary>
    internal unsafe static void ConstructStringFromPointer(ComparisonPredicate* _Alval, BasicString* _Pdest, BasicString* _Src)
    {
        void* ptr2 = _Pdest;
        BasicString* ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)((IntPtr)_Pdest + 20) = 15;
                *(int*)((IntPtr)_Pdest + 16) = 0;
                *(sbyte*)_Pdest = 0;
                AssignSubstring(_Pdest, _Src, 0u, uint.MaxValue);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr, ptr2);
            }
        }
    }

    /// <summary>
    /// The pair counterpart of UninitCopyStrings. The object at offset 12 of the pair header is
    /// passed as the allocator argument.
    /// </summary>
    internal unsafe static PairElement* UninitCopyPairs(VectorHeader* c, PairIterator2 _First, PairIterator2 _Last, PairElement* _Ptr)
    {
        _Nonscalar_ptr_iterator_tag _Tag = default(_Nonscalar_ptr_iterator_tag);
        PairIterator2 _First2 = _Last;
        PairIterator2 _First3 = _First;
        _Nonscalar_ptr_iterator_tag _Tag2 = default(_Nonscalar_ptr_iterator_tag);
        _Tag = _Tag2;
        return CopyPairIteratorRange(_First3, _First2, _Ptr, (PairAllocator2*)((IntPtr)(void*)c + 12), _Tag);
    }

    internal unsafe static PairElement* ToPairPointer(PairElement* _Val)
    {
        return _Val;
    }

    internal unsafe static PairElement* ForwardPairPointer(PairElement* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the two pair fields into raw memory at _Pdest, skipping a null destination. The copy
    /// cannot fail, so the finally body only runs if a fault escapes the writes.
    /// </summary>
    internal unsafe static void ConstructPairFrom(PairAllocator2* _Alval, PairElement* _Pdest, PairElement* _Src)
    {
        PairElement* ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                *(ushort*)_Pdest = *(ushort*)_Src;
                *(int*)((IntPtr)_Pdest + 4) = *(int*)((IntPtr)_Src + 4);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Move-assigns forward, one 28-byte string at a time, and returns one past the last
    /// destination written. Because the order is forward, _Dest must not start inside (_First,
    /// _Last), or sources would be overwritten before they are read.
    /// </summary>
    internal unsafe static BasicString* CopyStrings(BasicString* _First, BasicString* _Last, BasicString* _Dest)
    {
        BasicString* ptr2;
        BasicString* ptr = _Dest;
        ptr2 = _First;
        if (_First != _Last)
        {
            do
            {
                MoveStringAssign(ptr, ptr2);
                ptr = (BasicString*)((IntPtr)ptr + 28);
                ptr2 = (BasicString*)((IntPtr)ptr2 + 28);
            }
            while (ptr2 != _Last);
        }
        return ptr;
    }

    internal unsafe static PairElement* CopyPairs(PairElement* _First, PairElement* _Last, PairElement* _Dest)
    {
        PairElement* ptr = _Dest;
        PairElement* ptr2 = _First;
        if (_First != _Last)
        {
            // Stores the byte offset from destination to source, so ptr + num addresses the same
            // slot in the source. With _First at 0x1000 and _Dest at 0x2000, num is -0x1000.
            int num = (int)((nint)_First - (nint)_Dest);
            do
            {
                *(ushort*)ptr = *(ushort*)ptr2;
                *(int*)((IntPtr)ptr + 4) = *(int*)((IntPtr)ptr + num + 4);
                ptr = (PairElement*)((IntPtr)ptr + 8);
                ptr2 = (PairElement*)((IntPtr)ptr2 + 8);
            }
            while (ptr2 != _Last);
        }
        return ptr;
    }

    /// <summary>
    /// Copies into uninitialized memory using the allocator at header offset 12, passing 0 as the
    /// extra argument to CopyStringPointerRange.
    /// </summary>
    internal unsafe static BasicString* UninitCopyStringRange(ElementVector* c, BasicString* _First, BasicString* _Last, BasicString* _Ptr)
    {
        _Nonscalar_ptr_iterator_tag _Tag = default(_Nonscalar_ptr_iterator_tag);
        _Nonscalar_ptr_iterator_tag _Tag2 = default(_Nonscalar_ptr_iterator_tag);
        _Tag = _Tag2;
        return CopyStringPointerRange(_First, _Last, _Ptr, (ComparisonPredicate*)((IntPtr)(void*)c + 12), 0, _Tag);
    }

    /// <summary>
    /// Empties every string in [_First, _Last) in place, the same way ClearStringRange does. The
    /// allocator is not used.
    /// </summary>
    internal unsafe static void DestroyStrings(BasicString* _First, BasicString* _Last, ComparisonPredicate* _Al)
    {
        BasicString* ptr = _First;
        if (_First != _Last)
        {
            do
            {
                if (16u <= (uint)(*(int*)((IntPtr)ptr + 20)))
                {
                    delete(*(int*)ptr);
                }
                *(int*)((IntPtr)ptr + 20) = 15;
                *(int*)((IntPtr)ptr + 20 - 4) = 0;
                *(sbyte*)ptr = 0;
                ptr = (BasicString*)((IntPtr)ptr + 28);
            }
            while (ptr != _Last);
        }
    }

    /// <summary>
    /// The pair counterpart of UninitCopyStringRange, passing the allocator at header offset 12 and
    /// an extra argument of 0.
    /// </summary>
    internal unsafe static PairElement* UninitCopyPairRange(VectorHeader* c, PairElement* _First, PairElement* _Last, PairElement* _Ptr)
    {
        _Nonscalar_ptr_iterator_tag _Tag = default(_Nonscalar_ptr_iterator_tag);
        _Nonscalar_ptr_iterator_tag _Tag2 = default(_Nonscalar_ptr_iterator_tag);
        _Tag = _Tag2;
        return CopyPairPointerRange(_First, _Last, _Ptr, (PairAllocator2*)((IntPtr)(void*)c + 12), 0, _Tag);
    }

    internal unsafe static void DestroyPairs(PairElement* _First, PairElement* _Last, PairAllocator2* _Al)
    {
    }

    /// <summary>
    /// Builds a copy of *_Val in raw memory at _Ptr: first the empty inline state, then a full
    /// AssignSubstring. A null _Ptr is skipped.
    /// </summary>
    internal unsafe static void ConstructStringAt(ComparisonPredicate* c, BasicString* _Ptr, BasicString* _Val)
    {
        void* ptr2 = _Ptr;
        BasicString* ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)((IntPtr)_Ptr + 20) = 15;
                *(int*)((IntPtr)_Ptr + 16) = 0;
                *(sbyte*)_Ptr = 0;
                AssignSubstring(_Ptr, _Val, 0u, uint.MaxValue);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr, ptr2);
            }
        }
    }

    /// <summary>
    /// Placement copy of one pair, equal in effect to ConstructPairFrom.
    /// </summary>
    internal unsafe static void ConstructPairAt(PairAllocator2* c, PairElement* _Ptr, PairElement* _Val)
    {
        PairElement* ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                *(ushort*)_Ptr = *(ushort*)_Val;
                *(int*)((IntPtr)_Ptr + 4) = *(int*)((IntPtr)_Val + 4);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    internal unsafe static PairElement* InitPairFromValues(PairElement* c, ushort* _Val1, uint* _Val2)
    {
        *(ushort*)c = *_Val1;
        *(int*)((IntPtr)c + 4) = *(int*)_Val2;
        return c;
    }

    internal unsafe static PairElement* CopyPairInto(PairElement* c, PairElement* _Right)
    {
        *(ushort*)c = *(ushort*)_Right;
        *(int*)((IntPtr)c + 4) = *(int*)((IntPtr)_Right + 4);
        return c;
    }

    /// <summary>
    /// Forwards an iterator range, a destination and an allocator to CopyStringIteratorRange with a
    /// default tag.
    /// </summary>
    internal unsafe static BasicString* UninitCopyStringIterator(StringIterator _First, StringIterator _Last, BasicString* _Dest, ComparisonPredicate* _Al)
    {
        _Nonscalar_ptr_iterator_tag _Tag = default(_Nonscalar_ptr_iterator_tag);
        _Nonscalar_ptr_iterator_tag _Tag2 = default(_Nonscalar_ptr_iterator_tag);
        _Tag = _Tag2;
        return CopyStringIteratorRange(_First, _Last, _Dest, _Al, _Tag);
    }

    internal unsafe static BasicString* ForwardStringPointer(BasicString* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Despite the name, this constructs rather than assigns. It overwrites _Ptr with the empty
    /// state without freeing a heap buffer, so use it only on raw memory.
    /// </summary>
    internal unsafe static void AssignStringAt(ComparisonPredicate* c, BasicString* _Ptr, BasicString* _Val)
    {
        BasicString* ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)((IntPtr)_Ptr + 20) = 15;
                *(int*)((IntPtr)_Ptr + 16) = 0;
                *(sbyte*)_Ptr = 0;
                AssignSubstring(_Ptr, _Val, 0u, uint.MaxValue);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    internal unsafe static BasicString* ForwardStringPointerAlt(BasicString* _Arg)
    {
        return _Arg;
    }

    internal unsafe static PairElement* UninitCopyPairIterator(PairIterator2 _First, PairIterator2 _Last, PairElement* _Dest, PairAllocator2* _Al)
    {
        _Nonscalar_ptr_iterator_tag _Tag = default(_Nonscalar_ptr_iterator_tag);
        _Nonscalar_ptr_iterator_tag _Tag2 = default(_Nonscalar_ptr_iterator_tag);
        _Tag = _Tag2;
        return CopyPairIteratorRange(_First, _Last, _Dest, _Al, _Tag);
    }

    internal unsafe static _Nonscalar_ptr_iterator_tag MakeStringTag(BasicString* c, BasicString* e)
    {
        _Nonscalar_ptr_iterator_tag result = default(_Nonscalar_ptr_iterator_tag);
        return result;
    }

    /// <summary>
    /// Tagged overload of CopyStrings. It walks the parameters directly and returns the destination
    /// end.
    /// </summary>
    internal unsafe static BasicString* CopyStrings(BasicString* _First, BasicString* _Last, BasicString* _Dest, _Nonscalar_ptr_iterator_tag _param3)
    {
        if (_First != _Last)
        {
            do
            {
                MoveStringAssign(_Dest, _First);
                _Dest = (BasicString*)((IntPtr)_Dest + 28);
                _First = (BasicString*)((IntPtr)_First + 28);
            }
            while (_First != _Last);
        }
        return _Dest;
    }

    internal unsafe static _Nonscalar_ptr_iterator_tag MakePairTag(PairElement* c, PairElement* e)
    {
        _Nonscalar_ptr_iterator_tag result = default(_Nonscalar_ptr_iterator_tag);
        return result;
    }

    /// <summary>
    /// Copies pairs forward field by field and returns one past the last destination slot.
    /// </summary>
    internal unsafe static PairElement* CopyPairs(PairElement* _First, PairElement* _Last, PairElement* _Dest, _Nonscalar_ptr_iterator_tag _param3)
    {
        if (_First != _Last)
        {
            do
            {
                *(ushort*)_Dest = *(ushort*)_First;
                *(int*)((IntPtr)_Dest + 4) = *(int*)((IntPtr)_First + 4);
                _Dest = (PairElement*)((IntPtr)_Dest + 8);
                _First = (PairElement*)((IntPtr)_First + 8);
            }
            while (_First != _Last);
        }
        return _Dest;
    }

    internal unsafe static BasicString* UninitCopyStringsAlloc(BasicString* _First, BasicString* _Last, BasicString* _Dest, ComparisonPredicate* _Al)
    {
        _Nonscalar_ptr_iterator_tag _Tag = default(_Nonscalar_ptr_iterator_tag);
        _Nonscalar_ptr_iterator_tag _Tag2 = default(_Nonscalar_ptr_iterator_tag);
        _Tag = _Tag2;
        return CopyStringPointerRange(_First, _Last, _Dest, _Al, 0, _Tag);
    }

    /// <summary>
    /// Tagged overload with the same in-place emptying as DestroyStrings.
    /// </summary>
    internal unsafe static void DestroyStrings(BasicString* _First, BasicString* _Last, ComparisonPredicate* _Al, _Nonscalar_ptr_iterator_tag _param3)
    {
        if (_First != _Last)
        {
            do
            {
                if (16u <= (uint)(*(int*)((IntPtr)_First + 20)))
                {
                    delete(*(int*)_First);
                }
                *(int*)((IntPtr)_First + 20) = 15;
                *(int*)((IntPtr)_First + 20 - 4) = 0;
                *(sbyte*)_First = 0;
                _First = (BasicString*)((IntPtr)_First + 28);
            }
            while (_First != _Last);
        }
    }

    internal unsafe static PairElement* UninitCopyPairsAlloc(PairElement* _First, PairElement* _Last, PairElement* _Dest, PairAllocator2* _Al)
    {
        _Nonscalar_ptr_iterator_tag _Tag = default(_Nonscalar_ptr_iterator_tag);
        _Nonscalar_ptr_iterator_tag _Tag2 = default(_Nonscalar_ptr_iterator_tag);
        _Tag = _Tag2;
        return CopyPairPointerRange(_First, _Last, _Dest, _Al, 0, _Tag);
    }

    internal unsafe static void DestroyPairs(PairElement* _First, PairElement* _Last, PairAllocator2* _Al, _Nonscalar_ptr_iterator_tag _param3)
    {
    }

    /// <summary>
    /// Same empty-then-copy construction as ConstructStringAt. The existing contents of _Ptr are
    /// not freed first.
    /// </summary>
    internal unsafe static void AssignStringValue(BasicString* _Ptr, BasicString* _Val)
    {
        void* ptr2 = _Ptr;
        BasicString* ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)((IntPtr)_Ptr + 20) = 15;
                *(int*)((IntPtr)_Ptr + 16) = 0;
                *(sbyte*)_Ptr = 0;
                AssignSubstring(_Ptr, _Val, 0u, uint.MaxValue);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr, ptr2);
            }
        }
    }

    internal unsafe static PairElement* AssignPairValue(PairElement* c, PairElement* _Right)
    {
        *(ushort*)c = *(ushort*)_Right;
        *(int*)((IntPtr)c + 4) = *(int*)((IntPtr)_Right + 4);
        return c;
    }

    /// <summary>
    /// The two NamedPair initializers match: ushort at offset 0, int at offset 4.
    /// </summary>
    internal unsafe static NamedPair* InitNamedPair(NamedPair* c, ushort* _Val1, uint* _Val2)
    {
        *(ushort*)c = *_Val1;
        *(int*)((IntPtr)c + 4) = *(int*)_Val2;
        return c;
    }

    internal unsafe static NamedPair* InitNamedPairCopy(NamedPair* c, ushort* _Val1, uint* _Val2)
    {
        *(ushort*)c = *_Val1;
        *(int*)((IntPtr)c + 4) = *(int*)_Val2;
        return c;
    }

    internal unsafe static ushort* ForwardUshortPointer(ushort* _Arg)
    {
        return _Arg;
    }

    internal unsafe static _Nonscalar_ptr_iterator_tag MakeStringIteratorTag(StringIterator* c, BasicString** e)
    {
        _Nonscalar_ptr_iterator_tag result = default(_Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static _Nonscalar_ptr_iterator_tag MakePairIteratorTag(PairIterator2* c, PairElement** e)
    {
        _Nonscalar_ptr_iterator_tag result = default(_Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static PairElement* ForwardPairPointerAlt(PairElement* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns null whatever c holds.
    /// </summary>
    internal unsafe static BasicString* NullStringPointer(BasicString* c)
    {
        return null;
    }

    internal unsafe static PairElement* NullPairPointer(PairElement* c)
    {
        return null;
    }

    internal unsafe static void DestroyPairAt(PairAllocator2* _Alval, PairElement* _Pdest)
    {
    }

    internal unsafe static ushort* ForwardUshortPointerAlt(ushort* _Arg)
    {
        return _Arg;
    }

    internal unsafe static uint* ForwardUintPointer(uint* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void DestroyPairAlloc(PairAllocator2* c, PairElement* _Ptr)
    {
    }

    /// <summary>
    /// The iterator's single word is the element address.
    /// </summary>
    internal unsafe static BasicString* DerefStringIterator(StringIterator* c)
    {
        return (BasicString*)(*(int*)c);
    }

    /// <summary>
    /// Advances by one 28-byte string. No end check is made.
    /// </summary>
    internal unsafe static StringIterator* IncrementStringIterator(StringIterator* c)
    {
        *(int*)c = *(int*)c + 28;
        return c;
    }

    internal unsafe static PairElement* DerefPairIterator(PairIterator2* c)
    {
        return (PairElement*)(*(int*)c);
    }

    /// <summary>
    /// Advances by one 8-byte pair.
    /// </summary>
    internal unsafe static PairIterator2* IncrementPairIterator(PairIterator2* c)
    {
        *(int*)c = *(int*)c + 8;
        return c;
    }

    internal unsafe static void AssignPairAlloc(PairAllocator2* _Alval, PairElement* _Pdest, PairElement* _Src)
    {
        PairElement* ptr2;
        PairElement* ptr = ptr2 = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                *(ushort*)_Pdest = *(ushort*)_Src;
                *(int*)((IntPtr)_Pdest + 4) = *(int*)((IntPtr)_Src + 4);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr, ptr2);
            }
        }
    }

    /// <summary>
    /// Puts _Pdest in the empty inline state and then move-assigns from _Src. It depends on
    /// MoveStringAssign accepting an empty destination.
    /// </summary>
    internal unsafe static void MoveStringAt(ComparisonPredicate* _Alval, BasicString* _Pdest, BasicString* _Src)
    {
        BasicString* ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)((IntPtr)_Pdest + 20) = 15;
                *(int*)((IntPtr)_Pdest + 16) = 0;
                *(sbyte*)_Pdest = 0;
                MoveStringAssign(_Pdest, _Src);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, (void*)_Pdest);
            }
        }
    }

    internal unsafe static void NoOpPairPointer(PairElement* _Ptr)
    {
    }

    /// <summary>
    /// Same empty-then-move sequence as MoveStringAt.
    /// </summary>
    internal unsafe static void ConstructStringAtAlt(ComparisonPredicate* c, BasicString* _Ptr, BasicString* _Val)
    {
        BasicString* ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)((IntPtr)_Ptr + 20) = 15;
                *(int*)((IntPtr)_Ptr + 16) = 0;
                *(sbyte*)_Ptr = 0;
                MoveStringAssign(_Ptr, _Val);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    internal unsafe static void ConstructPairAtAlt(PairAllocator2* c, PairElement* _Ptr, PairElement* _Val)
    {
        PairElement* ptr2;
        PairElement* ptr = ptr2 = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                *(ushort*)_Ptr = *(ushort*)_Val;
                *(int*)((IntPtr)_Ptr + 4) = *(int*)((IntPtr)_Val + 4);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr, ptr2);
            }
        }
    }

    internal unsafe static PairElement* ForwardPairPointerThird(PairElement* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies both pair fields into _Ptr when it is not null.
    /// </summary>
    internal unsafe static void AssignPairAt(PairElement* _Ptr, PairElement* _Val)
    {
        PairElement* ptr2;
        PairElement* ptr = ptr2 = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                *(ushort*)_Ptr = *(ushort*)_Val;
                *(int*)((IntPtr)_Ptr + 4) = *(int*)((IntPtr)_Val + 4);
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr, ptr2);
            }
        }
    }

    /// <summary>
    /// Operator form of the pair copy, returning the destination so calls can be chained.
    /// </summary>
    [SpecialName]
    internal unsafe static PairElement* AssignPairOperator(PairElement* c, PairElement* e)
    {
        *(ushort*)c = *(ushort*)e;
        *(int*)((IntPtr)c + 4) = *(int*)((IntPtr)e + 4);
        return c;
    }

    [SpecialName]
    internal unsafe static NamedPair* AssignNamedPairOperator(NamedPair* c, NamedPair* _Right)
    {
        *(ushort*)c = *(ushort*)_Right;
        *(int*)((IntPtr)c + 4) = *(int*)((IntPtr)_Right + 4);
        return c;
    }

    /// <summary>
    /// _atexit_m registers OnShutdown so it runs when the module exits. Each call adds one more
    /// registration.
    /// </summary>
    internal unsafe static void RegisterShutdownHook()
    {
        _atexit_m((delegate*<void>)(&OnShutdown));
    }

    /// <summary>
    /// The critical section lives at offset 4 of the collector and the list at offset 72. The list
    /// is flushed only while the lock is held, so other users of the same section cannot change it
    /// mid-flush.
    /// </summary>
    internal unsafe static void ProcessPendingMessages(CQMSL_Async_Message_V2Collector* c)
    {
        CQMSL_Async_Message_V2Collector* ptr = (CQMSL_Async_Message_V2Collector*)((IntPtr)(void*)c + 4);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)ptr);
        FlushMessageList((ListHolder*)((IntPtr)(void*)c + 72));
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)ptr);
    }

    /// <summary>
    /// Reads the int at offset 76 under the same critical section, so the value is not torn by a
    /// writer holding that lock. It can change again right after the lock is released.
    /// </summary>
    internal unsafe static int GetLockedMessageCount(CQMSL_Async_Message_V2Collector* c)
    {
        CQMSL_Async_Message_V2Collector* ptr = (CQMSL_Async_Message_V2Collector*)((IntPtr)(void*)c + 4);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)ptr);
        int num = *(int*)((IntPtr)(void*)c + 76);
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)ptr);
        return num;
    }

    /// <summary>
    /// Calls the ANSI DeleteFileA, which returns nonzero on success and zero on failure.
    /// </summary>
    internal unsafe static int DeleteFile(sbyte* lpFileName)
    {
        return DeleteFileA(lpFileName);
    }

    /// <summary>
    /// Calls the ANSI MessageBoxA; the int returned identifies the button the user chose.
    /// </summary>
    internal unsafe static int MessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
    {
        return MessageBoxA(hWnd, lpText, lpCaption, uType);
    }

    /// <summary>
    /// Treats the target as a TreeContainer and passes it to DestroyTree.
    /// </summary>
    internal unsafe static void ReleaseCollector(ReleaseTarget* c)
    {
        DestroyTree((TreeContainer*)c);
    }

    internal static void SetTransportMode(byte iTransportMode)
    {
        transportMode = iTransportMode;
    }

    internal static void SetLogLevel(uint ilevel)
    {
        logLevel = ilevel;
    }

    /// <summary>
    /// Converts seconds to milliseconds in 32-bit unsigned math. 30 gives 30000, and inputs above
    /// 4294967 wrap around.
    /// </summary>
    internal static void SetInitialConnectionTimeout(uint initialConnectionTimeoutInSec)
    {
        initialConnectionTimeoutMs = initialConnectionTimeoutInSec * 1000;
    }

    internal static void SetComPort(ushort iComPort)
    {
        comPort = iComPort;
    }

    /// <summary>
    /// Puts the string at offset 4 into the empty inline state. The int at offset 0 and the ushort
    /// at offset 32 are not set.
    /// </summary>
    internal unsafe static CQMSL_HandleManager.HANDLE_INFO* InitHandleInfo(CQMSL_HandleManager.HANDLE_INFO* c)
    {
        BasicString* c2 = (BasicString*)((IntPtr)c + 4);
        *(int*)((IntPtr)c2 + 20) = 15;
        *(int*)((IntPtr)c2 + 16) = 0;
        *(sbyte*)c2 = 0;
        return (CQMSL_HandleManager.HANDLE_INFO*)c;
    }

    /// <summary>
    /// Frees the heap buffer of the embedded string if its capacity is 16 or more, then resets it
    /// to empty. The other fields are left as they are.
    /// </summary>
    internal unsafe static void ClearHandleInfo(CQMSL_HandleManager.HANDLE_INFO* c)
    {
        BasicString* ptr = (BasicString*)((IntPtr)c + 4);
        if (16u <= (uint)(*(int*)((IntPtr)ptr + 20)))
        {
            delete(*(int*)ptr);
        }
        *(int*)((IntPtr)ptr + 20) = 15;
        *(int*)((IntPtr)ptr + 16) = 0;
        *(sbyte*)ptr = 0;
    }

    /// <summary>
    /// Copies the int at offset 0, then deep-copies the 28-byte string at offset 4 through
    /// AssignSubstring, then copies the ushort at offset 32, which directly follows the string (4 +
    /// 28).
    /// </summary>
    internal unsafe static CQMSL_HandleManager.HANDLE_INFO* CopyHandleInfo(CQMSL_HandleManager.HANDLE_INFO* c, CQMSL_HandleManager.HANDLE_INFO* e)
    {
        *(int*)c = *(int*)e;
        AssignSubstring((BasicString*)((IntPtr)c + 4), (BasicString*)((IntPtr)e + 4), 0u, uint.MaxValue);
        *(ushort*)((IntPtr)c + 32) = *(ushort*)((IntPtr)e + 32);
        return c;
    }

    /// <summary>
    /// Stores the word at offset 4 of the tree container into the result object.
    /// </summary>
    internal unsafe static TreeFindResult* GetBufferPointer(TreeContainer* c, TreeFindResult* e)
    {
        *(int*)e = *(int*)((IntPtr)c + 4);
        return e;
    }

    /// <summary>
    /// Returns the address 12 bytes past the node pointer held in the result object.
    /// </summary>
    internal unsafe static StringValue* GetBufferPointerFromBuffer(TreeFindResult* c)
    {
        return (StringValue*)(*(int*)c + 12);
    }

    /// <summary>
    /// Moves the held node pointer with AdvanceNode in place and returns the same result object.
    /// </summary>
    internal unsafe static TreeFindResult* ResetBufferState(TreeFindResult* c)
    {
        AdvanceNode((NodePointer*)c);
        return c;
    }
}
