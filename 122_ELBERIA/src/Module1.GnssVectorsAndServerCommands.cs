internal partial class Module1 {
    /// <summary>
    /// Returns the address of the byte at offset 44 of a tree node. DestroyTree tests the byte at
    /// offset 45 instead to decide where a subtree ends, so these two flag bytes are not
    /// interchangeable.
    /// </summary>
    internal static unsafe sbyte* NodeIsNilFlag2(NativeStd.TreeNode._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 44);
    }
    /// <summary>
    /// Returns the address of the byte at offset 45, the same byte DestroyTree reads. A nonzero
    /// value there ends the teardown walk, so such a node is treated as a boundary rather than a
    /// stored element.
    /// </summary>
    internal static unsafe sbyte* NodeColorFlag2(NativeStd.TreeNode._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 45);
    }
    /// <summary>
    /// The left link is at offset 0, so the node pointer itself is also the address of that link.
    /// DestroyTree follows it with a plain dereference.
    /// </summary>
    internal static unsafe NativeStd.TreeNode._Node** NodeLeftLink(NativeStd.TreeNode._Node* _Pnode) {
        return (NativeStd.TreeNode._Node**)_Pnode;
    }
    /// <summary>
    /// Links are 32-bit pointers laid out as left, parent and right at offsets 0, 4 and 8, so the
    /// parent link is the second word.
    /// </summary>
    internal static unsafe NativeStd.TreeNode._Node** NodeParentLink(NativeStd.TreeNode._Node* _Pnode) {
        return (NativeStd.TreeNode._Node**)((nint)_Pnode + 4);
    }
    /// <summary>
    /// The right link is the third word of the node. DestroyTree recurses into it before it moves
    /// down the left side.
    /// </summary>
    internal static unsafe NativeStd.TreeNode._Node** NodeRightLink(NativeStd.TreeNode._Node* _Pnode) {
        return (NativeStd.TreeNode._Node**)((nint)_Pnode + 8);
    }
    /// <summary>
    /// Returns self without writing anything. The key and allocator arguments are ignored, so the
    /// node's fields must be filled elsewhere.
    /// </summary>
    internal static unsafe NativeStd.TreeNode* ConstructTreeNode(NativeStd.TreeNode* self, NativeStd.SortKey* _Parg, NativeStd.StringAllocator2* _Al) {
        return self;
    }
    /// <summary>
    /// Passes the requested node count straight to AllocateTreeNodeBlock, with a fixed second
    /// argument of 0. Any size check or allocation failure is handled inside that call.
    /// </summary>
    internal static unsafe NativeStd.TreeNode._Node* AllocateTreeNodes(NativeStd.TreeAllocatorHolder* self, uint _Count) {
        return AllocateTreeNodeBlock(_Count, 0);
    }
    /// <summary>
    /// An iterator here is one 32-bit word that holds a node pointer, so setting it only stores
    /// _Pnode in that word. The list argument is not kept. The cast to int depends on pointers
    /// being 32 bits wide.
    /// </summary>
    internal static unsafe NativeStd.TreeIteratorBase* SetHeadNode(NativeStd.TreeIteratorBase* self, NativeStd.TreeNode._Node* _Pnode, NativeStd.TreeNodeList2* _Plist) {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// Frees a whole subtree below _Rootnode. Right subtrees are handled by recursion and the left
    /// spine by the loop, so the recursion depth follows right links only. Each node's value string
    /// is reset and its heap buffer released before the node itself is deleted. If _Rootnode
    /// already has a nonzero byte at offset 45, nothing is freed.
    /// </summary>
    internal static unsafe void DestroyTree(NativeStd.TreeContainer4* self, NativeStd.TreeNode._Node* _Rootnode) {
        NativeStd.TreeNode._Node* node = _Rootnode;
        // This check ends the call at once on a boundary node, and it is also how a recursive call
        // on an empty right child returns.
        if (*(sbyte*)((nint)_Rootnode + 45) == 0) {
            do {
                // The right subtree is cleared first, so the loop can keep going down the left
                // child without keeping a stack.
                DestroyTree(self, (NativeStd.TreeNode._Node*)*(int*)((nint)node + 8));
                // The left link must be read before the node is deleted below, because the node's
                // memory cannot be read after delete.
                node = (NativeStd.TreeNode._Node*)*(int*)node;
                // The stored value starts 12 bytes into the node, right after the three link
                // words.
                NativeStd.StringStorage2* value = (NativeStd.StringStorage2*)((nint)_Rootnode + 12);
                // The value is a string with a 16-byte area at offset 0, a length at offset 16 and
                // a capacity at offset 20. The capacity decides whether the first word is a heap
                // pointer.
                NativeStd.StringStorage2* capacityField = (NativeStd.StringStorage2*)((nint)value + 20);
                // A capacity of 16 or more means the characters are on the heap and the first word
                // points to them. With capacity 15 they are stored inline and nothing is freed.
                // For example, a 30-character value has a capacity of at least 30, so its buffer
                // is deleted.
                if (16u <= (uint)(*(int*)capacityField)) {
                    delete((void*)*(int*)value);
                }
                *(int*)capacityField = 15;
                *(int*)((nint)value + 16) = 0;
                *(sbyte*)value = 0;
                // The node is freed only after its value has been released. The loop then goes on
                // with the left child saved earlier and stops once that child's byte at offset 45
                // is nonzero.
                delete((void*)_Rootnode);
                _Rootnode = node;
            } while (*(sbyte*)((nint)node + 45) == 0);
        }
    }
    /// <summary>
    /// Reads the head node pointer from the container's second word and returns the address of that
    /// head node's right link at offset 8.
    /// </summary>
    internal static unsafe NativeStd.TreeNode._Node** GetHeadPointer(NativeStd.TreeContainer4* self) {
        return (NativeStd.TreeNode._Node**)(*(int*)((nint)self + 4) + 8);
    }
    /// <summary>
    /// Returns self unchanged. The sort key passed by value is never used.
    /// </summary>
    internal static unsafe NativeStd.TreeAllocatorRef* InitTreeAllocatorRef(NativeStd.TreeAllocatorRef* self, NativeStd.SortKey _Parg) {
        return self;
    }
    /// <summary>
    /// Steps back one node through MoveTreeIteratorBaseBack. This works because this iterator type
    /// has the same single-pointer layout as the base iterator. It returns the same iterator so
    /// calls can be chained.
    /// </summary>
    internal static unsafe NativeStd.TreeIterator5* MoveTreeIteratorBack(NativeStd.TreeIterator5* self) {
        MoveTreeIteratorBaseBack((NativeStd.TreeIteratorBase*)self);
        return self;
    }
    /// <summary>
    /// BuildTreeNode first makes a node holding _Val. InsertTreeNodeAt then links that node using
    /// _Where as the position hint and writes the resulting position into result. The container
    /// pointer is reinterpreted as the node list, so the list state must sit at the start of the
    /// container.
    /// </summary>
    internal static unsafe NativeStd.TreeIteratorRef2* InsertValueAt(NativeStd.TreeContainer4* self, NativeStd.TreeIteratorRef2* result, NativeStd.TreeIterator5 _Where, NativeStd.StringStorage2* _Val) {
        InsertTreeNodeAt(self, result, _Where, BuildTreeNode((NativeStd.TreeNodeList2*)self, _Val));
        return result;
    }
    /// <summary>
    /// The key is the whole stored value, which starts at the same address, so this is only a cast.
    /// </summary>
    internal static unsafe NativeStd.BasicString* GetStringKey(NativeStd.StringStorage2* _Val) {
        return (NativeStd.BasicString*)_Val;
    }
    /// <summary>
    /// Identity pass-through that hands the same value pointer on to the next call.
    /// </summary>
    internal static unsafe NativeStd.StringStorage2* ForwardStringStorage(NativeStd.StringStorage2* _Val) {
        return _Val;
    }
    /// <summary>
    /// Puts the string back into its empty inline state: the heap buffer is freed if the capacity
    /// is 16 or more, the capacity is set to 15, the length to 0 and the first byte to zero. The
    /// allocator argument is never read.
    /// </summary>
    internal static unsafe void ResetStringValue(NativeStd.StringAllocator2* _Alval, NativeStd.StringStorage2* _Pdest) {
        NativeStd.StringStorage2* capacityField = (NativeStd.StringStorage2*)((nint)_Pdest + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)_Pdest);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)_Pdest + 16) = 0;
        *(sbyte*)_Pdest = 0;
    }
    /// <summary>
    /// Returns self. The source allocator holds no state here, so nothing is copied.
    /// </summary>
    internal static unsafe NativeStd.TreeAllocatorHolder* InitTreeAllocatorHolder(NativeStd.TreeAllocatorHolder* self, NativeStd.StringAllocator2* source) {
        return self;
    }
    /// <summary>
    /// Performs the same reset as ResetStringValue; the allocator receiver is not read.
    /// </summary>
    internal static unsafe void DestroyStringStorage(NativeStd.StringAllocator2* self, NativeStd.StringStorage2* _Ptr) {
        NativeStd.StringStorage2* capacityField = (NativeStd.StringStorage2*)((nint)_Ptr + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)_Ptr);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }
    /// <summary>
    /// The element count is kept in the container's third word at offset 8, so this is a single
    /// read with no traversal.
    /// </summary>
    internal static unsafe uint GetTreeSize(NativeStd.TreeContainer4* self) {
        return (uint)(*(int*)((nint)self + 8));
    }
    /// <summary>
    /// Moves the iterator forward one node through AdvanceTreeIteratorBase and returns the same
    /// iterator.
    /// </summary>
    internal static unsafe NativeStd.TreeIterator5* ClearTreeIterator(NativeStd.TreeIterator5* self) {
        AdvanceTreeIteratorBase((NativeStd.TreeIteratorBase*)self);
        return self;
    }
    /// <summary>
    /// Returns a fixed upper bound on the element count that does not depend on what the container
    /// holds.
    /// </summary>
    internal static unsafe uint GetTreeMaxSize(NativeStd.TreeContainer4* self) {
        return 134217727u;
    }
    /// <summary>
    /// Forward step for the reference-style iterator. It shares AdvanceTreeIteratorBase because
    /// both iterator types keep the node pointer in their first word.
    /// </summary>
    internal static unsafe NativeStd.TreeIteratorRef2* AdvanceTreeIteratorRef(NativeStd.TreeIteratorRef2* self) {
        AdvanceTreeIteratorBase((NativeStd.TreeIteratorBase*)self);
        return self;
    }
    /// <summary>
    /// Returns the same fixed limit as GetTreeMaxSize, whatever allocator is passed.
    /// </summary>
    internal static unsafe uint GetStringMaxAllocSize(NativeStd.StringAllocator2* self) {
        return 134217727u;
    }
    internal static unsafe AllocatorHolder* ForwardAllocatorHolder(AllocatorHolder* _Arg) {
        return _Arg;
    }
    internal static unsafe NativeStd.StringStorage2* PassStringStorage(NativeStd.StringStorage2* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Returns the tag object unchanged. The iterator argument only selects this overload by its
    /// type.
    /// </summary>
    internal static unsafe NativeStd.bidirectional_iterator_tag* GetTreeIteratorCategory(NativeStd.bidirectional_iterator_tag* self, NativeStd.TreeIterator5* iterator) {
        return self;
    }
    internal static unsafe NativeStd.TreeIterator5* PassTreeIterator(NativeStd.TreeIterator5* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Resets a string value to the empty inline state in place. Only its heap buffer is freed,
    /// never the string object itself.
    /// </summary>
    internal static unsafe void DestroyStringValue(NativeStd.StringStorage2* _Ptr) {
        NativeStd.StringStorage2* capacityField = (NativeStd.StringStorage2*)((nint)_Ptr + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)_Ptr);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }
    internal static unsafe NativeStd.TreeIteratorRef2* PassTreeIteratorRef(NativeStd.TreeIteratorRef2* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Resets the string in the same way as the helpers above. When bit 0 of flags is set, it also
    /// deletes the string object itself. The pointer returned is self in both cases, so when bit 0
    /// was set the caller must not read through it. For example, flags 1 frees both the buffer and
    /// the object, while flags 0 frees only a heap buffer.
    /// </summary>
    internal static unsafe void* DeallocateString(NativeStd.StringStorage2* self, uint flags) {
        NativeStd.StringStorage2* capacityField = (NativeStd.StringStorage2*)((nint)self + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)self);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
        // Only bit 0 of flags is tested; every other bit is ignored.
        if ((flags & 1u) != 0u) {
            delete((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Copies _Src into _Pdest through ConstructStringCopy. Nothing in this method releases what
    /// _Pdest held before.
    /// </summary>
    internal static unsafe void AssignStringValue(NativeStd.StringAllocator2* _Alval, NativeStd.StringStorage2* _Pdest, NativeStd.StringStorage2* _Src) {
        ConstructStringCopy(_Alval, _Pdest, _Src);
    }
    internal static unsafe NativeStd.TreeIteratorRef2* ForwardTreeIteratorRef(NativeStd.TreeIteratorRef2* _Arg) {
        return _Arg;
    }
    internal static unsafe AllocatorHolder* MoveAllocatorHolder(AllocatorHolder* _Arg) {
        return _Arg;
    }
    internal static unsafe AllocatorHolder* ForwardAllocatorHolderRef(AllocatorHolder* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Registers ReleaseTreeAtExit through _atexit_m, so that handler runs when the module exits
    /// rather than at any point the code chooses.
    /// </summary>
    internal static unsafe void RegisterExitHandler() {
        _atexit_m((delegate*<void>)(&ReleaseTreeAtExit));
    }
    /// <summary>
    /// Clearing the table is handed to ClearPairMap, which reads the table base as the map it
    /// starts with.
    /// </summary>
    internal static unsafe void DestroyPairTable(NativeStd.PairTableBase* self) {
        ClearPairMap((NativeStd.PairMap*)self);
    }
    /// <summary>
    /// Treats the start of this struct as a string object (buffer at 0, length at 16, capacity at
    /// 20) and resets it to empty. Bytes from offset 24 onward are left as they are.
    /// </summary>
    internal static unsafe void ResetCoreApiFuncPtrs(CoreApiFuncPtrStruct* self) {
        CoreApiFuncPtrStruct* capacityField = (CoreApiFuncPtrStruct*)((nint)self + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)self);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }
    /// <summary>
    /// Command handler that calls PrepareCommand with argument 0 and then QLIB_TerminateQPSTServer.
    /// It reports 1 whatever that call did.
    /// </summary>
    internal static unsafe byte TerminateServerCommand(CmdDispTableCore* self) {
        PrepareCommand((CmdDispTable*)self, 0);
        QLIB_TerminateQPSTServer();
        return 1;
    }
    /// <summary>
    /// Releases the shared handleTable before calling QLIB_DisconnectAllServers, so no entry in the
    /// table outlives the disconnect. It returns 1 in every case.
    /// </summary>
    internal static unsafe byte DisconnectAllServersCommand(CmdDispTableCore* self) {
        PrepareCommand((CmdDispTable*)self, 0);
        ReleaseHandleTable(handleTable);
        QLIB_DisconnectAllServers();
        return 1;
    }
    /// <summary>
    /// Unlike the two handlers above, this one returns the library's own result. It uses the handle
    /// that GetCommandHandle picks for the arguments false and 0.
    /// </summary>
    internal static unsafe byte IsPhoneConnectedCommand(CmdDispTableCore* self) {
        PrepareCommand((CmdDispTable*)self, 0);
        return QLIB_IsPhoneConnected(GetCommandHandle((CmdDispTable*)self, false, 0));
    }
    /// <summary>
    /// The vector's first word is the pointer to its first element, and it is returned as is.
    /// </summary>
    internal static unsafe NativeStd.VectorElement* GetVectorFirst(NativeStd.VectorBase2* self) {
        return (NativeStd.VectorElement*)*(int*)self;
    }
    /// <summary>
    /// The map's end position is its head node, whose pointer is at offset 4, so the end iterator
    /// never refers to a stored pair.
    /// </summary>
    internal static unsafe NativeStd.PairMapIterator* PairMapEnd(NativeStd.PairMap* self, NativeStd.PairMapIterator* result) {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }
    /// <summary>
    /// Stores a null node pointer, so the iterator compares equal only to other null iterators.
    /// </summary>
    internal static unsafe NativeStd.PairIterator* ResetIterator(NativeStd.PairIterator* self) {
        *(int*)self = 0;
        return self;
    }
    /// <summary>
    /// Two iterators differ exactly when their stored node pointers differ; the nested byte
    /// conversions only negate the equality test. The MarshalAs attribute makes the bool cross the
    /// boundary as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(NativeStd.PairIterator* self, NativeStd.PairIterator* _Right) {
        return (byte)((byte)(*(int*)self == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    /// <summary>
    /// Resets the string at the start of a pair to the empty inline state. Bytes past offset 24 of
    /// the pair are not touched.
    /// </summary>
    internal static unsafe void ResetPairValue(NativeStd.PairValue* self) {
        NativeStd.PairValue* capacityField = (NativeStd.PairValue*)((nint)self + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)self);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }
    /// <summary>
    /// Applies the same heap-or-inline string reset to a value string.
    /// </summary>
    internal static unsafe void DestroyValueString(NativeStd.ValueString* self) {
        NativeStd.ValueString* capacityField = (NativeStd.ValueString*)((nint)self + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)self);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }
    /// <summary>
    /// The begin iterator copies the first-element pointer from offset 0 of the vector.
    /// </summary>
    internal static unsafe NativeStd.VectorIterator* VectorBegin(NativeStd.VectorBase2* self, NativeStd.VectorIterator* result) {
        *(int*)result = *(int*)self;
        return result;
    }
    /// <summary>
    /// Wraps whatever node FindLowerBoundNode returns in the iterator. This method does not check
    /// whether that node's key equals _Keyval.
    /// </summary>
    internal static unsafe NativeStd.PairMapIterator* FindKeyIterator(NativeStd.PairMap* self, NativeStd.PairMapIterator* result, NativeStd.BasicString* _Keyval) {
        *(int*)result = (int)FindLowerBoundNode(self, _Keyval);
        return result;
    }
    /// <summary>
    /// InsertKeyNode does the lookup, any insertion, and fills in result. This wrapper only returns
    /// the same result pointer.
    /// </summary>
    internal static unsafe NativeStd.PairInsertResult* InsertKeyIterator(NativeStd.PairMap* self, NativeStd.PairInsertResult* result, NativeStd.BasicString* _Keyval) {
        InsertKeyNode(self, result, _Keyval);
        return result;
    }
    /// <summary>
    /// Frees the block whose pointer is stored at offset 4, the head node word. Any nodes still
    /// linked below it must be released first, or they can no longer be reached.
    /// </summary>
    internal static unsafe void FreeNodeBlock(NativeStd.NodeList2* self) {
        delete((void*)*(int*)((nint)self + 4));
    }
    /// <summary>
    /// The key string starts at offset 12 of a map node, right after the three link words.
    /// </summary>
    internal static unsafe NativeStd.BasicString* GetPairFromNode(NativeStd.MapTreeNode._Node* _Pnode) {
        return (NativeStd.BasicString*)((nint)_Pnode + 12);
    }
    internal static unsafe NativeStd.MapAllocator2* InitMapAllocator(NativeStd.MapAllocator2* self) {
        return self;
    }
    /// <summary>
    /// Two iterators are equal when their stored node pointers are equal.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(NativeStd.PairIterator* self, NativeStd.PairIterator* _Right) {
        return (byte)(*(int*)self == *(int*)_Right ? 1 : 0) != 0;
    }
    /// <summary>
    /// Clears the iterator's only word, leaving it pointing at no node.
    /// </summary>
    internal static unsafe NativeStd.MapTreeIteratorBase* ResetMapTreeIterator(NativeStd.MapTreeIteratorBase* self) {
        *(int*)self = 0;
        return self;
    }
    /// <summary>
    /// Reads the node pointer back out of the iterator's only word.
    /// </summary>
    internal static unsafe NativeStd.MapTreeNode._Node* GetMapTreeNode(NativeStd.MapTreeIteratorBase* self) {
        return (NativeStd.MapTreeNode._Node*)*(int*)self;
    }
    /// <summary>
    /// Stores _Pnode as the iterator's position; the list argument is not kept.
    /// </summary>
    internal static unsafe NativeStd.PairMapIterator* InitPairMapIterator(NativeStd.PairMapIterator* self, NativeStd.MapTreeNode._Node* _Pnode, NativeStd.NodeList2* _Plist) {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// The pair value is 12 bytes into the node the iterator holds, so the iterator's pointer plus
    /// 12 is the value's address.
    /// </summary>
    internal static unsafe NativeStd.PairValue* GetPairMapIteratorValue(NativeStd.PairMapIterator* self) {
        return (NativeStd.PairValue*)(*(int*)self + 12);
    }
    internal static unsafe NativeStd.VectorElement* GetVectorIteratorElement(NativeStd.VectorIterator* self) {
        return (NativeStd.VectorElement*)*(int*)self;
    }
    /// <summary>
    /// Uses the same 12-byte offset as GetPairMapIteratorValue, but starts from a node instead of
    /// an iterator.
    /// </summary>
    internal static unsafe NativeStd.PairValue* GetPairValueFromNode(NativeStd.MapTreeNode._Node* _Pnode) {
        return (NativeStd.PairValue*)((nint)_Pnode + 12);
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeStd.MapAllocator2* CopyMapAllocator(NativeStd.MapAllocator2* self, NativeStd.MapAllocator2* source) {
        return self;
    }
    /// <summary>
    /// Frees the node with a single delete. The count argument is not read, so this fits only
    /// blocks that came from one allocation.
    /// </summary>
    internal static unsafe void DeallocateMapNode(NativeStd.MapNodeAllocator* self, NativeStd.MapTreeNode._Node* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe NativeStd.PairIterator* InitPairIterator(NativeStd.PairIterator* self, NativeStd.MapTreeNode._Node* _Pnode, NativeStd.NodeList2* _Plist) {
        *(int*)self = (int)_Pnode;
        return self;
    }
    internal static unsafe NativeStd.PairValue* GetPairIteratorValue(NativeStd.PairIterator* self) {
        return (NativeStd.PairValue*)(*(int*)self + 12);
    }
    /// <summary>
    /// Stores the element address in the iterator; the container argument is ignored.
    /// </summary>
    internal static unsafe NativeStd.VectorIterator* InitVectorIterator(NativeStd.VectorIterator* self, NativeStd.VectorElement* _Parg, NativeStd._Container_base0* _Pvector) {
        *(int*)self = (int)_Parg;
        return self;
    }
    internal static unsafe NativeStd.VectorElement* GetVectorIteratorPairElement(NativeStd.VectorIteratorPair* self) {
        return (NativeStd.VectorElement*)*(int*)self;
    }
    /// <summary>
    /// Reads the head pointer at offset 4 and returns it as the address of the head node's left
    /// link, which is at offset 0.
    /// </summary>
    internal static unsafe NativeStd.MapTreeNode._Node** GetMapHeadNode(NativeStd.PairMap* self) {
        return (NativeStd.MapTreeNode._Node**)*(int*)((nint)self + 4);
    }
    /// <summary>
    /// The head pointer plus 4 gives the address of the head node's parent link.
    /// </summary>
    internal static unsafe NativeStd.MapTreeNode._Node** GetMapRootLink(NativeStd.PairMap* self) {
        return (NativeStd.MapTreeNode._Node**)(*(int*)((nint)self + 4) + 4);
    }
    /// <summary>
    /// In map nodes, the byte at offset 44 is read as the color and the byte at offset 45 as the
    /// boundary mark, which matches what DestroyMapTree tests.
    /// </summary>
    internal static unsafe sbyte* MapNodeColorFlag(NativeStd.MapTreeNode._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 44);
    }
    internal static unsafe sbyte* MapNodeIsNilFlag(NativeStd.MapTreeNode._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 45);
    }
    /// <summary>
    /// Map nodes use the same layout as tree nodes: left at 0, parent at 4 and right at 8.
    /// </summary>
    internal static unsafe NativeStd.MapTreeNode._Node** MapNodeLeftLink(NativeStd.MapTreeNode._Node* _Pnode) {
        return (NativeStd.MapTreeNode._Node**)_Pnode;
    }
    internal static unsafe NativeStd.MapTreeNode._Node** MapNodeParentLink(NativeStd.MapTreeNode._Node* _Pnode) {
        return (NativeStd.MapTreeNode._Node**)((nint)_Pnode + 4);
    }
    internal static unsafe NativeStd.MapTreeNode._Node** MapNodeRightLink(NativeStd.MapTreeNode._Node* _Pnode) {
        return (NativeStd.MapTreeNode._Node**)((nint)_Pnode + 8);
    }
    internal static unsafe NativeStd.MapTreeNode* ConstructMapTreeNode(NativeStd.MapTreeNode* self, NativeStd.SortKey* _Parg, NativeStd.MapAllocator2* _Al) {
        return self;
    }
    /// <summary>
    /// As in AllocateTreeNodes, the count goes straight to AllocateMapNodeBlock with 0 as the
    /// second argument.
    /// </summary>
    internal static unsafe NativeStd.MapTreeNode._Node* AllocateMapNodes(NativeStd.MapNodeAllocator* self, uint _Count) {
        return AllocateMapNodeBlock(_Count, 0);
    }
    /// <summary>
    /// Stores the node pointer in the iterator's only word; the list argument is ignored.
    /// </summary>
    internal static unsafe NativeStd.MapTreeIteratorBase* InitMapTreeIterator(NativeStd.MapTreeIteratorBase* self, NativeStd.MapTreeNode._Node* _Pnode, NativeStd.NodeList2* _Plist) {
        *(int*)self = (int)_Pnode;
        return self;
    }
    internal static unsafe NativeStd.VectorIteratorPair* InitVectorIteratorPair(NativeStd.VectorIteratorPair* self, NativeStd.VectorElement* _Parg, NativeStd._Container_base0* _Pvector) {
        *(int*)self = (int)_Parg;
        return self;
    }
    /// <summary>
    /// Uses the same teardown as DestroyTree, applied to map nodes: right subtrees by recursion and
    /// the left spine by the loop. Each pair at offset 12 has its leading string reset before the
    /// node is deleted. An empty subtree, marked by a nonzero byte at offset 45, returns at once.
    /// </summary>
    internal static unsafe void DestroyMapTree(NativeStd.PairMap* self, NativeStd.MapTreeNode._Node* _Rootnode) {
        NativeStd.MapTreeNode._Node* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 45) == 0) {
            do {
                // The right subtree is cleared first, so the loop below can follow left links
                // without visiting any node twice.
                DestroyMapTree(self, (NativeStd.MapTreeNode._Node*)*(int*)((nint)node + 8));
                // The left child is saved before the delete, and the loop condition then checks
                // that saved child's byte at offset 45.
                node = (NativeStd.MapTreeNode._Node*)*(int*)node;
                // The pair starts at offset 12, and its first member is the string reset below.
                NativeStd.PairValue* value = (NativeStd.PairValue*)((nint)_Rootnode + 12);
                NativeStd.PairValue* capacityField = (NativeStd.PairValue*)((nint)value + 20);
                // A capacity of 16 or more means a heap buffer to free; a capacity of 15 means the
                // text is inline and only the fields are reset.
                if (16u <= (uint)(*(int*)capacityField)) {
                    delete((void*)*(int*)value);
                }
                *(int*)capacityField = 15;
                *(int*)((nint)value + 16) = 0;
                *(sbyte*)value = 0;
                // The node memory goes only after its string has been released, and the loop then
                // continues with the saved left child.
                delete((void*)_Rootnode);
                _Rootnode = node;
            } while (*(sbyte*)((nint)node + 45) == 0);
        }
    }
    /// <summary>
    /// Returns the address of the head node's right link, at offset 8 of the head pointer read from
    /// self plus 4.
    /// </summary>
    internal static unsafe NativeStd.MapTreeNode._Node** GetMapHeadLink(NativeStd.PairMap* self) {
        return (NativeStd.MapTreeNode._Node**)(*(int*)((nint)self + 4) + 8);
    }
    internal static unsafe NativeStd.MapValueArgument* InitMapValueArgument(NativeStd.MapValueArgument* self, NativeStd.SortKey _Parg) {
        return self;
    }
    /// <summary>
    /// Steps back through MoveMapTreeIteratorBack, relying on the shared one-word iterator layout.
    /// </summary>
    internal static unsafe NativeStd.PairIterator* MovePairIteratorBack(NativeStd.PairIterator* self) {
        MoveMapTreeIteratorBack((NativeStd.MapTreeIteratorBase*)self);
        return self;
    }
    /// <summary>
    /// BuildMapNode makes the node holding _Val before InsertMapNodeAt links it near _Where. The
    /// map pointer is reused as the node list, so that list must start at the map's address.
    /// </summary>
    internal static unsafe NativeStd.PairMapIterator* InsertPairAt(NativeStd.PairMap* self, NativeStd.PairMapIterator* result, NativeStd.PairIterator _Where, NativeStd.PairValue* _Val) {
        InsertMapNodeAt(self, result, _Where, BuildMapNode((NativeStd.NodeList2*)self, _Val));
        return result;
    }
    /// <summary>
    /// The key is the pair's first member, at the pair's own address, so only a cast is needed.
    /// </summary>
    internal static unsafe NativeStd.BasicString* GetPairKey(NativeStd.PairValue* _Val) {
        return (NativeStd.BasicString*)_Val;
    }
    internal static unsafe NativeStd.PairValue* ForwardPairValue(NativeStd.PairValue* _Val) {
        return _Val;
    }
    /// <summary>
    /// Resets the leading string of the destination pair; the allocator argument is not read.
    /// </summary>
    internal static unsafe void ResetPairStorage(NativeStd.MapAllocator2* _Alval, NativeStd.PairValue* _Pdest) {
        NativeStd.PairValue* capacityField = (NativeStd.PairValue*)((nint)_Pdest + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)_Pdest);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)_Pdest + 16) = 0;
        *(sbyte*)_Pdest = 0;
    }
    internal static unsafe NativeStd.MapNodeAllocator* InitMapNodeAllocator(NativeStd.MapNodeAllocator* self, NativeStd.MapAllocator2* source) {
        return self;
    }
    /// <summary>
    /// Performs the same heap-or-inline reset, applied to a pair.
    /// </summary>
    internal static unsafe void DestroyPairStorage(NativeStd.MapAllocator2* self, NativeStd.PairValue* _Ptr) {
        NativeStd.PairValue* capacityField = (NativeStd.PairValue*)((nint)_Ptr + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)_Ptr);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }
    /// <summary>
    /// The pair count is at offset 8, as in GetTreeSize, so no nodes are walked.
    /// </summary>
    internal static unsafe uint GetPairMapSize(NativeStd.PairMap* self) {
        return (uint)(*(int*)((nint)self + 8));
    }
    /// <summary>
    /// Moves forward one node through the shared AdvanceMapTreeIterator routine.
    /// </summary>
    internal static unsafe NativeStd.PairIterator* AdvancePairIterator(NativeStd.PairIterator* self) {
        AdvanceMapTreeIterator((NativeStd.MapTreeIteratorBase*)self);
        return self;
    }
    /// <summary>
    /// Returns a fixed limit that does not depend on the map's contents.
    /// </summary>
    internal static unsafe uint GetPairMapMaxSize(NativeStd.PairMap* self) {
        return 134217727u;
    }
    /// <summary>
    /// Moves the map iterator forward one node through the same routine as AdvancePairIterator.
    /// </summary>
    internal static unsafe NativeStd.PairMapIterator* AdvancePairMapIterator(NativeStd.PairMapIterator* self) {
        AdvanceMapTreeIterator((NativeStd.MapTreeIteratorBase*)self);
        return self;
    }
    internal static unsafe uint GetMapAllocatorMaxSize(NativeStd.MapAllocator2* self) {
        return 134217727u;
    }
    internal static unsafe MapAllocatorHolder* ForwardMapAllocatorHolder(MapAllocatorHolder* _Arg) {
        return _Arg;
    }
    internal static unsafe NativeStd.PairValue* PassPairValue(NativeStd.PairValue* _Arg) {
        return _Arg;
    }
    internal static unsafe NativeStd.bidirectional_iterator_tag* GetPairIteratorCategory(NativeStd.bidirectional_iterator_tag* self, NativeStd.PairIterator* iterator) {
        return self;
    }
    internal static unsafe NativeStd.PairIterator* PassPairIterator(NativeStd.PairIterator* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Resets a pair's leading string in place without freeing the pair itself.
    /// </summary>
    internal static unsafe void DestroyMapPair(NativeStd.PairValue* _Ptr) {
        NativeStd.PairValue* capacityField = (NativeStd.PairValue*)((nint)_Ptr + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)_Ptr);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }
    internal static unsafe NativeStd.PairMapIterator* PassPairMapIterator(NativeStd.PairMapIterator* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Works like DeallocateString for pairs: bit 0 of flags decides whether the pair object is
    /// deleted after its string has been reset. The returned pointer equals self either way.
    /// </summary>
    internal static unsafe void* DeallocateMapPair(NativeStd.PairValue* self, uint flags) {
        NativeStd.PairValue* capacityField = (NativeStd.PairValue*)((nint)self + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)self);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
        if ((flags & 1u) != 0u) {
            delete((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Copies _Src into _Pdest through ConstructPairCopy. Nothing here frees what _Pdest held
    /// before.
    /// </summary>
    internal static unsafe void AssignMapPair(NativeStd.MapAllocator2* _Alval, NativeStd.PairValue* _Pdest, NativeStd.PairValue* _Src) {
        ConstructPairCopy(_Alval, _Pdest, _Src);
    }
    internal static unsafe NativeStd.PairMapIterator* ForwardPairMapIterator(NativeStd.PairMapIterator* _Arg) {
        return _Arg;
    }
    internal static unsafe MapAllocatorHolder* MoveMapAllocatorHolder(MapAllocatorHolder* _Arg) {
        return _Arg;
    }
    internal static unsafe MapAllocatorHolder* ForwardMapAllocatorHolderRef(MapAllocatorHolder* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Registers ReleaseMapAtExit with _atexit_m, the map counterpart of RegisterExitHandler.
    /// </summary>
    internal static unsafe void RegisterMapExitHandler() {
        _atexit_m((delegate*<void>)(&ReleaseMapAtExit));
    }
    /// <summary>
    /// Clearing is handed to ClearSetTree, which reads the table base as a tree container.
    /// </summary>
    internal static unsafe void DestroySetTable(NativeStd.SetTableBase* self) {
        ClearSetTree((NativeStd.TreeContainer2*)self);
    }
    /// <summary>
    /// Applies the same string-style reset as ResetCoreApiFuncPtrs to the first 24 bytes of this
    /// struct.
    /// </summary>
    internal static unsafe void ResetWanApiFuncPtrs(WanApiFuncPtrStruct* self) {
        WanApiFuncPtrStruct* capacityField = (WanApiFuncPtrStruct*)((nint)self + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)self);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }
    /// <summary>
    /// A vector is three 32-bit pointers: the first element at 0, the end of the used elements at 4
    /// and the end of storage at 8. All three set to zero means an empty vector with no buffer,
    /// which is the state the Clear and Tidy methods test for.
    /// </summary>
    internal static unsafe NativeStd.BpAgcVector* InitBpAgcVector(NativeStd.BpAgcVector* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    /// <summary>
    /// Only a non-null buffer is passed to DestroyContainerBase and then deleted; elements are not
    /// destroyed one by one. Because all three words are zeroed afterwards, a second call finds a
    /// null buffer and frees nothing.
    /// </summary>
    internal static unsafe void ClearBpAgcVector(NativeStd.BpAgcVector* self) {
        if (*(int*)self != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
    /// <summary>
    /// Uses the same three-word layout and the same empty state as InitBpAgcVector.
    /// </summary>
    internal static unsafe NativeStd.GloBpAgcVector* InitGloBpAgcVector(NativeStd.GloBpAgcVector* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    /// <summary>
    /// Follows the same release order as ClearBpAgcVector: container base first, then the buffer,
    /// then the three words are zeroed.
    /// </summary>
    internal static unsafe void ClearGloBpAgcVector(NativeStd.GloBpAgcVector* self) {
        if (*(int*)self != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
    /// <summary>
    /// Zeroes the three pointer words, giving an empty vector with no buffer.
    /// </summary>
    internal static unsafe NativeStd.MeasurementReportVector* InitMeasurementReportVector(NativeStd.MeasurementReportVector* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    /// <summary>
    /// Frees the buffer only when the first word is non-null, then zeroes all three words.
    /// </summary>
    internal static unsafe void ClearMeasurementReportVector(NativeStd.MeasurementReportVector* self) {
        if (*(int*)self != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
    /// <summary>
    /// Gives the same empty three-word state as the other vector initializers.
    /// </summary>
    internal static unsafe NativeStd.JammerVector* InitBroadBandJammerVector(NativeStd.JammerVector* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    /// <summary>
    /// Uses the same release sequence as the other Clear methods.
    /// </summary>
    internal static unsafe void ClearBroadBandJammerVector(NativeStd.JammerVector* self) {
        if (*(int*)self != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
    /// <summary>
    /// Zeroes the first, used-end and storage-end words.
    /// </summary>
    internal static unsafe NativeStd.SocSummaryVector* InitSocMeasurementVector(NativeStd.SocSummaryVector* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    /// <summary>
    /// Uses the same conditional free and zeroing as the other Clear methods.
    /// </summary>
    internal static unsafe void ClearSocMeasurementVector(NativeStd.SocSummaryVector* self) {
        if (*(int*)self != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
    /// <summary>
    /// The end of the set tree is its head node, read from offset 4.
    /// </summary>
    internal static unsafe NativeStd.TreeInsertResult* TreeContainerEnd(NativeStd.TreeContainer2* self, NativeStd.TreeInsertResult* result) {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }
    /// <summary>
    /// Clears the iterator to a null node pointer.
    /// </summary>
    internal static unsafe NativeStd.TreeIterator2* ResetTreeIterator2(NativeStd.TreeIterator2* self) {
        *(int*)self = 0;
        return self;
    }
    /// <summary>
    /// Returns true when the stored node pointers differ; the nested conversions only negate the
    /// equality test.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TreeIteratorNotEqual(NativeStd.TreeIterator2* self, NativeStd.TreeIterator2* _Right) {
        return (byte)((byte)(*(int*)self == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    /// <summary>
    /// Applies the same heap-or-inline string reset, here to a string buffer.
    /// </summary>
    internal static unsafe void DestroyStringBuffer(NativeStd.StringBuffer* self) {
        NativeStd.StringBuffer* capacityField = (NativeStd.StringBuffer*)((nint)self + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)self);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }
    /// <summary>
    /// Applies the same reset to a set value string.
    /// </summary>
    internal static unsafe void DestroySetValueString(NativeStd.SetValueString* self) {
        NativeStd.SetValueString* capacityField = (NativeStd.SetValueString*)((nint)self + 20);
        if (16u <= (uint)(*(int*)capacityField)) {
            delete((void*)*(int*)self);
        }
        *(int*)capacityField = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
    }
    /// <summary>
    /// Begin copies the first-element pointer from offset 0.
    /// </summary>
    internal static unsafe NativeStd.BpAgcVectorIterator* BpAgcBegin(NativeStd.BpAgcVector* self, NativeStd.BpAgcVectorIterator* result) {
        *(int*)result = *(int*)self;
        return result;
    }
    /// <summary>
    /// End copies the used-end pointer from offset 4, one past the last element in use.
    /// </summary>
    internal static unsafe NativeStd.BpAgcVectorIterator* BpAgcEnd(NativeStd.BpAgcVector* self, NativeStd.BpAgcVectorIterator* result) {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }
    /// <summary>
    /// True when _Ptr lies in the half-open range from first up to used-end, compared as unsigned
    /// addresses. For example, with first at 1000 and used-end at 1496, 1248 is in range but 1496
    /// and 999 are not. An empty vector, where first equals used-end, contains no pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsBpAgcPointerInRange(NativeStd.BpAgcVector* self, CGPS_BP_AGC_RF_StatusInfo* _Ptr) {
        int inRange;
        // Both tests must fail for the pointer to count as inside: it is not at or past used-end,
        // and not below first.
        if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)self + 4))) && !((uint)(*(int*)self) > (nuint)(nint)_Ptr)) {
            inRange = 1;
        } else {
            inRange = 0;
        }
        return (byte)inRange != 0;
    }
    /// <summary>
    /// Runs the same sequence as ClearBpAgcVector.
    /// </summary>
    internal static unsafe void TidyBpAgcVector(NativeStd.BpAgcVector* self) {
        if (*(int*)self != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
    /// <summary>
    /// Has an empty body, so the range is not walked and no element gets any cleanup.
    /// </summary>
    internal static unsafe void DestroyBpAgcRange(NativeStd.BpAgcVector* self, CGPS_BP_AGC_RF_StatusInfo* first, CGPS_BP_AGC_RF_StatusInfo* last) {
    }
    /// <summary>
    /// Zeroes the three words as the vector initializer does; the allocator is ignored.
    /// </summary>
    internal static unsafe NativeStd.BpAgcVectorBase* InitBpAgcVectorBase(NativeStd.BpAgcVectorBase* self, NativeStd.BpAgcAllocator* _Al) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    /// <summary>
    /// Has an empty body, so nothing is released here.
    /// </summary>
    internal static unsafe void DestroyBpAgcVectorBase(NativeStd.BpAgcVectorBase* self) {
    }
    internal static unsafe NativeStd.BpAgcAllocator* InitBpAgcAllocator(NativeStd.BpAgcAllocator* self) {
        return self;
    }
    /// <summary>
    /// Begin reads offset 0 of the vector.
    /// </summary>
    internal static unsafe NativeStd.GloBpAgcVectorIterator* GloBpAgcBegin(NativeStd.GloBpAgcVector* self, NativeStd.GloBpAgcVectorIterator* result) {
        *(int*)result = *(int*)self;
        return result;
    }
    /// <summary>
    /// End reads the used-end word at offset 4.
    /// </summary>
    internal static unsafe NativeStd.GloBpAgcVectorIterator* GloBpAgcEnd(NativeStd.GloBpAgcVector* self, NativeStd.GloBpAgcVectorIterator* result) {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }
    /// <summary>
    /// Uses the same half-open unsigned range test as IsBpAgcPointerInRange.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsGloBpAgcPointerInRange(NativeStd.GloBpAgcVector* self, CGPS_GLO_BP_AGC_RF_StatusInfo* _Ptr) {
        int inRange;
        if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)self + 4))) && !((uint)(*(int*)self) > (nuint)(nint)_Ptr)) {
            inRange = 1;
        } else {
            inRange = 0;
        }
        return (byte)inRange != 0;
    }
    /// <summary>
    /// Frees a non-null buffer after DestroyContainerBase, then zeroes all three words.
    /// </summary>
    internal static unsafe void TidyGloBpAgcVector(NativeStd.GloBpAgcVector* self) {
        if (*(int*)self != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
    /// <summary>
    /// Empty body; elements in the range are not visited.
    /// </summary>
    internal static unsafe void DestroyGloBpAgcRange(NativeStd.GloBpAgcVector* self, CGPS_GLO_BP_AGC_RF_StatusInfo* first, CGPS_GLO_BP_AGC_RF_StatusInfo* last) {
    }
    internal static unsafe NativeStd.GloBpAgcVectorBase* InitGloBpAgcVectorBase(NativeStd.GloBpAgcVectorBase* self, NativeStd.GloBpAgcAllocator* _Al) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe void DestroyGloBpAgcVectorBase(NativeStd.GloBpAgcVectorBase* self) {
    }
    internal static unsafe NativeStd.GloBpAgcAllocator* InitGloBpAgcAllocator(NativeStd.GloBpAgcAllocator* self) {
        return self;
    }
    /// <summary>
    /// Begin reads the first-element word.
    /// </summary>
    internal static unsafe NativeStd.MeasurementReportVectorIterator* MeasurementReportBegin(NativeStd.MeasurementReportVector* self, NativeStd.MeasurementReportVectorIterator* result) {
        *(int*)result = *(int*)self;
        return result;
    }
    /// <summary>
    /// End reads the used-end word.
    /// </summary>
    internal static unsafe NativeStd.MeasurementReportVectorIterator* MeasurementReportEnd(NativeStd.MeasurementReportVector* self, NativeStd.MeasurementReportVectorIterator* result) {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }
    /// <summary>
    /// True only for addresses from first up to, but not including, used-end.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsMeasurementPointerInRange(NativeStd.MeasurementReportVector* self, CGPS_MeasurementReportInfo* _Ptr) {
        int inRange;
        if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)self + 4))) && !((uint)(*(int*)self) > (nuint)(nint)_Ptr)) {
            inRange = 1;
        } else {
            inRange = 0;
        }
        return (byte)inRange != 0;
    }
    /// <summary>
    /// Runs the same release and zeroing as the other Tidy methods.
    /// </summary>
    internal static unsafe void TidyMeasurementReportVector(NativeStd.MeasurementReportVector* self) {
        if (*(int*)self != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
    internal static unsafe void DestroyMeasurementReportRange(NativeStd.MeasurementReportVector* self, CGPS_MeasurementReportInfo* first, CGPS_MeasurementReportInfo* last) {
    }
    internal static unsafe NativeStd.MeasurementVectorBase* InitMeasurementVectorBase(NativeStd.MeasurementVectorBase* self, NativeStd.MeasurementReportAllocator* _Al) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe void DestroyMeasurementVectorBase(NativeStd.MeasurementVectorBase* self) {
    }
    internal static unsafe NativeStd.MeasurementReportAllocator* InitMeasurementReportAllocator(NativeStd.MeasurementReportAllocator* self) {
        return self;
    }
    /// <summary>
    /// Begin copies the pointer at offset 0.
    /// </summary>
    internal static unsafe NativeStd.JammerVectorIterator* JammerBegin(NativeStd.JammerVector* self, NativeStd.JammerVectorIterator* result) {
        *(int*)result = *(int*)self;
        return result;
    }
    /// <summary>
    /// End copies the pointer at offset 4.
    /// </summary>
    internal static unsafe NativeStd.JammerVectorIterator* JammerEnd(NativeStd.JammerVector* self, NativeStd.JammerVectorIterator* result) {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }
    /// <summary>
    /// Applies the same range test to jammer entries; an empty vector rejects every pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsJammerPointerInRange(NativeStd.JammerVector* self, GNSS_BroadBandJammerInfoStatus* _Ptr) {
        int inRange;
        if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)self + 4))) && !((uint)(*(int*)self) > (nuint)(nint)_Ptr)) {
            inRange = 1;
        } else {
            inRange = 0;
        }
        return (byte)inRange != 0;
    }
    /// <summary>
    /// Frees the buffer only if one exists and always leaves the three words zeroed.
    /// </summary>
    internal static unsafe void TidyJammerVector(NativeStd.JammerVector* self) {
        if (*(int*)self != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
    internal static unsafe void DestroyJammerRange(NativeStd.JammerVector* self, GNSS_BroadBandJammerInfoStatus* first, GNSS_BroadBandJammerInfoStatus* last) {
    }
    internal static unsafe NativeStd.JammerVectorBase* InitJammerVectorBase(NativeStd.JammerVectorBase* self, NativeStd.JammerAllocator* _Al) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe void DestroyJammerVectorBase(NativeStd.JammerVectorBase* self) {
    }
    internal static unsafe NativeStd.JammerAllocator* InitJammerAllocator(NativeStd.JammerAllocator* self) {
        return self;
    }
    /// <summary>
    /// Begin copies the pointer at offset 0.
    /// </summary>
    internal static unsafe NativeStd.SocSummaryVectorIterator* SocSummaryBegin(NativeStd.SocSummaryVector* self, NativeStd.SocSummaryVectorIterator* result) {
        *(int*)result = *(int*)self;
        return result;
    }
    /// <summary>
    /// End copies the pointer at offset 4.
    /// </summary>
    internal static unsafe NativeStd.SocSummaryVectorIterator* SocSummaryEnd(NativeStd.SocSummaryVector* self, NativeStd.SocSummaryVectorIterator* result) {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }
    /// <summary>
    /// Applies the same half-open range test to summary entries.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSocPointerInRange(NativeStd.SocSummaryVector* self, GNSS_SOC_MeasurementSummary* _Ptr) {
        int inRange;
        if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)self + 4))) && !((uint)(*(int*)self) > (nuint)(nint)_Ptr)) {
            inRange = 1;
        } else {
            inRange = 0;
        }
        return (byte)inRange != 0;
    }
    /// <summary>
    /// Runs the same release sequence, so a second call frees nothing.
    /// </summary>
    internal static unsafe void TidySocSummaryVector(NativeStd.SocSummaryVector* self) {
        if (*(int*)self != 0) {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            delete((void*)*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
    internal static unsafe void DestroySocSummaryRange(NativeStd.SocSummaryVector* self, GNSS_SOC_MeasurementSummary* first, GNSS_SOC_MeasurementSummary* last) {
    }
    internal static unsafe NativeStd.SocVectorBase* InitSocVectorBase(NativeStd.SocVectorBase* self, NativeStd.SocSummaryAllocator* _Al) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe void DestroySocVectorBase(NativeStd.SocVectorBase* self) {
    }
    internal static unsafe NativeStd.SocSummaryAllocator* InitSocSummaryAllocator(NativeStd.SocSummaryAllocator* self) {
        return self;
    }
    /// <summary>
    /// Stores the lower-bound node from FindSetLowerBoundNode. Whether its key matches _Keyval is
    /// not checked here.
    /// </summary>
    internal static unsafe NativeStd.TreeInsertResult* FindSetKeyIterator(NativeStd.TreeContainer2* self, NativeStd.TreeInsertResult* result, NativeStd.BasicString* _Keyval) {
        *(int*)result = (int)FindSetLowerBoundNode(self, _Keyval);
        return result;
    }
    /// <summary>
    /// InsertSetKeyNode fills in result; this wrapper only passes it back.
    /// </summary>
    internal static unsafe NativeStd.SetMapNode* InsertSetKeyIterator(NativeStd.TreeContainer2* self, NativeStd.SetMapNode* result, NativeStd.BasicString* _Keyval) {
        InsertSetKeyNode(self, result, _Keyval);
        return result;
    }
    /// <summary>
    /// Frees the block pointed to at offset 4, the head node word.
    /// </summary>
    internal static unsafe void FreeTreeNodeBlock(NativeStd.TreeNodeList* self) {
        delete((void*)*(int*)((nint)self + 4));
    }
    /// <summary>
    /// The key string sits at offset 12 of a set node.
    /// </summary>
    internal static unsafe NativeStd.BasicString* GetKeyFromTreeNode(NativeStd.TreeBase._Node* _Pnode) {
        return (NativeStd.BasicString*)((nint)_Pnode + 12);
    }
    internal static unsafe NativeStd.StringAllocator* InitStringAllocator(NativeStd.StringAllocator* self) {
        return self;
    }
    /// <summary>
    /// Equality is equality of the stored node pointers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TreeIteratorEqual(NativeStd.TreeIterator2* self, NativeStd.TreeIterator2* _Right) {
        return (byte)(*(int*)self == *(int*)_Right ? 1 : 0) != 0;
    }
    internal static unsafe NativeStd.TreeBaseIterator* ResetTreeBaseIterator(NativeStd.TreeBaseIterator* self) {
        *(int*)self = 0;
        return self;
    }
    /// <summary>
    /// Reads the node pointer from the iterator's only word.
    /// </summary>
    internal static unsafe NativeStd.TreeBase._Node* GetTreeBaseNode(NativeStd.TreeBaseIterator* self) {
        return (NativeStd.TreeBase._Node*)*(int*)self;
    }
    /// <summary>
    /// Stores _Pnode; the node list argument is not kept.
    /// </summary>
    internal static unsafe NativeStd.TreeInsertResult* InitTreeInsertResult(NativeStd.TreeInsertResult* self, NativeStd.TreeBase._Node* _Pnode, NativeStd.TreeNodeList* _Plist) {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// The value of the node the result points at starts 12 bytes into that node.
    /// </summary>
    internal static unsafe NativeStd.StringBuffer* GetTreeInsertResultValue(NativeStd.TreeInsertResult* self) {
        return (NativeStd.StringBuffer*)(*(int*)self + 12);
    }
    /// <summary>
    /// The count is the byte distance from first to used-end divided by 248, the stride used for
    /// each element. For example, first at 1000 and used-end at 1496 give 496 / 248 = 2. An empty
    /// or zeroed vector gives 0.
    /// </summary>
    internal static unsafe uint GetBpAgcCount(NativeStd.BpAgcVector* self) {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) / 248);
    }
    /// <summary>
    /// Uses the same formula with the storage-end word at offset 8. For example, storage-end at
    /// 1992 and first at 1000 give a capacity of 4, and this is never less than the count while the
    /// three words stay in order.
    /// </summary>
    internal static unsafe uint GetBpAgcCapacity(NativeStd.BpAgcVector* self) {
        return (uint)((*(int*)((nint)self + 8) - *(int*)self) / 248);
    }
}
