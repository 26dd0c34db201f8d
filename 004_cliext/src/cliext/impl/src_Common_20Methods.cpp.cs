/*
 * Defines five doubly linked list node classes, for Label, Line, Point, Vertex and Field, each
 * implementing the STL/CLR INode interface with the same logic. A node holds its value, links to
 * its previous and next nodes, and a link to a head node. A node counts as a head when its _Mycont
 * is non-null, and every node finds its container through the head it points to. Navigation and
 * value access throw InvalidOperationException on the head itself or on a node whose _Head is
 * unset. The explicit interface members forward to the public ones, so generic and typed iterators
 * behave the same.
 */
using System;
using Microsoft.VisualC.StlClr.Generic;
using TORLATIX.ValvaRia.ExportMap;

namespace cliext.impl
{
    /// <summary>
    /// Node of a list of labels.
    /// </summary>
    public class LabelNode : INode<Label>
    {	// list node
        /// <summary>Container pointer.</summary>
        public IBidirectionalContainer<Label> _Mycont;

        /// <summary>Head.</summary>
        public LabelNode _Head;

        /// <summary>Next.</summary>
        public LabelNode _Next;

        /// <summary>Previous.</summary>
        public LabelNode _Prev;

        /// <summary>Value.</summary>
        public Label _Myval;

        /// <summary>
        /// A non-null owner makes this node a head; a null owner gives an ordinary element node,
        /// which reaches its container later through _Head.
        /// </summary>
        public LabelNode(IBidirectionalContainer<Label> _Owner)
        {	// construct
            _Mycont = _Owner;
        }

        /// <summary>
        /// Asks the head rather than this node, so every node sharing one head reports the same
        /// container; returns null while _Head is unset.
        /// </summary>
        public IBidirectionalContainer<Label> container()
        {	// get pointer to container
            LabelNode _P = _Head;
            return _P == null ? null : _P._Mycont;
        }

        public bool is_head()
        {	// test for head
            return _Mycont != null;
        }

