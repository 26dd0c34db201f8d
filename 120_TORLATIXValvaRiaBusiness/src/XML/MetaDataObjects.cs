/*
 * Internal, empty class in the XML namespace, with only a parameterless constructor and no
 * members.
 */
#region

using System.Xml.Serialization;
using TORLATIX.ValvaRia.Data;

#endregion

namespace TORLATIX.ValvaRia.Business.XML
{
    internal class MetaDataObjects
    {
        #region Constructors and Destructors

        public MetaDataObjects()
        {
        }

        #endregion
    }
}
