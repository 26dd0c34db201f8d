/*
 * Carries the settings for a distribution job: a ServiceHostMaintenance value and an untyped
 * argument array on top of the BaseJobParams fields. Unlike the maintenance and merger job types,
 * it defines no text Serialize or DeSerialize of its own.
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



namespace TORLATIX.ServiceHost
{
    #region DistributionJobParams

    [Serializable()]
    public class DistributionJobParams : BaseJobParams
	{
        #region Properties

        /// <summary>
        /// Backing field for Maintenance; the setter stores any value without range checking.
        /// </summary>
        private ServiceHostMaintenance m_maintenance;
        /// <summary>
        /// The setter stores the caller's array reference as given, so later changes to that array
        /// show through Parameters. The array may be null.
        /// </summary>
        private object[] m_parameters;

        public ServiceHostMaintenance Maintenance
        {
            get { return m_maintenance; }
            set { m_maintenance = value; }
        }

        public object[] Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }

        #endregion

    }

    #endregion

}
