using System;
using Microsoft.VisualC.StlClr.Generic;
using TORLATIX.ValvaRia.ExportMap;
using cliext.impl;

namespace cliext
{
    /// <summary>
    /// Bidirectional iterator for a nonconstant list of labels.
    /// </summary>
    public struct LabelIterator : IBidirectionalIterator<Label>
    {	// iterator for nonconstant list
        /// <summary>
        /// A null node means the iterator has no container, so valid() is false and dereferencing
        /// throws.
        /// </summary>
        internal LabelNode _Mynode;

        public LabelIterator(ContainerBidirectionalIterator<Label> _Right)
        {	// convert from container iterator
            // The cast throws if the container iterator holds a node of another type.
            _Mynode = (LabelNode)_Right.get_node();
        }

        public LabelIterator(LabelNode _Node)
        {	// construct from node
            _Mynode = _Node;
        }

        /// <summary>
        /// Wraps the same node in a container iterator; bias is always zero because list iterators
        /// have no offset.
        /// </summary>
        public static implicit operator ContainerBidirectionalIterator<Label>(LabelIterator _Left)
        {	// convert to container iterator
            return new ContainerBidirectionalIterator<Label>(_Left._Mynode);
        }

        public int get_bias()
        {	// get iterator bias
            return 0;
        }

        public object get_node()
        {	// get iterator node
            return _Mynode;
        }

        public bool valid()
        {	// test for dereferenceable
            return container() != null;
        }

        /// <summary>
        /// The container is reached through the node's head, so a node not yet linked to a head
        /// gives null.
        /// </summary>
        public object container()
        {	// get container
            LabelNode _P = _Mynode;
            return _P == null ? null : _P.container();
        }

        public void next()
        {	// increment
            _Mynode = _Mynode.next_node();
        }

        /// <summary>
        /// Iterators from different lists or with no list are not comparable, so this throws rather
        /// than returning false.
        /// </summary>
        public bool equal_to(ref LabelIterator _Right)
        {	// return this == _Right
            if (container() != null
                && container() == _Right.container())
                return _Mynode == _Right._Mynode;
            throw new ArgumentException();
        }

        public bool equal_to(IInputIterator<Label> _Right)
        {	// return this == _Right
            // Equality needs the same list, zero bias on the other side, and the very same node
            // object.
            if (container() != null
                && container() == _Right.container())
                return 0 == _Right.get_bias()
                    && (object)_Mynode == _Right.get_node();
            throw new ArgumentException();
        }

        /// <summary>
        /// Returns a writable reference even though named cref; dereferencing the head node throws.
        /// </summary>
        public ref Label get_cref()
        {	// get value (as cref)
            return ref _Mynode._Value;
        }

        public ref Label get_ref()
        {	// get reference to value
            return ref _Mynode._Value;
        }

        public void prev()
        {	// decrement
            // Moving back from the first element onto the head throws, because prev_node refuses
            // to return the head.
            _Mynode = _Mynode.prev_node();
        }

        /// <summary>
        /// Dereferences.
        /// </summary>
        public static ref Label op_PointerDereference(ref LabelIterator _Left)
        {	// iterator dereference
            return ref _Left._Mynode._Value;
        }

        /// <summary>
        /// Increments.
        /// </summary>
        public static LabelIterator operator ++(LabelIterator _Left)
        {	// iterator preincrement
            // Because the struct is passed by value, only the returned copy is advanced, not the
            // caller's variable.
            _Left._Mynode = _Left._Mynode.next_node();
            return _Left;
        }

        public static bool operator ==(LabelIterator _Left, LabelIterator _Right)
        {	// iterator == iterator
            return _Left.equal_to(ref _Right);
        }

        public static bool operator ==(LabelIterator _Left, IInputIterator<Label> _Right)
        {	// iterator == iterator
            return _Left.equal_to(_Right);
        }

        public static bool operator !=(LabelIterator _Left, LabelIterator _Right)
        {	// iterator != iterator
            return !_Left.equal_to(ref _Right);
        }

