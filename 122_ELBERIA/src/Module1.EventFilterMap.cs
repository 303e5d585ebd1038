/*
 * Helpers behind an event, filter, listener and log layer that work on native red-black trees and
 * buffers by raw address offsets rather than through managed types. Three node layouts recur: one
 * holds a two-byte key, one holds a pair of 4-byte handle fields and one holds a single 4-byte
 * listener pointer. Each tree keeps a header node pointer at offset 4 and an element count at
 * offset 8. Each iterator is a single 4-byte node address. Insert, find and clear are passed on to
 * separately defined routines, and the log collector guards its buffer with a Win32 critical
 * section held only for the length of each call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Imported under the name delete and used to free every tree node and header released in this
    /// file; it takes one untyped pointer and uses the cdecl convention.
    /// </summary>
    [DllImport("msvcr100.dll", EntryPoint = "??3@YAXPAX@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void delete(void* p0);
    /// <summary>
    /// Must be paired with the LeaveCriticalSection import below on the same critical-section
    /// address, as each log collector method here does.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "EnterCriticalSection", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);
    [DllImport("kernel32.dll", EntryPoint = "LeaveCriticalSection", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);
    /// <summary>
    /// Builds an event in place at _Ptr from _Val through lyq. A null target returns at once with
    /// the flag set, so nothing else runs. The flag is set only after lyq returns, so the
    /// two-argument delete in the finally block runs only when lyq throws, releasing the storage at
    /// _Ptr before the exception propagates.
    /// </summary>
    internal static unsafe void ConstructEvent(CQMSL_Async_Event* _Ptr, CQMSL_Async_Event* _Val)
    {
        CQMSL_Async_Event* ptr;
        void* place = (void*)_Ptr;
        ptr = _Ptr;
        var flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
                return;
            }
            lyq(_Ptr, _Val);
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                Module1.delete(ptr, place);
            }
        }
    }
    /// <summary>
    /// The event value lives 8 bytes into this node kind, and lys is run on it there. The node
    /// memory itself stays allocated.
    /// </summary>
    internal static unsafe void DestroyOcNodeValue(NativeStd.oc._Node* _Ptr)
    {
        lys((CQMSL_Async_Event*)((long)_Ptr + 8));
    }
    /// <summary>
    /// Runs lys on the value at offset 8, then frees the node only when bit 0 of flags is set. For
    /// example, flags 1 or 3 free it, while 0 or 2 leave it allocated. The same address comes back
    /// either way.
    /// </summary>
    internal static unsafe void* DestroyOcNode(NativeStd.oc._Node* node, uint flags)
    {
        lys((CQMSL_Async_Event*)((long)node + 8));
        if ((flags & 1u) != 0u)
        {
            Module1.delete(node);
        }
        return node;
    }
    /// <summary>
    /// Same offset-8 value teardown as DestroyOcNodeValue; the node storage is not released.
    /// </summary>
    internal static unsafe void DestroyOcNodeContents(NativeStd.oc._Node* node)
    {
        lys((CQMSL_Async_Event*)((long)node + 8));
    }
    /// <summary>
    /// Ignores its argument and always returns a null event pointer.
    /// </summary>
    internal static unsafe CQMSL_Async_Event* NullEventPointer(CQMSL_Async_Event* evt)
    {
        return default;
    }
    /// <summary>
    /// Returns its argument unchanged. Many Forward* and Assign*Allocator helpers below follow the
    /// same identity pattern.
    /// </summary>
    internal static unsafe CQMSL_Async_Event* ForwardEventPointer(CQMSL_Async_Event* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void ReleaseKey(ushort* _Ptr)
    {
        return;
    }
    /// <summary>
    /// Looks only at the first byte of data and returns whether it equals 96. Neither filter nor
    /// packetSize is read, so data must address at least one readable byte even when packetSize is
    /// zero.
    /// </summary>
    internal static unsafe bool MatchesFilterMarker(CQMSL_Async_EventFilter* filter, int packetSize, byte* data)
    {
        return *data == 96;
    }
    /// <summary>
    /// The filter's tree map starts 4 bytes into the filter object, and mef is applied to it there;
    /// ClearFtmLogFilter uses the same offset for its own filter type.
    /// </summary>
    internal static unsafe void ClearEventFilter(CQMSL_Async_EventFilter* filter)
    {
        mef((NativeStd.TreeMap2*)((long)filter + 4));
    }
    /// <summary>
    /// Passes both references to meh as tree maps, target first, and returns target so calls can be
    /// chained.
    /// </summary>
    internal static unsafe NativeStd.TreeMapRef* AssignTreeMapRef(NativeStd.TreeMapRef* target, NativeStd.TreeMapRef* _Right)
    {
        meh((NativeStd.TreeMap2*)target, (NativeStd.TreeMap2*)_Right);
        return target;
    }
    /// <summary>
    /// Search is done by meu, which writes into the caller-supplied _Result; the same pointer is
    /// returned so the call can be used as an expression.
    /// </summary>
    internal static unsafe NativeStd.KeyLookup* FindKey(NativeStd.TreeMap2* tree, NativeStd.KeyLookup* _Result, ushort* _Keyval)
    {
        meu(tree, _Result, _Keyval);
        return _Result;
    }
    /// <summary>
    /// Frees a subtree node by node, stopping on a node whose byte at offset 15 is nonzero, so a
    /// node marked that way is never deleted. For each node it first recurses on the node stored at
    /// offset 8, then moves along the pointer at offset 0. Recursion depth grows with the chains
    /// followed through offset 8.
    /// </summary>
    internal static unsafe void EraseTree(NativeStd.TreeMap2* tree, NativeStd.NodeTree._Node* _Rootnode)
    {
        var node = _Rootnode;
        // When the starting node already carries the flag, nothing at all is freed.
        if (*(sbyte*)((long)_Rootnode + 15) == 0)
        {
            do
            {
                EraseTree(tree, (NativeStd.NodeTree._Node*)(*(int*)((long)node + 8)));
                // The next pointer is read out of the node before delete runs on it, so the freed
                // memory is never read.
                node = (NativeStd.NodeTree._Node*)(*(int*)node);
                Module1.delete(_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((long)node + 15) == 0);
        }
    }
    /// <summary>
    /// The header node address sits at offset 4 of the tree; this returns that address, which is
    /// also the address of the header's offset-0 link slot.
    /// </summary>
    internal static unsafe NativeStd.NodeTree._Node** GetHeaderRef(NativeStd.TreeMap2* tree)
    {
        return (NativeStd.NodeTree._Node**)(*(int*)((long)tree + 4));
    }
    /// <summary>
    /// Address of the header's offset-8 link slot, computed from the header pointer without reading
    /// the slot.
    /// </summary>
    internal static unsafe NativeStd.NodeTree._Node** GetEndRef(NativeStd.TreeMap2* tree)
    {
        return (NativeStd.NodeTree._Node**)(*(int*)((long)tree + 4) + 8);
    }
    /// <summary>
    /// Address of the header's offset-4 link slot, computed the same way.
    /// </summary>
    internal static unsafe NativeStd.NodeTree._Node** GetBeginRef(NativeStd.TreeMap2* tree)
    {
        return (NativeStd.NodeTree._Node**)(*(int*)((long)tree + 4) + 4);
    }
    /// <summary>
    /// Frees only the header node found at offset 4 of the header object. Other nodes are not
    /// visited, so they have to be released first, for example with EraseTree, while the header is
    /// still reachable.
    /// </summary>
    internal static unsafe void ReleaseHeader(NativeStd.TreeHeader2* header)
    {
        Module1.delete((void*)(*(int*)((long)header + 4)));
    }
    /// <summary>
    /// Copies the tree's header node address into the iterator's single 4-byte slot and returns the
    /// iterator.
    /// </summary>
    internal static unsafe NativeStd.TreeIterator3* GetHeaderIterator(NativeStd.TreeMap2* tree, NativeStd.TreeIterator3* result)
    {
        *(int*)result = *(int*)((long)tree + 4);
        return result;
    }
    /// <summary>
    /// Writes nothing into result; the key comparison carries no state to copy.
    /// </summary>
    internal static unsafe NativeStd.ArgumentBox* GetKeyCompare(NativeStd.TreeMap2* tree, NativeStd.ArgumentBox* result)
    {
        return result;
    }
    /// <summary>
    /// Two-byte-key node layout: left link at 0, link at 4, link at 8, key at 12, color byte at 14,
    /// and the stop flag tested by EraseTree at 15.
    /// </summary>
    internal static unsafe sbyte* GetNodeNilFlag(NativeStd.NodeTree._Node* _Pnode)
    {
        return (sbyte*)((long)_Pnode + 15);
    }
    internal static unsafe NativeStd.NodeTree._Node** GetLeftLink2(NativeStd.NodeTree._Node* _Pnode)
    {
        return (NativeStd.NodeTree._Node**)_Pnode;
    }
    internal static unsafe NativeStd.NodeTree._Node** GetRightLink2(NativeStd.NodeTree._Node* _Pnode)
    {
        return (NativeStd.NodeTree._Node**)((long)_Pnode + 4);
    }
    internal static unsafe NativeStd.NodeTree._Node** GetParentLink2(NativeStd.NodeTree._Node* _Pnode)
    {
        return (NativeStd.NodeTree._Node**)((long)_Pnode + 8);
    }
    /// <summary>
    /// Key and value share offset 12, because this tree stores a bare two-byte key with no separate
    /// mapped value; GetNodePairPointer returns the same address.
    /// </summary>
    internal static unsafe ushort* GetNodeValuePointer(NativeStd.NodeTree._Node* _Pnode)
    {
        return (ushort*)((long)_Pnode + 12);
    }
    internal static unsafe NativeStd.ByteAllocator3* AssignValueAllocator(NativeStd.ByteAllocator3* allocator, NativeStd.ByteAllocator3* _Other)
    {
        return allocator;
    }
    /// <summary>
    /// Allocator and count are ignored; each call frees exactly the one node passed in.
    /// </summary>
    internal static unsafe void DeallocateNode(NativeStd.NodeAllocator5* allocator, NativeStd.NodeTree._Node* _Ptr, uint count)
    {
        Module1.delete(_Ptr);
    }
    /// <summary>
    /// Element count stored at offset 8 of the tree, read as a 32-bit value and returned unsigned.
    /// </summary>
    internal static unsafe uint GetTreeSize(NativeStd.TreeMap2* tree)
    {
        return (uint)(*(int*)((long)tree + 8));
    }
    internal static unsafe sbyte* GetNodeColorFlag(NativeStd.NodeTree._Node* _Pnode)
    {
        return (sbyte*)((long)_Pnode + 14);
    }
    internal static unsafe ushort* GetNodePairPointer(NativeStd.NodeTree._Node* _Pnode)
    {
        return (ushort*)((long)_Pnode + 12);
    }
    /// <summary>
    /// Copies the comparator into a local that is then discarded, leaving the tree memory
    /// untouched.
    /// </summary>
    internal static unsafe NativeStd.NodeTree* ConstructNodeTree(NativeStd.NodeTree* tree, NativeStd.ArgumentBox* _Parg, NativeStd.ByteAllocator3* _Al)
    {
        NativeStd.ArgumentBox compare = *_Parg;
        return tree;
    }
    /// <summary>
    /// Strict unsigned ordering on the two-byte keys, so equal keys compare false in both
    /// directions. For example, 3 against 7 gives true, 7 against 3 gives false, and 7 against 7
    /// gives false.
    /// </summary>
    internal static unsafe bool CompareKeys(NativeStd.ArgumentBox* compare, ushort* _Left, ushort* _Right)
    {
        return *_Left < (uint)*_Right;
    }
    /// <summary>
    /// The allocator argument is unused; mgd receives the node count and a zero second argument.
    /// </summary>
    internal static unsafe NativeStd.NodeTree._Node* AllocateNodes(NativeStd.NodeAllocator5* allocator, uint _Count)
    {
        return (NativeStd.NodeTree._Node*)mgd(_Count, 0);
    }
    /// <summary>
    /// Stores the node address as the iterator's only field; the header argument is ignored.
    /// </summary>
    internal static unsafe NativeStd.TreeIterator3* InitTreeIterator(NativeStd.TreeIterator3* iterator, NativeStd.NodeTree._Node* _Pnode, NativeStd.TreeHeader2* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }
    /// <summary>
    /// Two iterators are equal exactly when they hold the same node address; TreeIteratorNotEquals
    /// is its negation.
    /// </summary>
    internal static unsafe bool TreeIteratorEquals(NativeStd.TreeIterator3* iterator, NativeStd.TreeIterator3* _Right)
    {
        return *(int*)iterator == *(int*)_Right;
    }
    internal static unsafe bool TreeIteratorNotEquals(NativeStd.TreeIterator3* iterator, NativeStd.TreeIterator3* _Right)
    {
        return !(*(int*)iterator == *(int*)_Right);
    }
    internal static unsafe NativeStd.ComparatorHolder2* InitComparatorHolder(NativeStd.ComparatorHolder2* holder, NativeStd.ArgumentBox _Parg)
    {
        return holder;
    }
    internal static unsafe ushort* ForwardKeyPointer(ushort* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Treats the tree iterator as a node iterator, which has the same single-address layout, and
    /// hands it to mfv.
    /// </summary>
    internal static unsafe NativeStd.TreeIterator3* ClearTreeIterator(NativeStd.TreeIterator3* iterator)
    {
        mfv((NativeStd.NodeIterator2*)iterator);
        return iterator;
    }
    internal static unsafe NativeStd.NodeIterator2* InitNodeIterator(NativeStd.NodeIterator2* iterator, NativeStd.NodeTree._Node* _Pnode, NativeStd.TreeHeader2* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }
    internal static unsafe NativeStd.NodeTree._Node* GetIteratorNode(NativeStd.NodeIterator2* iterator)
    {
        return (NativeStd.NodeTree._Node*)(*(int*)iterator);
    }
    /// <summary>
    /// mgb works out a position from the tree, viewed as its header, and the key first, and mge
    /// then fills result from that position with a false final argument.
    /// </summary>
    internal static unsafe NativeStd.InsertResult* FindLowerBound(NativeStd.TreeMap2* tree, NativeStd.InsertResult* result, ushort* _Val)
    {
        mge(tree, result, mgb((NativeStd.TreeHeader2*)tree, _Val), false);
        return result;
    }
    internal static unsafe ushort* ForwardValuePointer(ushort* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Two-byte keys need no teardown, so this and DestroyValue do nothing.
    /// </summary>
    internal static unsafe void DestroyKey(NativeStd.ByteAllocator3* allocator, ushort* _Pdest)
    {
        return;
    }
    internal static unsafe NativeStd.NodeAllocator5* AssignNodeAllocator(NativeStd.NodeAllocator5* allocator, NativeStd.ByteAllocator3* _Other)
    {
        return allocator;
    }
    internal static unsafe void DestroyValue(NativeStd.ByteAllocator3* allocator, ushort* _Ptr)
    {
        return;
    }
    /// <summary>
    /// Advancing is delegated to mgm on the shared one-address layout, so the iterator is updated
    /// in place and returned.
    /// </summary>
    internal static unsafe NativeStd.TreeIterator3* AdvanceTreeIterator(NativeStd.TreeIterator3* iterator)
    {
        mgm((NativeStd.NodeIterator2*)iterator);
        return iterator;
    }
    /// <summary>
    /// Returns a fixed bound that does not depend on how many elements the tree holds.
    /// </summary>
    internal static unsafe uint GetTreeMaxSize(NativeStd.TreeMap2* tree)
    {
        return 0x7FFFFFFF;
    }
    internal static unsafe uint GetValueAllocatorMaxSize(NativeStd.ByteAllocator3* allocator)
    {
        return 0x7FFFFFFF;
    }
    internal static unsafe ushort* ForwardKeyArg(ushort* _Arg)
    {
        return _Arg;
    }
    internal static unsafe NativeStd.bidirectional_iterator_tag* ConvertTreeIteratorTag(NativeStd.bidirectional_iterator_tag* tag, NativeStd.TreeIterator3* _Right)
    {
        return tag;
    }
    internal static unsafe NativeStd.TreeIterator3* ForwardTreeIterator(NativeStd.TreeIterator3* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Copies one two-byte value into _Pdest. A null destination is skipped, and the two-argument
    /// delete runs only if the copy itself throws, since the flag is set right after it.
    /// </summary>
    internal static unsafe void ConstructValue(NativeStd.ByteAllocator3* allocator, ushort* _Pdest, ushort* _Src)
    {
        ushort* ptr;
        ptr = _Pdest;
        var flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
                return;
            }
            *_Pdest = *_Src;
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                Module1.delete(ptr, _Pdest);
            }
        }
    }
    internal static unsafe NativeStd.TreeIterator3* ForwardTreeIteratorArg(NativeStd.TreeIterator3* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Same guarded two-byte copy as ConstructValue, writing from _Val into _Ptr.
    /// </summary>
    internal static unsafe void ConstructValueCopy(NativeStd.ByteAllocator3* allocator, ushort* _Ptr, ushort* _Val)
    {
        ushort* ptr;
        ptr = _Ptr;
        var flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
                return;
            }
            *_Ptr = *_Val;
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                Module1.delete(ptr, _Ptr);
            }
        }
    }
    /// <summary>
    /// The log filter keeps its tree map at offset 4, and mef is applied to it there, as in
    /// ClearEventFilter.
    /// </summary>
    internal static unsafe void ClearFtmLogFilter(CQMSL_Async_FTMLogFilter* filter)
    {
        mef((NativeStd.TreeMap2*)((long)filter + 4));
    }
    /// <summary>
    /// Packs the handle H into the first 4 bytes and the dispatcher pointer into the next 4; the
    /// comparisons below order and match on these two fields.
    /// </summary>
    internal static unsafe CQMSL_Async_Listener.DispatcherWithHandle* InitDispatcherHandle(CQMSL_Async_Listener.DispatcherWithHandle* handle, void* H, CQMSL_Async_Dispatcher* pS)
    {
        *(int*)handle = (int)H;
        *(int*)((long)handle + 4) = (int)pS;
        return handle;
    }
    /// <summary>
    /// Sets the byte at offset 64 of the listener to 1. It is a plain write with no locking.
    /// </summary>
    internal static unsafe void MarkListenerStopped(CQMSL_Async_Listener* listener)
    {
        *((sbyte*)listener + 64) = 1;
    }
    /// <summary>
    /// Orders by the first field and falls back to the second only on a tie, both compared
    /// unsigned. For example, (5, 9) against (5, 12) gives true, and (6, 1) against (5, 99) gives
    /// false.
    /// </summary>
    internal static unsafe bool DispatcherHandleLess(CQMSL_Async_Listener.DispatcherWithHandle* handle, CQMSL_Async_Listener.DispatcherWithHandle* rhs)
    {
        var left = (uint)(*(int*)handle);
        var right = (uint)(*(int*)rhs);
        bool result;
        if (left == right)
        {
            result = (uint)(*(int*)((long)handle + 4)) < (uint)(*(int*)((long)rhs + 4));
        }
        else
        {
            result = left < right;
        }
        return result;
    }
    /// <summary>
    /// Both 4-byte fields must match. DispatcherHandleNotEquals returns exactly the negation.
    /// </summary>
    internal static unsafe bool DispatcherHandleEquals(CQMSL_Async_Listener.DispatcherWithHandle* handle, CQMSL_Async_Listener.DispatcherWithHandle* rhs)
    {
        return *(int*)handle == *(int*)rhs && *(int*)((long)handle + 4) == *(int*)((long)rhs + 4);
    }
    internal static unsafe bool DispatcherHandleNotEquals(CQMSL_Async_Listener.DispatcherWithHandle* handle, CQMSL_Async_Listener.DispatcherWithHandle* rhs)
    {
        return *(int*)handle != *(int*)rhs || *(int*)((long)handle + 4) != *(int*)((long)rhs + 4);
    }
    /// <summary>
    /// Runs mhy on the target first and only then mhx with rhs, so the target is acted on before
    /// anything is copied from the source.
    /// </summary>
    internal static unsafe CQMSL_Async_Listener* AssignListener(CQMSL_Async_Listener* listener, CQMSL_Async_Listener* rhs)
    {
        mhy(listener);
        mhx(listener, rhs);
        return listener;
    }
    /// <summary>
    /// Loads the header node address from offset 4 of the dispatcher tree; GetLeftmostEventIterator
    /// performs the identical load.
    /// </summary>
    internal static unsafe NativeStd.EventIterator* GetRootEventIterator(NativeStd.DispatcherTree* tree, NativeStd.EventIterator* _Result)
    {
        *(int*)_Result = *(int*)((long)tree + 4);
        return _Result;
    }
    internal static unsafe NativeStd.EventIterator* GetLeftmostEventIterator(NativeStd.DispatcherTree* tree, NativeStd.EventIterator* _Result)
    {
        *(int*)_Result = *(int*)((long)tree + 4);
        return _Result;
    }
    /// <summary>
    /// Element count at offset 8 of the dispatcher tree, returned unsigned.
    /// </summary>
    internal static unsafe uint GetDispatcherNodeCount(NativeStd.DispatcherTree* tree)
    {
        return (uint)(*(int*)((long)tree + 8));
    }
    /// <summary>
    /// A filter key carries its filter pointer at offset 4, and only that field is used by the
    /// comparisons below.
    /// </summary>
    internal static unsafe CQMSL_Async_Filter* GetFilterPointer(FilterKey* key)
    {
        return (CQMSL_Async_Filter*)(*(int*)((long)key + 4));
    }
    /// <summary>
    /// This and the three ordering operators below compare the offset-4 pointers as unsigned
    /// values, so keys sort by address.
    /// </summary>
    internal static unsafe bool FilterLess(FilterKey* key, FilterKey* rhs)
    {
        return (uint)(*(int*)((long)key + 4)) < (uint)(*(int*)((long)rhs + 4));
    }
    internal static unsafe bool FilterGreater(FilterKey* key, FilterKey* rhs)
    {
        return (uint)(*(int*)((long)key + 4)) > (uint)(*(int*)((long)rhs + 4));
    }
    internal static unsafe bool FilterLessOrEqual(FilterKey* key, FilterKey* rhs)
    {
        return (uint)(*(int*)((long)key + 4)) <= (uint)(*(int*)((long)rhs + 4));
    }
    internal static unsafe bool FilterGreaterOrEqual(FilterKey* key, FilterKey* rhs)
    {
        return (uint)(*(int*)((long)key + 4)) >= (uint)(*(int*)((long)rhs + 4));
    }
    /// <summary>
    /// Equality tests compare the raw 32-bit offset-4 values; anything stored at offset 0 plays no
    /// part.
    /// </summary>
    internal static unsafe bool FilterNotEqual(FilterKey* key, FilterKey* rhs)
    {
        return *(int*)((long)key + 4) != *(int*)((long)rhs + 4);
    }
    internal static unsafe bool FilterEqual(FilterKey* key, FilterKey* rhs)
    {
        return *(int*)((long)key + 4) == *(int*)((long)rhs + 4);
    }
    /// <summary>
    /// True when the key's filter pointer at offset 4 is zero.
    /// </summary>
    internal static unsafe bool FilterIsNull(FilterKey* key)
    {
        return *(int*)((long)key + 4) == 0;
    }
    /// <summary>
    /// Copies the listener tree's header node address into the iterator.
    /// </summary>
    internal static unsafe NativeStd.ListenerIterator2* GetHeadListenerIterator(NativeStd.ListenerTree* tree, NativeStd.ListenerIterator2* _Result)
    {
        *(int*)_Result = *(int*)((long)tree + 4);
        return _Result;
    }
    /// <summary>
    /// Adds 12 to the node address held by the iterator to reach the listener pointer slot; the
    /// node itself is not read.
    /// </summary>
    internal static unsafe CQMSL_Async_Listener** GetListenerSlot(NativeStd.ListenerIterator2* iterator)
    {
        return (CQMSL_Async_Listener**)(*(int*)iterator + 12);
    }
    /// <summary>
    /// Passes the iterator to mju, viewed as the holder type that shares its single-address layout.
    /// </summary>
    internal static unsafe NativeStd.ListenerIterator2* ClearListenerIterator(NativeStd.ListenerIterator2* iterator)
    {
        mju((NativeStd.ListenerIteratorHolder*)iterator);
        return iterator;
    }
    internal static unsafe bool ListenerIteratorNotEquals(NativeStd.ListenerIterator2* iterator, NativeStd.ListenerIterator2* _Right)
    {
        return !(*(int*)iterator == *(int*)_Right);
    }
    /// <summary>
    /// A zero node address marks an iterator that refers to no node.
    /// </summary>
    internal static unsafe NativeStd.EventIterator* InitNullEventIterator(NativeStd.EventIterator* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }
    internal static unsafe NativeStd.EventIterator* ResetEventIterator(NativeStd.EventIterator* iterator)
    {
        mjy((NativeStd.DispatcherIterator*)iterator);
        return iterator;
    }
    /// <summary>
    /// Inequality is a plain comparison of the stored node addresses.
    /// </summary>
    internal static unsafe bool RecordEventIteratorNotEquals(NativeStd.EventIterator* iterator, NativeStd.EventIterator* _Right)
    {
        return *(int*)iterator != *(int*)_Right;
    }
    /// <summary>
    /// Node address held by the iterator plus 12 gives the dispatcher-and-handle value inside the
    /// node.
    /// </summary>
    internal static unsafe CQMSL_Async_Listener.DispatcherWithHandle* GetDispatcherSlot(NativeStd.DispatcherIterator* iterator)
    {
        return (CQMSL_Async_Listener.DispatcherWithHandle*)(*(int*)iterator + 12);
    }
    /// <summary>
    /// mka searches the tree for _Keyval and fills result, which is then returned.
    /// </summary>
    internal static unsafe NativeStd.DispatcherFindResult* FindDispatcherHandle(NativeStd.DispatcherTree* tree, NativeStd.DispatcherFindResult* result, CQMSL_Async_Listener.DispatcherWithHandle* _Keyval)
    {
        mka(tree, result, _Keyval);
        return result;
    }
    /// <summary>
    /// Returns the header node address read from offset 4 of the dispatcher tree, typed as a link
    /// slot.
    /// </summary>
    internal static unsafe NativeStd.DispatcherTreeBase._Node** GetDispatcherRoot(NativeStd.DispatcherTree* tree)
    {
        return (NativeStd.DispatcherTreeBase._Node**)(*(int*)((long)tree + 4));
    }
    /// <summary>
    /// Frees only the header node referenced at offset 4, so the remaining nodes have to be
    /// released first.
    /// </summary>
    internal static unsafe void ReleaseDispatcherHeader(NativeStd.DispatcherTreeHeader* header)
    {
        Module1.delete((void*)(*(int*)((long)header + 4)));
    }
    internal static unsafe NativeStd.DispatcherAllocator2* GetDispatcherAllocatorRef(NativeStd.DispatcherAllocator2* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// mkk fills result for the listener pointer key, and result is then returned.
    /// </summary>
    internal static unsafe NativeStd.ListenerFindResult* FindListenerRange(NativeStd.ListenerTree* tree, NativeStd.ListenerFindResult* result, CQMSL_Async_Listener** _Keyval)
    {
        mkk(tree, result, _Keyval);
        return result;
    }
    /// <summary>
    /// Header node address from offset 4 of the listener tree, typed as a link slot.
    /// </summary>
    internal static unsafe NativeStd.ListenerTreeBase._Node** GetListenerRoot(NativeStd.ListenerTree* tree)
    {
        return (NativeStd.ListenerTreeBase._Node**)(*(int*)((long)tree + 4));
    }
    /// <summary>
    /// Frees only the listener header node at offset 4, leaving any other nodes as they are.
    /// </summary>
    internal static unsafe void ReleaseListenerHeader(NativeStd.ListenerTreeHeader* header)
    {
        Module1.delete((void*)(*(int*)((long)header + 4)));
    }
    /// <summary>
    /// The listener pointer value sits at offset 12 of a listener node.
    /// </summary>
    internal static unsafe CQMSL_Async_Listener** GetListenerValueSlot(NativeStd.ListenerTreeBase._Node* _Pnode)
    {
        return (CQMSL_Async_Listener**)((long)_Pnode + 12);
    }
    internal static unsafe NativeStd.ListenerAllocator2* GetListenerAllocatorRef(NativeStd.ListenerAllocator2* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// The header argument is ignored; only the node address is stored.
    /// </summary>
    internal static unsafe NativeStd.ListenerIterator2* InitListenerIterator(NativeStd.ListenerIterator2* iterator, NativeStd.ListenerTreeBase._Node* _Pnode, NativeStd.ListenerTreeHeader* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }
    internal static unsafe bool ListenerIteratorEquals(NativeStd.ListenerIterator2* iterator, NativeStd.ListenerIterator2* _Right)
    {
        return *(int*)iterator == *(int*)_Right;
    }
    internal static unsafe NativeStd.EventIterator* InitEventIteratorNode(NativeStd.EventIterator* iterator, NativeStd.DispatcherTreeBase._Node* _Pnode, NativeStd.DispatcherTreeHeader* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }
    internal static unsafe bool DispatcherIteratorEquals(NativeStd.EventIterator* iterator, NativeStd.EventIterator* _Right)
    {
        return *(int*)iterator == *(int*)_Right;
    }
    internal static unsafe NativeStd.DispatcherIterator* InitDispatcherIterator(NativeStd.DispatcherIterator* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }
    internal static unsafe CQMSL_Async_Listener.DispatcherWithHandle* GetDispatcherValueSlot(NativeStd.DispatcherIterator* iterator)
    {
        return (CQMSL_Async_Listener.DispatcherWithHandle*)(*(int*)iterator + 12);
    }
    /// <summary>
    /// Dispatcher node layout: links at 0, 4 and 8, the two 4-byte handle fields at 12 through 19,
    /// the color byte at 20, and the stop flag at 21.
    /// </summary>
    internal static unsafe sbyte* GetDispatcherNodeNilFlag(NativeStd.DispatcherTreeBase._Node* _Pnode)
    {
        return (sbyte*)((long)_Pnode + 21);
    }
    internal static unsafe NativeStd.DispatcherTreeBase._Node** GetDispatcherLeftLink(NativeStd.DispatcherTreeBase._Node* _Pnode)
    {
        return (NativeStd.DispatcherTreeBase._Node**)_Pnode;
    }
    internal static unsafe NativeStd.DispatcherTreeBase._Node** GetDispatcherRightLink(NativeStd.DispatcherTreeBase._Node* _Pnode)
    {
        return (NativeStd.DispatcherTreeBase._Node**)((long)_Pnode + 4);
    }
    internal static unsafe NativeStd.DispatcherTreeBase._Node** GetDispatcherParentLink(NativeStd.DispatcherTreeBase._Node* _Pnode)
    {
        return (NativeStd.DispatcherTreeBase._Node**)((long)_Pnode + 8);
    }
    internal static unsafe CQMSL_Async_Listener.DispatcherWithHandle* GetDispatcherValuePointer(NativeStd.DispatcherTreeBase._Node* _Pnode)
    {
        return (CQMSL_Async_Listener.DispatcherWithHandle*)((long)_Pnode + 12);
    }
    internal static unsafe NativeStd.DispatcherAllocator2* AssignDispatcherAllocator(NativeStd.DispatcherAllocator2* allocator, NativeStd.DispatcherAllocator2* _Other)
    {
        return allocator;
    }
    /// <summary>
    /// Frees the single node given; allocator and count are unused.
    /// </summary>
    internal static unsafe void DeallocateDispatcherNode(NativeStd.DispatcherNodeAllocator* allocator, NativeStd.DispatcherTreeBase._Node* _Ptr, uint count)
    {
        Module1.delete(_Ptr);
    }
    /// <summary>
    /// Listener node layout: links at 0, 4 and 8, the 4-byte listener pointer at 12, the color byte
    /// at 16, and the stop flag at 17.
    /// </summary>
    internal static unsafe sbyte* GetListenerNodeNilFlag(NativeStd.ListenerTreeBase._Node* _Pnode)
    {
        return (sbyte*)((long)_Pnode + 17);
    }
    internal static unsafe NativeStd.ListenerTreeBase._Node** GetListenerLeftLink(NativeStd.ListenerTreeBase._Node* _Pnode)
    {
        return (NativeStd.ListenerTreeBase._Node**)_Pnode;
    }
    internal static unsafe NativeStd.ListenerTreeBase._Node** GetListenerRightLink(NativeStd.ListenerTreeBase._Node* _Pnode)
    {
        return (NativeStd.ListenerTreeBase._Node**)((long)_Pnode + 4);
    }
    internal static unsafe NativeStd.ListenerTreeBase._Node** GetListenerParentLink(NativeStd.ListenerTreeBase._Node* _Pnode)
    {
        return (NativeStd.ListenerTreeBase._Node**)((long)_Pnode + 8);
    }
    internal static unsafe NativeStd.ListenerAllocator2* AssignListenerAllocator(NativeStd.ListenerAllocator2* allocator, NativeStd.ListenerAllocator2* _Other)
    {
        return allocator;
    }
    /// <summary>
    /// Frees the single node given; allocator and count are unused.
    /// </summary>
    internal static unsafe void DeallocateListenerNode(NativeStd.ListenerNodeAllocator* allocator, NativeStd.ListenerTreeBase._Node* _Ptr, uint count)
    {
        Module1.delete(_Ptr);
    }
    internal static unsafe NativeStd.ListenerIteratorHolder* InitListenerTreeIterator(NativeStd.ListenerIteratorHolder* iterator, NativeStd.ListenerTreeBase._Node* _Pnode, NativeStd.ListenerTreeHeader* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }
    internal static unsafe NativeStd.DispatcherIterator* InitDispatcherIteratorNode(NativeStd.DispatcherIterator* iterator, NativeStd.DispatcherTreeBase._Node* _Pnode, NativeStd.DispatcherTreeHeader* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }
    /// <summary>
    /// Same traversal as EraseTree, except the stop flag is read at offset 21 to match the
    /// dispatcher node layout.
    /// </summary>
    internal static unsafe void EraseDispatcherTree(NativeStd.DispatcherTree* tree, NativeStd.DispatcherTreeBase._Node* _Rootnode)
    {
        var node = _Rootnode;
        if (*(sbyte*)((long)_Rootnode + 21) == 0)
        {
            do
            {
                // Recursion comes first, and the offset-0 pointer is read before the current node
                // is freed.
                EraseDispatcherTree(tree, (NativeStd.DispatcherTreeBase._Node*)(*(int*)((long)node + 8)));
                node = (NativeStd.DispatcherTreeBase._Node*)(*(int*)node);
                Module1.delete(_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((long)node + 21) == 0);
        }
    }
    /// <summary>
    /// Address of the dispatcher header's offset-8 slot, computed without reading it.
    /// </summary>
    internal static unsafe NativeStd.DispatcherTreeBase._Node** GetDispatcherEndRef(NativeStd.DispatcherTree* tree)
    {
        return (NativeStd.DispatcherTreeBase._Node**)(*(int*)((long)tree + 4) + 8);
    }
    /// <summary>
    /// Address of the dispatcher header's offset-4 slot.
    /// </summary>
    internal static unsafe NativeStd.DispatcherTreeBase._Node** GetDispatcherBeginRef(NativeStd.DispatcherTree* tree)
    {
        return (NativeStd.DispatcherTreeBase._Node**)(*(int*)((long)tree + 4) + 4);
    }
    internal static unsafe sbyte* GetDispatcherColorFlag(NativeStd.DispatcherTreeBase._Node* _Pnode)
    {
        return (sbyte*)((long)_Pnode + 20);
    }
    internal static unsafe CQMSL_Async_Listener.DispatcherWithHandle* GetDispatcherPairPointer(NativeStd.DispatcherTreeBase._Node* _Pnode)
    {
        return (CQMSL_Async_Listener.DispatcherWithHandle*)((long)_Pnode + 12);
    }
    /// <summary>
    /// The comparator is copied into a discarded local, and the tree memory is left as it is.
    /// </summary>
    internal static unsafe NativeStd.DispatcherTreeBase* ConstructDispatcherTree(NativeStd.DispatcherTreeBase* tree, NativeStd.TreeTag* _Parg, NativeStd.DispatcherAllocator2* _Al)
    {
        NativeStd.TreeTag compare = *_Parg;
        return tree;
    }
    /// <summary>
    /// Uses the same lexicographic, unsigned two-field rule as DispatcherHandleLess; changing one
    /// without the other would let tree order and explicit comparisons disagree.
    /// </summary>
    internal static unsafe bool CompareDispatcherHandles(NativeStd.TreeTag* compare, CQMSL_Async_Listener.DispatcherWithHandle* _Left, CQMSL_Async_Listener.DispatcherWithHandle* _Right)
    {
        var left = (uint)(*(int*)_Left);
        var right = (uint)(*(int*)_Right);
        bool result;
        if (left == right)
        {
            result = (uint)(*(int*)((long)_Left + 4)) < (uint)(*(int*)((long)_Right + 4));
        }
        else
        {
            result = left < right;
        }
        return result;
    }
    /// <summary>
    /// mmg receives the node count and a zero second argument; the allocator is unused.
    /// </summary>
    internal static unsafe NativeStd.DispatcherTreeBase._Node* AllocateDispatcherNodes(NativeStd.DispatcherNodeAllocator* allocator, uint _Count)
    {
        return (NativeStd.DispatcherTreeBase._Node*)mmg(_Count, 0);
    }
    /// <summary>
    /// Same traversal as EraseTree, with the stop flag read at offset 17 for listener nodes.
    /// </summary>
    internal static unsafe void EraseListenerTree(NativeStd.ListenerTree* tree, NativeStd.ListenerTreeBase._Node* _Rootnode)
    {
        var node = _Rootnode;
        if (*(sbyte*)((long)_Rootnode + 17) == 0)
        {
            do
            {
                EraseListenerTree(tree, (NativeStd.ListenerTreeBase._Node*)(*(int*)((long)node + 8)));
                node = (NativeStd.ListenerTreeBase._Node*)(*(int*)node);
                Module1.delete(_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((long)node + 17) == 0);
        }
    }
    internal static unsafe NativeStd.ListenerTreeBase._Node** GetListenerEndRef(NativeStd.ListenerTree* tree)
    {
        return (NativeStd.ListenerTreeBase._Node**)(*(int*)((long)tree + 4) + 8);
    }
    internal static unsafe NativeStd.ListenerTreeBase._Node** GetListenerBeginRef(NativeStd.ListenerTree* tree)
    {
        return (NativeStd.ListenerTreeBase._Node**)(*(int*)((long)tree + 4) + 4);
    }
    internal static unsafe sbyte* GetListenerColorFlag(NativeStd.ListenerTreeBase._Node* _Pnode)
    {
        return (sbyte*)((long)_Pnode + 16);
    }
    internal static unsafe CQMSL_Async_Listener** GetListenerPairPointer(NativeStd.ListenerTreeBase._Node* _Pnode)
    {
        return (CQMSL_Async_Listener**)((long)_Pnode + 12);
    }
    internal static unsafe NativeStd.ListenerTreeBase* ConstructListenerTree(NativeStd.ListenerTreeBase* tree, NativeStd.ListenerTag* _Parg, NativeStd.ListenerAllocator2* _Al)
    {
        NativeStd.ListenerTag compare = *_Parg;
        return tree;
    }
    /// <summary>
    /// Orders listener pointers by unsigned address. For example, 0x1000 against 0x2000 gives true,
    /// and equal addresses give false.
    /// </summary>
    internal static unsafe bool CompareListeners(NativeStd.ListenerTag* compare, CQMSL_Async_Listener** _Left, CQMSL_Async_Listener** _Right)
    {
        return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
    }
    /// <summary>
    /// mmi receives the node count and a zero second argument; the allocator is unused.
    /// </summary>
    internal static unsafe NativeStd.ListenerTreeBase._Node* AllocateListenerNodes(NativeStd.ListenerNodeAllocator* allocator, uint _Count)
    {
        return (NativeStd.ListenerTreeBase._Node*)mmi(_Count, 0);
    }
    internal static unsafe NativeStd.ListenerTreeBase._Node* GetListenerTreeHead(NativeStd.ListenerIteratorHolder* iterator)
    {
        return (NativeStd.ListenerTreeBase._Node*)(*(int*)iterator);
    }
    internal static unsafe NativeStd.DispatcherTreeBase._Node* GetDispatcherTreeHead(NativeStd.DispatcherIterator* iterator)
    {
        return (NativeStd.DispatcherTreeBase._Node*)(*(int*)iterator);
    }
    internal static unsafe NativeStd.IteratorTagHolder* ForwardIteratorRef(NativeStd.IteratorTagHolder* holder, NativeStd.TreeTag _Parg)
    {
        return holder;
    }
    internal static unsafe CQMSL_Async_Listener.DispatcherWithHandle* ForwardDispatcherHandle(CQMSL_Async_Listener.DispatcherWithHandle* _Val)
    {
        return _Val;
    }
    internal static unsafe NativeStd.ListenerIteratorTag* ForwardListenerIterator(NativeStd.ListenerIteratorTag* holder, NativeStd.ListenerTag _Parg)
    {
        return holder;
    }
    internal static unsafe CQMSL_Async_Listener** ForwardListenerPointer(CQMSL_Async_Listener** _Val)
    {
        return _Val;
    }
    /// <summary>
    /// mnc computes a position from the tree, viewed as its header, and the listener pointer, and
    /// mml then fills result with a false final argument.
    /// </summary>
    internal static unsafe NativeStd.ListenerInsertResult* InsertListener(NativeStd.ListenerTree* tree, NativeStd.ListenerInsertResult* result, CQMSL_Async_Listener** _Val)
    {
        mml(tree, result, mnc((NativeStd.ListenerTreeHeader*)tree, _Val), false);
        return result;
    }
    /// <summary>
    /// The dispatcher insert follows the same two steps: mne computes the position, then mmj fills
    /// result.
    /// </summary>
    internal static unsafe NativeStd.DispatcherInsertResult* InsertDispatcher(NativeStd.DispatcherTree* tree, NativeStd.DispatcherInsertResult* result, CQMSL_Async_Listener.DispatcherWithHandle* _Val)
    {
        mmj(tree, result, mne((NativeStd.DispatcherTreeHeader*)tree, _Val), false);
        return result;
    }
    internal static unsafe CQMSL_Async_Listener.DispatcherWithHandle* ForwardDispatcherHandleArg(CQMSL_Async_Listener.DispatcherWithHandle* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Dispatcher-and-handle values and listener pointers hold no owned resources, so this and the
    /// other Destroy/Release helpers that follow do nothing.
    /// </summary>
    internal static unsafe void DestroyDispatcherHandle(NativeStd.DispatcherAllocator2* allocator, CQMSL_Async_Listener.DispatcherWithHandle* _Pdest)
    {
        return;
    }
    internal static unsafe CQMSL_Async_Listener** ForwardListenerPointerArg(CQMSL_Async_Listener** _Val)
    {
        return _Val;
    }
    internal static unsafe void DestroyListenerPointer(NativeStd.ListenerAllocator2* allocator, CQMSL_Async_Listener** _Pdest)
    {
        return;
    }
    internal static unsafe NativeStd.DispatcherNodeAllocator* ReturnDispatcherAllocator(NativeStd.DispatcherNodeAllocator* allocator, NativeStd.DispatcherAllocator2* _Al)
    {
        return allocator;
    }
    internal static unsafe NativeStd.ListenerNodeAllocator* ReturnListenerAllocator(NativeStd.ListenerNodeAllocator* allocator, NativeStd.ListenerAllocator2* _Al)
    {
        return allocator;
    }
    internal static unsafe void DestroyDispatcherHandleValue(NativeStd.DispatcherAllocator2* allocator, CQMSL_Async_Listener.DispatcherWithHandle* _Ptr)
    {
        return;
    }
    internal static unsafe void DestroyListenerValue(NativeStd.ListenerAllocator2* allocator, CQMSL_Async_Listener** _Ptr)
    {
        return;
    }
    internal static unsafe NativeStd.ListenerIterator2* ClearListenerIteratorRef(NativeStd.ListenerIterator2* iterator)
    {
        mmw((NativeStd.ListenerIteratorHolder*)iterator);
        return iterator;
    }
    internal static unsafe NativeStd.EventIterator* ClearEventIteratorRef(NativeStd.EventIterator* iterator)
    {
        mmx((NativeStd.DispatcherIterator*)iterator);
        return iterator;
    }
    /// <summary>
    /// Fixed bounds, independent of the current contents; the dispatcher values agree with each
    /// other, and so do the listener values.
    /// </summary>
    internal static unsafe uint GetDispatcherMaxSize(NativeStd.DispatcherTree* tree)
    {
        return 0x1FFFFFFF;
    }
    internal static unsafe uint GetListenerMaxSize(NativeStd.ListenerTree* tree)
    {
        return 0x3FFFFFFF;
    }
    internal static unsafe uint GetDispatcherAllocatorMaxSize(NativeStd.DispatcherAllocator2* allocator)
    {
        return 0x1FFFFFFF;
    }
    internal static unsafe uint GetListenerAllocatorMaxSize(NativeStd.ListenerAllocator2* allocator)
    {
        return 0x3FFFFFFF;
    }
    internal static unsafe CQMSL_Async_Listener** ForwardListenerArg(CQMSL_Async_Listener** _Arg)
    {
        return _Arg;
    }
    internal static unsafe CQMSL_Async_Listener.DispatcherWithHandle* ForwardDispatcherArg(CQMSL_Async_Listener.DispatcherWithHandle* _Arg)
    {
        return _Arg;
    }
    internal static unsafe NativeStd.bidirectional_iterator_tag* ConvertEventIteratorTag(NativeStd.bidirectional_iterator_tag* tag, NativeStd.EventIterator* _Right)
    {
        return tag;
    }
    internal static unsafe NativeStd.bidirectional_iterator_tag* ConvertListenerIteratorTag(NativeStd.bidirectional_iterator_tag* tag, NativeStd.ListenerIterator2* _Right)
    {
        return tag;
    }
    internal static unsafe NativeStd.EventIterator* ForwardEventIteratorArg(NativeStd.EventIterator* _Arg)
    {
        return _Arg;
    }
    internal static unsafe NativeStd.ListenerIterator2* ForwardListenerIteratorArg(NativeStd.ListenerIterator2* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void ReleaseDispatcherHandle(CQMSL_Async_Listener.DispatcherWithHandle* _Ptr)
    {
        return;
    }
    internal static unsafe void ReleaseListenerPointer(CQMSL_Async_Listener** _Ptr)
    {
        return;
    }
    internal static unsafe NativeStd.ListenerIterator2* ForwardListenerIteratorRef(NativeStd.ListenerIterator2* _Arg)
    {
        return _Arg;
    }
    internal static unsafe NativeStd.EventIterator* ForwardEventIteratorRef(NativeStd.EventIterator* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Copies one 4-byte listener pointer into _Pdest. A null destination is skipped, and the
    /// two-argument delete runs only if the copy throws.
    /// </summary>
    internal static unsafe void ConstructListenerPointer(NativeStd.ListenerAllocator2* allocator, CQMSL_Async_Listener** _Pdest, CQMSL_Async_Listener** _Src)
    {
        CQMSL_Async_Listener** ptr;
        ptr = _Pdest;
        var flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
                return;
            }
            *(int*)_Pdest = *(int*)_Src;
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                Module1.delete(ptr, _Pdest);
            }
        }
    }
    /// <summary>
    /// Same guarded 4-byte copy as ConstructListenerPointer, writing from _Val into _Ptr.
    /// </summary>
    internal static unsafe void AssignListenerPointer(NativeStd.ListenerAllocator2* allocator, CQMSL_Async_Listener** _Ptr, CQMSL_Async_Listener** _Val)
    {
        CQMSL_Async_Listener** ptr;
        ptr = _Ptr;
        var flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
                return;
            }
            *(int*)_Ptr = *(int*)_Val;
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                Module1.delete(ptr, _Ptr);
            }
        }
    }
    /// <summary>
    /// The critical section lives at offset 4 of the collector and the byte-vector owner at offset
    /// 72; mot runs on the owner only while the lock is held.
    /// </summary>
    internal static unsafe void FlushLogCollector(CQMSL_Async_LogCollector* collector)
    {
        var lpCriticalSection = (CQMSL_Async_LogCollector*)((long)collector + 4);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)lpCriticalSection);
        mot((NativeStd.ByteVectorOwner*)((long)collector + 72));
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)lpCriticalSection);
    }
    internal static unsafe uint GetLogCount(CQMSL_Async_LogCollector* collector)
    {
        // GetLogCount and GetLogSize both read offset 76 under the same lock, which is offset 4 of
        // the byte-vector owner, and differ only in returning it unsigned or signed.
        var lpCriticalSection = (CQMSL_Async_LogCollector*)((long)collector + 4);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)lpCriticalSection);
        var size = *(int*)((long)collector + 76);
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)lpCriticalSection);
        return (uint)size;
    }
    /// <summary>
    /// Writes the limit at offset 84 without taking the collector's critical section.
    /// </summary>
    internal static unsafe void SetLogSizeLimit(CQMSL_Async_LogCollector* collector, uint size_limit)
    {
        *(int*)((long)collector + 84) = (int)size_limit;
    }
    internal static unsafe int GetLogSize(CQMSL_Async_LogCollector* collector)
    {
        var lpCriticalSection = (CQMSL_Async_LogCollector*)((long)collector + 4);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)lpCriticalSection);
        int result = *(int*)((long)collector + 76);
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)lpCriticalSection);
        return result;
    }
    /// <summary>
    /// Copies the owner's first 4 bytes, its offset-0 field, into the iterator.
    /// </summary>
    internal static unsafe NativeStd.LogIterator* CopyLogIterator(NativeStd.ByteVectorOwner* owner, NativeStd.LogIterator* result)
    {
        *(int*)result = *(int*)owner;
        return result;
    }
    /// <summary>
    /// Reads offset 4 of the owner without any locking; for the owner inside a collector this is
    /// the same field GetLogCount reads under the lock.
    /// </summary>
    internal static unsafe uint GetLogEndCount(NativeStd.ByteVectorOwner* owner)
    {
        return (uint)(*(int*)((long)owner + 4));
    }
    /// <summary>
    /// Empty means the offset-4 field is zero, the field GetLogEndCount returns.
    /// </summary>
    internal static unsafe bool IsLogEmpty(NativeStd.ByteVectorOwner* owner)
    {
        return *(int*)((long)owner + 4) == 0;
    }
}
