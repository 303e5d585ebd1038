internal partial class Module1 {
    /// <summary>
    /// Releases a native allocation through a cdecl import. The reset helpers in this class pass it
    /// the address held in a container's first word, and only when that word is nonzero.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void delete(void* p0);
    /// <summary>
    /// Native cdecl copy of p2 bytes from p1 to p0. It returns the destination pointer, which the
    /// MoveIntBlock and MoveShortBlock helpers add the byte count to.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);
    /// <summary>
    /// Thiscall import that receives the container as its this pointer. The reset helpers call it
    /// before they release the container's buffer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void DestroyContainerBase(NativeStd._Container_base0* p0);

    /// <summary>
    /// Copies two consecutive 32-bit ints from _Right into self, at offsets 0 and 4, and returns
    /// self so calls can be chained. Any other bytes of either struct are left alone.
    /// </summary>
    internal static unsafe NativeStd.ElementPointer* AssignPair(NativeStd.ElementPointer* self, NativeStd.IntPairView* _Right) {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        return self;
    }

    /// <summary>
    /// Builds a node from _Val with BuyHandleNode, treating self as the tree value, then links it
    /// with InsertHandleNode, passing false as the final argument. InsertHandleNode fills the
    /// caller-supplied result, and the same pointer is returned.
    /// </summary>
    internal static unsafe NativeStd.TreeNodeRef* InsertValueAt(NativeStd.HandleRange* self, NativeStd.TreeNodeRef* result, NativeStd.IntVecValue* _Val) {
        // The node must be bought before the insert call, because the insert takes the new node as
        // an argument.
        InsertHandleNode(self, result, BuyHandleNode((NativeStd.HandleTreeValue*)self, _Val), false);
        return result;
    }

    /// <summary>
    /// Stores *_Val1 at offset 0 and *_Val2 at offset 4 of self. Both sources are read at the time
    /// of the call, so later changes to them do not reach self.
    /// </summary>
    internal static unsafe NativeStd.IntPairRef2* MakeIntPair(NativeStd.IntPairRef2* self, int* _Val1, int* _Val2) {
        *(int*)self = *_Val1;
        *(int*)((nint)self + 4) = *_Val2;
        return self;
    }

    /// <summary>
    /// Same two-word copy as AssignPair, but the source is typed as IntPairRef2. Both types share
    /// the layout of an int at offset 0 and an int at offset 4.
    /// </summary>
    internal static unsafe NativeStd.ElementPointer* AssignPairFromRef(NativeStd.ElementPointer* self, NativeStd.IntPairRef2* _Right) {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        return self;
    }

    /// <summary>
    /// Buy-then-link insert for the slice tree. BuySliceNode creates the node from _Val,
    /// InsertSliceNode places it with false as the final argument, and result is filled by the
    /// callee.
    /// </summary>
    internal static unsafe NativeStd.TreeIteratorRef* InsertKeyValueAt(NativeStd.SliceRange* self, NativeStd.TreeIteratorRef* result, NativeStd.NodeRawValue* _Val) {
        InsertSliceNode(self, result, BuySliceNode((NativeStd.SliceTreeValue*)self, _Val), false);
        return result;
    }

    /// <summary>
    /// Buy-then-link insert for the ref tree. The node from BuyRefNode goes to InsertRefNode, and
    /// result, written by that call, is returned unchanged.
    /// </summary>
    internal static unsafe NativeStd.ListIterator2* InsertSetKeyAt(NativeStd.RefRange* self, NativeStd.ListIterator2* result, NativeStd.FloatBlockValue* _Val) {
        InsertRefNode(self, result, BuyRefNode((NativeStd.RefTreeValue*)self, _Val), false);
        return result;
    }

    /// <summary>
    /// Buy-then-link insert for the pair tree. It follows the same order as InsertValueAt: create
    /// the node from _Val, insert it with false, return result.
    /// </summary>
    internal static unsafe NativeStd.SetIterator* InsertMultiKeyAt(NativeStd.PairRange* self, NativeStd.SetIterator* result, NativeStd.ShortValue* _Val) {
        InsertPairNode(self, result, BuyPairNode((NativeStd.PairTreeValue*)self, _Val), false);
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringEquals(NativeStd.BasicString* _Left, NativeStd.BasicString* _Right) {
        sbyte* text;
        // The right-hand length is read before the storage check because it sits at offset 16
        // whichever storage mode is in use.
        uint length = (uint)(*(int*)((nint)_Right + 16));
        // When the word at offset 20 is at least 16, the first word holds a pointer to the
        // characters. Below 16, the characters sit inline from offset 0. For example, 15 selects
        // the inline bytes and 31 selects the pointer.
        if (16u <= (uint)(*(int*)((nint)_Right + 20))) {
            text = (sbyte*)(*(int*)_Right);
        } else {
            text = (sbyte*)_Right;
        }
        // The left string is passed whole, so CompareString reads its length itself. Only the
        // right side needs its text pointer resolved here.
        return CompareString(_Left, 0u, (uint)(*(int*)((nint)_Left + 16)), text, length) == 0;
    }

    /// <summary>
    /// Returns its argument unchanged. No memory is read, so null passes through as null.
    /// </summary>
    internal static unsafe NativeStd.ElementPointer* IdentityPair(NativeStd.ElementPointer* _Val) {
        return _Val;
    }

    /// <summary>
    /// Pass-through like IdentityPair. It exists under a second name, and callers can use either
    /// one.
    /// </summary>
    internal static unsafe NativeStd.ElementPointer* IdentityPairArg(NativeStd.ElementPointer* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copies an 8-byte pair from _Src into _Pdest. The constructed flag turns true only after the
    /// copy finishes, so the finally block calls delete only if the copy is interrupted by an
    /// exception. A null _Pdest skips the copy but still sets the flag, so nothing is released.
    /// _Alval is never read.
    /// </summary>
    internal static unsafe void AssignPairChecked(NativeStd.ElementRef* _Alval, NativeStd.ElementPointer* _Pdest, NativeStd.ElementPointer* _Src) {
        NativeStd.ElementPointer* target = _Pdest;
        // The flag pattern keeps the cleanup in finally without catching the exception. Any
        // exception still propagates after delete runs.
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *(int*)_Pdest = *(int*)_Src;
                *(int*)((nint)_Pdest + 4) = *(int*)((nint)_Src + 4);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Returns the int pointer unchanged and never dereferences it.
    /// </summary>
    internal static unsafe int* IdentityInt(int* _Val) {
        return _Val;
    }

    /// <summary>
    /// Same guarded copy as AssignPairChecked, for a single 32-bit int. On a null destination
    /// nothing is written and nothing is released.
    /// </summary>
    internal static unsafe void AssignIntChecked(NativeStd.IntAllocator* _Alval, int* _Pdest, int* _Src) {
        int* target = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *_Pdest = *_Src;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Inserts at the position _Where. BuySliceNodeFrom creates the node from _Val, then
    /// InsertSliceNodeAt links it near _Where and writes result. Unlike InsertKeyValueAt, there is
    /// no trailing bool argument.
    /// </summary>
    internal static unsafe NativeStd.SliceIterator* InsertRangeAt(NativeStd.SliceRange* self, NativeStd.SliceIterator* result, NativeStd.CursorRef _Where, NativeStd.ChannelDefinitionRef* _Val) {
        InsertSliceNodeAt(self, result, _Where, BuySliceNodeFrom((NativeStd.SliceTreeValue*)self, _Val));
        return result;
    }

    /// <summary>
    /// Identity helper for int pointers, with no side effects.
    /// </summary>
    internal static unsafe int* IdentityIntArg(int* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Positioned insert into the int set. The node from BuyIntSetNode is built from a GroupSection
    /// value, then placed at _Where by InsertIntSetNodeAt, which writes result.
    /// </summary>
    internal static unsafe NativeStd.IntSetIterator* InsertIntRefAt(NativeStd.IntSetRange* self, NativeStd.IntSetIterator* result, NativeStd.IntRef _Where, NativeStd.GroupSection* _Val) {
        InsertIntSetNodeAt(self, result, _Where, BuyIntSetNode((NativeStd.IntSetTreeValue*)self, _Val));
        return result;
    }

    /// <summary>
    /// Same positioned insert as InsertIntRefAt, but the node is built by BuyIntSetNodeFrom from a
    /// SetSection value.
    /// </summary>
    internal static unsafe NativeStd.IntSetIterator* InsertIntRefAlt(NativeStd.IntSetRange* self, NativeStd.IntSetIterator* result, NativeStd.IntRef _Where, NativeStd.SetSection* _Val) {
        InsertIntSetNodeAt(self, result, _Where, BuyIntSetNodeFrom((NativeStd.IntSetTreeValue*)self, _Val));
        return result;
    }

    /// <summary>
    /// Passes the range and destination to UninitializedCopyTokens. The allocator is the object 12
    /// bytes into self, and the tag is a default-constructed value that only selects the overload.
    /// Whatever that call returns is passed back.
    /// </summary>
    internal static unsafe int* CopyIntRange(NativeStd.FloatBuffer* self, NativeStd.TokenRef _First, NativeStd.TokenRef _Last, int* _Ptr) {
        NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return UninitializedCopyTokens(_First, _Last, _Ptr, (NativeStd.IntAllocatorBase2*)((nint)self + 12), tag);
    }

    /// <summary>
    /// Returns the buffer pointer unchanged.
    /// </summary>
    internal static unsafe NativeStd.FloatBuffer* IdentityIntRange(NativeStd.FloatBuffer* _Arg) {
        return _Arg;
    }

    internal static unsafe int* IdentityIntPtr(int* _Val) {
        return _Val;
    }

    internal static unsafe int* IdentityIntArgAlt(int* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Guarded single-int copy. The flag is set after the write, so delete runs only when the write
    /// throws. A null _Pdest is skipped without error.
    /// </summary>
    internal static unsafe void AssignIntNode(NativeStd.IntAllocatorBase2* _Alval, int* _Pdest, int* _Src) {
        int* target = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *_Pdest = *_Src;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Pdest);
            }
        }
    }

    internal static unsafe int* IdentityIntVal(int* _Val) {
        return _Val;
    }

    /// <summary>
    /// Identical in behaviour to AssignIntNode. Only the name differs.
    /// </summary>
    internal static unsafe void AssignIntNodeAlt(NativeStd.IntAllocatorBase2* _Alval, int* _Pdest, int* _Src) {
        int* target = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *_Pdest = *_Src;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Guarded single-int copy like AssignIntNode. It captures the untyped destination address
    /// before the try, and on failure that address is what delete receives as its second argument.
    /// </summary>
    internal static unsafe void AssignIntNodeVoid(NativeStd.IntAllocatorBase2* _Alval, int* _Pdest, int* _Src) {
        void* place = (void*)_Pdest;
        int* target = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *_Pdest = *_Src;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, place);
            }
        }
    }

    /// <summary>
    /// Forwards to UninitializedCopyInts, using the allocator 12 bytes into self and a default tag
    /// value. The return value comes straight from that call.
    /// </summary>
    internal static unsafe int* CopyIntRangeFrom(NativeStd.IntListStorage* self, NativeStd.IntIteratorLast _First, NativeStd.IntIteratorLast _Last, int* _Ptr) {
        NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return UninitializedCopyInts(_First, _Last, _Ptr, (NativeStd.IntAllocator2*)((nint)self + 12), tag);
    }

    internal static unsafe int* IdentityIntAlt(int* _Val) {
        return _Val;
    }

    internal static unsafe int* IdentityIntArgBis(int* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Guarded int copy for the IntAllocator2 family. The flag and null rules are the same as in
    /// AssignIntNode.
    /// </summary>
    internal static unsafe void AssignIntNodeBis(NativeStd.IntAllocator2* _Alval, int* _Pdest, int* _Src) {
        int* target = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *_Pdest = *_Src;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Copies the ints in [_First, _Last) with memmove and returns the address just past the last
    /// int written. The byte count is the pointer difference rounded down to a whole number of
    /// 4-byte ints. For example, a 12-byte gap gives 3 ints and 12 bytes, and a 14-byte gap also
    /// gives 12. An empty range copies nothing and returns _Dest.
    /// </summary>
    internal static unsafe int* CopyIntBlock(int* _First, int* _Last, int* _Dest) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        // memmove is used, so the source and destination ranges may overlap.
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (int*)((int)byteCount + (nint)_Dest);
    }

    /// <summary>
    /// Same rounded byte count and memmove as CopyIntBlock, but the end pointer is built from
    /// memmove's return value instead of _Ptr. self is not used.
    /// </summary>
    internal static unsafe int* MoveIntBlockTo(NativeStd.IntListStorage* self, int* _First, int* _Last, int* _Ptr) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (int*)((nint)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
    }

    internal static unsafe int* IdentityIntArgTri(int* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Positioned insert into the section tree. BuySectionNode creates the node from a BlockIntList
    /// value, and InsertSectionNodeAt places it at _Where and fills result.
    /// </summary>
    internal static unsafe NativeStd.SectionIterator* InsertIntKeyAt(NativeStd.SectionBase* self, NativeStd.SectionIterator* result, NativeStd.KeyRef _Where, NativeStd.BlockIntList* _Val) {
        InsertSectionNodeAt(self, result, _Where, BuySectionNode((NativeStd.SectionTreeValue*)self, _Val));
        return result;
    }

    /// <summary>
    /// Variant of InsertIntKeyAt that builds the node with BuySectionNodeFrom from a PairHandle
    /// value. The insert path and the result handling are the same.
    /// </summary>
    internal static unsafe NativeStd.SectionIterator* InsertIntKeyAlt(NativeStd.SectionBase* self, NativeStd.SectionIterator* result, NativeStd.KeyRef _Where, NativeStd.PairHandle* _Val) {
        InsertSectionNodeAt(self, result, _Where, BuySectionNodeFrom((NativeStd.SectionTreeValue*)self, _Val));
        return result;
    }

    /// <summary>
    /// Guarded copy of one 16-bit value. The flag is set after the write, so delete runs only on an
    /// exception, and a null _Pdest writes nothing.
    /// </summary>
    internal static unsafe void AssignShortNode(NativeStd.ByteAllocator3* _Alval, ushort* _Pdest, ushort* _Src) {
        ushort* target = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *_Pdest = *_Src;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Positioned insert into the cursor list. BuyCursorNode creates the node from the short string
    /// _Val, and InsertCursorNodeAt links it at _Where and writes result.
    /// </summary>
    internal static unsafe NativeStd.CursorIterator* InsertStringAt(NativeStd.CursorRange* self, NativeStd.CursorIterator* result, NativeStd.TagRef _Where, NativeStd.ShortString* _Val) {
        InsertCursorNodeAt(self, result, _Where, BuyCursorNode((NativeStd.CursorListValue*)self, _Val));
        return result;
    }

    /// <summary>
    /// Returns the storage pointer as given.
    /// </summary>
    internal static unsafe NativeStd.IntVectorStorage* IdentityNodeArg(NativeStd.IntVectorStorage* _Arg) {
        return _Arg;
    }

    internal static unsafe int* IdentityIntValAlt(int* _Val) {
        return _Val;
    }

    internal static unsafe int* IdentityIntArgQuad(int* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Guarded int copy for the IntAllocator3 family. It follows the same null and exception rules
    /// as the other Assign helpers.
    /// </summary>
    internal static unsafe void AssignIntNodeQuad(NativeStd.IntAllocator3* _Alval, int* _Pdest, int* _Src) {
        int* target = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *_Pdest = *_Src;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Copies 8-byte pairs one at a time from [_First, _Last) to _Dest and returns the slot just
    /// past the last one written. The do-while runs only after the equality check, so an empty
    /// range returns _Dest. The loop ends only when source lands exactly on _Last, so the distance
    /// must be a multiple of 8. For example, 24 bytes copies 3 pairs and returns _Dest + 24.
    /// </summary>
    internal static unsafe NativeStd.ElementPointer* CopyPairRange(NativeStd.ElementPointer* _First, NativeStd.ElementPointer* _Last, NativeStd.ElementPointer* _Dest) {
        NativeStd.ElementPointer* dest = _Dest;
        NativeStd.ElementPointer* source = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                *(int*)dest = *(int*)source;
                *(int*)((nint)dest + 4) = *(int*)((nint)source + 4);
                // Both cursors advance by the 8-byte pair size after each copy so that they stay
                // aligned with each other.
                dest = (NativeStd.ElementPointer*)((nint)dest + 8);
                source = (NativeStd.ElementPointer*)((nint)source + 8);
            } while ((nint)source != (nint)_Last);
        }
        return dest;
    }

    /// <summary>
    /// Same memmove block copy as CopyIntBlock: the whole-int byte count, overlap-tolerant,
    /// returning _Dest plus the bytes copied.
    /// </summary>
    internal static unsafe int* CopyIntBlockAlt(int* _First, int* _Last, int* _Dest) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (int*)((int)byteCount + (nint)_Dest);
    }

    /// <summary>
    /// Reinterprets the pair pointer as an int pointer to its first word, without reading it. The
    /// helpers NodeToInt through RefToInt and RefToIntPtr do the same for other node types.
    /// </summary>
    internal static unsafe int* PairToInt(NativeStd.HeaderPointer* _Val) {
        return (int*)_Val;
    }

    internal static unsafe int* NodeToInt(NativeStd.ChannelDefinitionRef* _Val) {
        return (int*)_Val;
    }

    internal static unsafe int* ListToInt(NativeStd.FloatBlockHandle* _Val) {
        return (int*)_Val;
    }

    internal static unsafe int* StringToInt(NativeStd.GroupPointer* _Val) {
        return (int*)_Val;
    }

    internal static unsafe int* RefToInt(NativeStd.SetSection* _Val) {
        return (int*)_Val;
    }

    /// <summary>
    /// Returns the channel definition pointer unchanged.
    /// </summary>
    internal static unsafe CChannelDefinition* IdentityChannel(CChannelDefinition* _Arg) {
        return _Arg;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NeverEqualIntNode(NativeStd.IntAllocatorBase2* _Left, NativeStd.IntAllocatorBase2* _Right) {
        return false;
    }

    /// <summary>
    /// Another memmove int-block copy with the same rounding and return rule as CopyIntBlock.
    /// </summary>
    internal static unsafe int* CopyIntBlockBis(int* _First, int* _Last, int* _Dest) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (int*)((int)byteCount + (nint)_Dest);
    }

    /// <summary>
    /// Empty body: destroying a range of plain ints does nothing, for any bounds.
    /// </summary>
    internal static unsafe void DestroyIntRange(int* _First, int* _Last, NativeStd.IntAllocator2* _Al) {
    }

    internal static unsafe int* RefToIntPtr(NativeStd.PairHandle* _Val) {
        return (int*)_Val;
    }

    /// <summary>
    /// 16-bit version of the block copy. The byte count is the gap rounded down to whole 2-byte
    /// values, so a 7-byte gap copies 6 bytes. The function returns _Dest plus that count.
    /// </summary>
    internal static unsafe ushort* CopyShortBlock(ushort* _First, ushort* _Last, ushort* _Dest) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 1) * 2);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (ushort*)((int)byteCount + (nint)_Dest);
    }

    /// <summary>
    /// Reinterprets a ShortString pointer as a BasicString pointer. The two are treated as having
    /// the same layout, which StringEquals relies on.
    /// </summary>
    internal static unsafe NativeStd.BasicString* StringRefCast(NativeStd.ShortString* _Val) {
        return (NativeStd.BasicString*)_Val;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NeverEqualQuad(NativeStd.IntAllocator3* _Left, NativeStd.IntAllocator3* _Right) {
        return false;
    }

    internal static unsafe NativeStd.HandleRef2* IdentityHeadArg(NativeStd.HandleRef2* _Arg) {
        return _Arg;
    }

    internal static unsafe NativeStd.IntListStorage* IdentityListArg(NativeStd.IntListStorage* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Forwards the pair range to UninitializedCopyPairs. It passes the allocator 12 bytes into
    /// self, an extra 0 argument and a default tag, and returns that call's result.
    /// </summary>
    internal static unsafe NativeStd.ElementPointer* CopyPairsTo(NativeStd.IntVector* self, NativeStd.ElementPointer* _First, NativeStd.ElementPointer* _Last, NativeStd.ElementPointer* _Ptr) {
        NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return UninitializedCopyPairs(_First, _Last, _Ptr, (NativeStd.ElementRef*)((nint)self + 12), 0, tag);
    }

    /// <summary>
    /// No-op, because pairs of ints need no destruction.
    /// </summary>
    internal static unsafe void DestroyPairRange(NativeStd.ElementPointer* _First, NativeStd.ElementPointer* _Last, NativeStd.ElementRef* _Al) {
    }

    /// <summary>
    /// memmove-based int move. It returns memmove's result advanced by the rounded byte count, and
    /// self is unused.
    /// </summary>
    internal static unsafe int* MoveIntBlockAlt(NativeStd.IntBuffer* self, int* _First, int* _Last, int* _Ptr) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (int*)((nint)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
    }

    /// <summary>
    /// Same as MoveIntBlockAlt, for a FloatBuffer receiver that is never read.
    /// </summary>
    internal static unsafe int* MoveIntBlockBis(NativeStd.FloatBuffer* self, int* _First, int* _Last, int* _Ptr) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (int*)((nint)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
    }

    /// <summary>
    /// No-op destroy for an int range.
    /// </summary>
    internal static unsafe void DestroyIntNodeRange(int* _First, int* _Last, NativeStd.IntAllocatorBase2* _Al) {
    }

    internal static unsafe int* MoveIntBlockTri(NativeStd.IntListStorage* self, int* _First, int* _Last, int* _Ptr) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (int*)((nint)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
    }

    internal static unsafe int* CopyIntBlockTri(int* _First, int* _Last, int* _Dest) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (int*)((int)byteCount + (nint)_Dest);
    }

    /// <summary>
    /// 16-bit move. The byte count is rounded down to an even number, and the return value is
    /// memmove's result plus that count.
    /// </summary>
    internal static unsafe ushort* MoveShortBlockTo(NativeStd.ShortBuffer* self, ushort* _First, ushort* _Last, ushort* _Ptr) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 1) * 2);
        return (ushort*)((nint)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
    }

    internal static unsafe int* MoveIntBlockQuad(NativeStd.IntVectorStorage* self, int* _First, int* _Last, int* _Ptr) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (int*)((nint)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
    }

    internal static unsafe void DestroyIntQuadRange(int* _First, int* _Last, NativeStd.IntAllocator3* _Al) {
    }

    /// <summary>
    /// Forwards to UninitializedCopyValues with the allocator 12 bytes into self and a default tag.
    /// The copied end comes back from that call.
    /// </summary>
    internal static unsafe NativeStd.ElementPointer* CopyPairsFrom(NativeStd.IntVector* self, NativeStd.ValueRef _First, NativeStd.ValueRef _Last, NativeStd.ElementPointer* _Ptr) {
        NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return UninitializedCopyValues(_First, _Last, _Ptr, (NativeStd.ElementRef*)((nint)self + 12), tag);
    }

    internal static unsafe NativeStd.HeaderPointer* IdentityPairNode(NativeStd.HeaderPointer* _Val) {
        return _Val;
    }

    /// <summary>
    /// Resets the three-word container that starts 4 bytes into the node. If its first word is
    /// nonzero, the container base is destroyed and that buffer is deleted. All three words are
    /// then zeroed, so a second call finds 0 and releases nothing.
    /// </summary>
    internal static unsafe void ResetPairNode(NativeStd.IntVecAllocator* _Alval, NativeStd.HeaderPointer* _Pdest) {
        NativeStd.IntVector* vector = (NativeStd.IntVector*)((nint)_Pdest + 4);
        // The base is destroyed before delete because DestroyContainerBase still reads the
        // container while the buffer is live.
        if (*(int*)vector != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)vector);
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Returns self and ignores source. These allocators carry no state to copy.
    /// </summary>
    internal static unsafe NativeStd.IntVecNodeAllocator* ConstructNodeFrom(NativeStd.IntVecNodeAllocator* self, NativeStd.IntVecAllocator* source) {
        return self;
    }

    internal static unsafe NativeStd.ChannelDefinitionRef* IdentityNodeRef(NativeStd.ChannelDefinitionRef* _Val) {
        return _Val;
    }

    /// <summary>
    /// Runs DestroyChannelDefinition on the value stored 4 bytes into the node. The node memory
    /// itself is not released here.
    /// </summary>
    internal static unsafe void DestroyChannelNode(NativeStd.NodeAllocator2* _Alval, NativeStd.ChannelDefinitionRef* _Pdest) {
        DestroyChannelDefinition((CChannelDefinition*)((nint)_Pdest + 4));
    }

    internal static unsafe NativeStd.ChannelNodeAllocator* ConstructChannelFrom(NativeStd.ChannelNodeAllocator* self, NativeStd.NodeAllocator2* source) {
        return self;
    }

    internal static unsafe NativeStd.FloatBlockHandle* IdentityListRef(NativeStd.FloatBlockHandle* _Val) {
        return _Val;
    }

    /// <summary>
    /// Same release-then-zero sequence as ResetPairNode, applied to the float buffer at offset 4 of
    /// the list node.
    /// </summary>
    internal static unsafe void ResetListNode(NativeStd.FloatBlockAllocator* _Alval, NativeStd.FloatBlockHandle* _Pdest) {
        NativeStd.FloatBuffer* buffer = (NativeStd.FloatBuffer*)((nint)_Pdest + 4);
        if (*(int*)buffer != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)buffer);
            delete((void*)(*(int*)buffer));
        }
        *(int*)buffer = 0;
        *(int*)((nint)buffer + 4) = 0;
        *(int*)((nint)buffer + 8) = 0;
    }

    internal static unsafe NativeStd.FloatBlockNodeAllocator* ConstructListFrom(NativeStd.FloatBlockNodeAllocator* self, NativeStd.FloatBlockAllocator* source) {
        return self;
    }

    internal static unsafe NativeStd.GroupPointer* IdentityStringRef(NativeStd.GroupPointer* _Val) {
        return _Val;
    }

    /// <summary>
    /// Same release-then-zero sequence for the short buffer 4 bytes into the node. An already-empty
    /// buffer, with a zero first word, is only re-zeroed.
    /// </summary>
    internal static unsafe void ResetStringNode(NativeStd.ShortAllocator* _Alval, NativeStd.GroupPointer* _Pdest) {
        NativeStd.ShortBuffer* buffer = (NativeStd.ShortBuffer*)((nint)_Pdest + 4);
        if (*(int*)buffer != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)buffer);
            delete((void*)(*(int*)buffer));
        }
        *(int*)buffer = 0;
        *(int*)((nint)buffer + 4) = 0;
        *(int*)((nint)buffer + 8) = 0;
    }

    internal static unsafe NativeStd.ShortNodeAllocator* ConstructStringFrom(NativeStd.ShortNodeAllocator* self, NativeStd.ShortAllocator* source) {
        return self;
    }

    internal static unsafe NativeStd.SetSection* IdentityRefNode(NativeStd.SetSection* _Val) {
        return _Val;
    }

    /// <summary>
    /// Hands the section 4 bytes into the node to DestroySection. Unlike the vector resets, it
    /// writes nothing back afterwards.
    /// </summary>
    internal static unsafe void ResetRefNode(NativeStd.VecAllocator* _Alval, NativeStd.SetSection* _Pdest) {
        NativeStd.HandleRef2* section = (NativeStd.HandleRef2*)((nint)_Pdest + 4);
        DestroySection((NativeStd.SectionBase*)section);
    }

    internal static unsafe NativeStd.VecNodeAllocator* ConstructRefFrom(NativeStd.VecNodeAllocator* self, NativeStd.VecAllocator* source) {
        return self;
    }

    internal static unsafe NativeStd.BufferPointer* IdentityEmptyRef(NativeStd.BufferPointer* _Val) {
        return _Val;
    }

    /// <summary>
    /// Nothing to destroy, so the body is empty.
    /// </summary>
    internal static unsafe void DestroyEmptyRef(NativeStd.DoubleAllocator* _Alval, NativeStd.BufferPointer* _Pdest) {
    }

    internal static unsafe NativeStd.DoubleNodeAllocator* ConstructEmptyFrom(NativeStd.DoubleNodeAllocator* self, NativeStd.DoubleAllocator* source) {
        return self;
    }

    internal static unsafe NativeStd.IntListStorage* IdentityListArgAlt(NativeStd.IntListStorage* _Arg) {
        return _Arg;
    }

    internal static unsafe NativeStd.ShortString* IdentityStringNode(NativeStd.ShortString* _Val) {
        return _Val;
    }

    /// <summary>
    /// Returns the string at _Pdest to its empty inline state. If the word at offset 20 is at least
    /// 16, the heap pointer in the first word is deleted first. The word at 20 is then set to 15,
    /// the length at 16 to 0, and the first byte to 0. Afterwards StringEquals-style reads take the
    /// inline path and see length 0.
    /// </summary>
    internal static unsafe void ResetStringBuffer(NativeStd.StringBufferAllocator* _Alval, NativeStd.ShortString* _Pdest) {
        NativeStd.ShortString* capacity = (NativeStd.ShortString*)((nint)_Pdest + 20);
        // This check must run before the word at offset 20 is overwritten. Otherwise the heap
        // pointer would never be released.
        if (16u <= (uint)(*(int*)capacity)) {
            delete((void*)(*(int*)_Pdest));
        }
        *(int*)capacity = 15;
        *(int*)((nint)_Pdest + 16) = 0;
        *(sbyte*)_Pdest = 0;
    }

    internal static unsafe NativeStd.StringBufferNodeAllocator* ConstructStringBufferFrom(NativeStd.StringBufferNodeAllocator* self, NativeStd.StringBufferAllocator* source) {
        return self;
    }

    /// <summary>
    /// memmove int-block copy, identical in rule to CopyIntBlock.
    /// </summary>
    internal static unsafe int* CopyIntBlockQuad(int* _First, int* _Last, int* _Dest) {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (int*)((int)byteCount + (nint)_Dest);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NeverEqualIntList(NativeStd.IntAllocator2* _Left, NativeStd.IntAllocator2* _Right) {
        return false;
    }

    internal static unsafe NativeStd.SectionBase* IdentityMapArg(NativeStd.SectionBase* _Arg) {
        return _Arg;
    }

    internal static unsafe NativeStd.PairHandle* IdentityRefPtr(NativeStd.PairHandle* _Val) {
        return _Val;
    }

    /// <summary>
    /// Same release-then-zero reset for the int storage 4 bytes into a PairHandle node.
    /// </summary>
    internal static unsafe void ResetRefPtrNode(NativeStd.PairAllocator* _Alval, NativeStd.PairHandle* _Pdest) {
        NativeStd.IntListStorage* storage = (NativeStd.IntListStorage*)((nint)_Pdest + 4);
        if (*(int*)storage != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)storage);
            delete((void*)(*(int*)storage));
        }
        *(int*)storage = 0;
        *(int*)((nint)storage + 4) = 0;
        *(int*)((nint)storage + 8) = 0;
    }

    internal static unsafe NativeStd.PairNodeAllocator* ConstructRefPtrFrom(NativeStd.PairNodeAllocator* self, NativeStd.PairAllocator* source) {
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NeverEqualRefPtr(NativeStd.PairAllocator* _Left, NativeStd.PairAllocator* _Right) {
        return false;
    }

    /// <summary>
    /// Empty swap: there is no state to exchange.
    /// </summary>
    internal static unsafe void SwapNothing(NativeStd.EmptyAllocator* _Left, NativeStd.EmptyAllocator* _Right) {
    }

    /// <summary>
    /// Exchanges the 32-bit words that _Left and _Right point to, using a temporary. Swapping a
    /// location with itself leaves it unchanged.
    /// </summary>
    internal static unsafe void SwapNodePointers(NativeStd.NodeListValue._Node** _Left, NativeStd.NodeListValue._Node** _Right) {
        NativeStd.NodeListValue._Node* held = (NativeStd.NodeListValue._Node*)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)held;
    }

    /// <summary>
    /// Swaps two 32-bit unsigned values through a temporary, copying the raw bits as ints.
    /// </summary>
    internal static unsafe void SwapUInts(uint* _Left, uint* _Right) {
        uint held = (uint)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)held;
    }

    /// <summary>
    /// Guarded pair copy, matching AssignPairChecked. A null _Ptr writes nothing, and delete runs
    /// only if the copy throws.
    /// </summary>
    internal static unsafe void AssignPairGuarded(NativeStd.ElementRef* self, NativeStd.ElementPointer* _Ptr, NativeStd.ElementPointer* _Val) {
        NativeStd.ElementPointer* target = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(int*)_Ptr = *(int*)_Val;
                *(int*)((nint)_Ptr + 4) = *(int*)((nint)_Val + 4);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same release-then-zero reset as ResetPairNode, under the allocator-member name.
    /// </summary>
    internal static unsafe void ResetPairSlot(NativeStd.IntVecAllocator* self, NativeStd.HeaderPointer* _Ptr) {
        NativeStd.IntVector* vector = (NativeStd.IntVector*)((nint)_Ptr + 4);
        if (*(int*)vector != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)vector);
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Destroys the channel definition 4 bytes into _Ptr and does not free the slot.
    /// </summary>
    internal static unsafe void DestroyChannelSlot(NativeStd.NodeAllocator2* self, NativeStd.ChannelDefinitionRef* _Ptr) {
        DestroyChannelDefinition((CChannelDefinition*)((nint)_Ptr + 4));
    }

    /// <summary>
    /// Same reset as ResetListNode, for the float buffer at offset 4.
    /// </summary>
    internal static unsafe void ResetListSlot(NativeStd.FloatBlockAllocator* self, NativeStd.FloatBlockHandle* _Ptr) {
        NativeStd.FloatBuffer* buffer = (NativeStd.FloatBuffer*)((nint)_Ptr + 4);
        if (*(int*)buffer != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)buffer);
            delete((void*)(*(int*)buffer));
        }
        *(int*)buffer = 0;
        *(int*)((nint)buffer + 4) = 0;
        *(int*)((nint)buffer + 8) = 0;
    }

    /// <summary>
    /// Same reset as ResetStringNode, for the short buffer at offset 4.
    /// </summary>
    internal static unsafe void ResetStringSlot(NativeStd.ShortAllocator* self, NativeStd.GroupPointer* _Ptr) {
        NativeStd.ShortBuffer* buffer = (NativeStd.ShortBuffer*)((nint)_Ptr + 4);
        if (*(int*)buffer != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)buffer);
            delete((void*)(*(int*)buffer));
        }
        *(int*)buffer = 0;
        *(int*)((nint)buffer + 4) = 0;
        *(int*)((nint)buffer + 8) = 0;
    }

    /// <summary>
    /// Destroys the section at offset 4 through DestroySection, with no zeroing.
    /// </summary>
    internal static unsafe void ResetRefSlot(NativeStd.VecAllocator* self, NativeStd.SetSection* _Ptr) {
        NativeStd.HandleRef2* section = (NativeStd.HandleRef2*)((nint)_Ptr + 4);
        DestroySection((NativeStd.SectionBase*)section);
    }

    /// <summary>
    /// No-op reset, because the slot holds nothing to release.
    /// </summary>
    internal static unsafe void ResetEmptySlot(NativeStd.DoubleAllocator* self, NativeStd.BufferPointer* _Ptr) {
    }

    /// <summary>
    /// Writes two ints into self at offsets 0 and 4 and returns self.
    /// </summary>
    internal static unsafe NativeStd.IntPairView* SetIntPair(NativeStd.IntPairView* self, int* _Val1, int* _Val2) {
        *(int*)self = *_Val1;
        *(int*)((nint)self + 4) = *_Val2;
        return self;
    }

    internal static unsafe NativeStd.IntPairRef2* SetIntPairRef(NativeStd.IntPairRef2* self, int* _Val1, int* _Val2) {
        *(int*)self = *_Val1;
        *(int*)((nint)self + 4) = *_Val2;
        return self;
    }

    /// <summary>
    /// Guarded int copy that captures the untyped address first, like AssignIntNodeVoid.
    /// </summary>
    internal static unsafe void AssignIntSlot(NativeStd.IntAllocatorBase2* self, int* _Ptr, int* _Val) {
        void* place = (void*)_Ptr;
        int* target = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *_Ptr = *_Val;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, place);
            }
        }
    }

    internal static unsafe void AssignIntSlotAlt(NativeStd.IntAllocatorBase2* self, int* _Ptr, int* _Val) {
        int* target = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *_Ptr = *_Val;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded int copy for IntAllocator2. A null slot is skipped.
    /// </summary>
    internal static unsafe void AssignIntListSlot(NativeStd.IntAllocator2* self, int* _Ptr, int* _Val) {
        int* target = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *_Ptr = *_Val;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Release-then-zero reset of the int storage 4 bytes into the PairHandle, as in
    /// ResetRefPtrNode.
    /// </summary>
    internal static unsafe void ResetRefPtrSlot(NativeStd.PairAllocator* self, NativeStd.PairHandle* _Ptr) {
        NativeStd.IntListStorage* storage = (NativeStd.IntListStorage*)((nint)_Ptr + 4);
        if (*(int*)storage != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)storage);
            delete((void*)(*(int*)storage));
        }
        *(int*)storage = 0;
        *(int*)((nint)storage + 4) = 0;
        *(int*)((nint)storage + 8) = 0;
    }

    /// <summary>
    /// Guarded 16-bit copy, matching AssignShortNode.
    /// </summary>
    internal static unsafe void AssignShortSlot(NativeStd.ByteAllocator3* self, ushort* _Ptr, ushort* _Val) {
        ushort* target = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *_Ptr = *_Val;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Empties the string in place: it deletes the heap text when the word at offset 20 is at least
    /// 16, then sets that word to 15, the length to 0 and the first byte to 0.
    /// </summary>
    internal static unsafe void ResetStringBufferSlot(NativeStd.StringBufferAllocator* self, NativeStd.ShortString* _Ptr) {
        NativeStd.ShortString* capacity = (NativeStd.ShortString*)((nint)_Ptr + 20);
        if (16u <= (uint)(*(int*)capacity)) {
            delete((void*)(*(int*)_Ptr));
        }
        *(int*)capacity = 15;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }

    /// <summary>
    /// Guarded int copy for IntAllocator3, with the same null and exception rules.
    /// </summary>
    internal static unsafe void AssignIntQuadSlot(NativeStd.IntAllocator3* self, int* _Ptr, int* _Val) {
        int* target = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *_Ptr = *_Val;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns the 32-bit word at offset 8 of self, read as unsigned. SetSize, MapCount and
    /// StringCount read the same offset on their own types.
    /// </summary>
    internal static unsafe uint MapSize(NativeStd.SliceRange* self) {
        return (uint)(*(int*)((nint)self + 8));
    }

    internal static unsafe uint SetSize(NativeStd.IntSetRange* self) {
        return (uint)(*(int*)((nint)self + 8));
    }

    /// <summary>
    /// Computes the address 16 bytes into the node, where its double is stored. The node is not
    /// dereferenced.
    /// </summary>
    internal static unsafe double* NodeValuePtr(NativeStd.DoubleSetValue._Node* _Pnode) {
        return (double*)((nint)_Pnode + 16);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LessDouble(NativeStd.DoubleLess* self, double* _Left, double* _Right) {
        return *_Left < *_Right;
    }

    /// <summary>
    /// Stores two ints at offsets 0 and 4 and returns self.
    /// </summary>
    internal static unsafe NativeStd.IntRangeValue* MakeIntRange(NativeStd.IntRangeValue* self, int* _Val1, int* _Val2) {
        *(int*)self = *_Val1;
        *(int*)((nint)self + 4) = *_Val2;
        return self;
    }

    /// <summary>
    /// Calls DestroyHandleIterator on self, viewed as its base, and returns the same pointer so the
    /// caller can keep using the storage.
    /// </summary>
    internal static unsafe NativeStd.HandleIterator* ClearTree(NativeStd.HandleIterator* self) {
        DestroyHandleIterator((NativeStd.HandleIteratorBase*)self);
        return self;
    }

    internal static unsafe NativeStd.IntPairValue* MakeIntPairAlt(NativeStd.IntPairValue* self, int* _Val1, int* _Val2) {
        *(int*)self = *_Val1;
        *(int*)((nint)self + 4) = *_Val2;
        return self;
    }

    /// <summary>
    /// Destroys the slice iterator base at self and returns self. ClearIterator below does the same
    /// for a CursorRef.
    /// </summary>
    internal static unsafe NativeStd.SliceIterator* ClearRange(NativeStd.SliceIterator* self) {
        DestroySliceIterator((NativeStd.SliceIteratorBase*)self);
        return self;
    }

    internal static unsafe NativeStd.CursorRef* ClearIterator(NativeStd.CursorRef* self) {
        DestroySliceIterator((NativeStd.SliceIteratorBase*)self);
        return self;
    }

    /// <summary>
    /// Destroys the header iterator base at self and returns self.
    /// </summary>
    internal static unsafe NativeStd.HeaderRef* ClearMultiHead(NativeStd.HeaderRef* self) {
        DestroyHeaderIterator((NativeStd.HeaderIteratorBase*)self);
        return self;
    }

    internal static unsafe uint MapCount(NativeStd.SectionBase* self) {
        return (uint)(*(int*)((nint)self + 8));
    }

    /// <summary>
    /// Destroys the footer iterator base at self and returns self.
    /// </summary>
    internal static unsafe NativeStd.FooterRef* ClearList(NativeStd.FooterRef* self) {
        DestroyFooterIterator((NativeStd.FooterIteratorBase*)self);
        return self;
    }

    internal static unsafe uint StringCount(NativeStd.CursorRange* self) {
        return (uint)(*(int*)((nint)self + 8));
    }

    /// <summary>
    /// Sets the first word to 0 and returns self. ZeroIntRef, ZeroKeyNode, ZeroStringIter,
    /// ZeroIntSetNode and ZeroMapNode do the same on their types.
    /// </summary>
    internal static unsafe NativeStd.TagRef* ZeroStringNode(NativeStd.TagRef* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Destroys the string iterator base at self and returns self.
    /// </summary>
    internal static unsafe NativeStd.TagRef* ClearStringNode(NativeStd.TagRef* self) {
        DestroyStringIterator((NativeStd.StringIteratorBase*)self);
        return self;
    }

    internal static unsafe NativeStd.IntRef* ZeroIntRef(NativeStd.IntRef* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Destroys the int set iterator base at self and returns self.
    /// </summary>
    internal static unsafe NativeStd.IntRef* ClearIntRef(NativeStd.IntRef* self) {
        DestroyIntSetIterator((NativeStd.IntSetIteratorBase*)self);
        return self;
    }

    internal static unsafe NativeStd.KeyRef* ZeroKeyNode(NativeStd.KeyRef* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Destroys the map iterator base at self and returns self.
    /// </summary>
    internal static unsafe NativeStd.KeyRef* ClearKeyNode(NativeStd.KeyRef* self) {
        DestroyMapIterator((NativeStd.MapIteratorBase*)self);
        return self;
    }

    /// <summary>
    /// Returns a fixed count. self is never read, so the result does not depend on the container's
    /// contents. The other MaxSize helpers below behave the same way with their own constants.
    /// </summary>
    internal static unsafe uint TreeMaxSize(NativeStd.HandleRange* self) {
        return 214748364u;
    }

    /// <summary>
    /// Fixed constant, about half the value returned by TreeMaxSize.
    /// </summary>
    internal static unsafe uint MapMaxSize(NativeStd.SliceRange* self) {
        return 107374182u;
    }

    internal static unsafe uint SetMaxSize(NativeStd.RefRange* self) {
        return 214748364u;
    }

    internal static unsafe uint MultiMaxSize(NativeStd.PairRange* self) {
        return 214748364u;
    }

    internal static unsafe uint IntSetMaxSize(NativeStd.IntSetRange* self) {
        return 214748364u;
    }

    /// <summary>
    /// Fixed constant, independent of self.
    /// </summary>
    internal static unsafe uint BitsetMaxSize(NativeStd.RangeView* self) {
        return 268435455u;
    }

    /// <summary>
    /// Same as ClearTree, for a HandleRef receiver.
    /// </summary>
    internal static unsafe NativeStd.HandleRef* ClearTreeAlt(NativeStd.HandleRef* self) {
        DestroyHandleIterator((NativeStd.HandleIteratorBase*)self);
        return self;
    }

    internal static unsafe NativeStd.EntryRef* ClearRangeAlt(NativeStd.EntryRef* self) {
        DestroyHeaderIterator((NativeStd.HeaderIteratorBase*)self);
        return self;
    }

    internal static unsafe uint MapMaxSizeAlt(NativeStd.SectionBase* self) {
        return 214748364u;
    }

    internal static unsafe NativeStd.GroupRef* ClearListAlt(NativeStd.GroupRef* self) {
        DestroyFooterIterator((NativeStd.FooterIteratorBase*)self);
        return self;
    }

    /// <summary>
    /// Fixed constant for the cursor range. self is ignored.
    /// </summary>
    internal static unsafe uint StringMaxSize(NativeStd.CursorRange* self) {
        return 134217727u;
    }

    internal static unsafe NativeStd.CursorIterator* ClearStringAlt(NativeStd.CursorIterator* self) {
        DestroyStringIterator((NativeStd.StringIteratorBase*)self);
        return self;
    }

    internal static unsafe NativeStd.StringIteratorBase* ZeroStringIter(NativeStd.StringIteratorBase* self) {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe NativeStd.IntSetIterator* ClearIntSet(NativeStd.IntSetIterator* self) {
        DestroyIntSetIterator((NativeStd.IntSetIteratorBase*)self);
        return self;
    }

    internal static unsafe NativeStd.IntSetIteratorBase* ZeroIntSetNode(NativeStd.IntSetIteratorBase* self) {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe NativeStd.SectionIterator* ClearMapNode(NativeStd.SectionIterator* self) {
        DestroyMapIterator((NativeStd.MapIteratorBase*)self);
        return self;
    }

    internal static unsafe NativeStd.MapIteratorBase* ZeroMapNode(NativeStd.MapIteratorBase* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Fixed constant for the pair allocator, matching TreeMaxSize.
    /// </summary>
    internal static unsafe uint PairMaxSize(NativeStd.IntVecAllocator* self) {
        return 214748364u;
    }

    /// <summary>
    /// Fixed constant that matches MapMaxSize. The allocator is not read.
    /// </summary>
    internal static unsafe uint ChannelMaxSize(NativeStd.NodeAllocator2* self) {
        return 107374182u;
    }

    internal static unsafe uint ListMaxSize(NativeStd.FloatBlockAllocator* self) {
        return 214748364u;
    }

    internal static unsafe uint StringSetMaxSize(NativeStd.ShortAllocator* self) {
        return 214748364u;
    }

    internal static unsafe uint RefMaxSize(NativeStd.VecAllocator* self) {
        return 214748364u;
    }

    internal static unsafe uint EmptyMaxSize(NativeStd.DoubleAllocator* self) {
        return 268435455u;
    }

    internal static unsafe uint RefPtrMaxSize(NativeStd.PairAllocator* self) {
        return 214748364u;
    }

    /// <summary>
    /// Fixed constant that matches StringMaxSize.
    /// </summary>
    internal static unsafe uint StringBufferMaxSize(NativeStd.StringBufferAllocator* self) {
        return 134217727u;
    }

    internal static unsafe int* IdentityIntSlot(int* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Builds a pair in place at self from two int sources, the int at offset 0 and the int at
    /// offset 4, and returns self.
    /// </summary>
    internal static unsafe NativeStd.ElementPointer* MakePairAt(NativeStd.ElementPointer* self, int* _Val1, int* _Val2) {
        *(int*)self = *_Val1;
        *(int*)((nint)self + 4) = *_Val2;
        return self;
    }

    /// <summary>
    /// Copies both words of _Right into self. If the two pointers are the same, the writes leave
    /// the values unchanged.
    /// </summary>
    internal static unsafe NativeStd.ElementPointer* AssignPairCopy(NativeStd.ElementPointer* self, NativeStd.ElementPointer* _Right) {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        return self;
    }

    internal static unsafe double* IdentityDouble(double* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Writes a double at offset 0 and an int at offset 8, so the int follows the full 8 bytes of
    /// the double.
    /// </summary>
    internal static unsafe NativeStd.DoubleValue* MakeDoubleIntPair(NativeStd.DoubleValue* self, double* _Val1, int* _Val2) {
        *(double*)self = *_Val1;
        *(int*)((nint)self + 8) = *_Val2;
        return self;
    }

    internal static unsafe NativeStd.DoubleValue* IdentityDoublePair(NativeStd.DoubleValue* _Arg) {
        return _Arg;
    }

    internal static unsafe int* IdentityIntSlotAlt(int* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Two-int constructor for IntPairRef, with the same layout as MakeIntPair.
    /// </summary>
    internal static unsafe NativeStd.IntPairRef* MakeIntPairBis(NativeStd.IntPairRef* self, int* _Val1, int* _Val2) {
        *(int*)self = *_Val1;
        *(int*)((nint)self + 4) = *_Val2;
        return self;
    }

    internal static unsafe int* IdentityIntSlotBis(int* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Returns the container pointer as given, without touching it.
    /// </summary>
    internal static unsafe NativeStd.IntVector* IdentityContainer(NativeStd.IntVector* _Arg) {
        return _Arg;
    }
}
