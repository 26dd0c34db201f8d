/*
 * Defines two data-contract types: a wrapper whose Entry property holds a list of name/value
 * pairs, and the pair type itself, with each property marked for DataContractSerializer.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.RM
{
	/// <summary>
	/// Only members tagged DataMember are serialized, so the backing fields travel through their
	/// properties; DataContractSerializer does not run the constructor when it reads this type, so
	/// Entry is null if its element is missing.
	/// </summary>
	[DataContract]
	public class RMParameter
	{
		private List<RMParameterEntry> m_Values;
		[DataMember]
		public List<RMParameterEntry> Entry
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return m_Values; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { m_Values = value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RMParameter()
		{
			m_Values = new List<RMParameterEntry>();
			m_Values = new List<RMParameterEntry>();
		}
	}

	[DataContract]
	public class RMParameterEntry
	{
		private string m_EntryName;
		[DataMember]
		public string EntryName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return m_EntryName; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { m_EntryName = value; }
		}

		/// <summary>
		/// Because this member is typed object, DataContractSerializer records each value's runtime
		/// type, and values of custom types must be registered as known types or serialization
		/// throws.
		/// </summary>
		private object m_EntryValue;
		[DataMember]
		public object EntryValue
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return m_EntryValue; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { m_EntryValue = value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RMParameterEntry()
		{
			m_EntryName = string.Empty;
			m_EntryValue = null;
		}
	}
}
