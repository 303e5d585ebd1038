internal partial class Module1
{
    /// <summary>
    /// The body is empty, so the call returns without reading self or _Ptr and changes no state.
    /// </summary>
    internal static unsafe void ApplyJammerStatus(NativeStd.JammerAllocator* self, GNSS_BroadBandJammerInfoStatus* _Ptr)
    {
    }
    internal static unsafe void ApplyMeasurementSummary(NativeStd.SocSummaryAllocator* self, GNSS_SOC_MeasurementSummary* _Ptr)
    {
    }
    /// <summary>
    /// The body is empty, like the other Apply and Process methods here, so it neither reads nor
    /// writes through _Ptr.
    /// </summary>
    internal static unsafe void ProcessBpAgcStatus(CGPS_BP_AGC_RF_StatusInfo* _Ptr)
    {
    }
    internal static unsafe void ProcessGloBpAgcStatus(CGPS_GLO_BP_AGC_RF_StatusInfo* _Ptr)
    {
    }
    internal static unsafe void ProcessMeasurementReport(CGPS_MeasurementReportInfo* _Ptr)
    {
    }
    internal static unsafe void ProcessJammerStatus(GNSS_BroadBandJammerInfoStatus* _Ptr)
    {
    }
    internal static unsafe void ProcessMeasurementSummary(GNSS_SOC_MeasurementSummary* _Ptr)
    {
    }
    /// <summary>
    /// Returns the same pointer without reading through it, so a null argument comes back as null.
    /// </summary>
    internal static unsafe CGPS_BP_AGC_RF_StatusInfo* PassThroughBpAgcStatus(CGPS_BP_AGC_RF_StatusInfo* _Arg)
    {
        return _Arg;
    }
    internal static unsafe CGPS_GLO_BP_AGC_RF_StatusInfo* PassThroughGloBpAgcStatus(CGPS_GLO_BP_AGC_RF_StatusInfo* _Arg)
    {
        return _Arg;
    }
    internal static unsafe CGPS_MeasurementReportInfo* PassThroughMeasurementReport(CGPS_MeasurementReportInfo* _Arg)
    {
        return _Arg;
    }
    internal static unsafe GNSS_BroadBandJammerInfoStatus* PassThroughJammerStatus(GNSS_BroadBandJammerInfoStatus* _Arg)
    {
        return _Arg;
    }
    internal static unsafe GNSS_SOC_MeasurementSummary* PassThroughMeasurementSummary(GNSS_SOC_MeasurementSummary* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Hands back the same pointer unchanged; ForwardHandleSecond below does exactly the same.
    /// </summary>
    internal static unsafe a.AllocatorBase* ForwardHandleFirst(a.AllocatorBase* _Arg)
    {
        return _Arg;
    }
    internal static unsafe a.AllocatorBase* ForwardHandleSecond(a.AllocatorBase* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Hands the address of tym to _atexit_m, so tym runs when the process exits; each call adds
    /// one more registration.
    /// </summary>
    internal static unsafe void RegisterTymExitCallback()
    {
        _atexit_m((delegate*<void>)(&tym));
    }


	/// <summary>
	/// Reads the buffer as an OrderedTree and passes it to tze, so the buffer must have that tree
	/// layout.
	/// </summary>
	internal static unsafe void ClearStringBuffer(NativeStd.StringBuffer4* self)
    {
        tze((NativeStd.OrderedTree*)self);
    }
	/// <summary>
	/// Resets a small-buffer string laid out as a 4-byte data word at offset 0, length at offset 16
	/// and capacity at offset 20.
	/// </summary>
	internal static unsafe void TidyGnssSocString(GnssSocApiFuncPtrStruct* self)
    {
        GnssSocApiFuncPtrStruct* capacity = (GnssSocApiFuncPtrStruct*)((nint)self + 20);
        // A capacity of 16 or more means the first word holds a heap pointer, which is freed; for
        // example capacity 31 frees it, while capacity 15 means the text sits inline and nothing
        // is freed.
        if (16U <= (uint)(*(int*)capacity))
            delete(*(int*)self);
        *(int*)capacity = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }
    /// <summary>
    /// Copies the 32-bit head node address from offset 4 of the tree into result; GetRootLinkRef,
    /// GetHeadLinkRef and GetHeadNodeLinkRef read the same word.
    /// </summary>
    internal static unsafe NativeStd.TreeIterator6* ReadTreeHeadIndex(NativeStd.OrderedTree* self, NativeStd.TreeIterator6* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }
    /// <summary>
    /// A zero node address makes the cursor compare equal only to other cursors that also hold
    /// zero.
    /// </summary>
    internal static unsafe NativeStd.NodeCursor2* InitNodeCursorToNull(NativeStd.NodeCursor2* self)
    {
        *(int*)self = 0;
        return self;
    }
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NodeCursorNotEqual(NativeStd.NodeCursor2* self, NativeStd.NodeCursor2* _Right)
    {
        // Compares only the stored 32-bit node addresses, so two cursors are equal exactly when
        // they name the same node, whatever list they came from.
        return (byte)(*(int*)self == *(int*)_Right ? 1 : 0) == 0;
    }
    /// <summary>
    /// Same reset as TidyGnssSocString, with the same layout: a capacity of 16 or more frees the
    /// heap buffer, then capacity becomes 15, length 0 and the first byte 0.
    /// </summary>
    internal static unsafe void TidyCharStringStorage(NativeStd.StringStorage3* self)
    {
        NativeStd.StringStorage3* capacity = (NativeStd.StringStorage3*)((nint)self + 20);
        if (16U <= (uint)(*(int*)capacity))
            delete(*(int*)self);
        *(int*)capacity = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }
    /// <summary>
    /// Same reset as the narrow string tidies, except that the terminator written is a 2-byte zero.
    /// </summary>
    internal static unsafe void TidyWideStringStorage(NativeStd.WideStringStorage* self)
    {
        // The inline buffer holds 8 wide characters, so the threshold is 8 and the empty capacity 7.
        NativeStd.WideStringStorage* capacity = (NativeStd.WideStringStorage*)((nint)self + 20);
        if (8U <= (uint)(*(int*)capacity))
            delete(*(int*)self);
        *(int*)capacity = 7;
        *(int*)((nint)self + 16) = 0;
        *(ushort*)self = 0;
    }
    /// <summary>
    /// Stores the node address returned by uab for _Keyval in the first word of result, so the
    /// iterator can be read with GetTreeIteratorValue.
    /// </summary>
    internal static unsafe NativeStd.TreeIterator6* LowerBoundIntoIterator(NativeStd.OrderedTree* self, NativeStd.TreeIterator6* result, NativeStd.BasicString* _Keyval)
    {
        *(int*)result = uab(self, _Keyval);
        return result;
    }
    /// <summary>
    /// uaa fills the whole insert result in place; this wrapper only returns the caller's buffer.
    /// </summary>
    internal static unsafe NativeStd.TreeInsertResult2* InsertNodeAtHint(NativeStd.OrderedTree* self, NativeStd.TreeInsertResult2* result, NativeStd.BasicString* _Keyval)
    {
        uaa(self, result, _Keyval);
        return result;
    }
	/// <summary>
	/// Frees the block whose address sits at offset 4; InsertValueAtIterator treats the tree as
	/// this list type, and at that same offset the tree keeps its head node.
	/// </summary>
	internal static unsafe void ReleaseNodeBlock(NativeStd.NodeList3* self)
    {
        delete(*(int*)((nint)self + 4));
    }
    /// <summary>
    /// A node's value starts 12 bytes in, after the left, parent and right links at offsets 0, 4
    /// and 8.
    /// </summary>
    internal static unsafe NativeStd.BasicString* GetNodeValueAt(NativeStd.RedBlackTree._Node* _Pnode)
    {
        return (NativeStd.BasicString*)((nint)_Pnode + 12);
    }
    internal static unsafe NativeStd.NodeAllocator7* ReturnNodeAllocator(NativeStd.NodeAllocator7* self)
    {
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NodeCursorEquals(NativeStd.NodeCursor2* self, NativeStd.NodeCursor2* _Right)
    {
        // Returns true when both cursors hold the same node address; it is the exact opposite of
        // NodeCursorNotEqual.
        return (byte)(*(int*)self == *(int*)_Right ? 1 : 0) != 0;
    }
	internal static unsafe NativeStd.ListHead* InitListIterator(NativeStd.ListHead* self)
    {
        *(int*)self = 0;
        return self;
    }
	internal static unsafe NativeStd.RedBlackTree._Node* GetListHeadNode(NativeStd.ListHead* self)
    {
        // Turns the stored 32-bit word back into a node pointer; a zeroed head from
        // InitListIterator gives null.
        return (NativeStd.RedBlackTree._Node*)(*(int*)self);
    }
    /// <summary>
    /// Stores only the node address, so _Plist is not kept and has no effect on later comparisons.
    /// </summary>
    internal static unsafe NativeStd.TreeIterator6* AssignTreeIteratorNode(NativeStd.TreeIterator6* self, NativeStd.RedBlackTree._Node* _Pnode, NativeStd.NodeList3* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
	internal static unsafe NativeStd.StringStorage3* GetTreeIteratorValue(NativeStd.TreeIterator6* self)
    {
        // Adds 12 to the stored node address to reach the value, the same offset GetNodeStorage
        // uses on a node pointer.
        return (NativeStd.StringStorage3*)(*(int*)self + 12);
    }
    internal static unsafe NativeStd.StringStorage3* GetNodeStorage(NativeStd.RedBlackTree._Node* _Pnode)
    {
        return (NativeStd.StringStorage3*)((nint)_Pnode + 12);
    }
    /// <summary>
    /// Leaves self untouched and ignores other, so assigning one allocator to another copies no
    /// state.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeStd.NodeAllocator7* AssignAllocatorReference(NativeStd.NodeAllocator7* self, NativeStd.NodeAllocator7* other)
    {
        return self;
    }
	/// <summary>
	/// Frees the node as a single block; count is not read, so a caller that passes a count greater
	/// than one still frees only this block.
	/// </summary>
	internal static unsafe void DeallocateTreeNode(NativeStd.TreeAllocator2* self, NativeStd.RedBlackTree._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }
    /// <summary>
    /// Does the same as AssignTreeIteratorNode but for a cursor; _Plist is ignored here as well.
    /// </summary>
    internal static unsafe NativeStd.NodeCursor2* InitNodeCursorFromNode(NativeStd.NodeCursor2* self, NativeStd.RedBlackTree._Node* _Pnode, NativeStd.NodeList3* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    internal static unsafe NativeStd.StringStorage3* GetNodeCursorStorage(NativeStd.NodeCursor2* self)
    {
        return (NativeStd.StringStorage3*)(*(int*)self + 12);
    }
    internal static unsafe NativeStd.RedBlackTree._Node** GetRootLinkRef(NativeStd.OrderedTree* self)
    {
        // The head word at offset 4 is used as a node address, and its offset-0 slot is the head's
        // left link, as GetNodeLeftLink2 shows.
        return (NativeStd.RedBlackTree._Node**)(*(int*)((nint)self + 4));
    }
    internal static unsafe NativeStd.RedBlackTree._Node** GetHeadLinkRef(NativeStd.OrderedTree* self)
    {
        // Head address plus 4 is the head's parent link, the same slot GetNodeParentLink2 returns
        // for any node.
        return (NativeStd.RedBlackTree._Node**)(*(int*)((nint)self + 4) + 4);
    }
    internal static unsafe sbyte* GetNodeNilFlag2(NativeStd.RedBlackTree._Node* _Pnode)
    {
        // Returns the address of the byte at offset 44 so callers can read or set that flag in
        // place.
        return (sbyte*)((nint)_Pnode + 44);
    }
    internal static unsafe sbyte* GetNodeColorFlag3(NativeStd.RedBlackTree._Node* _Pnode)
    {
        // FreeTreeNodes and FreeStreamTreeNodes stop when the byte at offset 45 is nonzero, so
        // this byte marks the sentinel node that ends a walk.
        return (sbyte*)((nint)_Pnode + 45);
    }
    internal static unsafe NativeStd.RedBlackTree._Node** GetNodeLeftLink2(NativeStd.RedBlackTree._Node* _Pnode)
    {
        return (NativeStd.RedBlackTree._Node**)_Pnode;
    }
    internal static unsafe NativeStd.RedBlackTree._Node** GetNodeParentLink2(NativeStd.RedBlackTree._Node* _Pnode)
    {
        return (NativeStd.RedBlackTree._Node**)((nint)_Pnode + 4);
    }
    internal static unsafe NativeStd.RedBlackTree._Node** GetNodeRightLink2(NativeStd.RedBlackTree._Node* _Pnode)
    {
        return (NativeStd.RedBlackTree._Node**)((nint)_Pnode + 8);
    }
    /// <summary>
    /// Copies the sort key into a local and returns self without writing any field of the tree, so
    /// the tree's memory keeps whatever it held before.
    /// </summary>
    internal static unsafe NativeStd.RedBlackTree* ConstructRedBlackTree(NativeStd.RedBlackTree* self, NativeStd.SortKey* _Parg, NativeStd.NodeAllocator7* _Al)
    {
        NativeStd.SortKey key = *_Parg;
        return self;
    }
	internal static unsafe NativeStd.RedBlackTree._Node* AllocateTreeNodes(NativeStd.TreeAllocator2* self, uint _Count)
    {
        // Forwards the count to ubh with a second argument of 0 and returns its node block
        // unchanged.
        return ubh(_Count, 0);
    }
    internal static unsafe NativeStd.ListHead* InitListFromNode(NativeStd.ListHead* self, NativeStd.RedBlackTree._Node* _Pnode, NativeStd.NodeList3* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// Frees a subtree: for each node it first frees the right subtree by recursion, then moves to
    /// the left child, tidies the node's string and deletes the node. Recursion goes only to the
    /// right while the left spine is handled by the loop, so stack depth grows with the number of
    /// right steps on a path.
    /// </summary>
    internal static unsafe void FreeTreeNodes(NativeStd.OrderedTree* self, NativeStd.RedBlackTree._Node* _Rootnode)
    {
    NativeStd.RedBlackTree._Node* next = _Rootnode;
        // A root whose offset-45 byte is set is a sentinel, so an empty subtree frees nothing.
        if (*(sbyte*)((nint)_Rootnode + 45) == 0)
            do
            {
                FreeTreeNodes(self, (NativeStd.RedBlackTree._Node*)(*(int*)((nint)next + 8)));
                // The left link must be read before the node is deleted below, because the node's
                // memory is gone after that.
                next = (NativeStd.RedBlackTree._Node*)(*(int*)next);
                NativeStd.StringStorage3* value = (NativeStd.StringStorage3*)((nint)_Rootnode + 12);
                NativeStd.StringStorage3* capacity = (NativeStd.StringStorage3*)((nint)value + 20);
                // Same inline/heap test as the string tidies: capacity 16 or more means the value
                // owns a heap buffer that must be freed before the node itself.
                if (16U <= *(uint*)capacity)
                    delete(*(int*)value);
                *(uint*)capacity = 15;
                *(int*)((nint)value + 16) = 0;
                *(sbyte*)value = 0;
                delete(_Rootnode);
                _Rootnode = next;
            }
            while (*(sbyte*)((nint)next + 45) == 0);
    }
    internal static unsafe NativeStd.RedBlackTree._Node** GetHeadNodeLinkRef(NativeStd.OrderedTree* self)
    {
        // Head address plus 8 is the head's right link, matching GetNodeRightLink2.
        return (NativeStd.RedBlackTree._Node**)(*(int*)((nint)self + 4) + 8);
    }
	/// <summary>
	/// Ignores the key argument and returns self unchanged.
	/// </summary>
	internal static unsafe NativeStd.TreeRangeView* ForwardRangeView(NativeStd.TreeRangeView* self, NativeStd.SortKey _Parg)
    {
        return self;
    }
    internal static unsafe NativeStd.NodeCursor2* ResetNodeCursorToEnd(NativeStd.NodeCursor2* self)
    {
        // Treats the cursor as a list head and hands it to uay; the cursor's only field is the
        // 32-bit node word both types share.
        uay((NativeStd.ListHead*)self);
        return self;
    }
    internal static unsafe NativeStd.TreeIterator6* InsertValueAtIterator(NativeStd.OrderedTree* self, NativeStd.TreeIterator6* result, NativeStd.NodeCursor2 _Where, NativeStd.StringStorage3* _Val)
    {
        // ubw runs first and builds a node from _Val, using the tree viewed as its node list; ubi
        // then places that node at _Where and writes the new position into result.
        ubi(self, result, _Where, ubw((NativeStd.NodeList3*)self, _Val));
        return result;
    }
	internal static unsafe NativeStd.BasicString* GetValueKeyView(NativeStd.StringStorage3* _Val)
    {
        // The value's string begins at its first byte, so the storage can be read in place as the
        // key with no copy.
        return (NativeStd.BasicString*)_Val;
    }
	internal static unsafe NativeStd.StringStorage3* ForwardStringStoragePointer(NativeStd.StringStorage3* _Val)
    {
        return _Val;
    }
	/// <summary>
	/// Resets _Pdest with the usual capacity test; _Alval is not read, so any allocator pointer,
	/// even null, works.
	/// </summary>
	internal static unsafe void TidyKeyStringBuffer(NativeStd.NodeAllocator7* _Alval, NativeStd.StringStorage3* _Pdest)
    {
	NativeStd.StringStorage3* capacity = (NativeStd.StringStorage3*)((nint)_Pdest + 20);
	if (16U <= *(uint*)capacity)
            delete(*(int*)_Pdest);
	*(uint*)capacity = 15;
        *(int*)((nint)_Pdest + 16) = 0;
        *(sbyte*)_Pdest = 0;
    }
	internal static unsafe NativeStd.TreeAllocator2* ReturnTreeAllocator(NativeStd.TreeAllocator2* self, NativeStd.NodeAllocator7* other)
    {
        return self;
    }
	/// <summary>
	/// Same reset as TidyKeyStringBuffer, with the allocator argument again ignored.
	/// </summary>
	internal static unsafe void TidyAllocatedStringStorage(NativeStd.NodeAllocator7* self, NativeStd.StringStorage3* _Ptr)
    {
        NativeStd.StringStorage3* capacity = (NativeStd.StringStorage3*)((nint)_Ptr + 20);
        if (16U <= *(uint*)capacity)
            delete(*(int*)_Ptr);
        *(uint*)capacity = 15;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }
	internal static unsafe uint GetTreeSize(NativeStd.OrderedTree* self)
    {
        // Element count is the 32-bit word at offset 8 of the tree, right after the head pointer
        // at offset 4.
        return (uint)(*(int*)((nint)self + 8));
    }
    internal static unsafe NativeStd.NodeCursor2* ClearNodeCursorList(NativeStd.NodeCursor2* self)
    {
        // Passes the cursor as a list head to ubo and returns the same cursor so calls can be
        // chained.
        ubo((NativeStd.ListHead*)self);
        return self;
    }
	internal static unsafe uint GetTreeMaxSize(NativeStd.OrderedTree* self)
    {
        // Returns the same fixed limit whatever the tree holds; GetAllocatorMaxSize returns the
        // identical value.
        return 134217727U;
    }
    internal static unsafe NativeStd.TreeIterator6* ClearTreeIteratorList(NativeStd.TreeIterator6* self)
    {
        ubo((NativeStd.ListHead*)self);
        return self;
    }
	internal static unsafe uint GetAllocatorMaxSize(NativeStd.NodeAllocator7* self)
    {
        return 134217727U;
    }
	internal static unsafe a.SharedHandle* ForwardSharedHandle(a.SharedHandle* _Arg)
    {
        return _Arg;
    }
	internal static unsafe NativeStd.StringStorage3* ForwardStringStorage(NativeStd.StringStorage3* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Ignores the iterator and returns the tag pointer it was given.
    /// </summary>
    internal static unsafe NativeStd.bidirectional_iterator_tag* ForwardIteratorTag(NativeStd.bidirectional_iterator_tag* self, NativeStd.NodeCursor2* iterator)
    {
        return self;
    }
	internal static unsafe NativeStd.NodeCursor2* ForwardNodeCursor(NativeStd.NodeCursor2* _Arg)
    {
        return _Arg;
    }
	internal static unsafe void TidyStringStorage(NativeStd.StringStorage3* _Ptr)
    {
	NativeStd.StringStorage3* capacity = (NativeStd.StringStorage3*)((nint)_Ptr + 20);
	if (16U <= *(uint*)capacity)
            delete(*(int*)_Ptr);
	*(uint*)capacity = 15;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }
	internal static unsafe NativeStd.TreeIterator6* ForwardTreeIterator(NativeStd.TreeIterator6* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Tidies the string exactly like TidyStringStorage, then, if bit 0 of flags is set, also frees
    /// the storage object itself; other bits are ignored.
    /// </summary>
    internal static unsafe void* DeallocateStringStorage(NativeStd.StringStorage3* self, uint flags)
    {
        NativeStd.StringStorage3* capacity = (NativeStd.StringStorage3*)((nint)self + 20);
        if (16U <= (uint)(*(int*)capacity))
            delete(*(int*)self);
        *(int*)capacity = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
        if ((flags & 1) != 0)
            delete((void*)self);
        // self is returned even after the delete above, so when bit 0 was set the caller must not
        // read through the result.
        return self;
    }
	internal static unsafe void CopyStringAllocated(NativeStd.NodeAllocator7* _Alval, NativeStd.StringStorage3* _Pdest, NativeStd.StringStorage3* _Src)
    {
        // Copies _Src into _Pdest through ucj; the allocator, destination and source are passed on
        // in that order.
        ucj(_Alval, _Pdest, _Src);
    }
	internal static unsafe NativeStd.TreeIterator6* ForwardTreeIteratorPointer(NativeStd.TreeIterator6* _Arg)
    {
        return _Arg;
    }
	internal static unsafe a.SharedHandle* ForwardSharedHandleAlt(a.SharedHandle* _Arg)
    {
        return _Arg;
    }
	internal static unsafe a.SharedHandle* ForwardSharedHandleSecond(a.SharedHandle* _Arg)
    {
        return _Arg;
    }
    internal static unsafe NativeStd.ios_base* ConfigureStreamFlags(NativeStd.ios_base* _Iosbase)
    {
        // Passes a fixed value and mask to yft, then returns the same stream pointer so calls can
        // be chained.
        yft(_Iosbase, 8192, 12288);
        return _Iosbase;
    }
    internal static unsafe void RegisterUdxExitCallback()
    {
        _atexit_m((delegate*<void>)(&udx));
    }
	internal static double ComputeTimeDifference(long _Time1, long _Time2)
    {
        // Gives _Time1 minus _Time2 in seconds as a double, for example 100 and 40 give 60.0 and
        // swapping them gives -60.0.
        return _difftime64(_Time1, _Time2);
    }
    internal static unsafe tm* ConvertToLocalTime(long* _Time)
    {
        // The returned tm lives in storage owned by the C runtime and is reused by later
        // conversions, so copy it before calling again.
        return _localtime64(_Time);
    }
    internal static unsafe long GetCurrentTimeSeconds(long* _Time)
    {
        // Returns the current time in seconds since the epoch and, when _Time is not null, also
        // stores the result there.
        return _time64(_Time);
    }
    internal static unsafe void ReleaseStreamBuffer(NativeStd.StreamBuffer* self)
    {
        // Reads the buffer as a StreamTree and hands it to ufv.
        ufv((NativeStd.StreamTree*)self);
    }
	/// <summary>
	/// Same reset as TidyGnssSocString: heap buffer freed at capacity 16 or more, then capacity 15,
	/// length 0 and an empty first byte.
	/// </summary>
	internal static unsafe void TidySensorIdString(SECURITY_ID_SENSORApiFuncPtrStruct* self)
    {
    SECURITY_ID_SENSORApiFuncPtrStruct* capacity = (SECURITY_ID_SENSORApiFuncPtrStruct*)((nint)self + 20);
	if (16U <= (uint)(*(int*)capacity))
            delete(*(int*)self);
	*(int*)capacity = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }
    /// <summary>
    /// Stream counterpart of ReadTreeHeadIndex, copying the head word from offset 4.
    /// </summary>
    internal static unsafe NativeStd.StreamIterator* ReadStreamHeadIndex(NativeStd.StreamTree* self, NativeStd.StreamIterator* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }
    internal static unsafe NativeStd.StreamCursor* InitStreamCursor(NativeStd.StreamCursor* self)
    {
        *(int*)self = 0;
        return self;
    }
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StreamCursorNotEqual(NativeStd.StreamCursor* self, NativeStd.StreamCursor* _Right)
    {
        // Equality depends only on the stored node address, as in NodeCursorNotEqual.
        return (byte)(*(int*)self == *(int*)_Right ? 1 : 0) == 0;
    }
	/// <summary>
	/// Uses the same capacity test and empty state as the other narrow string tidies.
	/// </summary>
	internal static unsafe void TidyStreamStringStorage(NativeStd.StreamStringStorage* self)
    {
	NativeStd.StreamStringStorage* capacity = (NativeStd.StreamStringStorage*)((nint)self + 20);
	if (16U <= (uint)(*(int*)capacity))
            delete(*(int*)self);
	*(int*)capacity = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }
	/// <summary>
	/// Despite the wide name, this uses the 16/15 narrow thresholds and writes a one-byte
	/// terminator, unlike TidyWideStringStorage.
	/// </summary>
	internal static unsafe void TidyStreamWideStorage(NativeStd.StreamWideStorage* self)
    {
	NativeStd.StreamWideStorage* capacity = (NativeStd.StreamWideStorage*)((nint)self + 20);
	if (16U <= (uint)(*(int*)capacity))
            delete(*(int*)self);
	*(int*)capacity = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }
    /// <summary>
    /// Stores the node address returned by ugt for _Keyval into result.
    /// </summary>
    internal static unsafe NativeStd.StreamIterator* LowerBoundStreamInto(NativeStd.StreamTree* self, NativeStd.StreamIterator* result, NativeStd.BasicString* _Keyval)
    {
        *(int*)result = ugt(self, _Keyval);
        return result;
    }
	/// <summary>
	/// ugs fills the insert result in place; this wrapper only returns the buffer.
	/// </summary>
	internal static unsafe NativeStd.StreamInsertResult* InsertStreamNodeAtHint(NativeStd.StreamTree* self, NativeStd.StreamInsertResult* result, NativeStd.BasicString* _Keyval)
    {
        ugs(self, result, _Keyval);
        return result;
    }
	internal static unsafe void ReleaseStreamNodeBlock(NativeStd.StreamNodeList* self)
    {
        // Frees the block at offset 4, the same word the stream tree reads as its head node.
        delete(*(int*)((nint)self + 4));
    }
    /// <summary>
    /// Value offset 12 follows the three 4-byte links, the same layout as the other tree.
    /// </summary>
    internal static unsafe NativeStd.BasicString* GetStreamNodeValueAt(NativeStd.StreamRedBlackTree._Node* _Pnode)
    {
        return (NativeStd.BasicString*)((nint)_Pnode + 12);
    }
    internal static unsafe NativeStd.StreamAllocator* ReturnStreamAllocator(NativeStd.StreamAllocator* self)
    {
        return self;
    }
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StreamCursorEquals(NativeStd.StreamCursor* self, NativeStd.StreamCursor* _Right)
    {
        // True only when both cursors hold the same node address.
        return (byte)(*(int*)self == *(int*)_Right ? 1 : 0) != 0;
    }
	internal static unsafe NativeStd.StreamListHead* InitStreamListIterator(NativeStd.StreamListHead* self)
    {
        *(int*)self = 0;
        return self;
    }
	internal static unsafe NativeStd.StreamRedBlackTree._Node* GetStreamListHeadNode(NativeStd.StreamListHead* self)
    {
        // Converts the stored word back to a node pointer; zero gives null.
        return (NativeStd.StreamRedBlackTree._Node*)(*(int*)self);
    }
    /// <summary>
    /// Keeps only the node address; _Plist is not stored.
    /// </summary>
    internal static unsafe NativeStd.StreamIterator* AssignStreamIteratorNode(NativeStd.StreamIterator* self, NativeStd.StreamRedBlackTree._Node* _Pnode, NativeStd.StreamNodeList* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
	internal static unsafe NativeStd.StreamStringStorage* GetStreamIteratorValue(NativeStd.StreamIterator* self)
    {
        // Reaches the value 12 bytes past the stored node address.
        return (NativeStd.StreamStringStorage*)(*(int*)self + 12);
    }
    internal static unsafe NativeStd.StreamStringStorage* GetStreamNodeStorage(NativeStd.StreamRedBlackTree._Node* _Pnode)
    {
        return (NativeStd.StreamStringStorage*)((nint)_Pnode + 12);
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeStd.StreamAllocator* AssignStreamAllocatorReference(NativeStd.StreamAllocator* self, NativeStd.StreamAllocator* other)
    {
        return self;
    }
	/// <summary>
	/// Frees the node as one block; count is not read.
	/// </summary>
	internal static unsafe void DeallocateStreamNode(NativeStd.StreamNodeAllocator* self, NativeStd.StreamRedBlackTree._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }
    /// <summary>
    /// Stores the node address in the cursor and ignores _Plist.
    /// </summary>
    internal static unsafe NativeStd.StreamCursor* InitStreamCursorFromNode(NativeStd.StreamCursor* self, NativeStd.StreamRedBlackTree._Node* _Pnode, NativeStd.StreamNodeList* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    internal static unsafe NativeStd.StreamStringStorage* GetStreamCursorStorage(NativeStd.StreamCursor* self)
    {
        return (NativeStd.StreamStringStorage*)(*(int*)self + 12);
    }
    internal static unsafe NativeStd.StreamRedBlackTree._Node** GetStreamRootLinkRef(NativeStd.StreamTree* self)
    {
        // Head word at offset 4, used as a link slot at the head's offset 0, its left link.
        return (NativeStd.StreamRedBlackTree._Node**)(*(int*)((nint)self + 4));
    }
    internal static unsafe NativeStd.StreamRedBlackTree._Node** GetStreamHeadLinkRef(NativeStd.StreamTree* self)
    {
        // Head plus 4 gives the head's parent link.
        return (NativeStd.StreamRedBlackTree._Node**)(*(int*)((nint)self + 4) + 4);
    }
	internal static unsafe sbyte* GetStreamNodeNilFlag(NativeStd.StreamRedBlackTree._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 44);
    }
    /// <summary>
    /// The byte at offset 45 ends the walk in FreeStreamTreeNodes, so a nonzero value marks the
    /// sentinel.
    /// </summary>
    internal static unsafe sbyte* GetStreamNodeLeafFlag(NativeStd.StreamRedBlackTree._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 45);
    }
    internal static unsafe NativeStd.StreamRedBlackTree._Node** GetStreamNodeLeftLink(NativeStd.StreamRedBlackTree._Node* _Pnode)
    {
        return (NativeStd.StreamRedBlackTree._Node**)_Pnode;
    }
    internal static unsafe NativeStd.StreamRedBlackTree._Node** GetStreamNodeParentLink(NativeStd.StreamRedBlackTree._Node* _Pnode)
    {
        return (NativeStd.StreamRedBlackTree._Node**)((nint)_Pnode + 4);
    }
    internal static unsafe NativeStd.StreamRedBlackTree._Node** GetStreamNodeRightLink(NativeStd.StreamRedBlackTree._Node* _Pnode)
    {
        return (NativeStd.StreamRedBlackTree._Node**)((nint)_Pnode + 8);
    }
    /// <summary>
    /// Copies the key into a local and writes nothing to the tree, exactly like
    /// ConstructRedBlackTree.
    /// </summary>
    internal static unsafe NativeStd.StreamRedBlackTree* ConstructStreamTree(NativeStd.StreamRedBlackTree* self, NativeStd.SortKey* _Parg, NativeStd.StreamAllocator* _Al)
    {
        NativeStd.SortKey key = *_Parg;
        return self;
    }
	internal static unsafe NativeStd.StreamRedBlackTree._Node* AllocateStreamNodes(NativeStd.StreamNodeAllocator* self, uint _Count)
    {
        // Passes the count and a 0 to uic and returns the result unchanged.
        return uic(_Count, 0);
    }
    internal static unsafe NativeStd.StreamListHead* InitStreamListFromNode(NativeStd.StreamListHead* self, NativeStd.StreamRedBlackTree._Node* _Pnode, NativeStd.StreamNodeList* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// Same walk as FreeTreeNodes: recurse into the right subtree, step left, tidy the value
    /// string, then delete the node, until a node with the offset-45 byte set is reached.
    /// </summary>
    internal static unsafe void FreeStreamTreeNodes(NativeStd.StreamTree* self, NativeStd.StreamRedBlackTree._Node* _Rootnode)
    {
    NativeStd.StreamRedBlackTree._Node* next = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 45) == 0)
            do
            {
                FreeStreamTreeNodes(self, (NativeStd.StreamRedBlackTree._Node*)(*(int*)((nint)next + 8)));
                // The left link has to be saved before the delete below frees this node.
                next = (NativeStd.StreamRedBlackTree._Node*)(*(int*)next);
                NativeStd.StreamStringStorage* value = (NativeStd.StreamStringStorage*)((nint)_Rootnode + 12);
                NativeStd.StreamStringStorage* capacity = (NativeStd.StreamStringStorage*)((nint)value + 20);
                // Frees the value's heap buffer when capacity is 16 or more, before the node that
                // holds it is deleted.
                if (16U <= (uint)(*(int*)capacity))
                    delete(*(int*)value);
                *(int*)capacity = 15;
                *(int*)((nint)value + 16) = 0;
                *(sbyte*)value = 0;
                delete(_Rootnode);
                _Rootnode = next;
            }
            while (*(sbyte*)((nint)next + 45) == 0);
    }
    internal static unsafe NativeStd.StreamRedBlackTree._Node** GetStreamHeadNodeLinkRef(NativeStd.StreamTree* self)
    {
        // Head plus 8 is the head's right link.
        return (NativeStd.StreamRedBlackTree._Node**)(*(int*)((nint)self + 4) + 8);
    }
	internal static unsafe NativeStd.StreamRangeView* ForwardStreamRangeView(NativeStd.StreamRangeView* self, NativeStd.SortKey _Parg)
    {
        return self;
    }
    internal static unsafe NativeStd.StreamCursor* ResetStreamCursorToEnd(NativeStd.StreamCursor* self)
    {
        uhq((NativeStd.StreamListHead*)self);
        return self;
    }
	/// <summary>
	/// Writes the character into the holder's first byte and returns the holder;
	/// SetStreamCharValueAlt does the same.
	/// </summary>
	internal static unsafe NativeStd.StreamCharHolder* SetStreamCharValue(NativeStd.StreamCharHolder* self, sbyte _Ch)
    {
        *(sbyte*)self = _Ch;
        return self;
    }
    internal static unsafe NativeStd.StreamIterator* InsertStreamValueAtIterator(NativeStd.StreamTree* self, NativeStd.StreamIterator* result, NativeStd.StreamCursor _Where, NativeStd.StreamStringStorage* _Val)
    {
        // uis builds the node from _Val first, using the tree as its node list, then uid inserts
        // it at _Where and writes the position into result.
        uid(self, result, _Where, uis((NativeStd.StreamNodeList*)self, _Val));
        return result;
    }
	internal static unsafe NativeStd.BasicString* GetStreamValueKeyView(NativeStd.StreamStringStorage* _Val)
    {
        // Views the value's string in place as the key, with no copy.
        return (NativeStd.BasicString*)_Val;
    }
	internal static unsafe NativeStd.StreamStringStorage* ForwardStreamStringStorage(NativeStd.StreamStringStorage* _Val)
    {
        return _Val;
    }
	/// <summary>
	/// Usual narrow reset; _Alval is not read.
	/// </summary>
	internal static unsafe void TidyStreamKeyBuffer(NativeStd.StreamAllocator* _Alval, NativeStd.StreamStringStorage* _Pdest)
    {
	NativeStd.StreamStringStorage* capacity = (NativeStd.StreamStringStorage*)((nint)_Pdest + 20);
	if (16U <= *(uint*)capacity)
            delete(*(int*)_Pdest);
	*(uint*)capacity = 15;
        *(int*)((nint)_Pdest + 16) = 0;
        *(sbyte*)_Pdest = 0;
    }
	internal static unsafe NativeStd.StreamNodeAllocator* ReturnStreamNodeAllocator(NativeStd.StreamNodeAllocator* self, NativeStd.StreamAllocator* other)
    {
        return self;
    }
	internal static unsafe void TidyStreamAllocatedString(NativeStd.StreamAllocator* self, NativeStd.StreamStringStorage* _Ptr)
    {
        NativeStd.StreamStringStorage* capacity = (NativeStd.StreamStringStorage*)((nint)_Ptr + 20);
        if (16U <= *(uint*)capacity)
            delete(*(int*)_Ptr);
        *(uint*)capacity = 15;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }
	internal static unsafe NativeStd.StreamCharHolder* SetStreamCharValueAlt(NativeStd.StreamCharHolder* self, sbyte _Ch)
    {
        *(sbyte*)self = _Ch;
        return self;
    }
    internal static unsafe uint GetStreamTreeSize(NativeStd.StreamTree* self)
    {
        // Element count is the word at offset 8.
        return (uint)(*(int*)((nint)self + 8));
    }
    internal static unsafe NativeStd.StreamCursor* ClearStreamCursorList(NativeStd.StreamCursor* self)
    {
        // Hands the cursor to uik as a list head and returns it for chaining.
        uik((NativeStd.StreamListHead*)self);
        return self;
    }
	internal static unsafe uint GetStreamTreeMaxSize(NativeStd.StreamTree* self)
    {
        // Fixed limit, the same value the node tree and both allocators return.
        return 134217727U;
    }
    internal static unsafe NativeStd.StreamIterator* ClearStreamIteratorList(NativeStd.StreamIterator* self)
    {
        uik((NativeStd.StreamListHead*)self);
        return self;
    }
	internal static unsafe uint GetStreamAllocatorMaxSize(NativeStd.StreamAllocator* self)
    {
        return 134217727U;
    }
	internal static unsafe a.TagHandle* ForwardTagHandle(a.TagHandle* _Arg)
    {
        return _Arg;
    }
	internal static unsafe NativeStd.StreamStringStorage* ForwardStreamStringPointer(NativeStd.StreamStringStorage* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Ignores iterator and returns self.
    /// </summary>
    internal static unsafe NativeStd.bidirectional_iterator_tag* ForwardStreamIteratorTag(NativeStd.bidirectional_iterator_tag* self, NativeStd.StreamCursor* iterator)
    {
        return self;
    }
	internal static unsafe NativeStd.StreamCursor* ForwardStreamCursor(NativeStd.StreamCursor* _Arg)
    {
        return _Arg;
    }
	internal static unsafe void TidyStreamStorage(NativeStd.StreamStringStorage* _Ptr)
    {
	NativeStd.StreamStringStorage* capacity = (NativeStd.StreamStringStorage*)((nint)_Ptr + 20);
	if (16U <= *(uint*)capacity)
            delete(*(int*)_Ptr);
	*(uint*)capacity = 15;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }
	internal static unsafe NativeStd.StreamIterator* ForwardStreamIterator(NativeStd.StreamIterator* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Tidies the string and frees the object itself only when bit 0 of flags is set; the returned
    /// pointer is stale in that case.
    /// </summary>
    internal static unsafe void* DeallocateStreamStringStorage(NativeStd.StreamStringStorage* self, uint flags)
    {
        NativeStd.StreamStringStorage* capacity = (NativeStd.StreamStringStorage*)((nint)self + 20);
        if (16U <= (uint)(*(int*)capacity))
            delete(*(int*)self);
        *(int*)capacity = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
        if ((flags & 1) != 0)
            delete((void*)self);
        return self;
    }
	internal static unsafe void CopyStreamStringAllocated(NativeStd.StreamAllocator* _Alval, NativeStd.StreamStringStorage* _Pdest, NativeStd.StreamStringStorage* _Src)
    {
        // Copies _Src into _Pdest through ujf.
        ujf(_Alval, _Pdest, _Src);
    }
	internal static unsafe NativeStd.StreamIterator* ForwardStreamIteratorPointer(NativeStd.StreamIterator* _Arg)
    {
        return _Arg;
    }
	internal static unsafe a.TagHandle* ForwardTagHandleAlt(a.TagHandle* _Arg)
    {
        return _Arg;
    }
	internal static unsafe a.TagHandle* ForwardTagHandleSecond(a.TagHandle* _Arg)
    {
        return _Arg;
    }
	internal static unsafe sbyte ConvertMetaToChar(int* _Meta)
    {
        // Keeps only the low 8 bits, so a meta value of 0x141 becomes 0x41 (65) and 255 becomes
        // -1.
        return (sbyte)(*_Meta);
    }
	internal static unsafe int ConvertCharToInt(sbyte* _Ch)
    {
        // Going through byte maps negative characters into 0..255, so -1 becomes 255 instead of
        // -1.
        return (byte)(*_Ch);
    }
    /// <summary>
    /// Adds ukv to the exit-time callbacks; each call adds another registration.
    /// </summary>
    internal static unsafe void RegisterUkvExitCallback()
    {
        _atexit_m((delegate*<void>)(&ukv));
    }
	internal static unsafe void ReleaseTableBuffer(NativeStd.TableBuffer* self)
    {
        vkk((NativeStd.TableStorage*)self);
    }
	/// <summary>
	/// Each command wrapper first calls rwt on the table with 0, then passes rwv(table, true, 0) to
	/// the library call and returns its status byte.
	/// </summary>
	internal static unsafe byte SetTxOn(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_SET_TX_ON(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte SetTxOff(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_SET_TX_OFF(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte DoDcCalibration(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_DO_DC_CAL(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte GsmBerClearStatus(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_GSM_BER_ClearStatus(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte GsmBerReleaseTch(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_GSM_BER_ReleaseTCH(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte GsmBerStopSession(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_GSM_BER_StopSession(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte EgprsBerEstablishSrbLoopback(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_EGPRS_BER_Establish_SRB_LOOPBACK(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte EgprsBerReleaseAllTbf(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_EGPRS_BER_Release_All_TBF(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte EgprsBerClearStatus(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_EGPRS_BER_ClearStatus(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte DisableEulWaveform(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        // Unlike its neighbors, the last argument passed to rwv here is 10 instead of 0.
        return QLIB_FTM_DISABLE_EUL_WAVEFORM(rwv((CmdDispTable*)self, true, 10));
    }
	internal static unsafe byte WcdmaBerSetupDefaultRmcDch(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_WCDMA_BER_SetupDefaultRMC_DCH(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte WcdmaBerClearStatus(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_WCDMA_BER_ClearStatus(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte WcdmaBerStopSession(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_WCDMA_BER_StopSession(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte WcdmaAgcStartLog(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_WCDMA_AGC_Start_Log(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte WcdmaAgcStopLog(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_WCDMA_AGC_Stop_Log(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte HsdpaBerStartSession(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_HSDPA_BER_StartSession(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte HsdpaBerClearStatus(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_HSDPA_BER_ClearStatus(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte HsdpaBerStopSession(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_HSDPA_BER_StopSession(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte SeBerStopLog(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_SE_BER_Stop_Log(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte PmicRtcStop(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_PMIC_RTC_STOP(rwv((CmdDispTable*)self, true, 0));
    }
	/// <summary>
	/// Unlike the other wrappers, this one does not call rwt first.
	/// </summary>
	internal static unsafe byte PmicTestHardReset(CmdDispTableWan* self)
    {
        return QLIB_FTM_PMIC_TEST_HARD_RESET(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte Cdma2000NsStop(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_CDMA2000_NS_Stop(rwv((CmdDispTable*)self, true, 0));
    }
    internal static unsafe byte Cdma2000NsClearStatus(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        // The status is saved first, and ClearImbalanceState then runs whatever that status was.
        byte status = QLIB_FTM_CDMA2000_NS_ClearStatus(rwv((CmdDispTable*)self, true, 0), 1);
        ClearImbalanceState(self);
        return status;
    }
	internal static unsafe byte Cdma2000DemodSync(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_CDMA2000_DEMOD_SYNC(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte Cdma2000FchLoopback(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_CDMA2000_FCH_LOOPBACK(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte Cdma2000SchLoopback(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_CDMA2000_SCH_LOOPBACK(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte Cdma2000CmdRelease(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_CDMA2000_CMD_RELEASE(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte Cdma2000DcchLoopback(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_CDMA2000_DCCH_LOOPBACK(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte Cdma2000NsClearFerStatus(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_CDMA2000_NS_ClearFER_Status(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte Cdma2000ResetFchStat(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_CDMA2000_RESET_FCH_STAT(rwv((CmdDispTable*)self, true, 0));
    }
	internal static unsafe byte EvdoNsStop(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_EVDO_NS_Stop(rwv((CmdDispTable*)self, true, 0));
    }
    internal static unsafe byte EvdoNsClearStatus(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        // The status is saved first; the four fields below are then zeroed whatever the call
        // returned, and that status is what the method gives back.
        byte status = QLIB_FTM_EVDO_NS_ClearStatus(rwv((CmdDispTable*)self, true, 0));
        *(double*)((nint)self + 3463) = 0.0;
        *(double*)((nint)self + 3455) = 0.0;
        *(int*)((nint)self + 3451) = 0;
        *(int*)((nint)self + 3447) = 0;
        return status;
    }
	internal static unsafe byte EvdoNsEnableMeasurementLogs(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        // Passes 3 as an extra argument to the library call, after the handle from rwv.
        return QLIB_FTM_EVDO_NS_EnableMeasurementLogs(rwv((CmdDispTable*)self, true, 0), 3);
    }
	internal static unsafe byte EvdoSysTimeAcq(CmdDispTableWan* self)
    {
        rwt((CmdDispTable*)self, 0);
        return QLIB_FTM_EVDO_SYS_TIME_ACQ(rwv((CmdDispTable*)self, true, 0));
    }
}
