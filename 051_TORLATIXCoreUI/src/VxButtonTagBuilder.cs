/*
 * Static factory helpers that build license-check trees. Or over integers makes one flat tag that
 * passes if any of its slots is valid. And over integers wraps each slot in its own tag and joins
 * them, so every slot must be valid. The overloads that take tags join existing trees with And or
 * Or. The overloads without a flag default it to false, except And over tags.
 */
using System.Linq;

namespace TORLATIX.Core.UI
{
    public class VxButtonTagBuilder
    {
        public static VxComplexButtonTag Or( params int[] slots)
        {
            return Or( false, slots );
        }

        public static VxComplexButtonTag Or( bool enableOnlyWithProject, params int[] slots)
        {
            return new VxComplexButtonTag( slots, enableOnlyWithProject );
        }

        public static VxComplexButtonTag Or(params VxComplexButtonTag[] slots)
        {
            return Or( false, slots );
        }

        public static VxComplexButtonTag Or( bool enableOnlyWithProject, params VxComplexButtonTag[] slots)
        {
            return new VxComplexButtonTag( slots, enableOnlyWithProject, VxComplexButtonTag.LogicalJoin.Or );
        }

        public static VxComplexButtonTag And( params int[] slots )
        {
            return And( false, slots );
        }

        public static VxComplexButtonTag And( params VxComplexButtonTag[] slots )
        {
            // The combined tag is project-only if any of its parts is.
            return And( slots.Any( x => x.EnabledOnlyWithProject ), slots );
        }

        public static VxComplexButtonTag And( bool enableOnlyWithProject, params VxComplexButtonTag[] slots)
        {
            return new VxComplexButtonTag( slots, enableOnlyWithProject, VxComplexButtonTag.LogicalJoin.And );
        }

        public static VxComplexButtonTag And( bool enableOnlyWithProject, params int[] slots)
        {
            // With one slot, "any" and "all" agree, so a flat Or tag is used. With no slots, that
            // flat tag has no slot list and always passes.
            if ( slots.Length < 2 )
            {
                return Or( enableOnlyWithProject, slots );
            }

            // For example, And(false, 3, 4) builds two single-slot tags, and the result passes
            // only when slots 3 and 4 are both valid.
            return new VxComplexButtonTag(
                slots.Select( x =>  new VxComplexButtonTag( x, enableOnlyWithProject ) ).ToArray(), enableOnlyWithProject, VxComplexButtonTag.LogicalJoin.And );
        }
    }
}
