/*
 * Base for entities with an object id. The defaults return null and ignore writes, and the KEK
 * classes map both to Tid.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer
{
    [XmlTypeAttribute(AnonymousType = true)]
    public abstract class ObjIdBase
    {
        public virtual string GetObjId()
        {
            return null;
        }

        public virtual void SetObjId(string objId)
        {
        }
    }
}
