/*
 * Low-level helpers that work on raw native memory. They read and write fixed byte offsets in node
 * handles, list and tree nodes, iterators, visitor records, labels and layers, and they do small
 * 2D/3D arithmetic on structs treated as runs of doubles. The handle helpers share one layout: an
 * allocator pointer at offset 0 and a node pointer at offset 4. Init sets both, Reset allocates
 * one node into the slot, and Take hands the node out and nulls the slot. Visitor records must be
 * filled by their Init method before the matching Apply method reads the same offsets. Every
 * offset assumes pointers four bytes apart.
 */
using System;
using TORLATIX.ValvaRia.ExportGeometry;
using TORLATIX.ValvaRia.ExportGeometry.Data;

internal partial class Module1
{
	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal static unsafe std.qd* PassThroughPointer(std.qd* value)
	{
		return value;
	}

	/// <summary>
	/// Runs che on the label viewed as an OdString, so that string must sit at offset 0. The
	/// 56-byte block is freed only when bit 0 of flags is set: flags 1 or 3 free it, flags 0 or 2
	/// do not. The same address is returned either way, so after a free the caller must not touch
	/// it.
	/// </summary>
	internal static unsafe void* ReleaseLabel(Label* label, uint flags)
	{
		che((OdString*)label);
		if ((flags & 1u) != 0u)
		{
			delete((void*)label, 56u);
		}
		return (void*)label;
	}

	/// <summary>
	/// Clears the node slot at offset 4 before allocating. If the allocation call does not return,
	/// the slot is left null instead of holding the previous node. The allocator comes from offset
	/// 0, so InitSjHandle must have run first.
	/// </summary>
	internal static unsafe void ResetSjHandle(std.sj* handle)
	{
		*(std.qd**)((nint)handle + 4) = null;
		*(std.qd**)((nint)handle + 4) = AllocateNodeBlock12(*(std.pl**)handle, 1u);
	}

	/// <summary>
	/// Hands ownership of the node to the caller. Nulling the slot means the handle no longer
	/// refers to a node the caller may free or keep.
	/// </summary>
	internal static unsafe std.qd* TakeSjHandle(std.sj* handle)
	{
		std.qd* node = *(std.qd**)((nint)handle + 4);
		*(std.qd**)((nint)handle + 4) = null;
		return node;
	}

	/// <summary>
	/// Stores the allocator at offset 0 and an empty node slot at offset 4, the state that
	/// ResetSjHandle and TakeSjHandle expect.
	/// </summary>
	internal static unsafe std.sj* InitSjHandle(std.sj* handle, std.pl* allocator)
	{
		*(std.pl**)handle = allocator;
		*(std.qd**)((nint)handle + 4) = null;
		return handle;
	}

	/// <summary>
	/// Same clear-then-allocate order as ResetSjHandle, for the sk handle with its own allocator
	/// type.
	/// </summary>
	internal static unsafe void ResetSkHandle(std.sk* handle)
	{
		*(std.qf**)((nint)handle + 4) = null;
		*(std.qf**)((nint)handle + 4) = AllocateNodeBlock32Alt(*(std.pj**)handle, 1u);
	}

	/// <summary>
	/// Returns the node at offset 4 and nulls the slot, leaving the handle empty.
	/// </summary>
	internal static unsafe std.qf* TakeSkHandle(std.sk* handle)
	{
		std.qf* node = *(std.qf**)((nint)handle + 4);
		*(std.qf**)((nint)handle + 4) = null;
		return node;
	}

	/// <summary>
	/// Sets the allocator at offset 0 and an empty node slot at offset 4.
	/// </summary>
	internal static unsafe std.sk* InitSkHandle(std.sk* handle, std.pj* allocator)
	{
		*(std.pj**)handle = allocator;
		*(std.qf**)((nint)handle + 4) = null;
		return handle;
	}

	/// <summary>
	/// Clears the slot, then fills it with one block from AllocateNodeBlock32 using the allocator
	/// stored at offset 0.
	/// </summary>
	internal static unsafe void ResetSlHandle(std.sl* handle)
	{
		*(std.qh**)((nint)handle + 4) = null;
		*(std.qh**)((nint)handle + 4) = AllocateNodeBlock32(*(std.ph**)handle, 1u);
	}

	/// <summary>
	/// Returns the node and empties the slot so the handle no longer refers to it.
	/// </summary>
	internal static unsafe std.qh* TakeSlHandle(std.sl* handle)
	{
		std.qh* node = *(std.qh**)((nint)handle + 4);
		*(std.qh**)((nint)handle + 4) = null;
		return node;
	}

	/// <summary>
	/// Prepares an sl handle with the given allocator and no node.
	/// </summary>
	internal static unsafe std.sl* InitSlHandle(std.sl* handle, std.ph* allocator)
	{
		*(std.ph**)handle = allocator;
		*(std.qh**)((nint)handle + 4) = null;
		return handle;
	}

	/// <summary>
	/// Clear-then-allocate as in the other Reset methods; the block comes from AllocateNodeBlock48.
	/// </summary>
	internal static unsafe void ResetSmHandle(std.sm* handle)
	{
		*(std.qj**)((nint)handle + 4) = null;
		*(std.qj**)((nint)handle + 4) = AllocateNodeBlock48(*(std.pf**)handle, 1u);
	}

