/*
 * Defines the job parameter type for converter jobs. It declares no members of its own, so every
 * setting it carries and any text form it takes come from BaseJobParams.
 */
using System;

using TORLATIX.Core;
using static TORLATIX.Core.Core;
using TORLATIX.DatabaseLib.Mapping;
using TORLATIX.DatabaseLib.Interface;
using TORLATIX.DatabaseLib.Access;
using TORLATIX.Data;
using TORLATIX.Core.Environment;
using TORLATIX.Core.Windows;
using static TORLATIX.Core.Translation;
using TORLATIX.Entity.Common;
using TORLATIX.Entity.Integration;
using TORLATIX.Entity.Common.Object;
using TORLATIX.Entity.Common.Object.Access;
using TORLATIX.Entity.Common.Object.Integration.Object;
using TORLATIX.Entity.Common.Object.Integration.Object.Read;
using TORLATIX.Entity.Common.Object.Integration.Object.Export;
using ValvaRia.Data.Interfaces;
using ValvaRia.Ops;

using System.Windows.Forms;

using ZeroMQ;

namespace TORLATIX.ServiceHost
{
    #region ConverterJobParams

    /// <summary>
    /// Marked Serializable so .NET serializers accept instances of this type, with only the
    /// inherited state to carry.
    /// </summary>
    [Serializable()]
    public class ConverterJobParams : BaseJobParams
    {
        #region Serialization

        #endregion
    }

    #endregion

}
