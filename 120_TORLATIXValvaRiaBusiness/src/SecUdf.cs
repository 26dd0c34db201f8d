using System;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper around a user defined field of the sections (SECUDF), the section
    /// counterpart of <see cref="NodeUdf"/>.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class SecUdf : BaseObjects<SecUdf, SECUDF>
    {
        public SecUdf()
        {
        }

        public SecUdf(SECUDF obj)
            : base(obj)
        {
        }

        public SecUdf(SECUDF[] obj)
            : base(obj)
        {
        }

        public SecUdf(Exception err)
            : base(err)
        {
        }
    }
}
