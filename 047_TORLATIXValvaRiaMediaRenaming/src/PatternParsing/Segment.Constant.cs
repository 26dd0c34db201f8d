/*
 * A literal text segment with value equality on ConstString, so parsed lists can be compared
 * element by element; ToString gives e.g. ConstSegment: { ConstString = ab } through the anonymous
 * type's ToString.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.MediaRenaming.PatternParsing
{
    public class ConstSegment : Segment
    {
        public ConstSegment(string constString)
        {
            this.ConstString = constString;
        }

        public string ConstString { get; }

        public override bool Equals(object obj)
        {
            var segment = obj as ConstSegment;

            if (segment == null)
            {
                return false;
            }

            return this.ConstString == segment.ConstString;
        }

        public override int GetHashCode()
        {
            // A null ConstString hashes as 0 through EqualityComparer, so this does not throw.
            return -2082304323 + EqualityComparer<string>.Default.GetHashCode(this.ConstString);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", typeof(ConstSegment).Name, new
            {
                this.ConstString,
            });
        }
    }
}
