/*
 * Wraps the JOBPROX entity in BaseObjects<JobPropX, JOBPROX>, with column-name constants,
 * constructors that only call the base, and a paged listing helper.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;
using System.ServiceModel;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Business
{
	[Serializable]
	[DataContract(IsReference = true)]
	[DefaultProperty("Name")]
	public sealed class JobPropX : BaseObjects<JobPropX, JOBPROX>
	{
		public const String JPPX_PK = "JPPX_PK";
		public const String JPPX_JOB_FK = "JPPX_Job_FK";
		public const String JPPX_PROPERTY_REF = "JPPX_Property_REF";
		public const String JPPX_TIMESTAMP = "JPPX_TimeStamp";
				
		public JobPropX() : base()
		{}

		public JobPropX(JOBPROX obj) : base(obj)
		{}

		public JobPropX(JOBPROX[] obj) : base(obj)
		{}

		public JobPropX(Exception err) : base(err)
		{}

		/// <summary>
		/// Forwards criteria, order and skip/take straight to the inherited GetObjects.
		/// </summary>
		public static JOBPROX[] JOBPROXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			return GetObjects(ent, criteria, orderBy, skip, take);
		}
	}
}
