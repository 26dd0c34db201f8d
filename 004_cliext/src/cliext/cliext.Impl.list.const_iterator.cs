/*
 * VertexIterator is a writable bidirectional iterator that wraps one VertexNode and moves by
 * following next_node and prev_node. Reads and writes go straight to the node's _Value by
 * reference. Two iterators are equal only when they sit on the same node, and comparing them at
 * all requires that both report the same non-null container; otherwise ArgumentException is
 * thrown. Because it is a struct, each copy moves on its own. The explicit interface members
 * repeat the public ones, so code that sees only the STL/CLR interfaces gets the same behaviour.
 */
using System;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext
{
    public struct VertexIterator : IBidirectionalIterator<TORLATIX.ValvaRia.ExportMap.Vertex>
    {
        /// <summary>
        /// This is the only state; a null node makes container() return null, so valid() reports
        /// false.
        /// </summary>
        internal cliext.impl.VertexNode _Mynode;

        public VertexIterator(ContainerBidirectionalIterator<TORLATIX.ValvaRia.ExportMap.Vertex> _Right)
        {
            // get_node returns object, so a node of another type makes this cast throw
            // InvalidCastException.
            _Mynode = (cliext.impl.VertexNode)_Right.get_node();
        }

        public VertexIterator(cliext.impl.VertexNode _Node)
        {
            _Mynode = _Node;
        }

        /// <summary>
        /// The conversion comes back through the ref argument, which is overwritten with a new
        /// iterator on the same node.
        /// </summary>
        public void op_Implicit(ref ContainerBidirectionalIterator<TORLATIX.ValvaRia.ExportMap.Vertex> _Right)
        {
            _Right = new ContainerBidirectionalIterator<TORLATIX.ValvaRia.ExportMap.Vertex>((Microsoft.VisualC.StlClr.Generic.INode<TORLATIX.ValvaRia.ExportMap.Vertex>)_Mynode);
        }

        /// <summary>
        /// Position is carried by the node alone, so the bias is always zero.
        /// </summary>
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
            cliext.impl.VertexNode node = _Mynode;

            return node != null ? ((IBidirectionalContainer<TORLATIX.ValvaRia.ExportMap.Vertex>)node.container()) : null;
        }

        public void MoveNext()
        {
            _Mynode = _Mynode.next_node();
        }

        /// <summary>
        /// Example: two iterators from one list, both on its head, give true; comparing with an
        /// iterator on another list's head throws instead of returning false.
        /// </summary>
        public bool equal_to(ref VertexIterator _Right)
        {
            if (container() != null && container() == _Right.container())
            {
                return _Mynode == _Right._Mynode;
            }

            throw new ArgumentException();
        }

        public bool equal_to(IInputIterator<TORLATIX.ValvaRia.ExportMap.Vertex> _Right)
        {
            if (container() != null && container() == _Right.container())
            {
                // An iterator with a non-zero bias is unequal even when it is on the same node.
                return 0 == _Right.get_bias() && (object)_Mynode == _Right.get_node();
            }

            throw new ArgumentException();
        }

        public ref TORLATIX.ValvaRia.ExportMap.Vertex get_cref()
        {
            return ref _Mynode._Value;
        }

        public ref TORLATIX.ValvaRia.ExportMap.Vertex get_ref()
        {
            return ref _Mynode._Value;
        }

        public void MovePrevious()
        {
            _Mynode = _Mynode.prev_node();
        }

        public static ref TORLATIX.ValvaRia.ExportMap.Vertex op_PointerDereference(ref VertexIterator _Left)
        {
            return ref _Left._Mynode._Value;
        }

        /// <summary>
        /// Moves the caller's iterator in place and returns a copy of the new position, like prefix
        /// ++: starting on node A, both the argument and the result end on A's next node.
        /// </summary>
        public static VertexIterator op_Increment(ref VertexIterator _Left)
        {
            _Left._Mynode = _Left._Mynode.next_node();

            return _Left;
        }

        public bool op_Equality(ref VertexIterator _Right)
        {
            return equal_to(ref _Right);
        }

        public bool op_Equality(IInputIterator<TORLATIX.ValvaRia.ExportMap.Vertex> _Right)
        {
            return equal_to(_Right);
        }

        public bool op_Inequality(ref VertexIterator _Right)
        {
            return !equal_to(ref _Right);
        }

        public bool op_Inequality(IInputIterator<TORLATIX.ValvaRia.ExportMap.Vertex> _Right)
        {
            return !equal_to(_Right);
        }

        public static VertexIterator op_Decrement(ref VertexIterator _Left)
        {
            _Left._Mynode = _Left._Mynode.prev_node();

            return _Left;
        }

        int IBaseIterator<TORLATIX.ValvaRia.ExportMap.Vertex>.get_bias()
        {
            return 0;
        }

        object IBaseIterator<TORLATIX.ValvaRia.ExportMap.Vertex>.get_node()
        {
            return _Mynode;
        }

        bool IBaseIterator<TORLATIX.ValvaRia.ExportMap.Vertex>.valid()
        {
            return container() != null;
        }

        object IBaseIterator<TORLATIX.ValvaRia.ExportMap.Vertex>.container()
        {
            return container();
        }

        void IBaseIterator<TORLATIX.ValvaRia.ExportMap.Vertex>.next()
        {
            _Mynode = _Mynode.next_node();
        }

        bool IInputIterator<TORLATIX.ValvaRia.ExportMap.Vertex>.equal_to(IInputIterator<TORLATIX.ValvaRia.ExportMap.Vertex> _Right)
        {
            return equal_to(_Right);
        }

        ref TORLATIX.ValvaRia.ExportMap.Vertex IInputIterator<TORLATIX.ValvaRia.ExportMap.Vertex>.get_cref()
        {
            return ref _Mynode._Value;
        }

        ref TORLATIX.ValvaRia.ExportMap.Vertex IOutputIterator<TORLATIX.ValvaRia.ExportMap.Vertex>.get_ref()
        {
            return ref _Mynode._Value;
        }

        void IBidirectionalIterator<TORLATIX.ValvaRia.ExportMap.Vertex>.prev()
        {
            _Mynode = _Mynode.prev_node();
        }
    }
}
