/*
 * Gives the label list its ICollection<Label> view over a circular node list whose head sentinel
 * marks both ends: walks start at _Myhead._Next and stop on returning to _Myhead. LabelListBase
 * only adds its own constructors.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.ExportMap;
using Microsoft.VisualC.StlClr;

namespace cliext
	{
	namespace impl
		{
		public class LabelListCore : NodeListBase, ICollection<Label>, IEnumerable<Label>
			{
			public LabelListCore(LabelListCore _Right)
				: base((IEnumerable<Label>)_Right)
				{
				}

			public LabelListCore()
				{
				}

			int ICollection<Label>.Count
				{
				get
					{
					return _Mysize;
					}
				}

			bool ICollection<Label>.IsReadOnly
				{
				get
					{
					return false;
					}
				}

			/// <summary>
			/// Walks backwards from the sentinel; with 3 elements and _First 2 it fills _Dest[4],
			/// [3] and [2] with the last, middle and first labels.
			/// </summary>
			void ICollection<Label>.CopyTo(Label[] _Dest, int _First)
				{	// copy elements, last to first
				LabelNode node = _Myhead;
				for (int index = _Mysize - 1; index >= 0; --index)
					{
					node = node.prev_node();
					_Dest[index + _First] = node._Myval;
					}
				}

			IEnumerator<Label> IEnumerable<Label>.GetEnumerator()
				{
				return new ListEnumerator<Label>(_Myhead._Next);
				}

			void ICollection<Label>.Add(Label _Val)
				{
				insert_node(_Myhead, 1, _Val);
				}

			void ICollection<Label>.Clear()
				{
				clear();
				}

			bool ICollection<Label>.Contains(Label _Val)
				{
				for (LabelNode node = _Myhead._Next; (object)node != (object)_Myhead; node = node.next_node())
					{
					if (_Val.Equals(node._Myval))
						return true;
					}
				return false;
				}

			/// <summary>
			/// Erases only the first label whose Equals matches and returns true; returns false if
			/// none matched.
			/// </summary>
			bool ICollection<Label>.Remove(Label _Val)
				{
				for (LabelNode node = _Myhead._Next; (object)node != (object)_Myhead; node = node.next_node())
					{
					if (_Val.Equals(node._Myval))
						{
						erase_node(node);
						return true;
						}
					}
				return false;
				}
			}

		public class LabelListBase : LabelListCore
			{
			public LabelListBase(LabelListBase _Right)
				: base((LabelListCore)_Right)
				{
				}

			public LabelListBase()
				{
				}
			}
		}
	}
