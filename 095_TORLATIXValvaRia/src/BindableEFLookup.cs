namespace TORLATIX.ValvaRia
{
	using TORLATIX.App.ValvaRia.VX.LOGIC;
	using System.ComponentModel;
	using System.Linq;
	using System.Data.Entity.Core.Objects;
	using System;
	using System.Data.Common;

	/// <summary>
	/// Extends BindingList with Data.EntityDataModel(EDM) ability and projection of values making it suitable as ValueLookup for certain GridColumn(s).
	/// </summary>
	/// <remarks>
	/// Contains String->Guid pair resolving - default value lookup generation for Entity Object name string property as Key and Entity GlobalID guid as Value.
	/// </remarks>
	class BindableEFLookup: BindingList< GridColumnLookupItem >, IDisposable
	{
		private readonly AlphanumComparatorFast<string> alphanumComparator = new AlphanumComparatorFast<string>();

		private ObjectQuery<DbDataRecord> m_projectionQuery;
		/// <summary>
		///  Indicator that full initial data is loaded
		/// </summary>
		public bool IsInitialDataLoaded { get; private set; }
		/// <summary>
		/// Entity Object model string name
		/// </summary>
		public string EFObjectName { get; private set; }

		/// <summary>
		/// Construct EF values lookup
		/// </summary>
		/// <param name="projectionQuery"></param>
		/// <param name="efObjectName"></param>
		public BindableEFLookup(ObjectQuery<DbDataRecord> projectionQuery, string efObjectName)
		{
			m_projectionQuery = projectionQuery;
			this.EFObjectName = efObjectName;
		}

		/// <summary>
		/// This clears the list and reloads it, so every row is replaced by a fresh query.
		/// </summary>
		public void RequeryData()
		{
			this.Clear();
			this.IsInitialDataLoaded = false;
			InitialDataLoad();
		}

		/// <summary>
		/// Load all Key Value from database.
		/// </summary>
		/// <remarks>One query only is executed thus initial delay can be expected on first call from GUI.</remarks>
		private void InitialDataLoad()
		{
			// Column 0 of each record must be a Guid and column 1 becomes the display key. A null
			// key becomes an empty string. Rows are sorted by key with the default string
			// ordering, not by the alphanumeric comparer, and are read without tracking.
			foreach (var item in m_projectionQuery.Execute(MergeOption.NoTracking).Select(t => new GridColumnLookupItem { Value = t.GetGuid(0), Key = Convert.ToString(t.GetValue(1)) }).OrderBy(t => t.Key).ToList())
			{
				this.Add(item);
			}
			this.IsInitialDataLoaded = true;
		}

		public void Dispose()
		{
			// After disposal the query is gone, so RequeryData would fail.
			Clear();
			m_projectionQuery = null;
		}
	}
}
