/*
 * Pages through records of type T one at a time by calling, through reflection, a named query
 * method on a Database with criteria, order, skip and take arguments, and wrapping the first
 * returned record in a T. The position lives in the skip and eof fields shared with EntityCursor.
 * MoveFirst sets take to 1, and MoveNext, MovePrev and MoveLast reuse whatever take holds, so
 * MoveFirst is meant to run first. Any failure ends as eof with a new empty T.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data;
using System.Data;


namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// Description of DataCursor.
	/// </summary>
	public class DataCursor<T> : EntityCursor<T> where T : BaseObjects, new()
	{
		Database m_database;
		//

		public DataCursor(Database database, string method, string criteria = null, string orderBy = null, int loadingLevel = 0) 
		{
			// The entity below is chosen by exact runtime type, so a subclass of these four
			// database types leaves m_entity unset. GetMethod looks the query up by name, and if
			// no method has that name, every move ends as eof.
			m_database = database;

			// entity
			if (database.GetType().Equals(typeof(CatalogDatabase)))
				m_entity = ((CatalogDatabase)database).Entity;
			else if (database.GetType().Equals(typeof(MetaDatabase)))
				m_entity = ((MetaDatabase)database).Entity;
			else if (database.GetType().Equals(typeof(SystemDatabase)))
				m_entity = ((SystemDatabase)database).Entity;
			else if (database.GetType().Equals(typeof(UserDatabase)))
				m_entity = ((UserDatabase)database).Entity;

			// method
			m_methodInfo = database.GetType().GetMethod(method);

			// criteria
			m_criteria = criteria;

			// order by
			m_orderBy = orderBy;
			//
			m_loadingLevel = loadingLevel;
		}

		protected override T LoadAndConvert(object obj)
		{
			// T needs a constructor that takes the raw record; with a loading level above zero,
			// Attach may replace objT through the reference.
			BaseObjects objT = (T)Activator.CreateInstance(typeof(T), new Object[] { obj });
			//
			if (m_loadingLevel > 0) { 
				m_database.Attach(ref objT, m_loadingLevel);
			}
			//
			return (T)objT;
		}

		public override T MoveFirst()
		{
			m_skip = 0;
			m_take = 1;
			//
			try {
				// get record set
				Array resultSet = (Array)m_methodInfo.Invoke(m_database, new Object[] { m_criteria, m_orderBy, m_skip, m_take });
				// extract first
				if (resultSet.Length > 0) {
					m_eof = false;
					return LoadAndConvert(resultSet.GetValue(0));
				}
			}
			catch {}
			// eof w/o record
			m_eof = true;
			return new T();
		}

		/// <summary>
		/// Example with three records: at the last one (skip 2), MoveNext moves to skip 3 and sets
		/// eof; a second MoveNext tries skip 4, finds eof already set and falls back to 3.
		/// </summary>
		public override T MoveNext()
		{
			// Skip moves at most one place past the last record, so MovePrev after the end
			// returns the last record.
			m_skip++;
			//
			try {
				// get record set
				Array resultSet = (Array)m_methodInfo.Invoke(m_database, new Object[] { m_criteria, m_orderBy, m_skip, m_take });
				// extract first
				if (resultSet.Length > 0) {
					m_eof = false;
					return LoadAndConvert(resultSet.GetValue(0));
				}
			}
			catch {}
			// eof w/o record
			if (m_eof && m_skip > 0) { m_skip--; }
			m_eof = true;
			return new T();
		}

		public override T MovePrev()
		{
			if (m_skip > 0) { m_skip--; }
			//
			try {
				// get record set
				Array resultSet = (Array)m_methodInfo.Invoke(m_database, new Object[] { m_criteria, m_orderBy, m_skip, m_take });
				// extract first
				if (resultSet.Length > 0) {
					m_eof = false;
					return LoadAndConvert(resultSet.GetValue(0));
				}
			}
			catch {}
			// eof w/o record
			m_eof = true;
			return new T();
		}

		public override T MoveLast()
		{
			// Count uses only the criteria, not the order; for 5 records skip becomes 4, and for 0
			// or 1 record it stays 0.
			m_skip = 0;
			//
			try {
				// count
				int count = Count();
				// skip
				if (count > 1) { m_skip = count - 1; }
				// get record set
				Array resultSet = (Array)m_methodInfo.Invoke(m_database, new Object[] { m_criteria, m_orderBy, m_skip, m_take });
				// extract first
				if (resultSet.Length > 0) {
					m_eof = false;
					return LoadAndConvert(resultSet.GetValue(0));
				}
			}
			catch {}
			// eof w/o record
			m_eof = true;
			return new T();
		}

		public override int Count()
		{
			return m_database.Count(typeof(T), m_criteria);
		}
	}
}
