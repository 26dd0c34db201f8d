/*
 * Holds one map layer: a name, a Property object and three lists of points, lines and labels,
 * which are filled one item at a time and handed out as the live lists. The lists are created once
 * in the constructor and kept in readonly fields, so the same instances last for the life of the
 * layer. Dispose walks the lists, then disposes labels, lines and points in that order.
 */
using System;
using cliext;

namespace TORLATIX
{
	namespace ValvaRia
	{
		namespace ExportMap
		{
			public class Layer : IDisposable
				{
				private string mName;
				private readonly Property mProperty;
				private readonly PointList mPoints;
				private readonly LineList mLines;
				private readonly LabelList mLabels;

				public Layer()
					{
					mProperty = new Property();
					mPoints = new PointList();
					mLines = new LineList();
					mLabels = new LabelList();
					}

				/// <summary>
				/// Walks each list from begin() to an end iterator whose node is the list's head
				/// sentinel, rebuilding that end iterator on every pass before comparing.
				/// </summary>
				private void DestroyItems()
					{
					PointIterator point = mPoints.begin();
					while (true)
						{
						PointIterator pointEnd;
						pointEnd._Mynode = mPoints._Myhead;
						if (point.equal_to(ref pointEnd))
							break;
						PointIterator.op_Increment(ref point);
						}

					LineIterator line = mLines.begin();
					while (true)
						{
						LineIterator lineEnd;
						lineEnd._Mynode = mLines._Myhead;
						if (line.equal_to(ref lineEnd))
							break;
						LineIterator.op_Increment(ref line);
						}

					LabelIterator label = mLabels.begin();
					while (true)
						{
						LabelIterator labelEnd;
						labelEnd._Mynode = mLabels._Myhead;
						if (label.equal_to(ref labelEnd))
							break;
						++label;
						}
					}

				public string GetName()
					{
					return mName;
					  }
				public void SetName(string Name)
					{
					mName = Name;
					  }
				public Property GetProperty()
					{
					return mProperty;
					  }
				public void SetProperty(Property Property)
					{
					// Assigns into the held Property through op_Assign rather than replacing the
					// reference, which the readonly field would not allow.
					mProperty.op_Assign(Property);
					}
				public void AddPoint(Point Point)
					{
					// Uses the head sentinel as the insert position, the same call that
					// ICollection<Label>.Add makes in the label list core.
					mPoints.insert_node(mPoints._Myhead, 1, Point);
					  }
				public void AddLine(Line Line)
					{
					mLines.insert_node(mLines._Myhead, 1, Line);
					  }
				public void AddLabel(Label Label)
					{
					mLabels.insert_node(mLabels._Myhead, 1, Label);
					  }
				/// <summary>
				/// Returns the layer's own list, so a caller's changes show up in the layer and the
				/// list is still disposed with the layer.
				/// </summary>
				public PointList GetPoints()
					{
					return mPoints;
					  }
				public LineList GetLines()
					{
					return mLines;
					  }
				public LabelList GetLbels()
					{
					return mLabels;
					  }

				/// <summary>
				/// The nested finally blocks make each list's Dispose run even if DestroyItems or
				/// an earlier Dispose throws; the name and the Property are not disposed here.
				/// </summary>
				protected virtual void Dispose(bool disposing)
					{	// destroy all elements and free all storage
					if (disposing)
						{
						try {
							DestroyItems();
							}
						finally {
							try {
								((IDisposable)mLabels).Dispose();
								}
							finally {
								try {
									((IDisposable)mLines).Dispose();
									}
								finally {
									((IDisposable)mPoints).Dispose();
									}
								}
							}
						}
					}

				public void Dispose()
					{
					Dispose(true);
					GC.SuppressFinalize(this);
					}
				}
		}
	}
}
