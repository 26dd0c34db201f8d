/*
 * Declares a per-session WCF service whose calls run one at a time, sharing one entity context.
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.ServiceModel;

using TORLATIX.Core_VX;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
	[ServiceBehavior(ConcurrencyMode=ConcurrencyMode.Single, InstanceContextMode = InstanceContextMode.PerSession, AddressFilterMode = AddressFilterMode.Any)]
	public sealed partial class UserService : IUserService
	{
		/// <summary>
		/// Starts as null; the other partial files pass it to their business calls.
		/// </summary>
		private WCUSEREntities	m_entity = null;
	}
}
