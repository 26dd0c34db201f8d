/*
 * VertexListBase puts ICollection and IEnumerable views over the storage's circular node list,
 * where _Myhead is a sentinel and _Mysize is the count. Add appends before the sentinel, and Clear
 * defers to clear. Contains and Remove scan from the first real node until they return to the
 * sentinel. The copy constructor hands the source to the storage base as an enumerable of
 * vertexes.
 */
using System;
using System.Collections.Generic;

namespace cliext.impl
{
    public class VertexListBase : VertexListStorage, ICollection<TORLATIX.ValvaRia.ExportMap.Vertex>, IEnumerable<TORLATIX.ValvaRia.ExportMap.Vertex>
    {
        public VertexListBase(VertexListBase _Right) : base((IEnumerable<TORLATIX.ValvaRia.ExportMap.Vertex>)_Right)
        {
        }

        int ICollection<TORLATIX.ValvaRia.ExportMap.Vertex>.Count
        {
            get
            {
                return _Mysize;
            }
        }

        bool ICollection<TORLATIX.ValvaRia.ExportMap.Vertex>.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public VertexListBase()
        {
        }

        void ICollection<TORLATIX.ValvaRia.ExportMap.Vertex>.CopyTo(TORLATIX.ValvaRia.ExportMap.Vertex[] _Dest, int _First)
        {
            int index;
            VertexNode node = _Myhead;

            // Walks backward from the sentinel and fills from the last slot, which keeps list
            // order: with three items and _First 2, it writes index 4, then 3, then 2. There is no
            // length check, so a short array throws IndexOutOfRangeException.
            for (index = _Mysize - 1; 0 <= index; index = index - 1)
            {
                node = node.prev_node();
                _Dest[index + _First] = node._Myval;
            }
        }

        IEnumerator<TORLATIX.ValvaRia.ExportMap.Vertex> IEnumerable<TORLATIX.ValvaRia.ExportMap.Vertex>.GetEnumerator()
        {
            return new Microsoft.VisualC.StlClr.ListEnumerator<TORLATIX.ValvaRia.ExportMap.Vertex>((Microsoft.VisualC.StlClr.Generic.INode<TORLATIX.ValvaRia.ExportMap.Vertex>)_Myhead._Next);
        }

        void ICollection<TORLATIX.ValvaRia.ExportMap.Vertex>.Add(TORLATIX.ValvaRia.ExportMap.Vertex _Val)
        {
            insert_node(_Myhead, 1, _Val);
        }

        void ICollection<TORLATIX.ValvaRia.ExportMap.Vertex>.Clear()
        {
            clear();
        }

        bool ICollection<TORLATIX.ValvaRia.ExportMap.Vertex>.Contains(TORLATIX.ValvaRia.ExportMap.Vertex _Val)
        {
            VertexNode node = _Myhead._Next;

            while (node != _Myhead)
            {
                // Matching uses the argument's Equals, so a null argument throws
                // NullReferenceException.
                if (_Val.Equals((object)node._Myval))
                    return true;
                node = node.next_node();
            }

            return false;
        }

        bool ICollection<TORLATIX.ValvaRia.ExportMap.Vertex>.Remove(TORLATIX.ValvaRia.ExportMap.Vertex _Val)
        {
            VertexNode node = _Myhead._Next;

            while (node != _Myhead)
            {
                if (_Val.Equals((object)node._Myval))
                {
                    // Only the first matching vertex is erased.
                    erase_node(node);
                    return true;
                }
                node = node.next_node();
            }

            return false;
        }
    }
}