	/// <summary>
	/// Detaches and returns the node held at offset 4.
	/// </summary>
	internal static unsafe std.qj* TakeSmHandle(std.sm* handle)
	{
		std.qj* node = *(std.qj**)((nint)handle + 4);
		*(std.qj**)((nint)handle + 4) = null;
		return node;
	}

	/// <summary>
	/// Sets the allocator and a null node slot for an sm handle.
	/// </summary>
	internal static unsafe std.sm* InitSmHandle(std.sm* handle, std.pf* allocator)
	{
		*(std.pf**)handle = allocator;
		*(std.qj**)((nint)handle + 4) = null;
		return handle;
	}

	/// <summary>
	/// Clear-then-allocate with AllocateNodeBlock64 and the allocator at offset 0.
	/// </summary>
	internal static unsafe void ResetSnHandle(std.sn* handle)
	{
		*(std.ql**)((nint)handle + 4) = null;
		*(std.ql**)((nint)handle + 4) = AllocateNodeBlock64(*(std.pd**)handle, 1u);
	}

	/// <summary>
	/// Detaches and returns the node; the handle is left empty.
	/// </summary>
	internal static unsafe std.ql* TakeSnHandle(std.sn* handle)
	{
		std.ql* node = *(std.ql**)((nint)handle + 4);
		*(std.ql**)((nint)handle + 4) = null;
		return node;
	}

	/// <summary>
	/// Prepares an sn handle with the given allocator and no node.
	/// </summary>
	internal static unsafe std.sn* InitSnHandle(std.sn* handle, std.pd* allocator)
	{
		*(std.pd**)handle = allocator;
		*(std.ql**)((nint)handle + 4) = null;
		return handle;
	}

	/// <summary>
	/// Iterators of this kind hold one node address in their first four bytes. Two iterators differ
	/// exactly when those addresses differ.
	/// </summary>
	internal static unsafe bool IsDifferentFd(std.fd* left, std.fd* right)
	{
		return *(int*)left != *(int*)right;
	}

	/// <summary>
	/// The stored value begins eight bytes past the node address the iterator holds, after two
	/// four-byte fields. This returns a pointer into that node, not a copy.
	/// </summary>
	internal static unsafe OdString* GetFdPoint(std.fd* iterator)
	{
		return (OdString*)(*(byte**)iterator + 8);
	}

	/// <summary>
	/// Compares the node addresses held in the first four bytes.
	/// </summary>
	internal static unsafe bool IsDifferentFc(std.fc* left, std.fc* right)
	{
		return *(int*)left != *(int*)right;
	}

	/// <summary>
	/// Points at the value stored at offset 8 of the node this iterator holds.
	/// </summary>
	internal static unsafe OdGePoint3d* GetFcPoint3d(std.fc* iterator)
	{
		return (OdGePoint3d*)(*(byte**)iterator + 8);
	}

	internal static unsafe bool IsDifferentFb(std.fb* left, std.fb* right)
	{
		return *(int*)left != *(int*)right;
	}

	/// <summary>
	/// Returns the Line stored eight bytes into the iterator's node.
	/// </summary>
	internal static unsafe Line* GetFbLine(std.fb* iterator)
	{
		return (Line*)(*(byte**)iterator + 8);
	}

	internal static unsafe bool IsDifferentFa(std.fa* left, std.fa* right)
	{
		return *(int*)left != *(int*)right;
	}

	/// <summary>
	/// Returns the Point stored eight bytes into the iterator's node.
	/// </summary>
	internal static unsafe Point* GetFaPoint(std.fa* iterator)
	{
		return (Point*)(*(byte**)iterator + 8);
	}

	internal static unsafe bool IsDifferentEz(std.ez* left, std.ez* right)
	{
		return *(int*)left != *(int*)right;
	}

	/// <summary>
	/// Returns the Label stored eight bytes into the iterator's node.
	/// </summary>
	internal static unsafe Label* GetEzLabel(std.ez* iterator)
	{
		return (Label*)(*(byte**)iterator + 8);
	}

	/// <summary>
	/// Zeroes the two four-byte fields at offsets 0 and 4.
	/// </summary>
	internal static unsafe std.os* ClearOs(std.os* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		return value;
	}

	/// <summary>
	/// Equality of node addresses, the exact negation of IsDifferentFd.
	/// </summary>
	internal static unsafe bool IsEqualFd(std.fd* left, std.fd* right)
	{
		return *(int*)left == *(int*)right;
	}

	internal static unsafe bool IsEqualFc(std.fc* left, std.fc* right)
	{
		return *(int*)left == *(int*)right;
	}

	internal static unsafe bool IsEqualFb(std.fb* left, std.fb* right)
	{
		return *(int*)left == *(int*)right;
	}

	internal static unsafe bool IsEqualFa(std.fa* left, std.fa* right)
	{
		return *(int*)left == *(int*)right;
	}

	internal static unsafe bool IsEqualEz(std.ez* left, std.ez* right)
	{
		return *(int*)left == *(int*)right;
	}

