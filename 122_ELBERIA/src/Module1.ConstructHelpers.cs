/*
 * Builds, copies, moves and assigns native records stored as raw 32-bit words, and reads and
 * writes a CIQFFT record at fixed byte offsets. Many records share one layout: an int at offset 0
 * and a three-word container at offset 4. The builders zero those three words before a copy or
 * move fills them. MoveIntVector and MoveShortVector transfer a container's storage and leave the
 * source empty. For the FFT record, InitializeStream or SetFftSize set the sample count, byte
 * count and FFT length, and CopyRawSamples then reads the byte count and the buffer address at
 * offset 100. The PtrVector helpers treat three words as begin, used end and capacity end over
 * 4-byte elements.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Builds a node in place at _Ptr from _Val through CopyNodeValue; the allocator is not used,
	/// and a null _Ptr returns without work.
	/// </summary>
	internal static unsafe void ConstructNodeFromNode(NativeStd.NodeAllocator2* allocator, NativeStd.ChannelDefinitionRef* _Ptr, NativeStd.ChannelDefinitionRef* _Val)
	{
		// Stays false only if the copy throws, so the finally block deletes _Ptr's storage just on
		// that path and the exception still propagates.
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			CopyNodeValue(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Same guarded in-place pattern as ConstructNodeFromNode, filling the handle through
	/// CopyVecHandleValue.
	/// </summary>
	internal static unsafe void ConstructVecHandleFromHandle(NativeStd.VecAllocator* allocator, NativeStd.SetSection* _Ptr, NativeStd.SetSection* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			CopyVecHandleValue(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Copies the int at offset 0, then copies the int list at offset 4 into a freshly zeroed
	/// container, so the new pair owns its own list.
	/// </summary>
	internal static unsafe void ConstructPairFromPair(NativeStd.PairAllocator* allocator, NativeStd.PairHandle* _Ptr, NativeStd.PairHandle* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(int*)_Ptr = *(int*)_Val;
			// The three zeroed words give an empty container; CopyIntListStorage then fills it
			// from the list at _Val plus 4.
			NativeStd.IntListStorage* storage = (NativeStd.IntListStorage*)((nint)_Ptr + 4);
			*(int*)storage = 0;
			*(int*)((nint)storage + 4) = 0;
			*(int*)((nint)storage + 8) = 0;
			CopyIntListStorage(storage, (NativeStd.IntListStorage*)((nint)_Val + 4));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Copies a 12-byte record: the double at offset 0 and the int at offset 8.
	/// </summary>
	internal static unsafe void ConstructDoubleFromValue(NativeStd.DoubleAllocator* allocator, NativeStd.BufferPointer* _Ptr, NativeStd.DoubleValue* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(double*)_Ptr = *(double*)_Val;
			*(int*)((nint)_Ptr + 8) = *(int*)((nint)_Val + 8);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Like ConstructPairFromPair, but the vector at offset 4 is moved, so afterwards _Val's vector
	/// words are all zero and _Ptr owns the storage.
	/// </summary>
	internal static unsafe void ConstructIntVecFromValue(NativeStd.IntVecAllocator* allocator, NativeStd.HeaderPointer* _Ptr, NativeStd.IntVecValue* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(int*)_Ptr = *(int*)_Val;
			// Zeroing is needed because MoveIntVector deletes the target's storage when its first
			// word is nonzero, and uninitialized words would be freed.
			NativeStd.IntVector* vector = (NativeStd.IntVector*)((nint)_Ptr + 4);
			*(int*)vector = 0;
			*(int*)((nint)vector + 4) = 0;
			*(int*)((nint)vector + 8) = 0;
			MoveIntVector(vector, (NativeStd.IntVector*)((nint)_Val + 4));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Guarded in-place build of a node from a raw value through CopyNodeRawValue.
	/// </summary>
	internal static unsafe void ConstructNodeFromRawValue(NativeStd.NodeAllocator2* allocator, NativeStd.ChannelDefinitionRef* _Ptr, NativeStd.NodeRawValue* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			CopyNodeRawValue(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Copies rather than moves the float buffer, so _Val keeps its own storage.
	/// </summary>
	internal static unsafe void ConstructFloatBlockFromValue(NativeStd.FloatBlockAllocator* allocator, NativeStd.FloatBlockHandle* _Ptr, NativeStd.FloatBlockValue* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(int*)_Ptr = *(int*)_Val;
			NativeStd.FloatBuffer* buffer = (NativeStd.FloatBuffer*)((nint)_Ptr + 4);
			*(int*)buffer = 0;
			*(int*)((nint)buffer + 4) = 0;
			*(int*)((nint)buffer + 8) = 0;
			CopyFloatBuffer(buffer, (NativeStd.FloatBuffer*)((nint)_Val + 4));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Moves the short buffer, leaving _Val's buffer words zeroed.
	/// </summary>
	internal static unsafe void ConstructShortHandleFromValue(NativeStd.ShortAllocator* allocator, NativeStd.GroupPointer* _Ptr, NativeStd.ShortValue* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(int*)_Ptr = *(int*)_Val;
			NativeStd.ShortBuffer* buffer = (NativeStd.ShortBuffer*)((nint)_Ptr + 4);
			*(int*)buffer = 0;
			*(int*)((nint)buffer + 4) = 0;
			*(int*)((nint)buffer + 8) = 0;
			MoveShortVector(buffer, (NativeStd.ShortBuffer*)((nint)_Val + 4));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Guarded in-place build of a vector handle from a group section through
	/// CopyVecHandleFromGroup.
	/// </summary>
	internal static unsafe void ConstructVecHandleFromVecValue(NativeStd.VecAllocator* allocator, NativeStd.SetSection* _Ptr, NativeStd.GroupSection* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			CopyVecHandleFromGroup(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Has an empty body, since an int slot holds nothing to tear down.
	/// </summary>
	internal static unsafe void ReleaseIntAllocatorSlot(NativeStd.IntAllocatorBase2* _Alval, int* _Pdest)
	{
	}

	/// <summary>
	/// Writes one int into _Pdest and skips a null destination.
	/// </summary>
	internal static unsafe void CopyIntSlot(NativeStd.IntAllocator2* _Alval, int* _Pdest, int* _Src)
	{
		bool constructed = false;
		try
		{
			if (_Pdest == null)
			{
				constructed = true;
				return;
			}
			*_Pdest = *_Src;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Pdest, (void*)_Pdest);
			}
		}
	}

	/// <summary>
	/// Has an empty body, matching ReleaseIntAllocatorSlot.
	/// </summary>
	internal static unsafe void ReleaseIntSlot(NativeStd.IntAllocator2* _Alval, int* _Pdest)
	{
	}

	/// <summary>
	/// Same steps as ConstructPairFromPair, with a BlockIntList source read with the same int plus
	/// list-at-offset-4 layout.
	/// </summary>
	internal static unsafe void ConstructPairFromPairValue(NativeStd.PairAllocator* allocator, NativeStd.PairHandle* _Ptr, NativeStd.BlockIntList* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(int*)_Ptr = *(int*)_Val;
			NativeStd.IntListStorage* storage = (NativeStd.IntListStorage*)((nint)_Ptr + 4);
			*(int*)storage = 0;
			*(int*)((nint)storage + 4) = 0;
			*(int*)((nint)storage + 8) = 0;
			CopyIntListStorage(storage, (NativeStd.IntListStorage*)((nint)_Val + 4));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Copies two adjacent ints, 8 bytes in all, into _Pdest.
	/// </summary>
	internal static unsafe void CopyIntPairSlot(NativeStd.ElementRef* _Alval, NativeStd.ElementPointer* _Pdest, NativeStd.ElementPointer* _Src)
	{
		bool constructed = false;
		try
		{
			if (_Pdest == null)
			{
				constructed = true;
				return;
			}
			*(int*)_Pdest = *(int*)_Src;
			*(int*)((nint)_Pdest + 4) = *(int*)((nint)_Src + 4);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Pdest, (void*)_Pdest);
			}
		}
	}

	/// <summary>
	/// Copies the int at offset 0 and hands the buffer at offset 4 straight to InitializeList, with
	/// no zeroing of the target words beforehand.
	/// </summary>
	internal static unsafe NativeStd.FloatBlockHandle* AssignFloatBlock(NativeStd.FloatBlockHandle* target, NativeStd.FloatBlockHandle* _Right)
	{
		*(int*)target = *(int*)_Right;
		InitializeList((NativeStd.FloatBuffer*)((nint)target + 4), (NativeStd.FloatBuffer*)((nint)_Right + 4));
		return target;
	}

	/// <summary>
	/// Has an empty body, since an int pair needs no teardown.
	/// </summary>
	internal static unsafe void ReleaseIntPair(NativeStd.ElementPointer* _Ptr)
	{
	}

	/// <summary>
	/// Treats target as raw storage: it zeroes the list words and then copies _Right's list,
	/// returning target so calls can chain.
	/// </summary>
	internal static unsafe NativeStd.PairHandle* AssignPair(NativeStd.PairHandle* target, NativeStd.PairHandle* _Right)
	{
		*(int*)target = *(int*)_Right;
		NativeStd.IntListStorage* storage = (NativeStd.IntListStorage*)((nint)target + 4);
		*(int*)storage = 0;
		*(int*)((nint)storage + 4) = 0;
		*(int*)((nint)storage + 8) = 0;
		CopyIntListStorage(storage, (NativeStd.IntListStorage*)((nint)_Right + 4));
		return target;
	}

	/// <summary>
	/// Performs the same two-int guarded copy as CopyIntPairSlot.
	/// </summary>
	internal static unsafe void CopyIntPairSlotChecked(NativeStd.ElementRef* allocator, NativeStd.ElementPointer* _Ptr, NativeStd.ElementPointer* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(int*)_Ptr = *(int*)_Val;
			*(int*)((nint)_Ptr + 4) = *(int*)((nint)_Val + 4);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Has an empty body, matching the other int-slot releases.
	/// </summary>
	internal static unsafe void ReleaseIntSlotChecked(NativeStd.IntAllocatorBase2* allocator, int* _Ptr)
	{
	}

	/// <summary>
	/// Performs the same guarded single-int copy as CopyIntSlot.
	/// </summary>
	internal static unsafe void CopyIntValueSlot(NativeStd.IntAllocator2* allocator, int* _Ptr, int* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*_Ptr = *_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Has an empty body, like the other int releases.
	/// </summary>
	internal static unsafe void ReleaseIntValueSlot(NativeStd.IntAllocator2* allocator, int* _Ptr)
	{
	}

	/// <summary>
	/// Assembles a tuple from separate parts: the int from _Val1 at offset 0 and a copy of the
	/// _Val2 list at offset 4.
	/// </summary>
	internal static unsafe NativeStd.IntTupleVector* MakeIntTupleFromBuffer(NativeStd.IntTupleVector* target, int* _Val1, NativeStd.IntListStorage* _Val2)
	{
		*(int*)target = *_Val1;
		NativeStd.IntListStorage* storage = (NativeStd.IntListStorage*)((nint)target + 4);
		*(int*)storage = 0;
		*(int*)((nint)storage + 4) = 0;
		*(int*)((nint)storage + 8) = 0;
		CopyIntListStorage(storage, _Val2);
		return target;
	}

	/// <summary>
	/// Assignment form of ConstructDoubleFromValue, with no null check on target.
	/// </summary>
	internal static unsafe NativeStd.BufferPointer* AssignDouble(NativeStd.BufferPointer* target, NativeStd.DoubleValue* _Right)
	{
		*(double*)target = *(double*)_Right;
		*(int*)((nint)target + 8) = *(int*)((nint)_Right + 8);
		return target;
	}

	/// <summary>
	/// Moves the vector, so _Right's vector is left empty after the call.
	/// </summary>
	internal static unsafe NativeStd.HeaderPointer* AssignIntVec(NativeStd.HeaderPointer* target, NativeStd.IntVecValue* _Right)
	{
		*(int*)target = *(int*)_Right;
		NativeStd.IntVector* vector = (NativeStd.IntVector*)((nint)target + 4);
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		MoveIntVector(vector, (NativeStd.IntVector*)((nint)_Right + 4));
		return target;
	}

	/// <summary>
	/// Copies the float buffer, so _Right keeps its data.
	/// </summary>
	internal static unsafe NativeStd.FloatBlockHandle* AssignFloatBlockValue(NativeStd.FloatBlockHandle* target, NativeStd.FloatBlockValue* _Right)
	{
		*(int*)target = *(int*)_Right;
		NativeStd.FloatBuffer* buffer = (NativeStd.FloatBuffer*)((nint)target + 4);
		*(int*)buffer = 0;
		*(int*)((nint)buffer + 4) = 0;
		*(int*)((nint)buffer + 8) = 0;
		CopyFloatBuffer(buffer, (NativeStd.FloatBuffer*)((nint)_Right + 4));
		return target;
	}

	/// <summary>
	/// Moves the short buffer, emptying _Right's buffer.
	/// </summary>
	internal static unsafe NativeStd.GroupPointer* AssignShortVector(NativeStd.GroupPointer* target, NativeStd.ShortValue* _Right)
	{
		*(int*)target = *(int*)_Right;
		NativeStd.ShortBuffer* buffer = (NativeStd.ShortBuffer*)((nint)target + 4);
		*(int*)buffer = 0;
		*(int*)((nint)buffer + 4) = 0;
		*(int*)((nint)buffer + 8) = 0;
		MoveShortVector(buffer, (NativeStd.ShortBuffer*)((nint)_Right + 4));
		return target;
	}

	/// <summary>
	/// Returns its argument unchanged; the Forward helpers that follow all do the same.
	/// </summary>
	internal static unsafe int* ForwardIntPtr(int* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same as AssignPair but reads the list from a BlockIntList at offset 4.
	/// </summary>
	internal static unsafe NativeStd.PairHandle* AssignPairFromValue(NativeStd.PairHandle* target, NativeStd.BlockIntList* _Right)
	{
		*(int*)target = *(int*)_Right;
		NativeStd.IntListStorage* storage = (NativeStd.IntListStorage*)((nint)target + 4);
		*(int*)storage = 0;
		*(int*)((nint)storage + 4) = 0;
		*(int*)((nint)storage + 8) = 0;
		CopyIntListStorage(storage, (NativeStd.IntListStorage*)((nint)_Right + 4));
		return target;
	}

	internal static unsafe NativeStd.ElementPointer* ForwardIntPair(NativeStd.ElementPointer* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Sets the int, then hands the buffer at offset 4 to InitializeList without zeroing it first;
	/// MakeFloatTupleInit is the zero-and-copy variant.
	/// </summary>
	internal static unsafe NativeStd.FloatTuple* MakeFloatTuple(NativeStd.FloatTuple* target, int* _Val1, NativeStd.FloatBuffer* _Val2)
	{
		*(int*)target = *_Val1;
		InitializeList((NativeStd.FloatBuffer*)((nint)target + 4), _Val2);
		return target;
	}

	internal static unsafe int* ForwardInt(int* _Arg)
	{
		return _Arg;
	}

	internal static unsafe CChannelDefinition* ForwardChannelDefinition(CChannelDefinition* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeStd.HandleRef2* ForwardHandleRef(NativeStd.HandleRef2* _Arg)
	{
		return _Arg;
	}

	internal static unsafe int* ForwardIntAddress(int* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeStd.BasicString* ForwardTypeTag(NativeStd.BasicString* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Guarded two-int copy without an allocator argument.
	/// </summary>
	internal static unsafe void CopyIntPair(NativeStd.ElementPointer* _Ptr, NativeStd.ElementPointer* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(int*)_Ptr = *(int*)_Val;
			*(int*)((nint)_Ptr + 4) = *(int*)((nint)_Val + 4);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe int* ForwardIntRef(int* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Has an empty body.
	/// </summary>
	internal static unsafe void ReleaseIntPtr(int* _Ptr)
	{
	}

	/// <summary>
	/// Guarded single-int copy without an allocator argument.
	/// </summary>
	internal static unsafe void CopyIntPtr(int* _Ptr, int* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*_Ptr = *_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Has an empty body, like ReleaseIntPtr.
	/// </summary>
	internal static unsafe void ReleaseIntPtrAlt(int* _Ptr)
	{
	}

	internal static unsafe int* ForwardIntSlot(int* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeStd.BasicString* ForwardTypeTagRef(NativeStd.BasicString* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the two ints and returns target for chaining.
	/// </summary>
	[SpecialName]
	internal static unsafe NativeStd.ElementPointer* AssignIntPair(NativeStd.ElementPointer* target, NativeStd.ElementPointer* source)
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		return target;
	}

	/// <summary>
	/// Same two-int copy for the IntPairRef type.
	/// </summary>
	[SpecialName]
	internal static unsafe NativeStd.IntPairRef* AssignIntPairRef(NativeStd.IntPairRef* target, NativeStd.IntPairRef* _Right)
	{
		*(int*)target = *(int*)_Right;
		*(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
		return target;
	}

	internal static unsafe double* ForwardDoublePtr(double* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Writes the same 12-byte layout that AssignDouble copies: the double at offset 0 and the int
	/// at offset 8.
	/// </summary>
	internal static unsafe NativeStd.DoubleIntPair* MakeDoubleIntPair(NativeStd.DoubleIntPair* target, double* _Val1, int* _Val2)
	{
		*(double*)target = *_Val1;
		*(int*)((nint)target + 8) = *_Val2;
		return target;
	}

	internal static unsafe NativeStd.IntVector* ForwardIntVector(NativeStd.IntVector* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves _Val2 into the zeroed vector at offset 4, so the caller's vector is empty afterwards.
	/// </summary>
	internal static unsafe NativeStd.IntVecPair* MakeIntVecPair(NativeStd.IntVecPair* target, int* _Val1, NativeStd.IntVector* _Val2)
	{
		*(int*)target = *_Val1;
		NativeStd.IntVector* vector = (NativeStd.IntVector*)((nint)target + 4);
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		MoveIntVector(vector, _Val2);
		return target;
	}

	/// <summary>
	/// Zeroes and then copies, leaving _Val2 intact, unlike the InitializeList path in
	/// MakeFloatTuple.
	/// </summary>
	internal static unsafe NativeStd.FloatTuple* MakeFloatTupleInit(NativeStd.FloatTuple* target, int* _Val1, NativeStd.FloatBuffer* _Val2)
	{
		*(int*)target = *_Val1;
		NativeStd.FloatBuffer* buffer = (NativeStd.FloatBuffer*)((nint)target + 4);
		*(int*)buffer = 0;
		*(int*)((nint)buffer + 4) = 0;
		*(int*)((nint)buffer + 8) = 0;
		CopyFloatBuffer(buffer, _Val2);
		return target;
	}

	internal static unsafe NativeStd.ShortBuffer* ForwardShortVector(NativeStd.ShortBuffer* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves _Val2's short buffer into the pair, emptying the source.
	/// </summary>
	internal static unsafe NativeStd.IntBufferPair* MakeIntBufferPair(NativeStd.IntBufferPair* target, int* _Val1, NativeStd.ShortBuffer* _Val2)
	{
		*(int*)target = *_Val1;
		NativeStd.ShortBuffer* buffer = (NativeStd.ShortBuffer*)((nint)target + 4);
		*(int*)buffer = 0;
		*(int*)((nint)buffer + 4) = 0;
		*(int*)((nint)buffer + 8) = 0;
		MoveShortVector(buffer, _Val2);
		return target;
	}

	/// <summary>
	/// Same steps as MakeIntTupleFromBuffer.
	/// </summary>
	internal static unsafe NativeStd.IntTupleVector* MakeIntTupleVector(NativeStd.IntTupleVector* target, int* _Val1, NativeStd.IntListStorage* _Val2)
	{
		*(int*)target = *_Val1;
		NativeStd.IntListStorage* storage = (NativeStd.IntListStorage*)((nint)target + 4);
		*(int*)storage = 0;
		*(int*)((nint)storage + 4) = 0;
		*(int*)((nint)storage + 8) = 0;
		CopyIntListStorage(storage, _Val2);
		return target;
	}

	internal static unsafe int* ForwardIntCount(int* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Zeroing first makes MoveIntVector see an empty target and free nothing, so target must not
	/// already own storage.
	/// </summary>
	internal static unsafe NativeStd.IntVector* AssignIntVector(NativeStd.IntVector* target, NativeStd.IntVector* _Right)
	{
		*(int*)target = 0;
		*(int*)((nint)target + 4) = 0;
		*(int*)((nint)target + 8) = 0;
		MoveIntVector(target, _Right);
		return target;
	}

	/// <summary>
	/// Same zero-then-move order as AssignIntVector, for short buffers.
	/// </summary>
	internal static unsafe NativeStd.ShortBuffer* AssignShortVectorCopy(NativeStd.ShortBuffer* target, NativeStd.ShortBuffer* _Right)
	{
		*(int*)target = 0;
		*(int*)((nint)target + 4) = 0;
		*(int*)((nint)target + 8) = 0;
		MoveShortVector(target, _Right);
		return target;
	}

	/// <summary>
	/// Move-assigns a three-word vector: target releases its old storage, takes _Right's words, and
	/// _Right becomes empty. For example, a source of {b, b+12, b+16} ends up in target while the
	/// source reads {0, 0, 0}.
	/// </summary>
	internal static unsafe void MoveIntVector(NativeStd.IntVector* target, NativeStd.IntVector* _Right)
	{
		// Moving a vector onto itself does nothing; otherwise the code below would free the
		// storage it is about to take.
		if ((nint)target != (nint)_Right)
		{
			// A nonzero first word means target owns an allocation that must be released before it
			// is overwritten.
			if (*(int*)target != 0)
			{
				DestroyContainerBase((NativeStd._Container_base0*)target);
				delete(*(int*)target);
			}
			*(int*)target = 0;
			*(int*)((nint)target + 4) = 0;
			*(int*)((nint)target + 8) = 0;
			// The container proxies are swapped before the words are taken, so the bookkeeping
			// follows the storage.
			SwapContainerProxies((NativeStd._Container_base0*)target, (NativeStd._Container_base0*)_Right);
			*(int*)target = *(int*)_Right;
			*(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
			*(int*)((nint)target + 8) = *(int*)((nint)_Right + 8);
			*(int*)_Right = 0;
			*(int*)((nint)_Right + 4) = 0;
			*(int*)((nint)_Right + 8) = 0;
		}
	}

	/// <summary>
	/// Same move steps as MoveIntVector, applied to short buffers.
	/// </summary>
	internal static unsafe void MoveShortVector(NativeStd.ShortBuffer* target, NativeStd.ShortBuffer* _Right)
	{
		if ((nint)target != (nint)_Right)
		{
			if (*(int*)target != 0)
			{
				DestroyContainerBase((NativeStd._Container_base0*)target);
				delete(*(int*)target);
			}
			*(int*)target = 0;
			*(int*)((nint)target + 4) = 0;
			*(int*)((nint)target + 8) = 0;
			SwapContainerProxies((NativeStd._Container_base0*)target, (NativeStd._Container_base0*)_Right);
			*(int*)target = *(int*)_Right;
			*(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
			*(int*)((nint)target + 8) = *(int*)((nint)_Right + 8);
			*(int*)_Right = 0;
			*(int*)((nint)_Right + 4) = 0;
			*(int*)((nint)_Right + 8) = 0;
		}
	}

	/// <summary>
	/// Ignores the vector and returns the element pointer.
	/// </summary>
	internal static unsafe NativeStd.ElementRef* ForwardIntVectorIter(NativeStd.IntVector* vector, NativeStd.ElementRef* element)
	{
		return element;
	}

	/// <summary>
	/// Ignores the vector and returns the tag pointer.
	/// </summary>
	internal static unsafe NativeStd.ByteAllocator3* ForwardShortVectorFlag(NativeStd.ShortBuffer* vector, NativeStd.ByteAllocator3* tag)
	{
		return tag;
	}

	/// <summary>
	/// Adds 2 to the first int and returns the same pointer, so 5 becomes 7.
	/// </summary>
	internal static unsafe NativeStd.StepCounter* IncrementCounter(NativeStd.StepCounter* counter)
	{
		*(int*)counter = *(int*)counter + 2;
		return counter;
	}

	/// <summary>
	/// Returns false for any inputs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CompareElementRefs(NativeStd.ElementRef* _Left, NativeStd.ElementRef* _Right)
	{
		return false;
	}

	/// <summary>
	/// Returns false for any inputs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CompareEqualityTags(NativeStd.ByteAllocator3* _Left, NativeStd.ByteAllocator3* _Right)
	{
		return false;
	}

	/// <summary>
	/// Returns true for any inputs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSameElementRef(NativeStd.ElementRef* left, NativeStd.ElementRef* right)
	{
		return true;
	}

	/// <summary>
	/// Returns true for any inputs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSameEqualityTag(NativeStd.ByteAllocator3* left, NativeStd.ByteAllocator3* right)
	{
		return true;
	}

	internal static double floorl(double _X)
	{
		return Math.Floor(_X);
	}

	/// <summary>
	/// Delegates to IntegerPower.
	/// </summary>
	internal static double RaiseToPower(double _X, int _Y)
	{
		return IntegerPower(_X, _Y);
	}

	/// <summary>
	/// Delegates to IntegerPowerAlt, the same routine SetFftSize uses to compute the FFT length.
	/// </summary>
	internal static double PowerByBase(double _X, int _Y)
	{
		return IntegerPowerAlt(_X, _Y);
	}

	/// <summary>
	/// Clears the byte at offset 218, which ConfigurePeakSearch sets from enableSampleRotation, and
	/// the byte at offset 252.
	/// </summary>
	internal static unsafe void ClearFlags(CIQFFT* fft)
	{
		*(sbyte*)((nint)fft + 252) = 0;
		*(sbyte*)((nint)fft + 218) = 0;
	}

	/// <summary>
	/// Frees each of 13 block addresses held at fixed offsets, skipping any that are zero. It
	/// zeroes each slot after freeing, so a second call frees nothing. Offset 100 is the sample
	/// buffer that CopyRawSamples writes into.
	/// </summary>
	internal static unsafe void ReleaseBuffers(CIQFFT* fft)
	{
		uint buffer = (uint)(*(int*)((nint)fft + 100));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 100) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 12));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 12) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 8));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 8) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 20));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 20) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 16));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 16) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 52));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 52) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 48));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 48) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 28));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 28) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 24));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 24) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 32));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 32) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 36));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 36) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 44));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 44) = 0;
		}
		buffer = (uint)(*(int*)((nint)fft + 40));
		if (buffer != 0u)
		{
			FreeBlock(buffer);
			*(int*)((nint)fft + 40) = 0;
		}
	}

	/// <summary>
	/// Returns the sample count stored at offset 104 by InitializeStream or SetFftSize.
	/// </summary>
	internal static unsafe int GetBufferSize(CIQFFT* fft)
	{
		return *(int*)((nint)fft + 104);
	}

	/// <summary>
	/// Reads offset 120, the power-of-two length set by SetFftSize; GetFftBins reads the same
	/// field.
	/// </summary>
	internal static unsafe int GetFftLength(CIQFFT* fft)
	{
		return *(int*)((nint)fft + 120);
	}

	internal static unsafe double GetScaleFactor(CIQFFT* fft)
	{
		return *(double*)((nint)fft + 88);
	}

	/// <summary>
	/// Stores size as the counts at 104 and 108 and as the byte count at 112. It then scales the
	/// byte count to 2 bytes per sample for format 16 or 4 for format 32, and sets the FFT length
	/// at 120 to a power of two at or below size. For example, size 1000 gives exponent 9, so the
	/// length is 512.
	/// </summary>
	internal static unsafe void SetFftSize(CIQFFT* fft, int size)
	{
		*(int*)((nint)fft + 112) = size;
		*(int*)((nint)fft + 104) = size;
		*(int*)((nint)fft + 108) = size;
		int sampleBitFormat = *(int*)((nint)fft + 116);
		if (sampleBitFormat == 16)
		{
			*(int*)((nint)fft + 112) = size << 1;
		}
		// Shifts the value already at 112, which is still size here because the 16 branch did not
		// run, so the byte count becomes size times 4.
		if (sampleBitFormat == 32)
		{
			*(int*)((nint)fft + 112) = *(int*)((nint)fft + 112) << 2;
		}
		double log2Size = Math.Log10((double)size) / Math.Log10(2.0);
		int exponent = (int)log2Size;
		// A ratio other than 1.0 marks size as not an exact power of two. For size 1, 0/0 is NaN,
		// which also takes this branch.
		if (log2Size / exponent != 1.0)
		{
			*(int*)((nint)fft + 120) = (int)IntegerPowerAlt(2.0, exponent);
		}
		else
		{
			*(int*)((nint)fft + 120) = size;
		}
	}

	/// <summary>
	/// Same steps as SetFftSize, but a size that is not a power of two rounds up: size 1000 gives
	/// exponent 9 and a length of 2^10 = 1024.
	/// </summary>
	internal static unsafe void SetFftSizeNext(CIQFFT* fft, int size)
	{
		*(int*)((nint)fft + 112) = size;
		*(int*)((nint)fft + 104) = size;
		*(int*)((nint)fft + 108) = size;
		int sampleBitFormat = *(int*)((nint)fft + 116);
		if (sampleBitFormat == 16)
		{
			*(int*)((nint)fft + 112) = size << 1;
		}
		if (sampleBitFormat == 32)
		{
			*(int*)((nint)fft + 112) = *(int*)((nint)fft + 112) << 2;
		}
		double log2Size = Math.Log10((double)size) / Math.Log10(2.0);
		int exponent = (int)log2Size;
		if (log2Size / exponent != 1.0)
		{
			*(int*)((nint)fft + 120) = (int)IntegerPowerAlt(2.0, exponent + 1);
		}
		else
		{
			*(int*)((nint)fft + 120) = size;
		}
	}

	internal static unsafe double GetSamplingFrequency(CIQFFT* fft)
	{
		return *(double*)((nint)fft + 128);
	}

	internal static unsafe int GetSampleBitFormat(CIQFFT* fft)
	{
		return *(int*)((nint)fft + 116);
	}

	/// <summary>
	/// Stores the two ints at offsets 136 and 144 without checking them.
	/// </summary>
	internal static unsafe void SetOutputOptions(CIQFFT* fft, int enable, int type)
	{
		*(int*)((nint)fft + 136) = enable;
		*(int*)((nint)fft + 144) = type;
	}

	internal static unsafe int GetIntermediateCount(CIQFFT* fft)
	{
		return *(int*)((nint)fft + 168);
	}

	internal static unsafe int GetFftBins(CIQFFT* fft)
	{
		return *(int*)((nint)fft + 120);
	}

	/// <summary>
	/// Converts the RX offset from MHz to Hz (2.5 becomes 2,500,000) and the peak-search window
	/// from kHz to Hz. The bandwidth limit at 232 is stored as given, in kHz.
	/// </summary>
	internal static unsafe void ConfigurePeakSearch(CIQFFT* fft, [MarshalAs(UnmanagedType.U1)] bool doPeakSearch, double RXOffsetMHz, [MarshalAs(UnmanagedType.U1)] bool doPSWin, double peakSearchWindowSizekHz, [MarshalAs(UnmanagedType.U1)] bool sumPwrAsBins, int totalBins4PwrSum, [MarshalAs(UnmanagedType.U1)] bool doBandWidthLimiting, double limitBwkHz, [MarshalAs(UnmanagedType.U1)] bool enableSampleRotation)
	{
		*(bool*)((nint)fft + 208) = doPeakSearch;
		*(double*)((nint)fft + 200) = RXOffsetMHz * 1000000.0;
		*(bool*)((nint)fft + 209) = doPSWin;
		*(double*)((nint)fft + 224) = peakSearchWindowSizekHz * 1000.0;
		*(bool*)((nint)fft + 216) = sumPwrAsBins;
		*(int*)((nint)fft + 220) = totalBins4PwrSum;
		*(bool*)((nint)fft + 217) = doBandWidthLimiting;
		*(double*)((nint)fft + 232) = limitBwkHz;
		*(bool*)((nint)fft + 218) = enableSampleRotation;
	}

	internal static unsafe void GetIqStatistics(CIQFFT* fft, double* Imean, double* IStdDev, double* Qmean, double* QStdDev)
	{
		*Imean = *(double*)((nint)fft + 56);
		*Qmean = *(double*)((nint)fft + 64);
		*IStdDev = *(double*)((nint)fft + 72);
		*QStdDev = *(double*)((nint)fft + 80);
	}

	/// <summary>
	/// Returns a plain base-10 log with no dB scaling, so 100 gives 2. Zero or negative input
	/// returns the -999 marker, and fft is not read.
	/// </summary>
	internal static unsafe double ComputeLog10Db(CIQFFT* fft, double x)
	{
		if (x > 0.0)
		{
			return Math.Log10(x);
		}
		return -999.0;
	}

	/// <summary>
	/// Also overwrites the RX offset at 200, the field ConfigurePeakSearch writes, so whichever
	/// call runs last sets it.
	/// </summary>
	internal static unsafe void SetIm2Offset(CIQFFT* fft, double im2OffsetMHz, double rxOffsetMHz)
	{
		*(double*)((nint)fft + 184) = im2OffsetMHz * 1000000.0;
		*(double*)((nint)fft + 200) = rxOffsetMHz * 1000000.0;
	}

	/// <summary>
	/// Like SetIm2Offset, this rewrites the shared RX offset at 200.
	/// </summary>
	internal static unsafe void SetIm3Offset(CIQFFT* fft, double im3OffsetMHz, double rxOffsetMHz)
	{
		*(double*)((nint)fft + 192) = im3OffsetMHz * 1000000.0;
		*(double*)((nint)fft + 200) = rxOffsetMHz * 1000000.0;
	}

	internal static unsafe void CopyRawSamples(CIQFFT* fft, ushort* rawData, int simultaneousPathPass)
	{
		// The copy length is the byte count at offset 112, so for 1024 samples in 16-bit
		// format (byte count 2048) it copies 2048 bytes from rawData.
		int byteCount = *(int*)((nint)fft + 112);
		// Pass 1 fills the buffer from its start. Pass 2 starts after the number of 16-bit samples
		// stored at 108, so 1024 samples gives a 2048-byte offset. Any other pass value copies
		// nothing but still sets the flag at 272.
		if (simultaneousPathPass == 1)
		{
			memcpy_s((void*)*(int*)((nint)fft + 100), (uint)byteCount, (void*)rawData, (uint)byteCount);
		}
		else if (simultaneousPathPass == 2)
		{
			memcpy_s((void*)(*(int*)((nint)fft + 108) * 2 + *(int*)((nint)fft + 100)), (uint)byteCount, (void*)rawData, (uint)byteCount);
		}
		*(sbyte*)((nint)fft + 272) = 1;
	}

	/// <summary>
	/// Sets the sample count, byte count, bit format and sampling frequency. It leaves the count at
	/// 108 and the FFT length at 120 unchanged, and isMediaflo is not read.
	/// </summary>
	internal static unsafe void InitializeStream(CIQFFT* fft, int maxSize, int sampleBitFormat, double samplingFrequency, [MarshalAs(UnmanagedType.U1)] bool isMediaflo)
	{
		*(int*)((nint)fft + 104) = maxSize;
		*(int*)((nint)fft + 112) = maxSize;
		*(int*)((nint)fft + 116) = sampleBitFormat;
		if (sampleBitFormat == 16)
		{
			*(int*)((nint)fft + 112) = maxSize << 1;
		}
		else if (sampleBitFormat == 32)
		{
			*(int*)((nint)fft + 112) = maxSize << 2;
		}
		*(double*)((nint)fft + 128) = samplingFrequency;
	}

	/// <summary>
	/// Stores the enable flag at 140 and the filter type as an int at 96.
	/// </summary>
	internal static unsafe void SetFilterType(CIQFFT* fft, [MarshalAs(UnmanagedType.U1)] bool bEnable, IQFFT_FILTER_TYPE filterType)
	{
		*(bool*)((nint)fft + 140) = bEnable;
		*(int*)((nint)fft + 96) = (int)filterType;
	}

	/// <summary>
	/// Frees the block whose address is the filter's first word; fft is not read.
	/// </summary>
	internal static unsafe void ReleaseFilterBuffer(CIQFFT* fft, FirFilter* filter)
	{
		FreeBlock((uint)(*(int*)filter));
	}

	/// <summary>
	/// Wraps in plus addVal into the range 0 to max-1. For example, 7 + 5 with max 10 gives 2, and
	/// -3 + 1 gives 8. Each operand is first reduced with % so the sum stays within one wrap.
	/// </summary>
	internal static unsafe int WrapIndex(CIQFFT* fft, int @in, int addVal, int max)
	{
		if (addVal >= max || addVal <= -max)
		{
			addVal %= max;
		}
		if (@in >= max || @in <= -max)
		{
			@in %= max;
		}
		int sum = addVal + @in;
		if (sum >= max)
		{
			return addVal - max + @in;
		}
		if (sum < 0)
		{
			return sum + max;
		}
		return sum;
	}

	/// <summary>
	/// Sets begin, used end and capacity end to zero, giving an empty vector with no allocation.
	/// </summary>
	internal static unsafe NativeStd.PtrVector* InitPtrVector(NativeStd.PtrVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		return vector;
	}

	/// <summary>
	/// Releases any storage and leaves the vector empty, as InitPtrVector does.
	/// </summary>
	internal static unsafe void ClearPtrVector(NativeStd.PtrVector* vector)
	{
		if (*(int*)vector != 0)
		{
			DestroyContainerBase((NativeStd._Container_base0*)vector);
			delete(*(int*)vector);
		}
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
	}

	/// <summary>
	/// Counts 4-byte elements between begin and used end, so begin 4096 and end 4112 give 4.
	/// </summary>
	internal static unsafe uint GetPtrVectorSize(NativeStd.PtrVector* vector)
	{
		return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) >> 2);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPtrVectorEmpty(NativeStd.PtrVector* vector)
	{
		return *(int*)vector == *(int*)((nint)vector + 4);
	}

	/// <summary>
	/// Computes begin + 4 × _Pos with no check against the size.
	/// </summary>
	internal static unsafe int* GetPtrVectorAt(NativeStd.PtrVector* vector, uint _Pos)
	{
		return (int*)((int)(_Pos * 4u) + *(int*)vector);
	}

	/// <summary>
	/// Appends one int. If _Val points into the vector's own elements, its index is saved before
	/// growing, because GrowPtrVector may move the storage and _Val would then point to freed
	/// memory.
	/// </summary>
	internal static unsafe void AppendPtrVectorItem(NativeStd.PtrVector* vector, int* _Val)
	{
		uint last = (uint)(*(int*)((nint)vector + 4));
		// True when _Val lies in the range from begin up to but not including the used end.
		bool valueInsideVector = !((nuint)(nint)_Val >= last) && !((uint)(*(int*)vector) > (nuint)(nint)_Val);
		if (valueInsideVector)
		{
			nint index = ((nint)_Val - *(int*)vector) >> 2;
			// A used end equal to the capacity end means there is no free slot.
			if ((int)last == *(int*)((nint)vector + 8))
			{
				GrowPtrVector(vector, 1u);
			}
			// Re-reads the element from the possibly moved storage through the saved index.
			int* source = (int*)(index * 4 + *(int*)vector);
			int* slot = (int*)(nint)(*(int*)((nint)vector + 4));
			bool stored = false;
			try
			{
				// A null slot skips the write, but the used end still advances by one element
				// below.
				if (slot != null)
				{
					*slot = *source;
				}
				stored = true;
			}
			finally
			{
				if (!stored)
				{
					delete((void*)slot, (void*)slot);
				}
			}
			*(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
		}
		else
		{
			if ((int)last == *(int*)((nint)vector + 8))
			{
				GrowPtrVector(vector, 1u);
			}
			int* slot = (int*)(nint)(*(int*)((nint)vector + 4));
			bool stored = false;
			try
			{
				if (slot != null)
				{
					*slot = *_Val;
				}
				stored = true;
			}
			finally
			{
				if (!stored)
				{
					delete((void*)slot, (void*)slot);
				}
			}
			*(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
		}
	}

	/// <summary>
	/// Detaches all iterators through OrphanAll.
	/// </summary>
	internal static unsafe void ReleaseVectorIter(NativeStd.PtrVectorIter* iterator)
	{
		OrphanAll((NativeStd.VectorBase*)iterator);
	}

	/// <summary>
	/// The iterator part sits 4 bytes into the wrapper.
	/// </summary>
	internal static unsafe void ReleaseVectorWrapper(NativeStd.VectorWrapper* wrapper)
	{
		NativeStd.PtrVectorIter* iterator = (NativeStd.PtrVectorIter*)((nint)wrapper + 4);
		OrphanAll((NativeStd.VectorBase*)iterator);
	}

	internal static unsafe void ReleaseVectorView(NativeStd.VectorView* view)
	{
		NativeStd.PtrVectorIter* iterator = (NativeStd.PtrVectorIter*)((nint)view + 4);
		OrphanAll((NativeStd.VectorBase*)iterator);
	}

	/// <summary>
	/// Writes the begin pointer into result and returns result.
	/// </summary>
	internal static unsafe NativeStd.PtrVectorRef* AssignPtrVectorBegin(NativeStd.PtrVector* vector, NativeStd.PtrVectorRef* result)
	{
		*(int*)result = *(int*)vector;
		return result;
	}

	/// <summary>
	/// Writes the used-end pointer, one past the last element, into result.
	/// </summary>
	internal static unsafe NativeStd.PtrVectorRef* AssignPtrVectorEnd(NativeStd.PtrVector* vector, NativeStd.PtrVectorRef* result)
	{
		*(int*)result = *(int*)((nint)vector + 4);
		return result;
	}
}