        public static bool operator !=(LabelIterator _Left, IInputIterator<Label> _Right)
        {	// iterator != iterator
            return !_Left.equal_to(_Right);
        }

        public static LabelIterator operator --(LabelIterator _Left)
        {	// iterator predecrement
            // As with ++, only the returned copy moves; stepping back onto the head throws.
            _Left._Mynode = _Left._Mynode.prev_node();
            return _Left;
        }

        int IBaseIterator<Label>.get_bias()
        {	// return offset to current element
            return 0;
        }

        object IBaseIterator<Label>.get_node()
        {	// return pointer to node
            return _Mynode;
        }

        bool IBaseIterator<Label>.valid()
        {	// test for dereferenceable iterator
            return container() != null;
        }

        object IBaseIterator<Label>.container()
        {	// return pointer to container
            return container();
        }

        void IBaseIterator<Label>.next()
        {	// increment
            _Mynode = _Mynode.next_node();
        }

        bool IInputIterator<Label>.equal_to(IInputIterator<Label> _Right)
        {	// iterator == iterator
            return equal_to(_Right);
        }

        ref Label IInputIterator<Label>.get_cref()
        {	// return reference to value
            return ref _Mynode._Value;
        }

        ref Label IOutputIterator<Label>.get_ref()
        {	// return reference to value
            return ref _Mynode._Value;
        }

        void IBidirectionalIterator<Label>.prev()
        {	// decrement
            _Mynode = _Mynode.prev_node();
        }
    }

    /// <summary>
    /// Bidirectional iterator for a constant list of labels.
    /// </summary>
    internal struct LabelConstIterator : IBidirectionalIterator<Label>
    {	// iterator for constant list
        /// <summary>
        /// Holds the same node as LabelIterator; only the output interface differs.
        /// </summary>
        internal LabelNode _Mynode;

        public LabelConstIterator(LabelNode _Node)
        {	// construct from node
            _Mynode = _Node;
        }

        public int get_bias()
        {	// get iterator bias
            return 0;
        }

        public object get_node()
        {	// get iterator node
            return _Mynode;
        }

        public bool valid()
        {	// test for dereferenceable
            return container() != null;
        }

        public object container()
        {	// get container
            LabelNode _P = _Mynode;
            return _P == null ? null : _P.container();
        }

        public void next()
        {	// increment
            _Mynode = _Mynode.next_node();
        }

        /// <summary>
        /// Throws when the two iterators belong to different lists or to none.
        /// </summary>
        public bool equal_to(IInputIterator<Label> _Right)
        {	// return this == _Right
            if (container() != null
                && container() == _Right.container())
                return 0 == _Right.get_bias()
                    && (object)_Mynode == _Right.get_node();
            throw new ArgumentException();
        }

        public ref Label get_cref()
        {	// get value (as cref)
            return ref _Mynode._Value;
        }

        public void prev()
        {	// decrement
            _Mynode = _Mynode.prev_node();
        }

        int IBaseIterator<Label>.get_bias()
        {	// return offset to current element
            return 0;
        }

        object IBaseIterator<Label>.get_node()
        {	// return pointer to node
            return _Mynode;
        }

        bool IBaseIterator<Label>.valid()
        {	// test for dereferenceable iterator
            return container() != null;
        }

        object IBaseIterator<Label>.container()
        {	// return pointer to container
            return container();
        }

        void IBaseIterator<Label>.next()
        {	// increment
            _Mynode = _Mynode.next_node();
        }

        bool IInputIterator<Label>.equal_to(IInputIterator<Label> _Right)
        {	// iterator == iterator
            return equal_to(_Right);
        }

        ref Label IInputIterator<Label>.get_cref()
        {	// return reference to value
            return ref _Mynode._Value;
        }

        /// <summary>
        /// Writing through a constant iterator is refused at run time instead of at compile time.
        /// </summary>
        ref Label IOutputIterator<Label>.get_ref()
        {	// constant iterator gives no writable value
            throw new InvalidOperationException();
        }

        void IBidirectionalIterator<Label>.prev()
        {	// decrement
            _Mynode = _Mynode.prev_node();
        }
    }
}