	/// <summary>
	/// Stores zero in both four-byte fields of the pair.
	/// </summary>
	internal static unsafe std.qu* InitEmptyPair(std.qu* pair, std._One_then_variadic_args_t tag, std.po* allocator)
	{
		*(int*)pair = 0;
		*(int*)((nint)pair + 4) = 0;
		return pair;
	}

	/// <summary>
	/// Copies the facet pointer into the pair's first field.
	/// </summary>
	internal static unsafe std.so* InitFacetPair(std.so* pair, std._Zero_then_variadic_args_t tag, std._Facet_base** facet)
	{
		*(std._Facet_base**)pair = *facet;
		return pair;
	}

	/// <summary>
	/// Stores the new value and returns the previous one. For example, *value 3 and *newValue 7
	/// return 3 and leave 7.
	/// </summary>
	internal static unsafe uint ExchangeUint(uint* value, uint* newValue)
	{
		uint old = *value;
		*value = *newValue;
		return old;
	}

	/// <summary>
	/// The copy into target is done entirely by aph.
	/// </summary>
	internal static unsafe void ConstructPoint(std.pf* allocator, Point* target, Point* source)
	{
		aph(target, source);
	}

	internal static unsafe void ConstructPointCopy(std.pf* allocator, Point* target, Point* source)
	{
		aph(target, source);
	}

	internal static unsafe void ConstructLine(std.ph* allocator, Line* target, Line* source)
	{
		apr(target, source);
	}

	internal static unsafe void ConstructLineCopy(std.ph* allocator, Line* target, Line* source)
	{
		apr(target, source);
	}

	/// <summary>
	/// The copy into target is done entirely by ano.
	/// </summary>
	internal static unsafe void ConstructString(std.pl* allocator, OdString* target, OdString* source)
	{
		ano(target, source);
	}

	internal static unsafe void ConstructStringCopy(std.pl* allocator, OdString* target, OdString* source)
	{
		ano(target, source);
	}

	internal static unsafe std.pp* PassThroughPp(std.pp* value)
	{
		return value;
	}

	internal static unsafe std._One_then_variadic_args_t* PassThroughOneArg(std._One_then_variadic_args_t* value)
	{
		return value;
	}

	internal static unsafe std.ip* PassThroughIp(std.ip* value)
	{
		return value;
	}

	internal static unsafe void NoOpAllocatorIp(std.po* allocator, std.ip* value)
	{
	}

	internal static unsafe void NoOpNodePointer(std.oq** node)
	{
	}

	internal static unsafe std.oq** PassThroughNodePointer(std.oq** value)
	{
		return value;
	}

	internal static unsafe std.oq** PassThroughNodeArg(std.oq** value)
	{
		return value;
	}

	internal static unsafe void** PassThroughVoidPointer(void** value)
	{
		return value;
	}

	internal static unsafe std.qd** PassThroughQdPointer(std.qd** value)
	{
		return value;
	}

	internal static unsafe std.qf** PassThroughQfPointer(std.qf** value)
	{
		return value;
	}

	internal static unsafe std.qh** PassThroughQhPointer(std.qh** value)
	{
		return value;
	}

	internal static unsafe std.qj** PassThroughQjPointer(std.qj** value)
	{
		return value;
	}

	internal static unsafe std.ql** PassThroughQlPointer(std.ql** value)
	{
		return value;
	}

	/// <summary>
	/// Returns the old node pointer and installs the new one. The void slot is read as a node
	/// pointer of the same type.
	/// </summary>
	internal static unsafe std.qd* ExchangeQdPointer(std.qd** value, void** newValue)
	{
		std.qd* old = *value;
		*value = *(std.qd**)newValue;
		return old;
	}

	internal static unsafe std.qf* ExchangeQfPointer(std.qf** value, void** newValue)
	{
		std.qf* old = *value;
		*value = *(std.qf**)newValue;
		return old;
	}

	internal static unsafe std.qh* ExchangeQhPointer(std.qh** value, void** newValue)
	{
		std.qh* old = *value;
		*value = *(std.qh**)newValue;
		return old;
	}

	internal static unsafe std.qj* ExchangeQjPointer(std.qj** value, void** newValue)
	{
		std.qj* old = *value;
		*value = *(std.qj**)newValue;
		return old;
	}

	internal static unsafe std.ql* ExchangeQlPointer(std.ql** value, void** newValue)
	{
		std.ql* old = *value;
		*value = *(std.ql**)newValue;
		return old;
	}

	internal static unsafe std._Facet_base** PassThroughFacetPointer(std._Facet_base** value)
	{
		return value;
	}

	internal static unsafe Label* PassThroughLabel(Label* value)
	{
		return value;
	}

	internal static unsafe Point* PassThroughPoint(Point* value)
	{
		return value;
	}

	internal static unsafe Line* PassThroughLine(Line* value)
	{
		return value;
	}

	internal static unsafe OdGePoint3d* PassThroughPoint3d(OdGePoint3d* value)
	{
		return value;
	}

	internal static unsafe OdString* PassThroughString(OdString* value)
	{
		return value;
	}

