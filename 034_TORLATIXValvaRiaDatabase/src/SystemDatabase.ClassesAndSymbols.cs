/*
 * Wraps entity lookups and factories for system contexts, classes, symbols and columns on the
 * shared m_entity. Most methods follow one pattern: call a static query or constructor on the
 * business type, copy the resulting ObjectState into CurrentState, install callbacks on the
 * returned wrapper, then call DetectError with the method name and arguments. Any exception is
 * caught and becomes an ObjectState built from it, so the caller gets null and reads the failure
 * from CurrentState. GetWorkingClasses and GetWorkingSymbols build user-shaped results from user
 * and system rows, tagging rows copied from system rows as Reduced.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	public partial class SystemDatabase : Database, IDisposable
	{
		// Functions
		public SysCTX FindSysCTXByCatalogDirAndTemplate(Guid catalogDir, Guid template)
		{
			// Stays null if the lookup or wrapping throws; DetectError runs after the try/catch,
			// so it sees whichever state the try or the catch set.
			SysCTX result = null;
			try
			{
				result = new SysCTX(SysCTX.FindByCatalogDirAndTemplate(m_entity, catalogDir, template));
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("FindSysCTXByCatalogDirAndTemplate()", catalogDir, template);
			return result;
		}

		/// <summary>
		/// With seekFirst, an existing context for the pair is looked up first. Without it, result
		/// is still null when DetectDeleted is checked. A fresh SysCTX is built whenever
		/// DetectDeleted returns false.
		/// </summary>
		public SysCTX NewSysCTX(Guid catalogDir, Guid template, bool seekFirst = false)
		{
			SysCTX result = null;
			try
			{
				if (seekFirst)
				{
					result = new SysCTX(SysCTX.FindByCatalogDirAndTemplate(m_entity, catalogDir, template));
				}
				if (!DetectDeleted("NewSysCTX()", result))
				{
					result = new SysCTX(catalogDir, template);
				}
				// Only reached if a wrapper was obtained. A throw earlier in the block leaves
				// result null and the exception's state in CurrentState.
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("NewSysCTX()", catalogDir, template, seekFirst);
			return result;
		}

		public SysCTX NewSysCTX(SYSCTX obj)
		{
			SysCTX result = null;
			try
			{
				result = new SysCTX(obj);
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("NewSysCTX()", obj);
			return result;
		}

		public SysCTX Cast(SYSCTX obj)
		{
			// Forwards to NewSysCTX, so the entity is wrapped, gets callbacks and has its state
			// recorded.
			return NewSysCTX(obj);
		}

		public SYSCLASS[] SYSCLASSS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			SYSCLASS[] result = null;
			try
			{
				// criteria, orderBy, skip and take are passed through unchanged; the state records
				// success together with the number of rows returned.
				result = SysClass.SYSCLASSS(m_entity, criteria, orderBy, skip, take);
				CurrentState = new ObjectState(true, result.Length);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("SYSCLASSS()", criteria, orderBy, skip, take);
			return result;
		}

		public USRCLASS[] GetWorkingClasses(Guid template, UserDatabase userDatabase, string classKey = null, string classType = null)
		{
			USRCLASS[] result = null;
			// The filter is an ESQL text fragment. The template GUID is inserted inside quotes,
			// and optional key and type clauses are ANDed on only when non-empty. Single quotes in
			// those values are doubled, so O'Neil becomes O''Neil inside the literal.
			string filter = $"({Core.ESQL.EqualGUID("CLASS_Template_FK")} '{template}')";
			if (!string.IsNullOrEmpty(classKey))
			{
				filter += $" AND ({Core.ESQL.EqualSTRING("CLASS_Key")} '{classKey.Replace("'", "''")}')";
			}
			if (!string.IsNullOrEmpty(classType))
			{
				filter += $" AND ({Core.ESQL.EqualSTRING("CLASS_Type")} '{classType.Replace("'", "''")}')";
			}
			try
			{
				// Classes come from the first tier that yields rows: the supplied user database,
				// then a UserDatabase built here on a WCUSER connection, then the system table.
				// Later tiers are not merged in.
				if (userDatabase != null)
				{
					result = userDatabase.USRCLASSS(filter, "T0.CLASS_SortOrder");
				}
				if (result == null || !result.Any())
				{
					try
					{
						// A second DataConnector wraps the first, using the same connection
						// information as this database's Connector.
						UserDatabase localUser = new UserDatabase(new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector(new TORLATIX.Data.ConnectionInfo(Connector.InformationEx, "WCUSER")), "WCUSER", true), false);
						result = localUser.USRCLASSS(filter, "T0.CLASS_SortOrder");
					}
					catch
					{

					}
				}
				if (result == null || !result.Any())
				{
					// System rows are copied field by field into USRCLASS and marked Reduced, then
					// re-sorted in memory by CLASS_SortOrder. A maintainer adding a column to
					// either table must add it here too.
					result = SYSCLASSS(filter, "T0.CLASS_SortOrder").Select(rs => new USRCLASS()
					{
						CLASS_PK = rs.CLASS_PK,
						CLASS_Template_FK = rs.CLASS_Template_FK,
						CLASS_Key = rs.CLASS_Key,
						CLASS_Type = rs.CLASS_Type,
						CLASS_Description = rs.CLASS_Description,
						CLASS_NumberFrom = rs.CLASS_NumberFrom,
						CLASS_NumberTo = rs.CLASS_NumberTo,
						CLASS_TextA = rs.CLASS_TextA,
						CLASS_TextB = rs.CLASS_TextB,
						CLASS_Color = rs.CLASS_Color,
						CLASS_ButtonCaption = rs.CLASS_ButtonCaption,
						CLASS_ButtonColor = rs.CLASS_ButtonColor,
						CLASS_SortOrder = rs.CLASS_SortOrder,
						V_CLASS_Source = (int)USRCLASS_V_CLASS_Source.Reduced
					}).OrderBy(r => r.CLASS_SortOrder).ToArray();
				}
				// When every tier comes back empty, result is an empty array and the count is
				// zero.
				CurrentState = new ObjectState(true, result.Length);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("GetWorkingClasses()", template, userDatabase, classKey, classType);
			return result;
		}

		public SysClass FindSysClassByPK(Guid pk)
		{
			SysClass result = null;
			try
			{
				// The primary key lookup result is wrapped as is; the wrapper's ObjectState
				// decides what the caller sees.
				result = new SysClass(SysClass.FindByPK(m_entity, pk));
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("FindSysClassByPK()", pk);
			return result;
		}

		public SysClass FindSysClassByKeyAndOrTypeAndOrNumber(string key, string type, decimal? number)
		{
			SysClass result = null;
			try
			{
				// key, type and number are all forwarded; how null or missing parts narrow the
				// search is decided inside SysClass.
				result = new SysClass(SysClass.FindByKeyAndOrTypeAndOrNumber(m_entity, key, type, number));
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("FindSysClassByKeyAndOrTypeAndOrNumber()", key, type, number);
			return result;
		}

		public SysClass FindSysClassByTemplateAndKeyAndOrTypeAndOrNumber(Guid template, string key, string type, decimal? number)
		{
			SysClass result = null;
			try
			{
				result = new SysClass(SysClass.FindByTemplateAndKeyAndOrTypeAndOrNumber(m_entity, template, key, type, number));
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("FindSysClassByTemplateAndKeyAndOrTypeAndOrNumber()", template, key, type, number);
			return result;
		}

		/// <summary>
		/// Builds an unsaved class without a template. The defaults give a placeholder key, type
		/// UKN and number zero.
		/// </summary>
		public SysClass NewSysClass(string key = "New Class", string type = "UKN", decimal number = 0)
		{
			SysClass result = null;
			try
			{
				result = new SysClass(key, type, number);
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("NewSysClass()", key, type, number);
			return result;
		}

		public SysClass NewSysClass(Guid template, string key = "New Class", string type = "UKN", decimal number = 0, bool seekFirst = false)
		{
			SysClass result = null;
			try
			{
				// The seek uses the same template, key, type and number that a new class would
				// get. A match is kept unless DetectDeleted returns false.
				if (seekFirst)
				{
					result = new SysClass(SysClass.FindByTemplateAndKeyAndOrTypeAndOrNumber(m_entity, template, key, type, number));
				}
				if (!DetectDeleted("NewSysClass()", result))
				{
					result = new SysClass(template, key, type, number);
				}
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("NewSysClass()", template, key, type, number, seekFirst);
			return result;
		}

		public SysClass NewSysClass(SYSCLASS obj)
		{
			SysClass result = null;
			try
			{
				result = new SysClass(obj);
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("NewSysClass()", obj);
			return result;
		}

		private SysClass NewSysClass(string key, string type, decimal number, Guid template, bool seekFirst)
		{
			// Forwards to the public overload with the arguments reordered; it exists only for
			// callers inside this class.
			return NewSysClass(template, key, type, number, seekFirst);
		}

		public SysClass Cast(SYSCLASS obj)
		{
			// Same path as NewSysClass(SYSCLASS): wrap, callbacks, state, DetectError.
			return NewSysClass(obj);
		}

		public SYSSYMBOL[] SYSSYMBOLS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			SYSSYMBOL[] result = null;
			try
			{
				// Same contract as SYSCLASSS: on success CurrentState holds the row count, on
				// failure the result is null.
				result = SysSymbol.SYSSYMBOLS(m_entity, criteria, orderBy, skip, take);
				CurrentState = new ObjectState(true, result.Length);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("SYSSYMBOLS()", criteria, orderBy, skip, take);
			return result;
		}

		public USRSYMBOL[] GetWorkingSymbols(Guid template, UserDatabase userDatabase, string symbolType = null)
		{
			USRSYMBOL[] result = null;
			SYSSYMBOL[] rs = null;
			USRSYMBOL[] us = null;
			// Built the same way as the class filter, using the SYM_ columns. The symbol type is
			// quote-escaped in the same way.
			string filter = $"({Core.ESQL.EqualGUID("SYM_Template_FK")} '{template}')";
			if (!string.IsNullOrEmpty(symbolType))
			{
				filter += $" AND ({Core.ESQL.EqualSTRING("SYM_Type")} '{symbolType.Replace("'", "''")}')";
			}
			try
			{
				// Unlike classes, symbols are merged rather than taken from the first non-empty
				// source. No local WCUSER tier is consulted.
				rs = SYSSYMBOLS(filter);
				if (userDatabase != null)
				{
					us = userDatabase.USRSYMBOLS(filter);
				}
				// A null or absent user result is replaced by an empty array so the merge below
				// still runs.
				if (us == null)
				{
					us = new USRSYMBOL[0];
				}
				// User rows are kept as they are. A system row is added only if its SYM_PK is not
				// among the user rows, so user rows take the place of system rows with the same
				// key. Example: user {A}, system {A, B} gives A from the user and B as a Reduced
				// copy, ordered by SYM_SortOrder.
				result = us.Select(ru => ru).Union(rs.Where(rs1 => !us.Select(ru => ru.SYM_PK).Contains(rs1.SYM_PK)).Select(rs1 => new USRSYMBOL()
				{
					SYM_PK = rs1.SYM_PK,
					SYM_Template_FK = rs1.SYM_Template_FK,
					SYM_Key = rs1.SYM_Key,
					SYM_Type = rs1.SYM_Type,
					SYM_Icon_ID = rs1.SYM_Icon_ID,
					SYM_Color = rs1.SYM_Color,
					SYM_Bound_Column = rs1.SYM_Bound_Column,
					SYM_Bound_Value = rs1.SYM_Bound_Value,
					SYM_ObsCode_Value = rs1.SYM_ObsCode_Value,
					SYM_SortOrder = rs1.SYM_SortOrder,
					V_SYM_Source = (int)USRSYMBOL_V_SYM_Source.Reduced
				})).OrderBy(r => r.SYM_SortOrder).ToArray();
				// The count covers user and system rows together.
				CurrentState = new ObjectState(true, result.Length);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("GetWorkingSymbols()", template, userDatabase, symbolType);
			return result;
		}

		public SysSymbol FindSysSymbolByPK(Guid pk)
		{
			SysSymbol result = null;
			try
			{
				result = new SysSymbol(SysSymbol.FindByPK(m_entity, pk));
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("FindSysSymbolByPK()", pk);
			return result;
		}

		public SysSymbol FindSysSymbolByIconIDAndOrType(string iconID, string type)
		{
			SysSymbol result = null;
			try
			{
				// Searches without a template restriction; the template-scoped variant follows.
				result = new SysSymbol(SysSymbol.FindByIconIDAndOrType(m_entity, iconID, type));
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("FindSysSymbolByIconIDAndOrType()", iconID, type);
			return result;
		}

		public SysSymbol FindSysSymbolByTemplateAndIconIDAndOrType(Guid template, string iconID, string type)
		{
			SysSymbol result = null;
			try
			{
				result = new SysSymbol(SysSymbol.FindByTemplateAndIconIDAndOrType(m_entity, template, iconID, type));
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("FindSysSymbolByTemplateAndIconIDAndOrType()", template, iconID, type);
			return result;
		}

		public SysSymbol NewSysSymbol(string iconID = "New Symbol", string type = "UKN", string key = null)
		{
			SysSymbol result = null;
			try
			{
				// Builds an unsaved symbol without a template; key may stay null.
				result = new SysSymbol(iconID, type, key);
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("NewSysSymbol()", iconID, type, key);
			return result;
		}

		public SysSymbol NewSysSymbol(Guid template, string iconID = "New Symbol.bmp", string type = "UKN", string key = null, bool seekFirst = false)
		{
			SysSymbol result = null;
			try
			{
				if (seekFirst)
				{
					// The seek matches on template, icon ID and type only; key is used only when a
					// new symbol is built.
					result = new SysSymbol(SysSymbol.FindByTemplateAndIconIDAndOrType(m_entity, template, iconID, type));
				}
				if (!DetectDeleted("NewSysSymbol()", result))
				{
					result = new SysSymbol(template, iconID, type, key);
				}
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("NewSysSymbol()", template, iconID, type, key, seekFirst);
			return result;
		}

		public SysSymbol NewSysSymbol(SYSSYMBOL obj)
		{
			SysSymbol result = null;
			try
			{
				result = new SysSymbol(obj);
				CurrentState = result.ObjectState;
				InstallCallBacks(result);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("NewSysSymbol()", obj);
			return result;
		}

		public SysSymbol NewSysSymbol(string iconID, string type, string key, Guid template, bool seekFirst)
		{
			// Public overload that takes template and seekFirst last and forwards to the
			// template-first overload.
			return NewSysSymbol(template, iconID, type, key, seekFirst);
		}

		public SysSymbol Cast(SYSSYMBOL obj)
		{
			return NewSysSymbol(obj);
		}

		public SYSCOL[] SYSCOLS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			SYSCOL[] result = null;
			try
			{
				// Same query pattern as SYSCLASSS and SYSSYMBOLS, backed by SysColumn.
				result = SysColumn.SYSCOLS(m_entity, criteria, orderBy, skip, take);
				CurrentState = new ObjectState(true, result.Length);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}
			DetectError("SYSCOLS()", criteria, orderBy, skip, take);
			return result;
		}
	}
}
