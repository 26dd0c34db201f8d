/*
 * Exposes service operations for the VxConfig, VxDataType, VxTable, VxColumn and VxConstraint
 * business types as thin wrappers over the business layer, all sharing the m_entity context held
 * by SystemService. Every method follows one pattern: it calls Trace with its name and arguments,
 * makes one business call inside try, and calls Close with the same name in finally. A caught
 * exception is passed to Error and turned into a result object built from that exception, so
 * callers read failures from the return value. Insert, update and delete methods also pass their
 * ObjectState through Save before Close.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.ServiceModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
	public sealed partial class SystemService : ISystemService
	{
		#region Services for class VxTable

		#region Methods relative to the basic construction of the class

		/// <summary>
		/// Wraps an existing VXCFG record in a VxConfig without using m_entity. NoInlining keeps
		/// each of these methods as its own stack frame, so the JIT never folds it into its caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxConfig NewVxConfig2(VXCFG _object)
		{
			Trace("NewVxConfig2", _object);

			VxConfig ret = null;

			try
			{
				ret = new VxConfig(_object);
			}
			catch (Exception e)
			{
				Error("NewVxConfig2", e);
				// The failure result has the same type as the success result, so the caller must
				// inspect the returned VxConfig to tell the two apart. After a caught exception,
				// ret is never left null.
				ret = new VxConfig(e);
			}
			finally
			{
				// Runs on both success and failure, even when Error itself throws, so every Trace
				// call is followed by a Close with the same name.
				Close("NewVxConfig2");
			}
			return ret;
		}

		#endregion

		#region Methods relative to the insertion, the update, the uppdate/insert and the deletion

		/// <summary>
		/// Inserts through the generic BaseObjects.Insert on the shared m_entity context. The
		/// ObjectState it returns then goes through Save before the method returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState InsertVxConfig(VxConfig vxConfig)
		{
			Trace("InsertVxConfig", vxConfig);
			
			ObjectState ret = null;

			try
			{
				ret = BaseObjects.Insert(m_entity, vxConfig);
			}
			catch (Exception e)
			{
				Error("InsertVxConfig", e);
				ret = new ObjectState(e);
			}
			finally
			{
				// Save runs after the catch, so it also receives an ObjectState built from an
				// exception. Because ret is passed by ref, Save may replace the value this method
				// returns. In each mutating method Save is called before Close.
				Save(ref ret);
				Close("InsertVxConfig");
			}
			return ret;
		}

		/// <summary>
		/// Same shape as InsertVxConfig; only the BaseObjects method differs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState UpdateVxConfig(VxConfig vxConfig)
		{
			Trace("UpdateVxConfig", vxConfig);
			
			ObjectState ret = null;

			try
			{
				ret = BaseObjects.Update(m_entity, vxConfig);
			}
			catch (Exception e)
			{
				Error("UpdateVxConfig", e);
				ret = new ObjectState(e);
			}
			finally
			{
				Save(ref ret);
				Close("UpdateVxConfig");
			}
			return ret;
		}

		/// <summary>
		/// Deletion goes through the type's own static Delete rather than BaseObjects. undoPoint,
		/// user, workstation and options are passed on unchanged and not checked here, so a null
		/// user or workstation reaches VxConfig.Delete as given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState DeleteVxConfig(VxConfig vxConfig, DateTime undoPoint, string user, string workstation,
			int options)
		{
			Trace("DeleteVxConfig", vxConfig, undoPoint, user, workstation, options);
			
			ObjectState ret = null;

			try
			{
				ret = VxConfig.Delete(m_entity, vxConfig, undoPoint, user, workstation, options);
			}
			catch (Exception e)
			{
				Error("DeleteVxConfig", e);
				ret = new ObjectState(e);
			}
			finally
			{
				Save(ref ret);
				Close("DeleteVxConfig");
			}
			return ret;
		}

		#endregion

 		#region Methods relative to the search on the private key

		/// <summary>
		/// Runs a query from criteria and orderBy strings with skip and take, and wraps the whole
		/// result in a single VxDataType. All four arguments pass straight through; skip and take
		/// get no range check here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxDataType VXDTS(string criteria, string orderBy, int skip, int take)
		{
			Trace("VXDTS", criteria, orderBy, skip, take);
			VxDataType ret = null;

			try
			{
				ret = new VxDataType(VxDataType.VXDTS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception e)
			{
				Error("VXDTS", e);
				ret = new VxDataType(e);
			}
			finally
			{
				Close("VXDTS");
			}
			return ret;
		}


		/// <summary>
		/// Looks up one VxDataType by its Guid key and wraps whatever FindByPK returns. How a
		/// missing key shows up depends on FindByPK and the VxDataType constructor, not on this
		/// method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxDataType FindVxDataTypeByPK(Guid pk)
		{
			Trace("FindVxDataTypeByPK", pk);
			VxDataType ret = null;

			try
			{
				ret = new VxDataType(VxDataType.FindByPK(m_entity, pk));
			}
			catch (Exception e)
			{
				Error("FindVxDataTypeByPK", e);
				ret = new VxDataType(e);
			}
			finally
			{
				Close("FindVxDataTypeByPK");
			}
			return ret;
		}
		#endregion

		#region Methods relative to the basic construction of the class

		/// <summary>
		/// Builds a VxDataType with the parameterless constructor and does not touch m_entity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxDataType NewVxDataType1()
		{
			Trace("NewVxDataType1");

			VxDataType ret = null;

			try
			{
				ret = new VxDataType();
			}
			catch (Exception e)
			{
				Error("NewVxDataType1", e);
				ret = new VxDataType(e);
			}
			finally
			{
				Close("NewVxDataType1");
			}
			return ret;
		}

		/// <summary>
		/// Wraps a given VXDT record in a VxDataType without touching m_entity. A null record is
		/// handed to the constructor as it is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxDataType NewVxDataType2(VXDT _object)
		{
			Trace("NewVxDataType2", _object);

			VxDataType ret = null;

			try
			{
				ret = new VxDataType(_object);
			}
			catch (Exception e)
			{
				Error("NewVxDataType2", e);
				ret = new VxDataType(e);
			}
			finally
			{
				Close("NewVxDataType2");
			}
			return ret;
		}
		#endregion

		#region Methods relative to the insertion, the update, the uppdate/insert and the deletion

		/// <summary>
		/// Generic insert of a VxDataType on m_entity, followed by Save in finally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState InsertVxDataType(VxDataType vxDataType)
		{
			Trace("InsertVxDataType", vxDataType);
			
			ObjectState ret = null;

			try
			{
				ret = BaseObjects.Insert(m_entity, vxDataType);
			}
			catch (Exception e)
			{
				Error("InsertVxDataType", e);
				ret = new ObjectState(e);
			}
			finally
			{
				Save(ref ret);
				Close("InsertVxDataType");
			}
			return ret;
		}

		/// <summary>
		/// Generic update of a VxDataType, followed by Save even when the update threw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState UpdateVxDataType(VxDataType vxDataType)
		{
			Trace("UpdateVxDataType", vxDataType);
			
			ObjectState ret = null;

			try
			{
				ret = BaseObjects.Update(m_entity, vxDataType);
			}
			catch (Exception e)
			{
				Error("UpdateVxDataType", e);
				ret = new ObjectState(e);
			}
			finally
			{
				Save(ref ret);
				Close("UpdateVxDataType");
			}
			return ret;
		}

		/// <summary>
		/// Delegates to VxDataType.Delete with the undo and audit arguments unchanged, then saves
		/// whatever ObjectState results.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState DeleteVxDataType(VxDataType vxDataType, DateTime undoPoint, string user, string workstation,
			int options)
		{
			Trace("DeleteVxDataType", vxDataType, undoPoint, user, workstation, options);
			
			ObjectState ret = null;

			try
			{
				ret = VxDataType.Delete(m_entity, vxDataType, undoPoint, user, workstation, options);
			}
			catch (Exception e)
			{
				Error("DeleteVxDataType", e);
				ret = new ObjectState(e);
			}
			finally
			{
				Save(ref ret);
				Close("DeleteVxDataType");
			}
			return ret;
		}

		#endregion

		#region Methods relative to the search on the private key

		/// <summary>
		/// Query over tables by criteria, orderBy, skip and take, with the whole result wrapped in
		/// one VxTable. Errors come back inside that VxTable, not as a thrown exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxTable VXTABLES(string criteria, string orderBy, int skip, int take)
		{
			Trace("VXTABLES", criteria, orderBy, skip, take);
			VxTable ret = null;

			try
			{
				ret = new VxTable(VxTable.VXTABLES(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception e)
			{
				Error("VXTABLES", e);
				ret = new VxTable(e);
			}
			finally
			{
				Close("VXTABLES");
			}
			return ret;
		}


		/// <summary>
		/// Primary-key lookup for a VxTable. The Guid is passed on without checking for Guid.Empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxTable FindVxTableByPK(Guid pk)
		{
			Trace("FindVxTableByPK", pk);
			VxTable ret = null;

			try
			{
				ret = new VxTable(VxTable.FindByPK(m_entity, pk));
			}
			catch (Exception e)
			{
				Error("FindVxTableByPK", e);
				ret = new VxTable(e);
			}
			finally
			{
				Close("FindVxTableByPK");
			}
			return ret;
		}
		#endregion

		#region Methods relative to the basic construction of the class

		/// <summary>
		/// Builds a VxTable with the parameterless constructor; no database work happens here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxTable NewVxTable1()
		{
			Trace("NewVxTable1");

			VxTable ret = null;

			try
			{
				ret = new VxTable();
			}
			catch (Exception e)
			{
				Error("NewVxTable1", e);
				ret = new VxTable(e);
			}
			finally
			{
				Close("NewVxTable1");
			}
			return ret;
		}

		/// <summary>
		/// Wraps a VXTABLE record in a VxTable; m_entity is not used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxTable NewVxTable2(VXTABLE _object)
		{
			Trace("NewVxTable2", _object);

			VxTable ret = null;

			try
			{
				ret = new VxTable(_object);
			}
			catch (Exception e)
			{
				Error("NewVxTable2", e);
				ret = new VxTable(e);
			}
			finally
			{
				Close("NewVxTable2");
			}
			return ret;
		}
		#endregion

		#region Methods relative to the insertion, the update, the uppdate/insert and the deletion

		/// <summary>
		/// Generic insert of a VxTable, then Save and Close in that order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState InsertVxTable(VxTable vxTable)
		{
			Trace("InsertVxTable", vxTable);
			
			ObjectState ret = null;

			try
			{
				ret = BaseObjects.Insert(m_entity, vxTable);
			}
			catch (Exception e)
			{
				Error("InsertVxTable", e);
				ret = new ObjectState(e);
			}
			finally
			{
				Save(ref ret);
				Close("InsertVxTable");
			}
			return ret;
		}

		/// <summary>
		/// Generic update of a VxTable. The returned ObjectState may be the one Save replaced.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState UpdateVxTable(VxTable vxTable)
		{
			Trace("UpdateVxTable", vxTable);
			
			ObjectState ret = null;

			try
			{
				ret = BaseObjects.Update(m_entity, vxTable);
			}
			catch (Exception e)
			{
				Error("UpdateVxTable", e);
				ret = new ObjectState(e);
			}
			finally
			{
				Save(ref ret);
				Close("UpdateVxTable");
			}
			return ret;
		}

		/// <summary>
		/// Delegates to VxTable.Delete with the undo point, user, workstation and options
		/// unchanged, then saves.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState DeleteVxTable(VxTable vxTable, DateTime undoPoint, string user, string workstation,
			int options)
		{
			Trace("DeleteVxTable", vxTable, undoPoint, user, workstation, options);
			
			ObjectState ret = null;

			try
			{
				ret = VxTable.Delete(m_entity, vxTable, undoPoint, user, workstation, options);
			}
			catch (Exception e)
			{
				Error("DeleteVxTable", e);
				ret = new ObjectState(e);
			}
			finally
			{
				Save(ref ret);
				Close("DeleteVxTable");
			}
			return ret;
		}

		#endregion
		#endregion

		#region Services for class VxColumn

		#region Methods relative to the search on the private key

		/// <summary>
		/// Unlike the other query methods, this one calls VxColumn.VXCOLUMNSEx, not a same-named
		/// member. Its result is wrapped in one VxColumn, and the arguments pass through unchecked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxColumn VXCOLUMNS(string criteria, string orderBy, int skip, int take)
		{
			Trace("VXCOLUMNS", criteria, orderBy, skip, take);
			VxColumn ret = null;

			try
			{
				ret = new VxColumn(VxColumn.VXCOLUMNSEx(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception e)
			{
				Error("VXCOLUMNS", e);
				ret = new VxColumn(e);
			}
			finally
			{
				Close("VXCOLUMNS");
			}
			return ret;
		}


		/// <summary>
		/// Primary-key lookup for a VxColumn, wrapped the same way as the other FindBy methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxColumn FindVxColumnByPK(Guid pk)
		{
			Trace("FindVxColumnByPK", pk);
			VxColumn ret = null;

			try
			{
				ret = new VxColumn(VxColumn.FindByPK(m_entity, pk));
			}
			catch (Exception e)
			{
				Error("FindVxColumnByPK", e);
				ret = new VxColumn(e);
			}
			finally
			{
				Close("FindVxColumnByPK");
			}
			return ret;
		}
		#endregion

		#region Methods relative to the basic construction of the class

		/// <summary>
		/// Builds a VxColumn with the parameterless constructor, without touching m_entity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxColumn NewVxColumn1()
		{
			Trace("NewVxColumn1");

			VxColumn ret = null;

			try
			{
				ret = new VxColumn();
			}
			catch (Exception e)
			{
				Error("NewVxColumn1", e);
				ret = new VxColumn(e);
			}
			finally
			{
				Close("NewVxColumn1");
			}
			return ret;
		}

		/// <summary>
		/// Wraps a VXCOLUMN record in a VxColumn, passing a null record through to the constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxColumn NewVxColumn2(VXCOLUMN _object)
		{
			Trace("NewVxColumn2", _object);

			VxColumn ret = null;

			try
			{
				ret = new VxColumn(_object);
			}
			catch (Exception e)
			{
				Error("NewVxColumn2", e);
				ret = new VxColumn(e);
			}
			finally
			{
				Close("NewVxColumn2");
			}
			return ret;
		}
		#endregion

		#region Methods relative to the insertion, the update, the uppdate/insert and the deletion

		/// <summary>
		/// Generic insert of a VxColumn. Save runs on both the success result and the exception
		/// result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState InsertVxColumn(VxColumn vxColumn)
		{
			Trace("InsertVxColumn", vxColumn);
			
			ObjectState ret = null;

			try
			{
				ret = BaseObjects.Insert(m_entity, vxColumn);
			}
			catch (Exception e)
			{
				Error("InsertVxColumn", e);
				ret = new ObjectState(e);
			}
			finally
			{
				Save(ref ret);
				Close("InsertVxColumn");
			}
			return ret;
		}

		/// <summary>
		/// Generic update of a VxColumn, with the same Save-then-Close order as the other mutating
		/// methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState UpdateVxColumn(VxColumn vxColumn)
		{
			Trace("UpdateVxColumn", vxColumn);
			
			ObjectState ret = null;

			try
			{
				ret = BaseObjects.Update(m_entity, vxColumn);
			}
			catch (Exception e)
			{
				Error("UpdateVxColumn", e);
				ret = new ObjectState(e);
			}
			finally
			{
				Save(ref ret);
				Close("UpdateVxColumn");
			}
			return ret;
		}

		/// <summary>
		/// Delegates to VxColumn.Delete with the undo and audit arguments unchanged, then saves.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState DeleteVxColumn(VxColumn vxColumn, DateTime undoPoint, string user, string workstation,
			int options)
		{
			Trace("DeleteVxColumn", vxColumn, undoPoint, user, workstation, options);
			
			ObjectState ret = null;

			try
			{
				ret = VxColumn.Delete(m_entity, vxColumn, undoPoint, user, workstation, options);
			}
			catch (Exception e)
			{
				Error("DeleteVxColumn", e);
				ret = new ObjectState(e);
			}
			finally
			{
				Save(ref ret);
				Close("DeleteVxColumn");
			}
			return ret;
		}

		#endregion
		#endregion

		#region Services for class VxConstraint

		#region Methods relative to the search on the private key

		/// <summary>
		/// Query over constraints by criteria, orderBy, skip and take, with the result wrapped in
		/// one VxConstraint.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxConstraint VXCONSTRAINTS(string criteria, string orderBy, int skip, int take)
		{
			Trace("VXCONSTRAINTS", criteria, orderBy, skip, take);
			VxConstraint ret = null;

			try
			{
				ret = new VxConstraint(VxConstraint.VXCONSTRAINTS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception e)
			{
				Error("VXCONSTRAINTS", e);
				ret = new VxConstraint(e);
			}
			finally
			{
				Close("VXCONSTRAINTS");
			}
			return ret;
		}


		/// <summary>
		/// Primary-key lookup for a VxConstraint. A failure comes back as a VxConstraint built from
		/// the exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxConstraint FindVxConstraintByPK(Guid pk)
		{
			Trace("FindVxConstraintByPK", pk);
			VxConstraint ret = null;

			try
			{
				ret = new VxConstraint(VxConstraint.FindByPK(m_entity, pk));
			}
			catch (Exception e)
			{
				Error("FindVxConstraintByPK", e);
				ret = new VxConstraint(e);
			}
			finally
			{
				Close("FindVxConstraintByPK");
			}
			return ret;
		}
		#endregion

		#region Methods relative to the basic construction of the class

		/// <summary>
		/// Builds a VxConstraint with the parameterless constructor. Like the other factory
		/// methods, it has no Save step because nothing is written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxConstraint NewVxConstraint1()
		{
			Trace("NewVxConstraint1");

			VxConstraint ret = null;

			try
			{
				ret = new VxConstraint();
			}
			catch (Exception e)
			{
				Error("NewVxConstraint1", e);
				ret = new VxConstraint(e);
			}
			finally
			{
				Close("NewVxConstraint1");
			}
			return ret;
		}

		#endregion


		#endregion
	}
}
