using System.Collections.Generic;
using System.Net;

namespace LicenseClient
{
	/// <summary>
	/// Orders addresses by family (IPv4 first), then byte by byte.
	/// </summary>
	internal class IPAddressComparer : IComparer<IPAddress>
	{
		public int Compare(IPAddress x, IPAddress y)
		{
			int result = x.AddressFamily.CompareTo(y.AddressFamily);
			byte[] a = x.GetAddressBytes(), b = y.GetAddressBytes();
			for (int i = 0; result == 0 && i < a.Length && i < b.Length; i++)
			{
				result = a[i].CompareTo(b[i]);
			}

			return result != 0 ? result : a.Length.CompareTo(b.Length);
		}
	}
}