	/// <summary>
	/// Passes the tree address as the allocator and the pointer at the tree's offset 0 as the
	/// starting node to bny, forwarding value.
	/// </summary>
	internal static unsafe std.oq* CopyTreeNodes(std.gb* tree, std.ip* value, std.gb._Copy_tag tag, std.gf unused)
	{
		return bny((std.po*)tree, *(std.oq**)tree, value);
	}

	/// <summary>
	/// Frees every node reachable from rootNode until it reaches a node whose byte at offset 13 is
	/// nonzero, which is never freed. The subtree at offset 8 is handled by recursion and the chain
	/// at offset 0 by the loop, so the call stack grows only along the offset-8 links. Each node is
	/// freed as a 32-byte block.
	/// </summary>
	internal static unsafe void DestroyTreeNodes2(std.os* tree, std.po* allocator, std.oq* rootNode)
	{
		while (*(sbyte*)((nint)rootNode + 13) == 0)
		{
			// Children must be freed before their parent, because the parent's link fields are
			// read here.
			DestroyTreeNodes2(tree, allocator, *(std.oq**)((nint)rootNode + 8));
			std.oq* node = rootNode;
			// The next pointer is read before the node is freed, since its memory is gone
			// afterwards.
			rootNode = *(std.oq**)rootNode;
			delete((void*)node, 32u);
		}
	}

	/// <summary>
	/// Same bny call as CopyTreeNodes: the tree address serves as the allocator and offset 0 holds
	/// the starting node.
	/// </summary>
	internal static unsafe std.oq* InsertTreeNode(std.gb* tree, std.ip* value)
	{
		return bny((std.po*)tree, *(std.oq**)tree, value);
	}

	internal static unsafe std.ip* PassThroughIpArg(std.ip* value)
	{
		return value;
	}

	/// <summary>
	/// Frees the 32-byte node at offset 4 when one is present. An empty buffer is a no-op. The slot
	/// itself is not cleared.
	/// </summary>
	internal static unsafe void ReleaseSyBuffer(std.sy* buffer)
	{
		void* node = *(void**)((nint)buffer + 4);
		if (node != null)
		{
			delete(node, 32u);
		}
	}

	/// <summary>
	/// Clears the slot, then stores a node from AllocateTreeHeadNodes using the allocator at offset
	/// 0.
	/// </summary>
	internal static unsafe void ResetSyBuffer(std.sy* buffer)
	{
		*(std.oq**)((nint)buffer + 4) = null;
		*(std.oq**)((nint)buffer + 4) = AllocateTreeHeadNodes(*(std.po**)buffer, 1u);
	}

	/// <summary>
	/// Detaches and returns the node at offset 4, leaving the buffer empty.
	/// </summary>
	internal static unsafe std.oq* TakeSyBuffer(std.sy* buffer)
	{
		std.oq* node = *(std.oq**)((nint)buffer + 4);
		*(std.oq**)((nint)buffer + 4) = null;
		return node;
	}

	internal static unsafe std.sy* InitSyBuffer(std.sy* buffer, std.po* allocator)
	{
		*(std.po**)buffer = allocator;
		*(std.oq**)((nint)buffer + 4) = null;
		return buffer;
	}

	internal static unsafe void AssignNodePointer(std.oq** target, std.oq** source)
	{
		*target = *source;
	}

	/// <summary>
	/// Returns the old node pointer and stores the one read from newValue.
	/// </summary>
	internal static unsafe std.oq* ExchangeNodePointer(std.oq** value, void** newValue)
	{
		std.oq* old = *value;
		*value = *(std.oq**)newValue;
		return old;
	}

	internal static unsafe std.oq** PassThroughNodeRef(std.oq** value)
	{
		return value;
	}

	/// <summary>
	/// Always returns null, whatever the iterator.
	/// </summary>
	internal static unsafe std._Container_base0* NullContainerBase(std._Iterator_base0* iterator)
	{
		return null;
	}

	internal static unsafe void NoOpNonCopyable(OdNonCopyable* value)
	{
	}

	/// <summary>
	/// Returns whatever bom yields for value and anp of otherString.
	/// </summary>
	internal static unsafe int CompareString(OdString* value, OdString* otherString)
	{
		return bom(value, anp(otherString));
	}

	/// <summary>
	/// Equality is a zero result from the same comparison CompareString uses, so the two must stay
	/// consistent.
	/// </summary>
	internal static unsafe bool IsEqualString(OdString* s1, OdString* s2)
	{
		return bom(s1, anp(s2)) == 0;
	}

	/// <summary>
	/// Only overwrites the stored object pointer with null. Nothing is released here.
	/// </summary>
	internal static unsafe OdBaseObjectPtr* ClearObjectPtr(OdBaseObjectPtr* pointer)
	{
		*(OdRxObject**)pointer = null;
		return pointer;
	}

	internal static unsafe OdRxObject* GetObjectFromPtr(OdBaseObjectPtr* pointer)
	{
		return *(OdRxObject**)pointer;
	}

	/// <summary>
	/// True when no object is stored at offset 0.
	/// </summary>
	internal static unsafe bool IsNullObjectPtr(OdBaseObjectPtr* pointer)
	{
		return *(OdRxObject**)pointer == null;
	}