        /// <summary>
        /// Stepping is refused from the head and from a node with no head. From the last element
        /// _Next may be the head, which is allowed and acts as the end position.
        /// </summary>
        public LabelNode next_node()
        {	// get pointer to next
            LabelNode _P = _Head;
            if (this != _P && _P != null)
                return _Next;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Compares _Prev with the head rather than with this node. From the head, _Prev is the
        /// last element and is returned, but from the first element, whose _Prev is the head, it
        /// throws. Example: with head H before A and after B, H.prev_node() gives B and
        /// A.prev_node() throws.
        /// </summary>
        public LabelNode prev_node()
        {	// get pointer to previous
            LabelNode _P = _Head;
            LabelNode _Pr = _Prev;
            if (_P != _Pr && _P != null)
                return _Pr;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Returns a reference to _Myval so callers can overwrite the element in place; the head
        /// holds no element, so reading through it throws.
        /// </summary>
        public virtual ref Label _Value
        {
            get
            {	// get value
                LabelNode _P = _Head;
                if (this != _P && _P != null)
                    return ref _Myval;
                throw new InvalidOperationException();
            }
        }

        IBidirectionalContainer<Label> INode<Label>.container()
        {
            return container();
        }

        /// <summary>
        /// Repeats the _Mycont test instead of calling is_head(), giving the same result.
        /// </summary>
        bool INode<Label>.is_head()
        {
            return _Mycont != null;
        }

        INode<Label> INode<Label>.next_node()
        {
            return next_node();
        }

        INode<Label> INode<Label>.prev_node()
        {
            return prev_node();
        }
    }

    /// <summary>
    /// Node of a list of lines.
    /// </summary>
    public class LineNode : INode<Line>
    {	// list node
        /// <summary>Container pointer.</summary>
        public IBidirectionalContainer<Line> _Mycont;

        /// <summary>Head.</summary>
        public LineNode _Head;

        /// <summary>Next.</summary>
        public LineNode _Next;

        /// <summary>Previous.</summary>
        public LineNode _Prev;

        /// <summary>Value.</summary>
        public Line _Myval;

        /// <summary>
        /// Same head rule as for labels: a non-null owner marks this node as the head of a Line
        /// list.
        /// </summary>
        public LineNode(IBidirectionalContainer<Line> _Owner)
        {	// construct
            _Mycont = _Owner;
        }

        public IBidirectionalContainer<Line> container()
        {	// get pointer to container
            LineNode _P = _Head;
            return _P == null ? null : _P._Mycont;
        }

        public bool is_head()
        {	// test for head
            return _Mycont != null;
        }

        /// <summary>
        /// Throws on the head or on a detached node; when called on the last element it may return
        /// the head, which serves as the end position.
        /// </summary>
        public LineNode next_node()
        {	// get pointer to next
            LineNode _P = _Head;
            if (this != _P && _P != null)
                return _Next;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Throws when _Prev is the head, so walking backward stops at the first Line element,
        /// while stepping back from the head reaches the last one.
        /// </summary>
        public LineNode prev_node()
        {	// get pointer to previous
            LineNode _P = _Head;
            LineNode _Pr = _Prev;
            if (_P != _Pr && _P != null)
                return _Pr;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Gives a writable reference to the stored Line, except on the head or a detached node.
        /// </summary>
        public virtual ref Line _Value
        {
            get
            {	// get value
                LineNode _P = _Head;
                if (this != _P && _P != null)
                    return ref _Myval;
                throw new InvalidOperationException();
            }
        }

        IBidirectionalContainer<Line> INode<Line>.container()
        {
            return container();
        }

        bool INode<Line>.is_head()
        {
            return _Mycont != null;
        }

        INode<Line> INode<Line>.next_node()
        {
            return next_node();
        }

        INode<Line> INode<Line>.prev_node()
        {
            return prev_node();
        }
    }

    /// <summary>
    /// Node of a list of points.
    /// </summary>
    public class PointNode : INode<Point>
    {	// list node
        /// <summary>Container pointer.</summary>
        public IBidirectionalContainer<Point> _Mycont;

        /// <summary>Head.</summary>
        public PointNode _Head;

        /// <summary>Next.</summary>
        public PointNode _Next;

        /// <summary>Previous.</summary>
        public PointNode _Prev;

        /// <summary>Value.</summary>
        public Point _Myval;

        /// <summary>
        /// A non-null owner marks this node as the head of a Point list.
        /// </summary>
        public PointNode(IBidirectionalContainer<Point> _Owner)
        {	// construct
            _Mycont = _Owner;
        }

        public IBidirectionalContainer<Point> container()
        {	// get pointer to container
            PointNode _P = _Head;
            return _P == null ? null : _P._Mycont;
        }

        public bool is_head()
        {	// test for head
            return _Mycont != null;
        }

        public PointNode next_node()
        {	// get pointer to next
            PointNode _P = _Head;
            if (this != _P && _P != null)
                return _Next;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Stepping back from the first Point element throws, because its _Prev is the head;
        /// stepping back from the head yields the last element.
        /// </summary>
        public PointNode prev_node()
        {	// get pointer to previous
            PointNode _P = _Head;
            PointNode _Pr = _Prev;
            if (_P != _Pr && _P != null)
                return _Pr;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Gives a writable reference to the stored Point, except on the head or a detached node.
        /// </summary>
        public virtual ref Point _Value
        {
            get
            {	// get value
                PointNode _P = _Head;
                if (this != _P && _P != null)
                    return ref _Myval;
                throw new InvalidOperationException();
            }
        }

        IBidirectionalContainer<Point> INode<Point>.container()
        {
            return container();
        }

        bool INode<Point>.is_head()
        {
            return _Mycont != null;
        }

        INode<Point> INode<Point>.next_node()
        {
            return next_node();
        }

        INode<Point> INode<Point>.prev_node()
        {
            return prev_node();
        }
    }

    /// <summary>
    /// Node of a list of vertices.
    /// </summary>
    public class VertexNode : INode<Vertex>
    {	// list node
        /// <summary>Container pointer.</summary>
        public IBidirectionalContainer<Vertex> _Mycont;

        /// <summary>Head.</summary>
        public VertexNode _Head;

        /// <summary>Next.</summary>
        public VertexNode _Next;

        /// <summary>Previous.</summary>
        public VertexNode _Prev;

        /// <summary>Value.</summary>
        public Vertex _Myval;

        /// <summary>
        /// A non-null owner marks this node as the head of a Vertex list.
        /// </summary>
        public VertexNode(IBidirectionalContainer<Vertex> _Owner)
        {	// construct
            _Mycont = _Owner;
        }

        public IBidirectionalContainer<Vertex> container()
        {	// get pointer to container
            VertexNode _P = _Head;
            return _P == null ? null : _P._Mycont;
        }

        public bool is_head()
        {	// test for head
            return _Mycont != null;
        }

        public VertexNode next_node()
        {	// get pointer to next
            VertexNode _P = _Head;
            if (this != _P && _P != null)
                return _Next;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Stepping back from the first Vertex element throws, because its _Prev is the head;
        /// stepping back from the head yields the last element.
        /// </summary>
        public VertexNode prev_node()
        {	// get pointer to previous
            VertexNode _P = _Head;
            VertexNode _Pr = _Prev;
            if (_P != _Pr && _P != null)
                return _Pr;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Gives a writable reference to the stored Vertex, except on the head or a detached node.
        /// </summary>
        public virtual ref Vertex _Value
        {
            get
            {	// get value
                VertexNode _P = _Head;
                if (this != _P && _P != null)
                    return ref _Myval;
                throw new InvalidOperationException();
            }
        }

        IBidirectionalContainer<Vertex> INode<Vertex>.container()
        {
            return container();
        }

        bool INode<Vertex>.is_head()
        {
            return _Mycont != null;
        }

        INode<Vertex> INode<Vertex>.next_node()
        {
            return next_node();
        }

        INode<Vertex> INode<Vertex>.prev_node()
        {
            return prev_node();
        }
    }

    /// <summary>
    /// Node of a list of fields.
    /// </summary>
    public class FieldNode : INode<Field>
    {	// list node
        /// <summary>Container pointer.</summary>
        public IBidirectionalContainer<Field> _Mycont;

        /// <summary>Head.</summary>
        public FieldNode _Head;

        /// <summary>Next.</summary>
        public FieldNode _Next;

        /// <summary>Previous.</summary>
        public FieldNode _Prev;

        /// <summary>Value.</summary>
        public Field _Myval;

        /// <summary>
        /// A non-null owner marks this node as the head of a Field list.
        /// </summary>
        public FieldNode(IBidirectionalContainer<Field> _Owner)
        {	// construct
            _Mycont = _Owner;
        }

        public IBidirectionalContainer<Field> container()
        {	// get pointer to container
            FieldNode _P = _Head;
            return _P == null ? null : _P._Mycont;
        }

        public bool is_head()
        {	// test for head
            return _Mycont != null;
        }

        /// <summary>
        /// Returns the head itself when called on the last Field element, which marks the end;
        /// throws when called on the head or on a node with no head.
        /// </summary>
        public FieldNode next_node()
        {	// get pointer to next
            FieldNode _P = _Head;
            if (this != _P && _P != null)
                return _Next;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Stepping back from the first Field element throws, because its _Prev is the head;
        /// stepping back from the head yields the last element.
        /// </summary>
        public FieldNode prev_node()
        {	// get pointer to previous
            FieldNode _P = _Head;
            FieldNode _Pr = _Prev;
            if (_P != _Pr && _P != null)
                return _Pr;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Gives a writable reference to the stored Field, except on the head or a detached node.
        /// </summary>
        public virtual ref Field _Value
        {
            get
            {	// get value
                FieldNode _P = _Head;
                if (this != _P && _P != null)
                    return ref _Myval;
                throw new InvalidOperationException();
            }
        }

        IBidirectionalContainer<Field> INode<Field>.container()
        {
            return container();
        }

        bool INode<Field>.is_head()
        {
            return _Mycont != null;
        }

        INode<Field> INode<Field>.next_node()
        {
            return next_node();
        }

        /// <summary>
        /// Forwards to prev_node(), so interface callers get the same exception at the first
        /// element.
        /// </summary>
        INode<Field> INode<Field>.prev_node()
        {
            return prev_node();
        }
    }
}
