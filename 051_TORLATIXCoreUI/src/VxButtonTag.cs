/*
 * Holds the license slot numbers a button depends on, plus display flags, and decides whether the
 * button is licensed. The constructors and AddLicenseSlot calls fill the slot list. CheckLicense
 * then asks a caller-supplied callback about each slot. A tag with no list needs no license, and
 * one valid slot is enough.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.Core.UI
{
    public class VxButtonTag
    {
        /// <summary>
        /// Stays null until a slot is added. Null means no license is needed. An empty list makes
        /// CheckLicense fail.
        /// </summary>
        private List<int> _licenseSlots;

        public VxButtonTag()
        {
        }

        public VxButtonTag( int slot, bool enableOnlyWithProject)
        {
            EnabledOnlyWithProject = enableOnlyWithProject;
            AddLicenseSlot( slot, 0 );
        }

        public VxButtonTag( int[] slots, bool enableOnlyWithProject )
        {
            EnabledOnlyWithProject = enableOnlyWithProject;
            foreach ( var i in slots )
            {
                AddLicenseSlot( i, 0 );
            }
        }

        public virtual bool LicenseSlotRequired => _licenseSlots != null;

        public bool EnabledOnlyWithProject { get; set; }

        public List<Guid> VisibleLimitedToDefTemplate { get; set; } = null;

        public IEnumerable<int> LicenseSlots => _licenseSlots;

        public object TagValue { get; set; }

        public bool CustomHandling { get; set; }

        /// <summary>
        /// Adds range + 1 consecutive slots. For example, slot 10 with range 2 adds 10, 11 and 12.
        /// A negative range adds nothing, but the list is still created.
        /// </summary>
        public void AddLicenseSlot(int licenseSlot, int range = 0)
        {
            if ( _licenseSlots == null)
            {
                _licenseSlots = new List<int>();
            }

            for ( var i = 0; i <= range; i++ )
            {
                _licenseSlots.Add( licenseSlot + i );
            }
        }

        public void AddLicenseSlots( IEnumerable<int> licenseSlots )
        {
            if ( _licenseSlots == null)
            {
                _licenseSlots = new List<int>();
            }

            // An empty sequence leaves an empty, non-null list, so CheckLicense returns false
            // afterwards.
            _licenseSlots.AddRange( licenseSlots );
        }

        public virtual bool CheckLicense(Func<int, bool> isSlotValid)
        {
            var list = _licenseSlots;

            if ( list == null )
            {
                return true;
            }

            // Stops at the first slot the callback accepts.
            return list.Any( x => isSlotValid( x ) );
        }
    }
}
