/*
 * Marks a button as always needing a license slot but never passing the license check.
 */
namespace TORLATIX.Core.UI
{
    public class DisabledVxButtonTag : VxComplexButtonTag
    {
        public override bool CheckLicense( System.Func<int,bool> e)
        {
            return false;
        }

        public override bool LicenseSlotRequired => true;
    }
}
