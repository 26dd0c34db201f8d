// Stand-in for Microsoft.VisualC.STLCLR.dll: the STL/CLR iterator, node and container interfaces,
// the container iterator and the list enumerator, with only the members that the cliext lists
// of 004 (ExportMap) call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.VisualC.StlClr.Generic
{
    public interface IBaseIterator<TValue>
    {
        int get_bias();
        object get_node();
        bool valid();
        object container();
        void next();
    }

    public interface IInputIterator<TValue> : IBaseIterator<TValue>
    {
        bool equal_to(IInputIterator<TValue> _Right);
        ref TValue get_cref();
    }

    public interface IOutputIterator<TValue> : IBaseIterator<TValue>
    {
        ref TValue get_ref();
    }

    public interface IBidirectionalIterator<TValue> : IInputIterator<TValue>, IOutputIterator<TValue>
    {
        void prev();
    }

    /// <summary>A container whose nodes link both ways; nodes name it as their owner.</summary>
    public interface IBidirectionalContainer<TValue>
    {
    }

    /// <summary>A node of a circular list whose head node marks the end.</summary>
    public interface INode<TValue>
    {
        IBidirectionalContainer<TValue> container();
        bool is_head();
        INode<TValue> next_node();
        INode<TValue> prev_node();
    }

    /// <summary>An iterator that holds the node it designates.</summary>
    public class ContainerBidirectionalIterator<TValue>
    {
        private readonly INode<TValue> _Mynode;

        public ContainerBidirectionalIterator(INode<TValue> _Node)
        {
            _Mynode = _Node;
        }

        public object get_node()
        {
            return _Mynode;
        }
    }
}

namespace Microsoft.VisualC.StlClr
{
    using Microsoft.VisualC.StlClr.Generic;

    /// <summary>Enumerates the values from the given node up to the head node.</summary>
    public class ListEnumerator<TValue> : IEnumerator<TValue>
    {
        private readonly INode<TValue> _First;
        private INode<TValue> _Current;

        public ListEnumerator(INode<TValue> _First)
        {
            this._First = _First;
        }

        public TValue Current
        {
            // The nodes of the cliext lists keep their value in the field _Myval.
            get { return (TValue)_Current.GetType().GetField("_Myval").GetValue(_Current); }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            INode<TValue> node = _Current == null ? _First : _Current.next_node();
            if (node == null || node.is_head())
                return false;
            _Current = node;
            return true;
        }

        public void Reset()
        {
            _Current = null;
        }

        public void Dispose()
        {
        }
    }
}
