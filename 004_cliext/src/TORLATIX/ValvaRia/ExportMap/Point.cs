using System;
using System.Runtime.ExceptionServices;
using TORLATIX.ValvaRia.ExportMap;
using Microsoft.VisualC.StlClr.Generic;
using cliext;
using cliext.impl;

namespace TORLATIX.ValvaRia.ExportMap
{
    /// <summary>
    /// A shape with exactly one vertex; repeated AddVertex calls overwrite it rather than adding
    /// more.
    /// </summary>
    public class Point
        : IShape, IDisposable
        {
        private readonly Vertex mVertex;
        private readonly FieldCollection mFields;

        public Point()
            {
            mVertex = new Vertex();
            mFields = new FieldCollection();
            }

        private void ReleaseFields()
            {
            // Walks every field node from the first to the head sentinel; the loop body only
            // advances, so nothing is freed here and the list itself is released in Dispose.
            FieldIterator p = this.mFields.begin();
            while (true)
                {
                // The end iterator wraps the head sentinel and is rebuilt each pass. On an empty
                // list begin already equals it, so the loop exits at once.
                FieldIterator end = new FieldIterator(this.mFields._Myhead);
                // equal_to throws ArgumentException when the iterators belong to different
                // containers or to none, so p must come from mFields.
                if (p.equal_to(ref end))
                    break;
                p = FieldIterator.op_Increment(ref p);
                }
            }

        public override void AddVertex(double X, double Y, double Z)
            {
            mVertex.X = X;
            mVertex.Y = Y;
            mVertex.Z = Z;
            }

        /// <summary>
        /// Z is left as it was, so a value from an earlier three-argument call survives.
        /// </summary>
        public override void AddVertex(double X, double Y)
            {
            mVertex.X = X;
            mVertex.Y = Y;
            }

        public override void AddVertex(Vertex Vertex)
            {
            // Copies into the existing vertex instead of replacing the reference, because mVertex
            // is readonly.
            mVertex.op_Assign(Vertex);
            }

        /// <summary>
        /// Return vertex of point
        /// </summary>
        /// <returns>vertex of point</returns>
        public Vertex GetVertex()
            {
            // Returns the stored instance, so changes made by the caller show up in this point.
            return this.mVertex;
            }

        /// <summary>
        /// Add an attribute
        /// </summary>
        /// <param name="Key">Name of the attribute</param>
        /// <param name="Value">Value of the attribute</param>
        public override void AddField(string Key, string Value)
            {
            Field Temp = new Field(Key, Value);
            // Appends at the tail by inserting before the sentinel, which keeps fields in
            // insertion order. Duplicate keys are not checked and both entries are kept.
            this.mFields.insert_node(this.mFields._Myhead, 1, Temp);
            }

        /// <summary>
        /// Add an attribute
        /// </summary>
        /// <param name="Field">Field to add</param>
        public override void AddField(Field Field)
            {
            // The given Field is stored as passed, with no key check, so several fields may share
            // one key.
            this.mFields.insert_node(this.mFields._Myhead, 1, Field);
            }

        /// <summary>
        /// Returns list of fields
        /// </summary>
        /// <returns>list of fields</returns>
        public FieldCollection GetFields()
            {
            // Hands out the live collection, so the caller's edits and this point's Dispose both
            // affect what the caller holds.
            return this.mFields;
            }

        /// <summary>
        /// Lets corrupted-state exceptions raised while walking the list reach this method's
        /// try/finally, so the list is still disposed.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
            {
            // Only explicit disposal touches mFields; a call from the finalizer path does nothing.
            if (disposing)
                {
                // The finally block disposes the list even when the walk throws.
                try
                    {
                    ReleaseFields();
                    }
                finally
                    {
                    ((IDisposable)this.mFields).Dispose();
                    }
                }
            }

        public void Dispose()
            {
            Dispose(true);
            // Nothing is left for a finalizer once the fields are released.
            GC.SuppressFinalize(this);
            }

   } // class Point
} // namespace ExportMap

