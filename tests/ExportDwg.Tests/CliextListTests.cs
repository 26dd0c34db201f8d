/*
 * Builds one Line with two vertices and two fields. It checks that both lists keep insertion order
 * and that a cloned field list ignores a later AddField. It also checks that comparing iterators
 * of the original list and of the clone throws ArgumentException.
 */
using System;
using System.Linq;
using cliext;
using TORLATIX.ValvaRia.ExportMap;
using Xunit;

namespace ExportDwg.Tests
{
    /// <summary>The cliext lists the export map keeps its shapes in.</summary>
    public class CliextListTests
    {
        [Fact]
        public void Lists_KeepOrder_CloneApart_AndRefuseIteratorsOfAnotherList()
        {
            var line = new Line();
            // A vertex added from two numbers reads back with Z 0.
            line.AddVertex(1, 2);
            line.AddVertex(new Vertex(3, 4, 5));
            line.AddField("Section", "S1");
            line.AddField("Section", "S2");

            Assert.Equal(new[] { "1,2,0", "3,4,5" }, line.GetVertexes().Cast<Vertex>().Select(v => v.X + "," + v.Y + "," + v.Z));
            Assert.Equal(new[] { "S1", "S2" }, line.GetFields().Cast<Field>().Select(f => f.GetValue()));

            // Clone returns object, so the copy is cast back to FieldCollection.
            var copy = (FieldCollection)line.GetFields().Clone();
            line.AddField("Section", "S3");
            Assert.Equal(new[] { "S1", "S2" }, copy.Cast<Field>().Select(f => f.GetValue()));

            FieldIterator first = line.GetFields().begin();
            FieldIterator other = copy.begin();
            Assert.Throws<ArgumentException>(() => first.equal_to(ref other));
        }
    }
}