	internal static unsafe OdRxObject* GetRxObjectFromPtr(OdRxObjectPtr* pointer)
	{
		return *(OdRxObject**)pointer;
	}

	internal static unsafe void FreeRxMemory(void* memory)
	{
		odrxFree(memory);
	}

	internal static unsafe void FreeRxMemoryCopy(void* memory)
	{
		odrxFree(memory);
	}

	/// <summary>
	/// Zeroes the first four bytes of the id.
	/// </summary>
	internal static unsafe OdDbObjectId* ClearObjectId(OdDbObjectId* id)
	{
		*(int*)id = 0;
		return id;
	}

	internal static unsafe void ReleaseSystemServices(OdRxSystemServices* services)
	{
		ciu((OdRxObject*)services);
	}

	/// <summary>
	/// Each GetDwgClassDesc method returns oddbDwgClassMapDesc for one fixed index.
	/// </summary>
	internal static unsafe OdRxClass* GetDwgClassDesc48()
	{
		return oddbDwgClassMapDesc(48);
	}

	internal static unsafe OdGeVector2d* InitVector2d(OdGeVector2d* vector, double xx, double yy)
	{
		double* v = (double*)vector;
		v[0] = xx;
		v[1] = yy;
		return vector;
	}

	internal static unsafe OdGePoint2d* InitPoint2d(OdGePoint2d* point, double xx, double yy)
	{
		double* p = (double*)point;
		p[0] = xx;
		p[1] = yy;
		return point;
	}

	/// <summary>
	/// Euclidean distance from the first two doubles of each point. For example, (0,0) and (3,4)
	/// give sqrt(9+16) = 5.
	/// </summary>
	internal static unsafe double DistancePoint2d(OdGePoint2d* point, OdGePoint2d* other)
	{
		double* a = (double*)point;
		double* b = (double*)other;
		double dy = a[1] - b[1];
		double dx = a[0] - b[0];
		return Math.Sqrt(dx * dx + dy * dy);
	}

	internal static unsafe OdGeVector3d* InitVector3d(OdGeVector3d* vector, double xx, double yy, double zz)
	{
		double* v = (double*)vector;
		v[0] = xx;
		v[1] = yy;
		v[2] = zz;
		return vector;
	}

	/// <summary>
	/// Copies x and y and drops z. For example, (1,2,9) becomes (1,2).
	/// </summary>
	internal static unsafe OdGeVector2d* ProjectVector3dTo2d(OdGeVector3d* vector, OdGeVector2d* result)
	{
		double* v = (double*)vector;
		double* r = (double*)result;
		r[0] = v[0];
		r[1] = v[1];
		return result;
	}

	/// <summary>
	/// Scales each component. Each index is read before it is written, so result may be the same
	/// struct as vector.
	/// </summary>
	internal static unsafe OdGeVector3d* ScaleVector3d(OdGeVector3d* vector, OdGeVector3d* result, double scale)
	{
		double* v = (double*)vector;
		double* r = (double*)result;
		r[0] = v[0] * scale;
		r[1] = v[1] * scale;
		r[2] = v[2] * scale;
		return result;
	}

	/// <summary>
	/// Component-wise sum vect + vector. For example, (1,2,3) + (4,5,6) gives (5,7,9). result may
	/// alias either input, because each component is read before it is written.
	/// </summary>
	internal static unsafe OdGeVector3d* AddVector3d(OdGeVector3d* vector, OdGeVector3d* result, OdGeVector3d* vect)
	{
		double* v = (double*)vector;
		double* w = (double*)vect;
		double* r = (double*)result;
		r[0] = w[0] + v[0];
		r[1] = w[1] + v[1];
		r[2] = w[2] + v[2];
		return result;
	}

	/// <summary>
	/// Flips the sign of all three components in place.
	/// </summary>
	internal static unsafe OdGeVector3d* NegateVector3d(OdGeVector3d* vector)
	{
		double* v = (double*)vector;
		v[0] = -v[0];
		v[1] = -v[1];
		v[2] = -v[2];
		return vector;
	}

	/// <summary>
	/// Translates point by vect into result; point itself is unchanged unless result aliases it.
	/// </summary>
	internal static unsafe OdGePoint3d* OffsetPoint3d(OdGePoint3d* point, OdGePoint3d* result, OdGeVector3d* vect)
	{
		double* p = (double*)point;
		double* w = (double*)vect;
		double* r = (double*)result;
		r[0] = w[0] + p[0];
		r[1] = w[1] + p[1];
		r[2] = w[2] + p[2];
		return result;
	}

	/// <summary>
	/// Adds vect to point in place.
	/// </summary>
	internal static unsafe OdGePoint3d* OffsetPoint3dInPlace(OdGePoint3d* point, OdGeVector3d* vect)
	{
		double* p = (double*)point;
		double* w = (double*)vect;
		p[0] = w[0] + p[0];
		p[1] = w[1] + p[1];
		p[2] = w[2] + p[2];
		return point;
	}

