/*
 * Implements the cliext lists as a circular doubly linked ring of node objects, reaching each
 * node's links and value by reflection on its public fields. The constructor makes a head node
 * linked to itself, so an empty list has the head as its own next and _Mysize 0. insert_node
 * splices new nodes in before a given node and erase_node unlinks one. clear, enumeration and
 * Clone all walk from the head's next node until they reach the head again. The typed subclasses
 * add only constructors and a begin() that wraps the head's next node in the list's iterator.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.VisualC.StlClr.Generic;
using TORLATIX.ValvaRia.ExportMap;

namespace cliext.impl
{
    /// <summary>
    /// The storage of the cliext lists: a circular doubly linked ring of nodes around a head node
    /// that marks the end. Values are inserted before a node, so inserting before the head appends.
    /// </summary>
    public abstract class ListStorage<TValue, TNode> : IBidirectionalContainer<TValue>, System.Collections.IEnumerable, IDisposable, ICloneable
        where TNode : class, INode<TValue>
    {
        /// <summary>
        /// The head holds no list value; loops stop when they reach it, as ExportHandler's iterator
        /// loops do.
        /// </summary>
        public TNode _Myhead;
        public int _Mysize;

        protected ListStorage()
        {
            _Myhead = make_node(this);
            // The head's own head, previous and next links all point at itself, which makes an
            // empty ring.
            Link(_Myhead, _Myhead, _Myhead, _Myhead);
        }

        protected ListStorage(IEnumerable<TValue> _Right)
            : this()
        {
            // Each value goes in before the head, so the list keeps the order of _Right.
            foreach (TValue value in _Right)
                insert_node(_Myhead, 1, value);
        }

        // The node classes hold their links and value in the fields _Head, _Next, _Prev and _Myval.
        private static readonly FieldInfo HeadField = typeof(TNode).GetField("_Head");
        private static readonly FieldInfo NextField = typeof(TNode).GetField("_Next");
        private static readonly FieldInfo PrevField = typeof(TNode).GetField("_Prev");
        private static readonly FieldInfo ValueField = typeof(TNode).GetField("_Myval");

        private static TNode make_node(IBidirectionalContainer<TValue> _Owner)
        {
            // TNode needs a public constructor taking one owner argument; the head gets this list
            // as owner, while inserted nodes get null.
            return (TNode)Activator.CreateInstance(typeof(TNode), _Owner);
        }

        private static TNode Next(TNode _Node) { return (TNode)NextField.GetValue(_Node); }
        private static TNode Prev(TNode _Node) { return (TNode)PrevField.GetValue(_Node); }
        private static TValue Value(TNode _Node) { return (TValue)ValueField.GetValue(_Node); }

        private static void Link(TNode _Node, TNode _Head, TNode _Prev, TNode _Next)
        {
            HeadField.SetValue(_Node, _Head);
            PrevField.SetValue(_Node, _Prev);
            NextField.SetValue(_Node, _Next);
        }

        /// <summary>Inserts _Count copies of _Val before _Where.</summary>
        public void insert_node(TNode _Where, int _Count, TValue _Val)
        {
            for (; 0 < _Count; --_Count)
            {
                TNode node = make_node(null);
                ValueField.SetValue(node, _Val);
                // The new node reads Prev(_Where) before that link changes, and 495 must run
                // before 496 while Prev(_Where) is still the old neighbour. In the ring H, A,
                // inserting before H links the node between A and H, giving H, A, node.
                Link(node, _Myhead, Prev(_Where), _Where);
                NextField.SetValue(Prev(_Where), node);
                PrevField.SetValue(_Where, node);
                ++_Mysize;
            }
        }

        public void erase_node(TNode _Where)
        {
            // _Where must be a node of this list other than the head. Its neighbours are joined
            // and its _Head is cleared, but its own _Next and _Prev are left as they were.
            NextField.SetValue(Prev(_Where), Next(_Where));
            PrevField.SetValue(Next(_Where), Prev(_Where));
            HeadField.SetValue(_Where, null);
            --_Mysize;
        }

        public void clear()
        {
            while (Next(_Myhead) != _Myhead)
                erase_node(Next(_Myhead));
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Values are copied into a new List first, so changing the list during a foreach does
            // not affect the loop.
            var values = new List<TValue>();
            for (TNode node = Next(_Myhead); node != _Myhead; node = Next(node))
                values.Add(Value(node));
            return values.GetEnumerator();
        }

        public virtual object Clone()
        {
            // The runtime type needs a public parameterless constructor. Values are inserted as
            // they are, not cloned.
            ListStorage<TValue, TNode> copy = (ListStorage<TValue, TNode>)Activator.CreateInstance(GetType());
            for (TNode node = Next(_Myhead); node != _Myhead; node = Next(node))
                copy.insert_node(copy._Myhead, 1, Value(node));
            return copy;
        }

        public void Dispose()
        {
            clear();
        }
    }

    public class FieldListStorage : ListStorage<Field, FieldNode>
    {
        public FieldListStorage() { }
        public FieldListStorage(IEnumerable<Field> _Right) : base(_Right) { }
        /// <summary>
        /// For an empty list the head's next is the head itself, so a loop that runs until the node
        /// equals _Myhead does no work.
        /// </summary>
        public FieldIterator begin() { return new FieldIterator(_Myhead._Next); }
    }

    public class VertexListStorage : ListStorage<Vertex, VertexNode>
    {
        public VertexListStorage() { }
        public VertexListStorage(IEnumerable<Vertex> _Right) : base(_Right) { }
        public VertexIterator begin() { return new VertexIterator(_Myhead._Next); }
    }

    public class PointListBase : ListStorage<Point, PointNode>
    {
        public PointListBase() { }
        public PointListBase(IEnumerable<Point> _Right) : base(_Right) { }
        public PointIterator begin() { return new PointIterator(_Myhead._Next); }
    }

    /// <summary>The storage of the label list.</summary>
    public class NodeListBase : ListStorage<Label, LabelNode>
    {
        public NodeListBase() { }
        public NodeListBase(IEnumerable<Label> _Right) : base(_Right) { }
        public LabelIterator begin() { return new LabelIterator(_Myhead._Next); }
    }

    public class LineListBase : ListStorage<Line, LineNode>
    {
        public LineListBase() { }
        public LineListBase(IEnumerable<Line> _Right) : base(_Right) { }
        public LineIterator begin() { return new LineIterator(_Myhead._Next); }
    }
}

namespace cliext
{
    public class LineList : cliext.impl.LineListBase
    {
        public LineList()
        {
        }
    }
}
