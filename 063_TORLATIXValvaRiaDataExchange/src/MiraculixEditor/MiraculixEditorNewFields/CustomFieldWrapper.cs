/*
 * Wraps a VxObject for display in list controls: Caption yields its Name, or an empty string when
 * no object is held, and VxObject stays settable after construction.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields
{
    public class CustomFieldWrapper
    {
        public string Caption
        {
            get
            {
                if (VxObject == null)
                {
                    return string.Empty;
                }

                return VxObject.Name;
            }
        }

        public VxObject VxObject { get; set; }

        public CustomFieldWrapper(VxObject vxObject)
        {
            VxObject = vxObject;
        }
    }
}
