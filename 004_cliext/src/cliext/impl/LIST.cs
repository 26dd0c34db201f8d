using System.Collections.Generic;
using TORLATIX.ValvaRia.ExportMap;
using Microsoft.VisualC.StlClr;

namespace cliext.impl
{
public class
	FieldListBase
	: FieldListStorage, ICollection<Field>
	{	// bidirectional container for fields
public
	FieldListBase(FieldListBase _Right)
		: base((IEnumerable<Field>)_Right)
		{
		}

public
	FieldListBase()
		{
		}

	// reimplement a few methods explicitly
	int ICollection<Field>.Count
		{
		get
			{
			// Counts the cached element count, so this stays constant time and never walks the
			// nodes.
			return (_Mysize);
			}
		}

	bool ICollection<Field>.IsReadOnly
		{	// return true if read-only
		get
			{
			return (false);
			}
		}

	void ICollection<Field>.CopyTo(Field[] _Dest, int _First)
		{
		FieldNode _Ptr = _Myhead;
		// Walking back from the head sentinel fills the destination from index _First + _Mysize -
		// 1 down to _First, so the order matches forward iteration; the array must hold _Mysize
		// slots from _First.
		for (int _Idx = _Mysize - 1; 0 <= _Idx; --_Idx)
			{	// moving backwards here, from the end
			_Ptr = _Ptr.prev_node();
			_Dest[_Idx + _First] = _Ptr._Myval;
			}
		}

	IEnumerator<Field>
		IEnumerable<Field>.GetEnumerator()
		{	// return enumerator
		return (new ListEnumerator<Field>(_Myhead._Next));
		}

	void ICollection<Field>.Add(Field _Val)
		{	// insert at end
		// Inserting before the head sentinel appends, so fields keep the order they were added.
		insert_node(_Myhead, 1, _Val);
		}

	void ICollection<Field>.Clear()
		{	// erase all
		clear();
		}

	bool ICollection<Field>.Contains(Field _Val)
		{	// test for equality
		for (FieldNode _Ptr = _Myhead, _Newptr = _Ptr._Next;
			_Newptr != _Ptr; _Newptr = _Newptr.next_node())
			if (_Val.Equals(_Newptr._Myval))
				return (true);
		return (false);
		}

	bool ICollection<Field>.Remove(Field _Val)
		{	// remove first matching element
		for (FieldNode _Ptr = _Myhead, _Newptr = _Ptr._Next;
			_Newptr != _Ptr; _Newptr = _Newptr.next_node())
			if (_Val.Equals(_Newptr._Myval))
				{
				// Only the first match is erased; later duplicates stay.
				erase_node(_Newptr);
				return (true);
				}
		return (false);
		}
	}

public class
	FieldList
		: FieldListBase
		{	// list of fields
public
	FieldList(FieldList _Right)
		: base(_Right)
		{
		}

public
	FieldList()
		{	// construct empty list
		}
	}
}	// namespace cliext.impl
