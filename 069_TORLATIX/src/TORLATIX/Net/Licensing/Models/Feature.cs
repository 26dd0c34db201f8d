/*
 * Plain data model for one feature: id, name, expiry flag and an optional expiration date.
 */
using System;

namespace TORLATIX.Net.Licensing.Models
{
    using Newtonsoft.Json;

    public class Feature
	{
		public Feature()
		{
		}

		/// <summary>
		/// Copies the arguments as given; expired and expirationDate are not checked against each
		/// other.
		/// </summary>
		public Feature(int id, string name, bool expired, DateTimeOffset? expirationDate)
		{
			Id = id;
			Name = name;
			Expired = expired;
			ExpirationDate = expirationDate;
		}

		public int Id { get; set; }
		public string Name { get; set; }

		public bool Expired { get; set; }
		public DateTimeOffset? ExpirationDate { get; set; }
	}
}
