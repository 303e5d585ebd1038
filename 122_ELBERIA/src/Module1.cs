/*
 * Helpers that work on raw native memory through fixed byte offsets. They cover a string record
 * with a 16-byte inline buffer or a heap pointer, ordered trees keyed by unsigned integers that
 * hold key/string entries, a packet buffer with separate write and read areas, and dispatcher
 * listener records kept in sets. String contents are moved rather than duplicated: the source is
 * reset to the empty state, so exactly one record owns any heap buffer. Entry cleanup frees the
 * string's heap buffer before the entry or node memory goes, because the buffer pointer lives
 * inside that memory.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Bound to the unmanaged entry point named delete. Every heap release in this file, string
    /// buffers and tree nodes alike, goes through it.
    /// </summary>
    [DllImport("*", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// Used by MoveStringAssign to copy inline string bytes, including the terminator.
    /// </summary>
    [DllImport("*", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// Used only by CopyCStringToBuffer, which always passes a destination size of 200.
    /// </summary>
    [DllImport("*", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

    /// <summary>
    /// Puts self into the empty state first (capacity 15 at offset 20, length 0 at offset 16, zero
    /// first byte). MoveStringAssign reads self's capacity to decide whether to delete a heap
    /// buffer, so leftover bytes there could otherwise be freed as a pointer.
    /// </summary>
    internal static unsafe NativeStd.BasicString* CreateStringCopy(NativeStd.BasicString* self, NativeStd.BasicString* _Right)
    {
        *((int*)((nint)self + 20)) = 15;
        *((int*)((nint)self + 16)) = 0;
        *((sbyte*)self) = (sbyte)(0);
        // The characters are moved, not copied. Afterwards _Right is empty with capacity 15, and
        // self owns any heap buffer _Right had.
        MoveStringAssign((NativeStd.BasicString*)(self), _Right);
        return self;
    }

    /// <summary>
    /// Measures _Ptr as a zero-terminated byte string, then hands the pointer and length to lgk and
    /// returns lgk's result.
    /// </summary>
    internal static unsafe NativeStd.BasicString* AssignCString(NativeStd.BasicString* self, sbyte* _Ptr)
    {
        var end = (sbyte*)(_Ptr);
        // An empty string skips the loop and leaves end at _Ptr, giving length 0. Otherwise the
        // do-while starts one byte past the first nonzero byte and stops on the terminator.
        if ((*_Ptr) != 0)
        {
            do
            {
                end = (sbyte*)((nint)end + (1));
            }
            while ((*end) != 0);
        }
        // Example: for the bytes 'a','b','c',0 the scan stops at offset 3, so length is 3. The
        // terminator is not counted.
        int length = (int)((nint)end - (nint)_Ptr);
        return lgk((NativeStd.BasicString*)(self), (sbyte*)(_Ptr), (uint)(length));
    }

    /// <summary>
    /// The length lives at offset 16. The capacity at offset 20 is a separate field and is not read
    /// here.
    /// </summary>
    internal static unsafe uint StringSize(NativeStd.BasicString* self)
    {
        return (uint)(*((int*)((nint)self + 16)));
    }

    /// <summary>
    /// Uses the same length scan as AssignCString, then forwards the pointer, _Off and the length
    /// to lnw and returns lnw's value.
    /// </summary>
    internal static unsafe uint AssignCStringPart(NativeStd.BasicString* self, sbyte* _Ptr, uint _Off)
    {
        var end = (sbyte*)(_Ptr);
        if ((*_Ptr) != 0)
        {
            do
            {
                end = (sbyte*)((nint)end + (1));
            }
            while ((*end) != 0);
        }
        int length = (int)((nint)end - (nint)_Ptr);
        return lnw((NativeStd.BasicString*)(self), (sbyte*)(_Ptr), (uint)(_Off), (uint)(length));
    }

    internal static unsafe void ClearEntryString(NativeStd.MapEntry* self)
    {
        // Entry layout: uint key at offset 0 and the string record at offset 4. The key is left as
        // it is.
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)self + 4));
        // A capacity of 16 or more means the first field holds a heap buffer pointer. Capacity 15
        // or less means the characters sit inline and there is nothing to free.
        if (16U <= (uint)(*((int*)((nint)str + 20))))
        {
            delete((void*)((*((sbyte**)(str)))));
        }

        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
    }

    /// <summary>
    /// Same cleanup as ClearEntryString, applied to KeyedPair, which also places its string at
    /// offset 4.
    /// </summary>
    internal static unsafe void ClearPairString(NativeStd.KeyedPair* self)
    {
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)self + 4));
        if (16U <= (uint)(*((int*)((nint)str + 20))))
        {
            delete((void*)((*((sbyte**)(str)))));
        }

        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
    }

    /// <summary>
    /// Moves _Right's contents into self and leaves _Right empty. Both records must already be in a
    /// valid string state, because self's capacity decides whether a buffer is deleted.
    /// </summary>
    internal static unsafe NativeStd.BasicString* MoveStringAssign(NativeStd.BasicString* self, NativeStd.BasicString* _Right)
    {
        // A self-move would free the buffer and then read from it. The guard turns that case into
        // a no-op that just returns self.
        if ((NativeStd.BasicString*)(self) != (NativeStd.BasicString*)(_Right))
        {
            // Releases self's old heap buffer before it is overwritten, then resets self to empty.
            if (16U <= (uint)(*((int*)((nint)self + 20))))
            {
                delete((void*)((*((sbyte**)(self)))));
            }

            *((int*)((nint)self + 20)) = 15;
            *((int*)((nint)self + 16)) = 0;
            *((sbyte*)self) = (sbyte)(0);
            // Inline source: copies length + 1 bytes so the terminator comes along. Example:
            // length 5 copies 6 bytes. A heap source instead hands over the pointer at offset 0
            // and zeroes it in _Right.
            if ((uint)(*((int*)((nint)_Right + 20))) < 16U)
            {
                memmove((void*)(self), (void*)(_Right), (uint)(((*((int*)((nint)_Right + 16)) + 1))));
            }
            else
            {
                *((int*)(self)) = (*((int*)(_Right)));
                *((int*)(_Right)) = 0;
            }

            *((int*)((nint)self + 16)) = (*((int*)((nint)_Right + 16)));
            *((int*)((nint)self + 20)) = (*((int*)((nint)_Right + 20)));
            *((int*)((nint)_Right + 20)) = 15;
            *((int*)((nint)_Right + 16)) = 0;
            *((sbyte*)_Right) = (sbyte)(0);
        }

        // After the transfer _Right has capacity 15 and length 0, so destroying it later frees
        // nothing. This matters most when self took over its heap buffer.
        return self;
    }

    /// <summary>
    /// Tree header layout: head node pointer at offset 4, element count at offset 8. The iterator
    /// just receives the head node pointer.
    /// </summary>
    internal static unsafe NativeStd.ValueIterator* GetRootIterator(NativeStd.TreeMap* self, NativeStd.ValueIterator* result)
    {
        *((int*)(result)) = *((int*)((nint)self + 4));
        return result;
    }

    /// <summary>
    /// lor's lookup result, a node pointer as a 32-bit value, becomes the iterator's only field.
    /// </summary>
    internal static unsafe NativeStd.ValueIterator* FindIterator(NativeStd.TreeMap* self, NativeStd.ValueIterator* result, uint* _Keyval)
    {
        *((int*)(result)) = lor((NativeStd.TreeHead*)(self), (uint*)(_Keyval));
        return result;
    }

    /// <summary>
    /// Deletes only the node referenced at offset 4. It does not walk or free any other node.
    /// </summary>
    internal static unsafe void FreeHeadNode(NativeStd.TreeHead* self)
    {
        delete((void*)((*((NativeStd.TreeContainer3._Node**)((nint)self + 4)))));
    }

    /// <summary>
    /// Tree node layout used throughout: links at offsets 0, 4 and 8, the value at 12, and flag
    /// bytes at 44 and 45. The key is the first field of the value, so this address is also the
    /// key's address.
    /// </summary>
    internal static unsafe uint* NodeValuePointer(NativeStd.TreeContainer3._Node* _Pnode)
    {
        return (uint*)((nint)_Pnode + 12);
    }

    internal static unsafe NativeStd.TreeAllocator* GetAllocator(NativeStd.TreeAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// Compares the two keys as unsigned 32-bit values. Example: a stored int of -1 reads as
    /// 4294967295, so it is not less than 1.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool KeyLess(NativeStd.KeyCompare* self, uint* _Left, uint* _Right)
    {
        return ((byte)((((uint)(*((int*)(_Left))) < (uint)(*((int*)(_Right))))) ? 1 : 0)) != 0;
    }

    /// <summary>
    /// Copies the key, puts the string at offset 4 into the empty state, then moves _Val2 into it.
    /// _Val2 is left empty.
    /// </summary>
    internal static unsafe NativeStd.MapEntry* ConstructEntry(NativeStd.MapEntry* self, uint* _Val1, NativeStd.BasicString* _Val2)
    {
        *((int*)(self)) = (*((int*)(_Val1)));
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)self + 4));
        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
        MoveStringAssign((NativeStd.BasicString*)(str), _Val2);
        return self;
    }

    /// <summary>
    /// The iterator holds a single node pointer, and the entry is 12 bytes into that node. The
    /// iterator must refer to a real node, because nothing is checked.
    /// </summary>
    internal static unsafe NativeStd.MapEntry* GetIteratorValue(NativeStd.ValueIterator* self)
    {
        return (NativeStd.MapEntry*)((nint)(*((NativeStd.TreeContainer3._Node**)(self))) + 12);
    }

    /// <summary>
    /// Two iterators are equal exactly when they refer to the same node address.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(NativeStd.NodeIterator* self, NativeStd.NodeIterator* _Right)
    {
        return ((byte)((((*((NativeStd.TreeContainer3._Node**)(self))) == (*((NativeStd.TreeContainer3._Node**)(_Right)))) ? 1 : 0)) != 0);
    }

    internal static unsafe NativeStd.TreeContainer3._Node* GetCursorNode(NativeStd.NodeCursor* self)
    {
        return (*((NativeStd.TreeContainer3._Node**)(self)));
    }

    /// <summary>
    /// self is ignored, and the tag pointer comes back unchanged.
    /// </summary>
    internal static unsafe NativeStd.EmptyTag* ToEmptyTag(NativeStd.BasicString* self, NativeStd.EmptyTag* tag)
    {
        return tag;
    }

    internal static unsafe NativeStd.MapEntry* NodeEntryPointer(NativeStd.TreeContainer3._Node* _Pnode)
    {
        return (NativeStd.MapEntry*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// No allocator state exists to copy, so other is discarded and self is returned.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeStd.TreeAllocator* AssignAllocator(NativeStd.TreeAllocator* self, NativeStd.TreeAllocator* other)
    {
        _ = other;
        return self;
    }

    /// <summary>
    /// The element count and the allocator are ignored. The node is released with one delete
    /// whatever the count.
    /// </summary>
    internal static unsafe void DeallocateNode(NativeStd.NodeAllocator4* self, NativeStd.TreeContainer3._Node* _Ptr, uint __unnamed001)
    {
        _ = self;
        _ = __unnamed001;
        delete((void*)(_Ptr));
    }

    /// <summary>
    /// Same construction as ConstructEntry: copy the key, start the string empty, then move _Val2
    /// in.
    /// </summary>
    internal static unsafe NativeStd.KeyedPair* ConstructPairEntry(NativeStd.KeyedPair* self, uint* _Val1, NativeStd.BasicString* _Val2)
    {
        *((int*)(self)) = (*((int*)(_Val1)));
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)self + 4));
        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
        MoveStringAssign((NativeStd.BasicString*)(str), _Val2);
        return self;
    }

    /// <summary>
    /// Stores the node address as a 32-bit value. The container argument is not used.
    /// </summary>
    internal static unsafe NativeStd.ValueIterator* MakeIterator(NativeStd.ValueIterator* self, NativeStd.TreeContainer3._Node* _Pnode, NativeStd.TreeHead* _Plist)
    {
        _ = _Plist;
        *((int*)(self)) = (int)(_Pnode);
        return self;
    }

    internal static unsafe NativeStd.MapEntry* IteratorValuePointer(NativeStd.NodeIterator* self)
    {
        return (NativeStd.MapEntry*)((nint)(*((NativeStd.TreeContainer3._Node**)(self))) + 12);
    }

    /// <summary>
    /// Reinterprets the head node pointer at tree offset 4 as the address of its field at offset 0.
    /// </summary>
    internal static unsafe NativeStd.TreeContainer3._Node** GetHeadSlot(NativeStd.TreeMap* self)
    {
        return (NativeStd.TreeContainer3._Node**)(*((NativeStd.TreeContainer3._Node**)((nint)self + 4)));
    }

    /// <summary>
    /// Returns the address of the head node's field at offset 4, the same slot GetRightLink
    /// addresses on any node.
    /// </summary>
    internal static unsafe NativeStd.TreeContainer3._Node** GetLeftLinkSlot(NativeStd.TreeMap* self)
    {
        return (NativeStd.TreeContainer3._Node**)((nint)(*((NativeStd.TreeContainer3._Node**)((nint)self + 4))) + 4);
    }

    /// <summary>
    /// Flag byte at node offset 44.
    /// </summary>
    internal static unsafe sbyte* GetNodeIsNilFlag(NativeStd.TreeContainer3._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 44);
    }

    /// <summary>
    /// Flag byte at node offset 45. EraseSubtree stops on a node whose byte here is nonzero.
    /// </summary>
    internal static unsafe sbyte* GetNodeIsHeadFlag(NativeStd.TreeContainer3._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 45);
    }

    internal static unsafe NativeStd.TreeContainer3._Node** GetLeftLink(NativeStd.TreeContainer3._Node* _Pnode)
    {
        return (NativeStd.TreeContainer3._Node**)(_Pnode);
    }

    internal static unsafe NativeStd.TreeContainer3._Node** GetRightLink(NativeStd.TreeContainer3._Node* _Pnode)
    {
        return (NativeStd.TreeContainer3._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe NativeStd.TreeContainer3._Node** GetParentLink(NativeStd.TreeContainer3._Node* _Pnode)
    {
        return (NativeStd.TreeContainer3._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Reads the comparer into a local and discards it. Nothing is written into self.
    /// </summary>
    internal static unsafe NativeStd.TreeContainer3* InitTreeWithComparer(NativeStd.TreeContainer3* self, NativeStd.KeyCompare* _Parg, NativeStd.TreeAllocator* _Al)
    {
        _ = _Al;
        var comparer = (*_Parg);
        return self;
    }

    /// <summary>
    /// Allocation is delegated to lqg with a null allocator. The count is passed through unchanged.
    /// </summary>
    internal static unsafe NativeStd.TreeContainer3._Node* AllocateNodes(NativeStd.NodeAllocator4* self, uint _Count)
    {
        return lqg((uint)(_Count), (NativeStd.TreeAllocator*)(null));
    }

    /// <summary>
    /// Same single-field encoding as MakeIterator: the node address stored as a 32-bit value.
    /// </summary>
    internal static unsafe NativeStd.NodeIterator* MakeNodeIterator(NativeStd.NodeIterator* self, NativeStd.TreeContainer3._Node* _Pnode, NativeStd.TreeHead* _Plist)
    {
        _ = _Plist;
        *((int*)(self)) = (int)(_Pnode);
        return self;
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(NativeStd.NodeIterator* self, NativeStd.NodeIterator* _Right)
    {
        return ((((*((NativeStd.TreeContainer3._Node**)(self))) == (*((NativeStd.TreeContainer3._Node**)(_Right)))) == false) ? ((byte)(1)) : ((byte)(0))) != 0;
    }

    /// <summary>
    /// For each node it first recurses into the node linked at offset 8, then remembers the node
    /// linked at offset 0. Next it frees the current entry's string buffer and the node itself, and
    /// moves on. Recursion depth grows with the number of successive links followed through offset
    /// 8.
    /// </summary>
    internal static unsafe void EraseSubtree(NativeStd.TreeMap* self, NativeStd.TreeContainer3._Node* _Rootnode)
    {
        NativeStd.BasicString* str;
        var next = _Rootnode;
        // A starting node whose offset-45 byte is nonzero is not freed, and the call does nothing.
        if ((*((sbyte*)((nint)_Rootnode + 45)))==0)
        {
            do
            {
                EraseSubtree((NativeStd.TreeMap*)(self), (*((NativeStd.TreeContainer3._Node**)((nint)next + 8))));
                // The next pointer is read before the node is deleted, because it lives inside the
                // node's memory.
                next = (*((NativeStd.TreeContainer3._Node**)(next)));
                NativeStd.MapEntry* entry = ((NativeStd.MapEntry*)((nint)_Rootnode + 12));
                str = ((NativeStd.BasicString*)((nint)entry + 4));
                // The string's heap buffer is released before the node, because the pointer to
                // that buffer is stored inside the node.
                if (16U <= (uint)(*((int*)((nint)str + 20))))
                {
                    delete((void*)((*((sbyte**)(str)))));
                }

                *((int*)((nint)str + 20)) = 15;
                *((int*)((nint)str + 16)) = 0;
                *((sbyte*)str) = (sbyte)(0);
                delete((void*)(_Rootnode));
                _Rootnode = next;
            }
            while ((*((sbyte*)((nint)next + 45)))==0);
        }
    }

    internal static unsafe NativeStd.TreeContainer3._Node** GetRightLinkSlot(NativeStd.TreeMap* self)
    {
        return (NativeStd.TreeContainer3._Node**)((nint)(*((NativeStd.TreeContainer3._Node**)((nint)self + 4))) + 8);
    }

    /// <summary>
    /// No comparator state is stored. The argument is taken by value and dropped.
    /// </summary>
    internal static unsafe NativeStd.ComparatorHolder* InitComparatorHolder(NativeStd.ComparatorHolder* self, NativeStd.KeyCompare _Parg)
    {
        return self;
    }

    /// <summary>
    /// Delegates to lpt, treating the iterator's memory as a cursor.
    /// </summary>
    internal static unsafe NativeStd.NodeIterator* ResetIterator(NativeStd.NodeIterator* self)
    {
        lpt((NativeStd.NodeCursor*)(self));
        return self;
    }

    /// <summary>
    /// Same single-field encoding as the iterators: only the node address is kept.
    /// </summary>
    internal static unsafe NativeStd.NodeCursor* MakeCursor(NativeStd.NodeCursor* self, NativeStd.TreeContainer3._Node* _Pnode, NativeStd.TreeHead* _Plist)
    {
        _ = _Plist;
        *((int*)(self)) = (int)(_Pnode);
        return self;
    }

    /// <summary>
    /// Copies the key and moves _Val2's string into offset 4, leaving _Val2 empty.
    /// </summary>
    internal static unsafe NativeStd.KeyValueSource* ConstructKeyValueSource(NativeStd.KeyValueSource* self, uint* _Val1, NativeStd.BasicString* _Val2)
    {
        *((int*)(self)) = (*((int*)(_Val1)));
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)self + 4));
        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
        MoveStringAssign((NativeStd.BasicString*)(str), _Val2);
        return self;
    }

    internal static unsafe NativeStd.ResultIterator* InsertKeyValue(NativeStd.TreeMap* self, NativeStd.ResultIterator* result, NativeStd.KeyValueSource* _Val)
    {
        // lqv builds a node from _Val, and lqh receives that node along with false. lqh fills
        // result.
        lqh((NativeStd.TreeMap*)(self), (NativeStd.ResultIterator*)(result), lqv((NativeStd.TreeHead*)(self), (NativeStd.KeyValueSource*)(_Val)), (bool)(false));
        return result;
    }

    /// <summary>
    /// The destination size is fixed at 200 bytes, so _Dest must have at least that much room. Per
    /// strcpy_s, the return is zero on success. A source needing more than 200 bytes with its
    /// terminator gives a nonzero code and a zero first destination byte.
    /// </summary>
    internal static unsafe int CopyCStringToBuffer(a.CharBuffer* _Dest, sbyte* _Source)
    {
        return strcpy_s((sbyte*)(_Dest), (uint)(200), (sbyte*)(_Source));
    }

    internal static unsafe NativeStd.EmptyTag* IdentityEmptyTag(NativeStd.EmptyTag* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.BasicString* IdentityString(NativeStd.BasicString* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.ValueIterator* InsertAtIterator(NativeStd.TreeMap* self, NativeStd.ValueIterator* result, NativeStd.NodeIterator _Where, NativeStd.MapEntry* _Val)
    {
        // lqx builds a node from _Val, and lqi places it using _Where as the position. result
        // receives lqi's iterator.
        lqi((NativeStd.TreeMap*)(self), (NativeStd.ValueIterator*)(result), (NativeStd.NodeIterator)(_Where), (NativeStd.TreeContainer3._Node*)((lqx((NativeStd.TreeHead*)(self), (NativeStd.MapEntry*)(_Val)))));
        return result;
    }

    /// <summary>
    /// The tag type carries no state, so no tag orders before another. EmptyTagEquals is
    /// correspondingly true for every pair.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool EmptyTagLess(NativeStd.EmptyTag* _Left, NativeStd.EmptyTag* _Right)
    {
        return false;
    }

    /// <summary>
    /// The key is the entry's first field, so the entry address serves as the key address.
    /// </summary>
    internal static unsafe uint* EntryKeyPointer(NativeStd.MapEntry* _Val)
    {
        return (uint*)(_Val);
    }

    internal static unsafe NativeStd.BasicString* IdentityStringRef(NativeStd.BasicString* _Arg)
    {
        return (NativeStd.BasicString*)(_Arg);
    }

    internal static unsafe NativeStd.MapEntry* IdentityEntry(NativeStd.MapEntry* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Frees only the entry's string buffer and resets it to empty. The key and the memory holding
    /// the entry are left alone.
    /// </summary>
    internal static unsafe void DestroyEntry(NativeStd.TreeAllocator* _Alval, NativeStd.MapEntry* _Pdest)
    {
        _ = _Alval;
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)_Pdest + 4));
        if (16U <= (uint)(*((int*)((nint)str + 20))))
        {
            delete((void*)((*((sbyte**)(str)))));
        }

        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
    }

    /// <summary>
    /// No allocator state exists, so the source allocator is discarded.
    /// </summary>
    internal static unsafe NativeStd.NodeAllocator4* CopyNodeAllocator(NativeStd.NodeAllocator4* self, NativeStd.TreeAllocator* allocator)
    {
        _ = allocator;
        return self;
    }

    /// <summary>
    /// Same string cleanup as DestroyEntry. The allocator argument is unused.
    /// </summary>
    internal static unsafe void DestroyEntryValue(NativeStd.TreeAllocator* self, NativeStd.MapEntry* _Ptr)
    {
        _ = self;
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)_Ptr + 4));
        if (16U <= (uint)(*((int*)((nint)str + 20))))
        {
            delete((void*)((*((sbyte**)(str)))));
        }

        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
    }

    /// <summary>
    /// Element count stored at tree offset 8.
    /// </summary>
    internal static unsafe uint GetTreeSize(NativeStd.TreeMap* self)
    {
        return (uint)(*((int*)((nint)self + 8)));
    }

    /// <summary>
    /// Delegates to lqq, viewing the iterator as a cursor. ResetIteratorFn does the same.
    /// </summary>
    internal static unsafe NativeStd.ValueIterator* ResetValueIterator(NativeStd.ValueIterator* self)
    {
        lqq((NativeStd.NodeCursor*)(self));
        return self;
    }

    /// <summary>
    /// A zero node pointer here marks an iterator that refers to no node.
    /// </summary>
    internal static unsafe NativeStd.NodeIterator* ResetNodeIterator(NativeStd.NodeIterator* self)
    {
        *((int*)(self)) = 0;
        return self;
    }

    internal static unsafe NativeStd.NodeIterator* ResetIteratorFn(NativeStd.NodeIterator* self)
    {
        lqq((NativeStd.NodeCursor*)(self));
        return self;
    }

    /// <summary>
    /// Returns a fixed constant. It does not depend on the tree's contents. GetAllocatorMaxSize
    /// returns the same value.
    /// </summary>
    internal static unsafe uint GetMaxSize(NativeStd.TreeMap* self)
    {
        return (uint)(134217727);
    }

    internal static unsafe NativeStd.NodeCursor* ZeroCursor(NativeStd.NodeCursor* self)
    {
        *((int*)(self)) = 0;
        return self;
    }

    internal static unsafe uint GetAllocatorMaxSize(NativeStd.TreeAllocator* self)
    {
        return (uint)(134217727);
    }

    internal static unsafe uint* IdentityUintPointer(uint* _Arg)
    {
        return (uint*)(_Arg);
    }

    /// <summary>
    /// Copies the key and moves _Val2 into the string at offset 4, leaving _Val2 empty.
    /// </summary>
    internal static unsafe NativeStd.NamedEntry* ConstructNamedEntry(NativeStd.NamedEntry* self, uint* _Val1, NativeStd.BasicString* _Val2)
    {
        *((int*)(self)) = (*((int*)(_Val1)));
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)self + 4));
        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
        MoveStringAssign((NativeStd.BasicString*)(str), _Val2);
        return self;
    }

    internal static unsafe NativeStd.KeyValueSource* IdentityKeyValue(NativeStd.KeyValueSource* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.MapEntry* IdentityEntryPointer(NativeStd.MapEntry* _Arg)
    {
        return _Arg;
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool EmptyTagEquals(NativeStd.EmptyTag* left, NativeStd.EmptyTag* right)
    {
        // Stateless tags compare equal in every case.
        return true;
    }

    /// <summary>
    /// Releases the string's heap buffer if it has one and resets it to empty. The entry's own
    /// memory stays allocated.
    /// </summary>
    internal static unsafe void ClearEntry(NativeStd.MapEntry* _Ptr)
    {
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)_Ptr + 4));
        if (16U <= (uint)(*((int*)((nint)str + 20))))
        {
            delete((void*)((*((sbyte**)(str)))));
        }

        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
    }

    internal static unsafe NativeStd.ValueIterator* IdentityIterator(NativeStd.ValueIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* IdentityBoolPointer(bool* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Bit 0 of flags chooses whether the entry memory is deleted too. Example: flags 1 frees the
    /// buffer and the entry, while flags 0 frees only the buffer. The same address is returned
    /// either way, so it must not be dereferenced after a call with bit 0 set.
    /// </summary>
    internal static unsafe void* FreeEntryAndBuffer(NativeStd.MapEntry* self, uint flags)
    {
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)self + 4));
        if (16U <= (uint)(*((int*)((nint)str + 20))))
        {
            delete((void*)((*((sbyte**)(str)))));
        }

        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
        if ((flags & 1U) != 0)
        {
            delete((void*)(self));
        }

        return (void*)(self);
    }

    /// <summary>
    /// Forwards to CopyConstructFromKeyValue with the same arguments.
    /// </summary>
    internal static unsafe void ConstructEntryFromKeyValue(NativeStd.TreeAllocator* _Alval, NativeStd.MapEntry* _Pdest, NativeStd.KeyValueSource* _Src)
    {
        CopyConstructFromKeyValue((NativeStd.TreeAllocator*)(_Alval), (NativeStd.MapEntry*)(_Pdest), (NativeStd.KeyValueSource*)(_Src));
    }

    /// <summary>
    /// Forwards to CopyConstructEntry with the same arguments.
    /// </summary>
    internal static unsafe void ConstructEntryCopy(NativeStd.TreeAllocator* _Alval, NativeStd.MapEntry* _Pdest, NativeStd.MapEntry* _Src)
    {
        CopyConstructEntry((NativeStd.TreeAllocator*)(_Alval), (NativeStd.MapEntry*)(_Pdest), (NativeStd.MapEntry*)(_Src));
    }

    internal static unsafe NativeStd.ValueIterator* IdentityValueIterator(NativeStd.ValueIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* IdentityBoolRef(bool* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Builds an entry at _Ptr from _Val. The string is moved, so _Val's string ends up empty.
    /// </summary>
    internal static unsafe void CopyConstructEntry(NativeStd.TreeAllocator* self, NativeStd.MapEntry* _Ptr, NativeStd.MapEntry* _Val)
    {
        NativeStd.BasicString* str;
        var target = _Ptr;
        bool constructed = false;
        try
        {
            // A null _Ptr skips construction, but constructed is still set, so the finally branch
            // does nothing.
            if ((NativeStd.MapEntry*)(_Ptr) != null)
            {
                *((int*)(_Ptr)) = (*((int*)(_Val)));
                str = ((NativeStd.BasicString*)((nint)_Ptr + 4));
                *((int*)((nint)str + 20)) = 15;
                *((int*)((nint)str + 16)) = 0;
                *((sbyte*)str) = (sbyte)(0);
                MoveStringAssign((NativeStd.BasicString*)(str), ((NativeStd.BasicString*)((nint)_Val + 4)));
            }

            constructed = true;
        }
        finally
        {
            // This branch is reached only when the try body throws before constructed is set.
            if (!constructed)
            {
                delete((void*)((NativeStd.MapEntry*)(target)), (void*)(_Ptr));
            }
        }
    }

    /// <summary>
    /// Same construction as CopyConstructEntry, but the source is a KeyValueSource whose string
    /// also sits at offset 4 and is emptied by the move.
    /// </summary>
    internal static unsafe void CopyConstructFromKeyValue(NativeStd.TreeAllocator* self, NativeStd.MapEntry* _Ptr, NativeStd.KeyValueSource* _Val)
    {
        NativeStd.BasicString* str;
        var target = _Ptr;
        bool constructed = false;
        try
        {
            if ((NativeStd.MapEntry*)(_Ptr) != null)
            {
                *((int*)(_Ptr)) = (*((int*)(_Val)));
                str = ((NativeStd.BasicString*)((nint)_Ptr + 4));
                *((int*)((nint)str + 20)) = 15;
                *((int*)((nint)str + 16)) = 0;
                *((sbyte*)str) = (sbyte)(0);
                MoveStringAssign((NativeStd.BasicString*)(str), ((NativeStd.BasicString*)((nint)_Val + 4)));
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)((NativeStd.MapEntry*)(target)), (void*)(_Ptr));
            }
        }
    }

    /// <summary>
    /// Copies the key, resets self's string to empty, then moves _Right's string in. _Right's
    /// string is left empty.
    /// </summary>
    internal static unsafe NativeStd.MapEntry* AssignEntry(NativeStd.MapEntry* self, NativeStd.MapEntry* _Right)
    {
        *((int*)(self)) = (*((int*)(_Right)));
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)self + 4));
        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
        MoveStringAssign((NativeStd.BasicString*)(str), ((NativeStd.BasicString*)((nint)_Right + 4)));
        return self;
    }

    internal static unsafe NativeStd.KeyedPair* ConstructKeyedString(NativeStd.KeyedPair* self, uint* _Val1, NativeStd.BasicString* _Val2)
    {
        *((int*)(self)) = (*((int*)(_Val1)));
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)self + 4));
        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
        MoveStringAssign((NativeStd.BasicString*)(str), _Val2);
        return self;
    }

    /// <summary>
    /// Same as AssignEntry, with a KeyValueSource as the source. Its string at offset 4 is emptied.
    /// </summary>
    internal static unsafe NativeStd.MapEntry* AssignFromKeyValue(NativeStd.MapEntry* self, NativeStd.KeyValueSource* _Right)
    {
        *((int*)(self)) = (*((int*)(_Right)));
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)self + 4));
        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
        MoveStringAssign((NativeStd.BasicString*)(str), ((NativeStd.BasicString*)((nint)_Right + 4)));
        return self;
    }

    internal static unsafe uint* IdentityKeyPointer(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint* IdentityKeyHandle(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint* IdentityKeySlot(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.KeyedPair* ConstructKeyedPair(NativeStd.KeyedPair* self, uint* _Val1, NativeStd.BasicString* _Val2)
    {
        *((int*)(self)) = (*((int*)(_Val1)));
        NativeStd.BasicString* str = ((NativeStd.BasicString*)((nint)self + 4));
        *((int*)((nint)str + 20)) = 15;
        *((int*)((nint)str + 16)) = 0;
        *((sbyte*)str) = (sbyte)(0);
        MoveStringAssign((NativeStd.BasicString*)(str), _Val2);
        return self;
    }

    /// <summary>
    /// Packet buffer layout: write area from offset 0, read area from offset 8192, write offset at
    /// 16384, read limit at 16386, read position at 16388.
    /// </summary>
    internal static unsafe ushort GetWriteOffset(QpstPacketHelper* self)
    {
        return (ushort)(*((ushort*)((nint)self + 16384)));
    }

    /// <summary>
    /// The write area starts at the helper's own address, so this is just self.
    /// </summary>
    internal static unsafe byte* GetBufferStart(QpstPacketHelper* self)
    {
        return (byte*)(((sbyte*)(self)));
    }

    /// <summary>
    /// Each writer stores at the current write offset in native byte order with no alignment, then
    /// advances the offset by the value's width. Writes that would not fit are dropped silently.
    /// </summary>
    internal static unsafe void WriteSByte(QpstPacketHelper* self, sbyte iValue)
    {
        ushort offset = (ushort)(*((ushort*)((nint)self + 16384)));
        // Example: at offset 8190 the byte goes to 8190 and the offset becomes 8191. The next
        // WriteByte sees 8191, which is not below 8191, so it writes nothing and reports no error.
        if (offset < 8191)
        {
            *((sbyte*)((nint)offset + (nint)self)) = (sbyte)(iValue);
            *((ushort*)((nint)self + 16384)) = (ushort)((ushort)(unchecked((short)*((ushort*)((nint)self + 16384))) + 1));
        }
    }

    /// <summary>
    /// Same bound and behavior as WriteSByte, for an unsigned byte.
    /// </summary>
    internal static unsafe void WriteByte(QpstPacketHelper* self, byte iValue)
    {
        ushort offset = (ushort)(*((ushort*)((nint)self + 16384)));
        if (offset < 8191)
        {
            *((byte*)((nint)offset + (nint)self)) = (byte)(iValue);
            *((ushort*)((nint)self + 16384)) = (ushort)((ushort)(unchecked((short)*((ushort*)((nint)self + 16384))) + 1));
        }
    }

    /// <summary>
    /// The largest accepted offset is 8189, which writes bytes 8189 and 8190. Byte 8191 of the
    /// write area is never used by any writer.
    /// </summary>
    internal static unsafe void WriteInt16(QpstPacketHelper* self, short iValue)
    {
        ushort offset = (ushort)(*((ushort*)((nint)self + 16384)));
        if (offset < 8190)
        {
            *((short*)((nint)offset + (nint)self)) = (short)(iValue);
            *((ushort*)((nint)self + 16384)) = (ushort)((ushort)(unchecked((short)*((ushort*)((nint)self + 16384))) + 2));
        }
    }

    /// <summary>
    /// Same bound as WriteInt16.
    /// </summary>
    internal static unsafe void WriteUInt16(QpstPacketHelper* self, ushort iValue)
    {
        ushort offset = (ushort)(*((ushort*)((nint)self + 16384)));
        if (offset < 8190)
        {
            *((ushort*)((nint)offset + (nint)self)) = (ushort)(iValue);
            *((ushort*)((nint)self + 16384)) = (ushort)((ushort)(unchecked((short)*((ushort*)((nint)self + 16384))) + 2));
        }
    }

    /// <summary>
    /// The largest accepted offset is 8187, which fills bytes 8187 through 8190.
    /// </summary>
    internal static unsafe void WriteInt32(QpstPacketHelper* self, int iValue)
    {
        ushort offset = (ushort)(*((ushort*)((nint)self + 16384)));
        if (offset < 8188)
        {
            *((int*)((nint)offset + (nint)self)) = (int)(iValue);
            *((ushort*)((nint)self + 16384)) = (ushort)((ushort)(unchecked((short)*((ushort*)((nint)self + 16384))) + 4));
        }
    }

    /// <summary>
    /// The unsigned value is stored through an int pointer. The bits are unchanged.
    /// </summary>
    internal static unsafe void WriteUInt32(QpstPacketHelper* self, uint iValue)
    {
        ushort offset = (ushort)(*((ushort*)((nint)self + 16384)));
        if (offset < 8188)
        {
            *((int*)((nint)offset + (nint)self)) = (int)(iValue);
            *((ushort*)((nint)self + 16384)) = (ushort)((ushort)(unchecked((short)*((ushort*)((nint)self + 16384))) + 4));
        }
    }

    /// <summary>
    /// The largest accepted offset is 8183, which fills bytes 8183 through 8190.
    /// </summary>
    internal static unsafe void WriteUInt64(QpstPacketHelper* self, ulong iValue)
    {
        ushort offset = (ushort)(*((ushort*)((nint)self + 16384)));
        if (offset < 8184)
        {
            *((long*)((nint)offset + (nint)self)) = (long)(iValue);
            *((ushort*)((nint)self + 16384)) = (ushort)((ushort)(unchecked((short)*((ushort*)((nint)self + 16384))) + 8));
        }
    }

    /// <summary>
    /// Reads pop values from the end of the read area backward. The read position is decremented
    /// first and the value is taken at the new position.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool ReadByte(QpstPacketHelper* self, byte* iValue)
    {
        ushort offset;
        ushort newOffset;
        int found = 0;
        // A read position of 0 is reloaded from the read limit at 16386. Reading therefore starts
        // again from the top once everything has been consumed.
        if ((*((ushort*)((nint)self + 16388)))==0)
        {
            *((ushort*)((nint)self + 16388)) = (ushort)(*((ushort*)((nint)self + 16386)));
        }

        offset = (ushort)(*((ushort*)((nint)self + 16388)));
        // Example with limit 3: the first call reloads to 3 and reads byte 2. The next two read
        // bytes 1 and 0, and a fourth call reloads and reads byte 2 again. false comes back only
        // when the position, even after reloading, is below 1.
        if (offset >= 1)
        {
            newOffset = (ushort)(offset - 1);
            *((ushort*)((nint)self + 16388)) = (ushort)(newOffset);
            *(iValue) = (byte)(*((byte*)((nint)newOffset + (nint)self + 8192)));
            found = 1;
        }

        return found != 0;
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool ReadUInt16(QpstPacketHelper* self, ushort* iValue)
    {
        ushort offset;
        ushort newOffset;
        int found = 0;
        if ((*((ushort*)((nint)self + 16388)))==0)
        {
            *((ushort*)((nint)self + 16388)) = (ushort)(*((ushort*)((nint)self + 16386)));
        }

        offset = (ushort)(*((ushort*)((nint)self + 16388)));
        // Example: position 3 reads bytes 1–2 and leaves 1. The next call finds 1 < 2, returns
        // false and leaves *iValue untouched.
        if (offset >= 2)
        {
            newOffset = (ushort)(offset - 2);
            *((ushort*)((nint)self + 16388)) = (ushort)(newOffset);
            *(iValue) = (ushort)(*((ushort*)((nint)newOffset + (nint)self + 8192)));
            found = 1;
        }

        return found != 0;
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool ReadInt16(QpstPacketHelper* self, short* iValue)
    {
        ushort offset;
        ushort newOffset;
        int found = 0;
        if ((*((ushort*)((nint)self + 16388)))==0)
        {
            *((ushort*)((nint)self + 16388)) = (ushort)(*((ushort*)((nint)self + 16386)));
        }

        offset = (ushort)(*((ushort*)((nint)self + 16388)));
        // Same pop rule as ReadUInt16, with the two bytes read as signed.
        if (offset >= 2)
        {
            newOffset = (ushort)(offset - 2);
            *((ushort*)((nint)self + 16388)) = (ushort)(newOffset);
            *(iValue) = (short)(*((short*)((nint)newOffset + (nint)self + 8192)));
            found = 1;
        }

        return found != 0;
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool ReadUInt32(QpstPacketHelper* self, uint* iValue)
    {
        ushort offset;
        ushort newOffset;
        int found = 0;
        if ((*((ushort*)((nint)self + 16388)))==0)
        {
            *((ushort*)((nint)self + 16388)) = (ushort)(*((ushort*)((nint)self + 16386)));
        }

        offset = (ushort)(*((ushort*)((nint)self + 16388)));
        // Example: position 10 becomes 6 and the value comes from bytes 6 through 9 of the read
        // area.
        if (offset >= 4)
        {
            newOffset = (ushort)(offset - 4);
            *((ushort*)((nint)self + 16388)) = (ushort)(newOffset);
            *(iValue) = (uint)(*((uint*)((nint)newOffset + (nint)self + 8192)));
            found = 1;
        }

        return found != 0;
    }

    /// <summary>
    /// Clamps the requested position to the read limit. Example: limit 10 with iStackSize 20 stores
    /// 10, and iStackSize 4 stores 4. Passing 0 makes the next read reload from the limit.
    /// </summary>
    internal static unsafe void SetReadPosition(QpstPacketHelper* self, ushort iStackSize)
    {
        ushort limit;
        limit = (ushort)(*((ushort*)((nint)self + 16386)));
        if ((uint)(iStackSize) > (uint)(limit))
        {
            *((ushort*)((nint)self + 16388)) = (ushort)(limit);
        }
        else
        {
            *((ushort*)((nint)self + 16388)) = (ushort)(iStackSize);
        }
    }

    /// <summary>
    /// Record layout: handle at offset 0, listener pointer at 4, the library-log flag at 8, and an
    /// active byte at 9, which starts as 1.
    /// </summary>
    internal static unsafe CQMSL_Async_Dispatcher.ListenerWithHandle* InitListenerWithHandle(CQMSL_Async_Dispatcher.ListenerWithHandle* self, void* handle, CQMSL_Async_Listener* pO, [MarshalAsAttribute(UnmanagedType.U1)] bool isLibraryLogListener)
    {
        *((int*)(self)) = (int)(handle);
        *((int*)((nint)self + 4)) = (int)(pO);
        *((bool*)((nint)self + 8)) = (bool)(isLibraryLogListener);
        *((sbyte*)((nint)self + 9)) = (sbyte)(1);
        return self;
    }

    /// <summary>
    /// Clears only the active byte. Handle and listener stay, so ListenerEquals still matches this
    /// record.
    /// </summary>
    internal static unsafe void DeactivateListener(CQMSL_Async_Dispatcher.ListenerWithHandle* self)
    {
        *((sbyte*)((nint)self + 9)) = (sbyte)(0);
    }

    /// <summary>
    /// Sets the dispatcher's byte at offset 44 to 1. Nothing here clears it again.
    /// </summary>
    internal static unsafe void SetDispatcherShutdown(CQMSL_Async_Dispatcher* self)
    {
        *((sbyte*)((nint)self + 44)) = (sbyte)(1);
    }

    /// <summary>
    /// RegisterLibraryLogListener makes the same lsv call but passes true as the last argument.
    /// </summary>
    internal static unsafe void RegisterListener(CQMSL_Async_Dispatcher* self, void* handle, CQMSL_Async_Listener* pListener)
    {
        lsv((CQMSL_Async_Dispatcher*)(self), (void*)(handle), (CQMSL_Async_Listener*)(pListener), (bool)(false));
    }

    internal static unsafe void RegisterLibraryLogListener(CQMSL_Async_Dispatcher* self, void* handle, CQMSL_Async_Listener* pListener)
    {
        lsv((CQMSL_Async_Dispatcher*)(self), (void*)(handle), (CQMSL_Async_Listener*)(pListener), (bool)(true));
    }

    /// <summary>
    /// DispatchLibraryLogMessage makes the same lsu call but passes true as the last argument.
    /// </summary>
    internal static unsafe void DispatchMessage(CQMSL_Async_Dispatcher* self, ushort msgSize, byte* msgBuffer, void* handle)
    {
        lsu((CQMSL_Async_Dispatcher*)(self), (ushort)(msgSize), (byte*)(msgBuffer), (void*)(handle), (bool)(false));
    }

    internal static unsafe void DispatchLibraryLogMessage(CQMSL_Async_Dispatcher* self, ushort msgSize, byte* msgBuffer, void* handle)
    {
        lsu((CQMSL_Async_Dispatcher*)(self), (ushort)(msgSize), (byte*)(msgBuffer), (void*)(handle), (bool)(true));
    }

    /// <summary>
    /// Orders by handle as an unsigned value, then by listener pointer. The flag and active bytes
    /// are ignored, matching the two fields ListenerEquals compares. Example: handles 5 and 5 fall
    /// through to the listener pointers, while handles 3 and 7 decide directly.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool ListenerLessThan(CQMSL_Async_Dispatcher.ListenerWithHandle* self, CQMSL_Async_Dispatcher.ListenerWithHandle* rhs)
    {
        bool result;
        uint rightHandle, leftHandle;
        leftHandle = (uint)(*((int*)(self)));
        rightHandle = (uint)(*((int*)(rhs)));
        if (leftHandle == rightHandle)
        {
            result = ((byte)((((uint)(*((int*)((nint)self + 4))) < (uint)(*((int*)((nint)rhs + 4))))) ? 1 : 0)) != 0;
        }
        else
        {
            result = ((byte)((leftHandle < rightHandle) ? 1 : 0)) != 0;
        }

        return result;
    }

    /// <summary>
    /// Equal exactly when both the handle and the listener pointer match. The flags at offsets 8
    /// and 9 play no part.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool ListenerEquals(CQMSL_Async_Dispatcher.ListenerWithHandle* self, CQMSL_Async_Dispatcher.ListenerWithHandle* rhs)
    {
        int equal;
        if ((*((int*)(self))) == (*((int*)(rhs)))
            && (*((int*)((nint)self + 4))) == (*((int*)((nint)rhs + 4))))
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }

        return equal != 0;
    }

    /// <summary>
    /// The exact negation of ListenerEquals, computed over the same two fields.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool ListenerNotEquals(CQMSL_Async_Dispatcher.ListenerWithHandle* self, CQMSL_Async_Dispatcher.ListenerWithHandle* rhs)
    {
        int notEqual;
        if ((*((int*)(self))) == (*((int*)(rhs)))
            && (*((int*)((nint)self + 4))) == (*((int*)((nint)rhs + 4))))
        {
            notEqual = 0;
        }
        else
        {
            notEqual = 1;
        }

        return notEqual != 0;
    }

    /// <summary>
    /// Listener set layout: head node pointer at offset 4, element count at offset 8. The iterator
    /// receives the head pointer.
    /// </summary>
    internal static unsafe NativeStd.ListenerIterator* GetListenerSetBegin(NativeStd.ListenerSet* self, NativeStd.ListenerIterator* result)
    {
        *((int*)(result)) = (*((int*)((nint)self + 4)));
        return result;
    }

    internal static unsafe uint GetListenerSetSize(NativeStd.ListenerSet* self)
    {
        return (uint)(*((int*)((nint)self + 8)));
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool ListenerSetEmpty(NativeStd.ListenerSet* self)
    {
        // Empty exactly when the count at offset 8 is zero. The tree links are not inspected.
        return ((byte)((((*((int*)((nint)self + 8))) == 0)) ? 1 : 0)) != 0;
    }

    /// <summary>
    /// Dispatcher map layout mirrors the listener set, with the head node pointer at offset 4.
    /// </summary>
    internal static unsafe NativeStd.DispatcherCursor* GetDispatcherMapBegin(NativeStd.DispatcherMap* self, NativeStd.DispatcherCursor* result)
    {
        *((int*)(result)) = (*((int*)((nint)self + 4)));
        return result;
    }

    /// <summary>
    /// Each dispatcher node stores a dispatcher pointer at offset 12. This returns that slot's
    /// address, not the dispatcher itself.
    /// </summary>
    internal static unsafe CQMSL_Async_Dispatcher** DispatcherSlot(NativeStd.DispatcherCursor* self)
    {
        return ((CQMSL_Async_Dispatcher**)((nint)(*((NativeStd.nd._Node**)(self))) + 12));
    }

    internal static unsafe NativeStd.DispatcherCursor* ResetDispatcherCursor(NativeStd.DispatcherCursor* self)
    {
        // Delegates to lui, viewing the cursor as a head.
        lui((NativeStd.DispatcherHead*)(self));
        return self;
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool DispatcherCursorNotEquals(NativeStd.DispatcherCursor* self, NativeStd.DispatcherCursor* _Right)
    {
        // Differs exactly when the two cursors refer to different node addresses.
        return ((((*((NativeStd.nd._Node**)(self))) == (*((NativeStd.nd._Node**)(_Right)))) == false) ? ((byte)(1)) : ((byte)(0))) != 0;
    }

    internal static unsafe NativeStd.ListenerIterator* ZeroListenerIterator(NativeStd.ListenerIterator* self)
    {
        *((int*)(self)) = 0;
        return self;
    }

    internal static unsafe NativeStd.ListenerIterator* ResetListenerIterator(NativeStd.ListenerIterator* self)
    {
        // Delegates to lum, viewing the iterator as a head.
        lum((NativeStd.ListenerHead*)(self));
        return self;
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool ListenerIteratorNotEquals(NativeStd.ListenerIterator* self, NativeStd.ListenerIterator* _Right)
    {
        return ((((*((NativeStd.mx._Node**)(self))) == (*((NativeStd.mx._Node**)(_Right)))) == false) ? ((byte)(1)) : ((byte)(0))) != 0;
    }

    internal static unsafe CQMSL_Async_Dispatcher.ListenerWithHandle* ListenerHeadPointer(NativeStd.ListenerHead* self)
    {
        // The listener record is 12 bytes into the node the head refers to. ListenerHeadValue
        // computes the same address.
        return (CQMSL_Async_Dispatcher.ListenerWithHandle*)((nint)(*((NativeStd.mx._Node**)(self))) + 12);
    }

    internal static unsafe NativeStd.ListenerResult* InsertListener(NativeStd.ListenerSet* self, NativeStd.ListenerResult* result, CQMSL_Async_Dispatcher.ListenerWithHandle* _Keyval)
    {
        // luo performs the insertion and fills result. _Keyval is passed through unchanged.
        luo((NativeStd.ListenerSet*)(self), (NativeStd.ListenerResult*)(result), (CQMSL_Async_Dispatcher.ListenerWithHandle*)(_Keyval));
        return result;
    }

    internal static unsafe NativeStd.mx._Node** GetListenerRoot(NativeStd.ListenerSet* self)
    {
        // Reinterprets the head node pointer at set offset 4 as the address of its field at offset
        // 0.
        return (NativeStd.mx._Node**)(*((NativeStd.mx._Node**)((nint)self + 4)));
    }

    internal static unsafe void FreeListenerNode(NativeStd.ListenerAllocator* self)
    {
        // Deletes only the node referenced at offset 4. Other nodes in the set are not touched.
        delete((void*)((*((NativeStd.mx._Node**)((nint)self + 4)))));
    }

    internal static unsafe NativeStd.ListenerAllocHolder* IdentityListenerAlloc(NativeStd.ListenerAllocHolder* self)
    {
        return (NativeStd.ListenerAllocHolder*)(self);
    }

    internal static unsafe NativeStd.DispatcherEntry* InsertDispatcher(NativeStd.DispatcherMap* self, NativeStd.DispatcherEntry* result, CQMSL_Async_Dispatcher** _Keyval)
    {
        // luy performs the insertion and fills result.
        luy((NativeStd.DispatcherMap*)(self), (NativeStd.DispatcherEntry*)(result), (CQMSL_Async_Dispatcher**)(_Keyval));
        return result;
    }

    internal static unsafe NativeStd.nd._Node** GetDispatcherRoot(NativeStd.DispatcherMap* self)
    {
        return (NativeStd.nd._Node**)(*((NativeStd.nd._Node**)((nint)self + 4)));
    }

    internal static unsafe void FreeDispatcherNode(NativeStd.DispatcherAllocator* self)
    {
        // Deletes only the node referenced at offset 4.
        delete((void*)((*((NativeStd.nd._Node**)((nint)self + 4)))));
    }

    internal static unsafe CQMSL_Async_Dispatcher** DispatcherValuePointer(NativeStd.nd._Node* _Pnode)
    {
        return (CQMSL_Async_Dispatcher**)((nint)_Pnode + 12);
    }

    internal static unsafe NativeStd.ListenerStorage* IdentityListenerStorage(NativeStd.ListenerStorage* self)
    {
        return self;
    }

    internal static unsafe NativeStd.DispatcherCursor* MakeDispatcherCursor(NativeStd.DispatcherCursor* self, NativeStd.nd._Node* _Pnode, NativeStd.DispatcherAllocator* _Plist)
    {
        // Only the node address is stored. The container argument is unused.
        _ = _Plist;
        *((int*)(self)) = (int)(_Pnode);
        return self;
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool DispatcherCursorEquals(NativeStd.DispatcherCursor* self, NativeStd.DispatcherCursor* _Right)
    {
        return (((*((NativeStd.nd._Node**)(self))) == (*((NativeStd.nd._Node**)(_Right)))) ? ((byte)(1)) : ((byte)(0))) != 0;
    }

    internal static unsafe NativeStd.ListenerIterator* MakeListenerCursor(NativeStd.ListenerIterator* self, NativeStd.mx._Node* _Pnode, NativeStd.ListenerAllocator* _Plist)
    {
        // Same single-field encoding as MakeDispatcherCursor.
        _ = _Plist;
        *((int*)(self)) = (int)(_Pnode);
        return self;
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool ListenerCursorEquals(NativeStd.ListenerIterator* self, NativeStd.ListenerIterator* _Right)
    {
        return (((*((NativeStd.mx._Node**)(self))) == (*((NativeStd.mx._Node**)(_Right)))) ? ((byte)(1)) : ((byte)(0))) != 0;
    }

    internal static unsafe NativeStd.ListenerHead* ZeroListenerHead(NativeStd.ListenerHead* self)
    {
        *((int*)(self)) = 0;
        return self;
    }

    internal static unsafe CQMSL_Async_Dispatcher.ListenerWithHandle* ListenerHeadValue(NativeStd.ListenerHead* self)
    {
        return (CQMSL_Async_Dispatcher.ListenerWithHandle*)((nint)(*((NativeStd.mx._Node**)(self))) + 12);
    }

    internal static unsafe sbyte* ListenerNodeFlag(NativeStd.mx._Node* _Pnode)
    {
        // Listener nodes keep a flag byte at offset 25, after the 12-byte link block and the
        // record at offset 12.
        return (sbyte*)((nint)_Pnode + 25);
    }

    internal static unsafe NativeStd.mx._Node** ListenerLeftLink(NativeStd.mx._Node* _Pnode)
    {
        // Listener nodes use the same link offsets as tree nodes: 0, 4 and 8.
        return (NativeStd.mx._Node**)(_Pnode);
    }

    internal static unsafe NativeStd.mx._Node** ListenerRightLink(NativeStd.mx._Node* _Pnode)
    {
        return (NativeStd.mx._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe NativeStd.mx._Node** ListenerParentLink(NativeStd.mx._Node* _Pnode)
    {
        return (NativeStd.mx._Node**)((nint)_Pnode + 8);
    }
}
