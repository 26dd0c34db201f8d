/*
 * Line is a shape built from an ordered list of vertexes and a collection of key-value fields.
 * Every Add call appends one entry at the end, and the getters return the live collections
 * themselves. Disposing runs ReleaseEntries over both lists, then disposes the fields and then the
 * vertexes. Nested finally blocks mean the vertex list is still disposed when an earlier step
 * throws.
 */
using System;
using cliext;

namespace TORLATIX.ValvaRia.ExportMap
{
    public class Line : IShape, IDisposable
    {
        private readonly VertexList mVertexes = new VertexList();

        public override void AddVertex(double X, double Y, double Z)
        {
            // Inserting one value before the head sentinel places it after the current last node,
            // so vertexes keep the order in which they were added.
            mVertexes.insert_node(mVertexes._Myhead, 1, new Vertex(X, Y, Z));
        }

        public override void AddVertex(double X, double Y)
        {
            mVertexes.insert_node(mVertexes._Myhead, 1, new Vertex(X, Y));
        }

        public override void AddVertex(Vertex Vertex)
        {
            mVertexes.insert_node(mVertexes._Myhead, 1, Vertex);
        }

        public VertexList GetVertexes()
        {
            return mVertexes;
        }

        private readonly FieldCollection mFields = new FieldCollection();

        public override void AddField(string Key, string Value)
        {
            mFields.insert_node(mFields._Myhead, 1, new Field(Key, Value));
        }

        public override void AddField(Field Field)
        {
            mFields.insert_node(mFields._Myhead, 1, Field);
        }

        public FieldCollection GetFields()
        {
            return mFields;
        }

        private void ReleaseEntries()
        {
            FieldIterator field = mFields.begin();
            FieldIterator fieldEnd;
            // The end position is the head sentinel itself, so the iterator is pointed at _Myhead
            // directly.
            fieldEnd._Mynode = mFields._Myhead;

            while (!field.equal_to(ref fieldEnd))
            {
                field = FieldIterator.op_Increment(ref field);
            }

            VertexIterator vertex = mVertexes.begin();
            VertexIterator vertexEnd;
            vertexEnd._Mynode = mVertexes._Myhead;

            while (!vertex.equal_to(ref vertexEnd))
            {
                vertex = VertexIterator.op_Increment(ref vertex);
            }
        }

        /// <summary>
        /// With disposing false, nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseEntries();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)mFields).Dispose();
                    }
                    finally
                    {
                        ((IDisposable)mVertexes).Dispose();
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
