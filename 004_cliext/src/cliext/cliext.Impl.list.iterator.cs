/*
 * ConstVertexIterator wraps one VertexNode in the same way as VertexIterator, steps with next_node
 * and prev_node, and compares by node after checking that both sides share one non-null container.
 * It has no write path through its IOutputIterator view, which throws InvalidOperationException.
 * It also offers no conversion to ContainerBidirectionalIterator and no typed equality overload.
 */
using System;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext
{
    internal struct ConstVertexIterator : IBidirectionalIterator<TORLATIX.ValvaRia.ExportMap.Vertex>
    {
        /// <summary>
        /// A null node means the iterator is invalid: container() reports null and valid() reports
        /// false.
        /// </summary>
        internal cliext.impl.VertexNode _Mynode;

        public ConstVertexIterator(cliext.impl.VertexNode _Node)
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
            cliext.impl.VertexNode node = _Mynode;

            return node != null ? ((IBidirectionalContainer<TORLATIX.ValvaRia.ExportMap.Vertex>)node.container()) : null;
        }

        /// <summary>
        /// There is no null check, so calling this on an invalid iterator throws
        /// NullReferenceException.
        /// </summary>
        public void MoveNext()
        {
            _Mynode = _Mynode.next_node();
        }

        public bool equal_to(IInputIterator<TORLATIX.ValvaRia.ExportMap.Vertex> _Right)
        {
            // Iterators from different lists, or a detached one, make this throw ArgumentException
            // rather than return false.
            if (container() != null && container() == _Right.container())
            {
                // The bias, which must be zero, and the node identity both have to match.
                return 0 == _Right.get_bias() && (object)_Mynode == _Right.get_node();
            }

            throw new ArgumentException();
        }

        public ref TORLATIX.ValvaRia.ExportMap.Vertex get_cref()
        {
            return ref _Mynode._Value;
        }

        public void MovePrevious()
        {
            _Mynode = _Mynode.prev_node();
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
            // Any algorithm that writes through this iterator fails at its first write.
            throw new InvalidOperationException();
        }

        void IBidirectionalIterator<TORLATIX.ValvaRia.ExportMap.Vertex>.prev()
        {
            _Mynode = _Mynode.prev_node();
        }
    }
}