	/// <summary>
	/// Translates point backwards by vect. For example, (5,5,5) - (1,2,3) gives (4,3,2).
	/// </summary>
	internal static unsafe OdGePoint3d* SubtractVectorFromPoint3d(OdGePoint3d* point, OdGePoint3d* result, OdGeVector3d* vect)
	{
		double* p = (double*)point;
		double* w = (double*)vect;
		double* r = (double*)result;
		r[0] = p[0] - w[0];
		r[1] = p[1] - w[1];
		r[2] = p[2] - w[2];
		return result;
	}

	/// <summary>
	/// Gives the vector from other to point. For example, point (4,4,0) and other (1,0,0) give
	/// (3,4,0).
	/// </summary>
	internal static unsafe OdGeVector3d* SubtractPointsToVector3d(OdGePoint3d* point, OdGeVector3d* result, OdGePoint3d* other)
	{
		double* p = (double*)point;
		double* o = (double*)other;
		double* r = (double*)result;
		r[0] = p[0] - o[0];
		r[1] = p[1] - o[1];
		r[2] = p[2] - o[2];
		return result;
	}

	internal static unsafe OdRxClass* GetDwgClassDesc49()
	{
		return oddbDwgClassMapDesc(49);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc50()
	{
		return oddbDwgClassMapDesc(50);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc51()
	{
		return oddbDwgClassMapDesc(51);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc7()
	{
		return oddbDwgClassMapDesc(7);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc67()
	{
		return oddbDwgClassMapDesc(67);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc11()
	{
		return oddbDwgClassMapDesc(11);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc44()
	{
		return oddbDwgClassMapDesc(44);
	}

	/// <summary>
	/// Stores the three factors as consecutive doubles.
	/// </summary>
	internal static unsafe OdGeScale3d* InitScale3d(OdGeScale3d* scale, double xFactor, double yFactor, double zFactor)
	{
		double* s = (double*)scale;
		s[0] = xFactor;
		s[1] = yFactor;
		s[2] = zFactor;
		return scale;
	}

	internal static unsafe OdRxClass* GetDwgClassDesc56()
	{
		return oddbDwgClassMapDesc(56);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc57()
	{
		return oddbDwgClassMapDesc(57);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc19()
	{
		return oddbDwgClassMapDesc(19);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc27()
	{
		return oddbDwgClassMapDesc(27);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc16()
	{
		return oddbDwgClassMapDesc(16);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc18()
	{
		return oddbDwgClassMapDesc(18);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc1()
	{
		return oddbDwgClassMapDesc(1);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc45()
	{
		return oddbDwgClassMapDesc(45);
	}

	internal static unsafe OdRxClass* GetDwgClassDesc33()
	{
		return oddbDwgClassMapDesc(33);
	}

	internal static unsafe void ReleaseServicesImpl(RxSystemServicesImpl* services)
	{
		ciu((OdRxObject*)services);
	}

	internal static unsafe void NoOpHostAppLog(ExHostAppServices* services, sbyte* message, OdString* text)
	{
	}

	/// <summary>
	/// The result of bqv, with current passed twice.
	/// </summary>
	internal static unsafe bool IsSameLabel(Label* current, Label* label)
	{
		return bqv(current, current, label);
	}

	/// <summary>
	/// Exact negation of IsSameLabel.
	/// </summary>
	internal static unsafe bool IsDifferentLabel(Label* current, Label* label)
	{
		return !bqv(current, current, label);
	}

	/// <summary>
	/// True only when the four-byte values at offsets 76, 84 and 92 are all zero. Any nonzero value
	/// among them gives false.
	/// </summary>
	internal static unsafe bool IsLayerEmpty(Layer* layer)
	{
		return *(int*)((nint)layer + 76) == 0
			&& *(int*)((nint)layer + 84) == 0
			&& *(int*)((nint)layer + 92) == 0;
	}

	/// <summary>
	/// Reads the unsigned value at offset 20 of the buffer.
	/// </summary>
	internal static unsafe uint GetFileBufPosition(OdBaseFileBuf* buffer)
	{
		return *(uint*)((nint)buffer + 20);
	}

	internal static unsafe void ReleaseXq(xq* value)
	{
		ciu((OdRxObject*)value);
	}

	internal static unsafe void ReleaseStreamBuf(OdStreamBuf* stream)
	{
		ciu((OdRxObject*)stream);
	}

	/// <summary>
	/// Reads the manager at offset 0 and the layer at offset 4, both set by InitPointVisitor, and
	/// forwards them with the point to btb.
	/// </summary>
	internal static unsafe void ApplyPointVisitor(i.__l2.xb* visitor, Point* point)
	{
		btb(*(ExportManager**)visitor, *(Layer**)((nint)visitor + 4), point);
	}

	/// <summary>
	/// Fills the record that ApplyPointVisitor reads. This must run first, or Apply forwards
	/// whatever those bytes hold.
	/// </summary>
	internal static unsafe i.__l2.xb* InitPointVisitor(i.__l2.xb* visitor, ExportManager* manager, Layer* layer)
	{
		*(ExportManager**)visitor = manager;
		*(Layer**)((nint)visitor + 4) = layer;
		return visitor;
	}

	/// <summary>
	/// Forwards the stored manager and layer with the line to bsy. The record comes from
	/// InitLineVisitor.
	/// </summary>
	internal static unsafe void ApplyLineVisitor(i.__l2.xd* visitor, Line* line)
	{
		bsy(*(ExportManager**)visitor, *(Layer**)((nint)visitor + 4), line);
	}

	internal static unsafe i.__l2.xd* InitLineVisitor(i.__l2.xd* visitor, ExportManager* manager, Layer* layer)
	{
		*(ExportManager**)visitor = manager;
		*(Layer**)((nint)visitor + 4) = layer;
		return visitor;
	}

	/// <summary>
	/// Stores pointers to the range values rather than their values, so those doubles must outlive
	/// the visitor, and later changes to them are seen.
	/// </summary>
	internal static unsafe k.__l2.xg* InitRangeVisitor(k.__l2.xg* visitor, ExportManager* manager, double* rangeX, double* rangeY)
	{
		*(ExportManager**)visitor = manager;
		*(double**)((nint)visitor + 4) = rangeX;
		*(double**)((nint)visitor + 8) = rangeY;
		return visitor;
	}

	/// <summary>
	/// Six pointers laid out four bytes apart, from offset 0 to offset 20. The range doubles are
	/// again held by address.
	/// </summary>
	internal static unsafe k.__l2.xh* InitLabelRangeVisitor(k.__l2.xh* visitor, std.hx* labels, Label* label, ExportManager* manager, double* rangeX, double* rangeY, Layer* layer)
	{
		*(std.hx**)visitor = labels;
		*(Label**)((nint)visitor + 4) = label;
		*(ExportManager**)((nint)visitor + 8) = manager;
		*(double**)((nint)visitor + 12) = rangeX;
		*(double**)((nint)visitor + 16) = rangeY;
		*(Layer**)((nint)visitor + 20) = layer;
		return visitor;
	}

	/// <summary>
	/// The index sits in the first four bytes and five pointers follow at four-byte steps. The
	/// offset and direction vectors are held by address.
	/// </summary>
	internal static unsafe h.__l11.xj* InitLabelOffsetVisitor(h.__l11.xj* visitor, int index, Label* label, OdGeVector3d* offset, OdGeVector3d* direction, ExportManager* manager, Layer* layer)
	{
		*(int*)visitor = index;
		*(Label**)((nint)visitor + 4) = label;
		*(OdGeVector3d**)((nint)visitor + 8) = offset;
		*(OdGeVector3d**)((nint)visitor + 12) = direction;
		*(ExportManager**)((nint)visitor + 16) = manager;
		*(Layer**)((nint)visitor + 20) = layer;
		return visitor;
	}

	/// <summary>
	/// Labels are near only when both the x gap (doubles at offset 32) and the y gap (offset 40)
	/// are strictly below their ranges. sqrt(d*d) is the absolute gap. For example, a gap of 3 with
	/// rangeX 5 passes, but a y gap of exactly 5 with rangeY 5 fails.
	/// </summary>
	internal static unsafe bool AreLabelsNear(ExportManager* manager, Label* currentLabel, Label* previousLabel, double rangeX, double rangeY)
	{
		double dx = *(double*)((nint)previousLabel + 32) - *(double*)((nint)currentLabel + 32);
		if (Math.Sqrt(dx * dx) < rangeX)
		{
			double dy = *(double*)((nint)previousLabel + 40) - *(double*)((nint)currentLabel + 40);
			if (Math.Sqrt(dy * dy) < rangeY)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Forwards the manager and layer stored by InitLabelVisitor, with the label, to bsw.
	/// </summary>
	internal static unsafe void ApplyLabelVisitor(j.__l2.xk* visitor, Label* label)
	{
		bsw(*(ExportManager**)visitor, *(Layer**)((nint)visitor + 4), label);
	}

	internal static unsafe j.__l2.xk* InitLabelVisitor(j.__l2.xk* visitor, ExportManager* manager, Layer* layer)
	{
		*(ExportManager**)visitor = manager;
		*(Layer**)((nint)visitor + 4) = layer;
		return visitor;
	}

	/// <summary>
	/// Dispatches on the 16-bit value at offset 16 of the layer: 1 goes to bsp, 2 goes to bsq. Any
	/// other value exports nothing.
	/// </summary>
	internal static unsafe void ExportPointByLayerType(ExportManager* manager, Layer* layer, Point* point)
	{
		int layerType = *(ushort*)((nint)layer + 16);
		if (layerType == 1)
		{
			bsp(manager, layer, point);
		}
		else if (layerType == 2)
		{
			bsq(manager, layer, point);
		}
	}

	internal static unsafe g.__l2.xl* InitSequenceVisitor(g.__l2.xl* visitor, mt* sequence)
	{
		*(mt**)visitor = sequence;
		return visitor;
	}

	internal static unsafe l.__l2.xn* InitLayerVisitor(l.__l2.xn* visitor, Layer* layer, ks* target)
	{
		*(Layer**)visitor = layer;
		*(ks**)((nint)visitor + 4) = target;
		return visitor;
	}

	/// <summary>
	/// Passes the member at offset 4, viewed as an OdRefCounter, to cfl and returns its result.
	/// </summary>
	internal static unsafe int GetXqRefCount(xq* value)
	{
		return cfl((OdRefCounter*)((nint)value + 4));
	}

	/// <summary>
	/// Passes the same offset-4 member to cfm.
	/// </summary>
	internal static unsafe void ReleaseXqRef(xq* value)
	{
		cfm((OdRefCounter*)((nint)value + 4));
	}

	internal static unsafe void FreeNativeMemory(void* memory)
	{
		odrxFree(memory);
	}

	internal static unsafe void FreeNativeMemoryCopy(void* memory)
	{
		odrxFree(memory);
	}

	internal static unsafe void NoOpWq(wq* value)
	{
	}

	internal static unsafe void NoOpWqCopy(wq* value)
	{
	}

	/// <summary>
	/// Reverses a circular linked list in place by swapping the two link fields (offsets 0 and 4)
	/// in the head node and in every other node. The loop follows the old offset-0 link, saved
	/// before each swap. For example, head→A→B→head becomes head→B→A→head.
	/// </summary>
	internal static unsafe void ReverseListNodes(std.hx* list)
	{
		std.ql* head = *(std.ql**)list;
		std.ql* node = *(std.ql**)head;
		*(std.ql**)head = *(std.ql**)((nint)head + 4);
		*(std.ql**)((nint)head + 4) = node;
		while (node != head)
		{
			std.ql* current = node;
			node = *(std.ql**)node;
			*(std.ql**)current = *(std.ql**)((nint)current + 4);
			*(std.ql**)((nint)current + 4) = node;
		}
	}

	/// <summary>
	/// Passes the head node at offset 0 of the list to cbe together with the label.
	/// </summary>
	internal static unsafe void AddLabelToList(std.hx* list, Label* value)
	{
		cbe(list, *(std.ql**)list, value);
	}

	/// <summary>
	/// Uses the count at offset 4; the list is empty when that count is zero.
	/// </summary>
	internal static unsafe bool IsListEmpty(std.hx* list)
	{
		return *(int*)((nint)list + 4) == 0;
	}

	internal static unsafe uint GetListSize(std.hx* list)
	{
		return *(uint*)((nint)list + 4);
	}

	/// <summary>
	/// The result iterator receives the list's head node pointer, the same value that both
	/// GetListIterator methods store.
	/// </summary>
	internal static unsafe std.xf* GetListFirst(std.hx* list, std.xf* result)
	{
		*(int*)result = *(int*)list;
		return result;
	}

	internal static unsafe std.xf* GetListIteratorXf(std.hx* list, std.xf* result)
	{
		*(int*)result = *(int*)list;
		return result;
	}

	internal static unsafe std.xi* GetListIteratorXi(std.hx* list, std.xi* result)
	{
		*(int*)result = *(int*)list;
		return result;
	}

	/// <summary>
	/// At the end when the field at offset 4 is zero.
	/// </summary>
	internal static unsafe bool IsIteratorAtEnd(std.hy* iterator)
	{
		return *(int*)((nint)iterator + 4) == 0;
	}

	/// <summary>
	/// Copies the iterator's first four bytes into result.
	/// </summary>
	internal static unsafe std.xc* GetIteratorXc(std.hy* iterator, std.xc* result)
	{
		*(int*)result = *(int*)iterator;
		return result;
	}

	internal static unsafe bool IsIteratorHzAtEnd(std.hz* iterator)
	{
		return *(int*)((nint)iterator + 4) == 0;
	}

	internal static unsafe std.xe* GetIteratorXe(std.hz* iterator, std.xe* result)
	{
		*(int*)result = *(int*)iterator;
		return result;
	}

	internal static unsafe std.xo* GetIteratorXo(std.ia* iterator, std.xo* result)
	{
		*(int*)result = *(int*)iterator;
		return result;
	}

	internal static unsafe bool IsIteratorIbAtEnd(std.ib* iterator)
	{
		return *(int*)((nint)iterator + 4) == 0;
	}

	internal static unsafe std.xm* GetIteratorXm(std.ib* iterator, std.xm* result)
	{
		*(int*)result = *(int*)iterator;
		return result;
	}

	internal static unsafe OdModelerGeometryCreator* GetModelerGeometryCreator(il* holder)
	{
		return *(OdModelerGeometryCreator**)holder;
	}

	/// <summary>
	/// Empties the first field before calling byj, so byj starts from a null slot rather than
	/// whatever the memory held.
	/// </summary>
	internal static unsafe ki* InitKiFromObject(ki* pointer, OdRxObjectPtr* pObject)
	{
		*(int*)pointer = 0;
		byj(pointer, *(OdRxObject**)pObject);
		return pointer;
	}

	/// <summary>
	/// Returns the pointer stored at offset 0.
	/// </summary>
	internal static unsafe OdDbLeader* GetLeaderFromKj(kj* pointer)
	{
		return *(OdDbLeader**)pointer;
	}

	internal static unsafe OdDbLeader* GetLeaderFromKjCopy(kj* pointer)
	{
		return *(OdDbLeader**)pointer;
	}
}
