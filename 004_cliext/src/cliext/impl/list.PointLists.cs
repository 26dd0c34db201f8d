using System.Collections.Generic;
using TORLATIX.ValvaRia.ExportMap;
using Microsoft.VisualC.StlClr;

namespace cliext.impl
{
    // doubly-linked list of points, with a head node serving as end()
    public class PointListBase2 : PointListBase, ICollection<Point>, IEnumerable<Point>
    {
        public PointListBase2(PointListBase2 _Right)
            : base((IEnumerable<Point>)_Right)
        {
        }

        public PointListBase2()
        {
        }

        int ICollection<Point>.Count
        {
            // return length of sequence
            get { return _Mysize; }
        }

        bool ICollection<Point>.IsReadOnly
        {
            // return value of read-only requirement
            get { return false; }
        }

        void ICollection<Point>.CopyTo(Point[] _Dest, int _First)
        {
            // copy data into existing array
            PointNode _P = _Myhead;
            // Walks backward from the head, so the last element lands at _Dest[_First + _Mysize -
            // 1] and the first at _Dest[_First]; with 3 points and _First 2, slots 2 to 4 are
            // filled.
            for (int _C = _Mysize - 1; 0 <= _C; --_C)
            {
                // The head node is the end marker, so its previous node is the last element; an
                // empty list writes nothing.
                _P = _P.prev_node();
                _Dest[_C + _First] = _P._Myval;
            }
        }

        IEnumerator<Point> IEnumerable<Point>.GetEnumerator()
        {
            // return an enumerator
            return new ListEnumerator<Point>(_Myhead._Next);
        }

        void ICollection<Point>.Add(Point _Val)
        {
            // add value at end
            insert_node(_Myhead, 1, _Val);
        }

        void ICollection<Point>.Clear()
        {
            // erase all elements
            clear();
        }

        bool ICollection<Point>.Contains(Point _Val)
        {
            // check whether list contains _Val
            return Find_node(_Val) != null;
        }

        bool ICollection<Point>.Remove(Point _Val)
        {
            // search for list element matching _Val
            PointNode _P = Find_node(_Val);
            // Removes at most one node, the first match, even when duplicates exist.
            bool _Ans = _P != null;
            if (_Ans)
                erase_node(_P);
            return _Ans;
        }

        private PointNode Find_node(Point _Val)
        {
            // return first node matching _Val, or null if none
            for (PointNode _P = _Myhead._Next; _P != _Myhead; _P = _P.next_node())
            {
                // Uses the Equals of the searched value, not of the stored one; only the first
                // match counts.
                if (_Val.Equals((object)_P._Myval))
                    return _P;
            }
            return null;
        }
    }

    // doubly-linked list of points, with a head node serving as end()
    public class PointListCore : PointListBase2
    {
        public PointListCore(PointListCore _Right)
            : base(_Right)
        {
        }

        public PointListCore()
        {
        }
    }
}