namespace cliext
{

/// <summary>
/// Iterator over the node ring of a field list. The head node acts as the end position, and
/// stepping past it wraps to the first node.
/// </summary>
public struct
    FieldIterator
        : IBidirectionalIterator<Field>
    {	// bidirectional iterator for list
    internal FieldNode _Mynode;

    // CONSTRUCTION

    public FieldIterator(ContainerBidirectionalIterator<Field> _Right)
        {	// construct from node
        // The cast throws if the other iterator does not wrap a FieldNode.
        _Mynode = (FieldNode)_Right.get_node();
        }

    public FieldIterator(FieldNode _Node)
        {	// construct from node
        _Mynode = _Node;
        }

    public void op_Implicit(ref ContainerBidirectionalIterator<Field> _Right)
        {
        _Right = new ContainerBidirectionalIterator<Field>(_Mynode);
        }

    public int get_bias()
        {	// get iterator bias
        return (0);
        }

    public object get_node()
        {	// get node pointer
        return (_Mynode);
        }

    public bool valid()
        {	// test if iterator is valid
        // An iterator counts as valid only while it points at a node that belongs to a container.
        return (container() != null);
        }

    public object container()
        {	// get pointer to container
        return (_Mynode == null ? null : _Mynode.container());
        }

    public void next()
        {	// preincrement iterator
        _Mynode = _Mynode.next_node();
        }

    public bool equal_to(ref FieldIterator _Right)
        {	// test if *this == _Right (unchecked)
        // Comparing iterators from different lists, or one with no node, throws instead of
        // returning false.
        if (this.container() != null && this.container() == _Right.container())
            return (_Mynode == _Right._Mynode);
        throw new ArgumentException();
        }

    public bool equal_to(IInputIterator<Field> _Right)
        {	// test if *this == _Right (unchecked)
        if (this.container() != null && this.container() == _Right.container())
            return (this.get_bias() == _Right.get_bias() && this.get_node() == _Right.get_node());
        throw new ArgumentException();
        }

    public ref Field get_cref()
        {	// return designated object (as reference to const)
        return ref _Mynode._Value;
        }

    public ref Field get_ref()
        {	// return designated object (as reference)
        return ref _Mynode._Value;
        }

    public void prev()
        {	// predecrement iterator
        _Mynode = _Mynode.prev_node();
        }

    public static ref Field op_PointerDereference(ref FieldIterator _Left)
        {	// return designated object (as reference)
        return ref _Left._Mynode._Value;
        }

    public static FieldIterator op_Increment(ref FieldIterator _Left)
        {	// preincrement list iterator
        // Moves the caller's iterator in place and returns a copy of it after the move.
        _Left._Mynode = _Left._Mynode.next_node();
        return (_Left);
        }

    public bool op_Equality(ref FieldIterator _Right)
        {	// test if *this == _Right
        return (equal_to(ref _Right));
        }

    public bool op_Equality(IInputIterator<Field> _Right)
        {	// test if *this == _Right
        return (equal_to(_Right));
        }

    public bool op_Inequality(ref FieldIterator _Right)
        {	// test if *this != _Right
        return (!equal_to(ref _Right));
        }

    public bool op_Inequality(IInputIterator<Field> _Right)
        {	// test if *this != _Right
        return (!equal_to(_Right));
        }

    public static FieldIterator op_Decrement(ref FieldIterator _Left)
        {	// predecrement list iterator
        _Left._Mynode = _Left._Mynode.prev_node();
        return (_Left);
        }

    int IBaseIterator<Field>.get_bias()
        {	// get iterator bias
        return (0);
        }

    object IBaseIterator<Field>.get_node()
        {	// get node pointer
        return (_Mynode);
        }

    bool IBaseIterator<Field>.valid()
        {	// test if iterator is valid
        return (valid());
        }

    object IBaseIterator<Field>.container()
        {	// get pointer to container
        return (container());
        }

    void IBaseIterator<Field>.next()
        {	// preincrement iterator
        next();
        }

    bool IInputIterator<Field>.equal_to(IInputIterator<Field> _Right)
        {	// test if *this == _Right
        return (equal_to(_Right));
        }

    ref Field IInputIterator<Field>.get_cref()
        {	// return designated object (as reference to const)
        return ref _Mynode._Value;
        }

    ref Field IOutputIterator<Field>.get_ref()
        {	// return designated object (as reference)
        return ref _Mynode._Value;
        }

    void IBidirectionalIterator<Field>.prev()
        {	// predecrement iterator
        prev();
        }
    }

/// <summary>
/// Read-only twin of FieldIterator: it reads values but never writes them.
/// </summary>
internal struct
    ConstFieldIterator
        : IBidirectionalIterator<Field>
    {	// bidirectional iterator for list
    internal FieldNode _Mynode;

    // CONSTRUCTION
    public ConstFieldIterator(FieldNode _Node)
        {	// construct from node
        _Mynode = _Node;
        }

    public int get_bias()
        {	// get iterator bias
        return (0);
        }

    public object get_node()
        {	// get node pointer
        return (_Mynode);
        }

    public bool valid()
        {	// test if iterator is valid
        return (container() != null);
        }

    public object container()
        {	// get pointer to container
        return (_Mynode == null ? null : _Mynode.container());
        }

    public void next()
        {	// preincrement iterator
        _Mynode = _Mynode.next_node();
        }

    public bool equal_to(IInputIterator<Field> _Right)
        {	// test if *this == _Right (unchecked)
        if (this.container() != null && this.container() == _Right.container())
            return (this.get_bias() == _Right.get_bias() && this.get_node() == _Right.get_node());
        throw new ArgumentException();
        }

    public ref Field get_cref()
        {	// return designated object (as reference to const)
        return ref _Mynode._Value;
        }

    public void prev()
        {	// predecrement iterator
        _Mynode = _Mynode.prev_node();
        }

    int IBaseIterator<Field>.get_bias()
        {	// get iterator bias
        return (0);
        }

    object IBaseIterator<Field>.get_node()
        {	// get node pointer
        return (_Mynode);
        }

    bool IBaseIterator<Field>.valid()
        {	// test if iterator is valid
        return (valid());
        }

    object IBaseIterator<Field>.container()
        {	// get pointer to container
        return (container());
        }

    void IBaseIterator<Field>.next()
        {	// preincrement iterator
        next();
        }

    bool IInputIterator<Field>.equal_to(IInputIterator<Field> _Right)
        {	// test if *this == _Right
        return (equal_to(_Right));
        }

    ref Field IInputIterator<Field>.get_cref()
        {	// return designated object (as reference to const)
        return ref _Mynode._Value;
        }

    ref Field IOutputIterator<Field>.get_ref()
        {	// designated object cannot be changed
        // This iterator allows no writes, so asking for a writable reference always throws.
        throw new InvalidOperationException();
        }

    void IBidirectionalIterator<Field>.prev()
        {	// predecrement iterator
        prev();
        }
    }

internal struct
    EnabledFlag
    {	// traits needed by list
    public static bool value = true;
    }

} // namespace cliext
