/*
 * Collects the ordered list of blocks that make up a Kandis 4 export and defines the text pattern
 * for one entry line.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.TvKandis.Entities
{
    public class Kandis4StandardModel
    {
        /// <summary>
        /// Left-aligns the first argument in two characters and the second in six, then writes "= "
        /// and the value. For example ("", "SNR", "7") gives "  SNR   = 7".
        /// </summary>
        public const string EntryPattern = "{0,-2}{1,-6}= {2}";

        public List<Block> Sequences { get; private set; }

        public Kandis4StandardModel()
        {
            Sequences = new List<Block>();
        }

        /// <summary>
        /// Blocks stay in insertion order, so the call order in the creating handler decides the
        /// output order.
        /// </summary>
        public void AddBlockToSequence(Block block)
        {
            Sequences.Add(block);
        }
    }
}
