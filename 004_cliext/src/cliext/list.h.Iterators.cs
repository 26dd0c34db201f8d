/*
 * Defines LabelList, a copyable label list, and bidirectional iterator structs over point and line
 * lists. Each iterator holds one node reference and moves by asking that node for its next or
 * previous node, so a copied iterator moves independently of the original. Two iterators compare
 * equal only when they share the same non-null container and sit on the same node; otherwise
 * comparison throws ArgumentException. The const variants walk the same way but refuse write
 * access through IOutputIterator.
 */
using System;
using TORLATIX.ValvaRia.ExportMap;
using Microsoft.VisualC.StlClr.Generic;
using cliext.impl;

namespace cliext
	{
	/// <summary>
	/// A label list whose copy constructor and Clone both hand an existing list to the base copy
	/// constructor.
	/// </summary>
	public class LabelList : LabelListBase
		{
		public LabelList(LabelList _Right)
			: base((LabelListBase)_Right)
			{
			}

		public LabelList()
			{
			}

		/// <summary>
		/// Returns a new list built from this one through the copy constructor, not a reference to
		/// this list.
		/// </summary>
		public override object Clone()
			{
			return new LabelList(this);
			}
		}

	public struct PointIterator : IBidirectionalIterator<Point>
		{
		/// <summary>
		/// The current node; it is null in a default iterator, where container() returns null,
		/// valid() returns false and moving throws NullReferenceException.
		/// </summary>
		internal PointNode _Mynode;

		/// <summary>
		/// Takes the node out of a generic container iterator; the cast throws InvalidCastException
		/// if that node is not a PointNode.
		/// </summary>
		public PointIterator(ContainerBidirectionalIterator<Point> _Right)
			{
			_Mynode = (PointNode)_Right.get_node();
			}

		public PointIterator(PointNode _Node)
			{
			_Mynode = _Node;
			}

		/// <summary>
		/// Not a real conversion operator: the caller passes a target, which is overwritten with a
		/// generic iterator wrapping the same node.
		/// </summary>
		public void op_Implicit(ref ContainerBidirectionalIterator<Point> target)
			{
			target = new ContainerBidirectionalIterator<Point>(_Mynode);
			}

		/// <summary>
		/// Bias is always 0 here; equal_to against a generic iterator also requires the other
		/// side's bias to be 0.
		/// </summary>
		public int get_bias()
			{
			return 0;
			}

		public object get_node()
			{
			return _Mynode;
			}

		/// <summary>
		/// True only when the node is non-null and its container() is non-null.
		/// </summary>
		public bool valid()
			{
			return container() != null;
			}

		public object container()
			{
			return _Mynode == null ? null : _Mynode.container();
			}

		public void next()
			{
			_Mynode = _Mynode.next_node();
			}

		/// <summary>
		/// Example: two iterators on the same list, both at the head sentinel, return true; if
		/// either has no container, or they belong to different lists, it throws ArgumentException
		/// instead of returning false.
		/// </summary>
		public bool equal_to(ref PointIterator _Right)
			{
			if (container() != null && container() == _Right.container())
				return (object)_Mynode == (object)_Right._Mynode;
			throw new ArgumentException();
			}

		/// <summary>
		/// Same container check against any input iterator, comparing with its get_node() result
		/// and requiring its bias to be 0.
		/// </summary>
		public bool equal_to(IInputIterator<Point> _Right)
			{
			if (container() != null && container() == _Right.container())
				return _Right.get_bias() == 0 && (object)_Mynode == _Right.get_node();
			throw new ArgumentException();
			}

		/// <summary>
		/// get_cref and get_ref both return a ref to the node's stored value, so assigning through
		/// either changes the element held in the list.
		/// </summary>
		public ref Point get_cref()
			{
			return ref _Mynode._Value;
			}

		public ref Point get_ref()
			{
			return ref _Mynode._Value;
			}

		public void prev()
			{
			_Mynode = _Mynode.prev_node();
			}

		public static ref Point op_PointerDereference(ref PointIterator _Left)
			{
			return ref _Left._Mynode._Value;
			}

		/// <summary>
		/// Moves the passed iterator in place and returns a copy of its new position, so it acts as
		/// a pre-increment.
		/// </summary>
		public static PointIterator op_Increment(ref PointIterator _Left)
			{
			_Left._Mynode = _Left._Mynode.next_node();
			return _Left;
			}

		/// <summary>
		/// These wrappers forward to equal_to, so they throw on iterators from different containers
		/// just as it does.
		/// </summary>
		public bool op_Equality(ref PointIterator _Right)
			{
			return equal_to(ref _Right);
			}

		public bool op_Equality(IInputIterator<Point> _Right)
			{
			return equal_to(_Right);
			}

		public bool op_Inequality(ref PointIterator _Right)
			{
			return !equal_to(ref _Right);
			}

		public bool op_Inequality(IInputIterator<Point> _Right)
			{
			return !equal_to(_Right);
			}

		public static PointIterator op_Decrement(ref PointIterator _Left)
			{
			_Left._Mynode = _Left._Mynode.prev_node();
			return _Left;
			}

		/// <summary>
		/// The explicit interface members forward to the public ones, giving the same results
		/// through IBidirectionalIterator&lt;Point&gt;.
		/// </summary>
		int IBaseIterator<Point>.get_bias()
			{
			return 0;
			}

		object IBaseIterator<Point>.get_node()
			{
			return _Mynode;
			}

		bool IBaseIterator<Point>.valid()
			{
			return valid();
			}

		object IBaseIterator<Point>.container()
			{
			return container();
			}

		void IBaseIterator<Point>.next()
			{
			next();
			}

		bool IInputIterator<Point>.equal_to(IInputIterator<Point> _Right)
			{
			return equal_to(_Right);
			}

		ref Point IInputIterator<Point>.get_cref()
			{
			return ref _Mynode._Value;
			}

		ref Point IOutputIterator<Point>.get_ref()
			{
			return ref _Mynode._Value;
			}

		void IBidirectionalIterator<Point>.prev()
			{
			prev();
			}
		}

	/// <summary>
	/// Read-side twin of PointIterator: it has no constructor from a generic iterator, no operators
	/// and no ref-typed equal_to overload.
	/// </summary>
	internal struct PointConstIterator : IBidirectionalIterator<Point>
		{
		internal PointNode _Mynode;

		public PointConstIterator(PointNode _Node)
			{
			_Mynode = _Node;
			}

		public int get_bias()
			{
			return 0;
			}

		public object get_node()
			{
			return _Mynode;
			}

		public bool valid()
			{
			return container() != null;
			}

		public object container()
			{
			return _Mynode == null ? null : _Mynode.container();
			}

		public void next()
			{
			_Mynode = _Mynode.next_node();
			}

		public bool equal_to(IInputIterator<Point> _Right)
			{
			if (container() != null && container() == _Right.container())
				return _Right.get_bias() == 0 && (object)_Mynode == _Right.get_node();
			throw new ArgumentException();
			}

		public ref Point get_cref()
			{
			return ref _Mynode._Value;
			}

		public void prev()
			{
			_Mynode = _Mynode.prev_node();
			}

		int IBaseIterator<Point>.get_bias()
			{
			return 0;
			}

		object IBaseIterator<Point>.get_node()
			{
			return _Mynode;
			}

		bool IBaseIterator<Point>.valid()
			{
			return valid();
			}

		object IBaseIterator<Point>.container()
			{
			return container();
			}

		void IBaseIterator<Point>.next()
			{
			next();
			}

		bool IInputIterator<Point>.equal_to(IInputIterator<Point> _Right)
			{
			return equal_to(_Right);
			}

		ref Point IInputIterator<Point>.get_cref()
			{
			return ref _Mynode._Value;
			}

		/// <summary>
		/// Writing through the output-iterator interface is refused with InvalidOperationException.
		/// </summary>
		ref Point IOutputIterator<Point>.get_ref()
			{
			throw new InvalidOperationException();
			}

		void IBidirectionalIterator<Point>.prev()
			{
			prev();
			}
		}

	/// <summary>
	/// Same design as PointIterator, applied to LineNode and Line values.
	/// </summary>
	public struct LineIterator : IBidirectionalIterator<Line>
		{
		internal LineNode _Mynode;

		public LineIterator(ContainerBidirectionalIterator<Line> _Right)
			{
			_Mynode = (LineNode)_Right.get_node();
			}

		public LineIterator(LineNode _Node)
			{
			_Mynode = _Node;
			}

		public void op_Implicit(ref ContainerBidirectionalIterator<Line> target)
			{
			target = new ContainerBidirectionalIterator<Line>(_Mynode);
			}

		public int get_bias()
			{
			return 0;
			}

		public object get_node()
			{
			return _Mynode;
			}

		public bool valid()
			{
			return container() != null;
			}

		public object container()
			{
			return _Mynode == null ? null : _Mynode.container();
			}

		public void next()
			{
			_Mynode = _Mynode.next_node();
			}

		public bool equal_to(ref LineIterator _Right)
			{
			if (container() != null && container() == _Right.container())
				return (object)_Mynode == (object)_Right._Mynode;
			throw new ArgumentException();
			}

		public bool equal_to(IInputIterator<Line> _Right)
			{
			if (container() != null && container() == _Right.container())
				return _Right.get_bias() == 0 && (object)_Mynode == _Right.get_node();
			throw new ArgumentException();
			}

		public ref Line get_cref()
			{
			return ref _Mynode._Value;
			}

		public ref Line get_ref()
			{
			return ref _Mynode._Value;
			}

		public void prev()
			{
			_Mynode = _Mynode.prev_node();
			}

		public static ref Line op_PointerDereference(ref LineIterator _Left)
			{
			return ref _Left._Mynode._Value;
			}

		public static LineIterator op_Increment(ref LineIterator _Left)
			{
			_Left._Mynode = _Left._Mynode.next_node();
			return _Left;
			}

		public bool op_Equality(ref LineIterator _Right)
			{
			return equal_to(ref _Right);
			}

		public bool op_Equality(IInputIterator<Line> _Right)
			{
			return equal_to(_Right);
			}

		public bool op_Inequality(ref LineIterator _Right)
			{
			return !equal_to(ref _Right);
			}

		public bool op_Inequality(IInputIterator<Line> _Right)
			{
			return !equal_to(_Right);
			}

		public static LineIterator op_Decrement(ref LineIterator _Left)
			{
			_Left._Mynode = _Left._Mynode.prev_node();
			return _Left;
			}

		int IBaseIterator<Line>.get_bias()
			{
			return 0;
			}

		object IBaseIterator<Line>.get_node()
			{
			return _Mynode;
			}

		bool IBaseIterator<Line>.valid()
			{
			return valid();
			}

		object IBaseIterator<Line>.container()
			{
			return container();
			}

		void IBaseIterator<Line>.next()
			{
			next();
			}

		bool IInputIterator<Line>.equal_to(IInputIterator<Line> _Right)
			{
			return equal_to(_Right);
			}

		ref Line IInputIterator<Line>.get_cref()
			{
			return ref _Mynode._Value;
			}

		ref Line IOutputIterator<Line>.get_ref()
			{
			return ref _Mynode._Value;
			}

		void IBidirectionalIterator<Line>.prev()
			{
			prev();
			}
		}

	/// <summary>
	/// Line counterpart of PointConstIterator, with the same walk and the same equality rules.
	/// </summary>
	internal struct LineConstIterator : IBidirectionalIterator<Line>
		{
		internal LineNode _Mynode;

		public LineConstIterator(LineNode _Node)
			{
			_Mynode = _Node;
			}

		public int get_bias()
			{
			return 0;
			}

		public object get_node()
			{
			return _Mynode;
			}

		public bool valid()
			{
			return container() != null;
			}

		public object container()
			{
			return _Mynode == null ? null : _Mynode.container();
			}

		public void next()
			{
			_Mynode = _Mynode.next_node();
			}

		public bool equal_to(IInputIterator<Line> _Right)
			{
			if (container() != null && container() == _Right.container())
				return _Right.get_bias() == 0 && (object)_Mynode == _Right.get_node();
			throw new ArgumentException();
			}

		public ref Line get_cref()
			{
			return ref _Mynode._Value;
			}

		public void prev()
			{
			_Mynode = _Mynode.prev_node();
			}

		int IBaseIterator<Line>.get_bias()
			{
			return 0;
			}

		object IBaseIterator<Line>.get_node()
			{
			return _Mynode;
			}

		bool IBaseIterator<Line>.valid()
			{
			return valid();
			}

		object IBaseIterator<Line>.container()
			{
			return container();
			}

		void IBaseIterator<Line>.next()
			{
			next();
			}

		bool IInputIterator<Line>.equal_to(IInputIterator<Line> _Right)
			{
			return equal_to(_Right);
			}

		ref Line IInputIterator<Line>.get_cref()
			{
			return ref _Mynode._Value;
			}

		/// <summary>
		/// Refuses write access in the same way as the point const iterator.
		/// </summary>
		ref Line IOutputIterator<Line>.get_ref()
			{
			throw new InvalidOperationException();
			}

		void IBidirectionalIterator<Line>.prev()
			{
			prev();
			}
		}
	}
