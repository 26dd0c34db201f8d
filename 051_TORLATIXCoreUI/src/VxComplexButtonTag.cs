/*
 * Extends the slot-list tag into a tree. Each node either checks its own slot list (None) or
 * combines the results of its sub-tags with And or Or. Nodes built from slot numbers keep the
 * default None join. Only the tag-array constructor sets a join. GetSubscriptionTag builds a tree
 * from a fixed ordered list of subscription slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.Core.UI
{
    public class VxComplexButtonTag : VxButtonTag
    {
        public enum LogicalJoin
        {
            None,
            And,
            Or
        }

        /// <summary>
        /// Defaults to None, so tags built from slot numbers use the base slot check.
        /// </summary>
        private LogicalJoin _logicalJoin;

        private List<VxComplexButtonTag> _subTags = new List<VxComplexButtonTag>();

        public VxComplexButtonTag()
        {
        }

        public VxComplexButtonTag(int slot, bool enableOnlyWithProject) : base(slot, enableOnlyWithProject)
        {
        }
        public VxComplexButtonTag(int[] slots, bool enableOnlyWithProject) : base(slots, enableOnlyWithProject)
        {
        }

        public VxComplexButtonTag( VxComplexButtonTag[] tags, bool enableOnlyWithProject, LogicalJoin logicalJoin)
        {
            _logicalJoin = logicalJoin;
            EnabledOnlyWithProject = enableOnlyWithProject;
            _subTags = tags.ToList();
        }

        public override bool CheckLicense( Func<int, bool> isSlotValid )
        {
            switch ( _logicalJoin )
            {
                case LogicalJoin.And:
                    // All over no sub-tags returns true.
                    return _subTags.All( tag => tag.CheckLicense( isSlotValid ) );
                case LogicalJoin.Or:
                    // An Or node without sub-tags passes.
                    return !_subTags.Any() || _subTags.Any( tag => tag.CheckLicense( isSlotValid ) );
                case LogicalJoin.None:
                    return base.CheckLicense( isSlotValid );
                default:
                    return true;
            }
        }

        /// <summary>
        /// A slot is required if this node has a slot list or has any sub-tags, even if those
        /// sub-tags have no slots.
        /// </summary>
        public override bool LicenseSlotRequired => base.LicenseSlotRequired
                                                    || _subTags.Any();


        public static VxComplexButtonTag GetSubscriptionTag( int minimumSubscriptionRequired, bool enableOnlyWithProject = false)
        {
            // SkipWhile drops the entries before the requested value and keeps it and all that
            // follow. For example, 1511 gives 1511, 1512, 1513, 1514 and 1516, any one of which
            // passes. A value not in the array gives no slots, so the inner tag always passes.
            return new VxComplexButtonTag( new VxComplexButtonTag[]
            {
                VxButtonTagBuilder.Or(subscriptions.SkipWhile( x => x != minimumSubscriptionRequired).ToArray())
            }, enableOnlyWithProject, LogicalJoin.Or );
        }

        /// <summary>
        /// Order matters, because GetSubscriptionTag accepts the requested entry and everything
        /// after it.
        /// </summary>
        private static readonly int[] subscriptions = {1508, 1509, 1510, 1511, 1512, 1513, 1514, 1516};
    }
}
