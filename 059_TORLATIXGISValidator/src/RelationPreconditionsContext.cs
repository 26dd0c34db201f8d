/*
 * Pairs a rule's relation preconditions with the data rows of the layer they are tested against.
 */
using System.Collections.Generic;
using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator
{
    internal class RelationPreconditionsContext
    {
        public List<Precondition> RelationPreconditions { get; set; }
        public DataRows TestLayer { get; set; }
    }
}
