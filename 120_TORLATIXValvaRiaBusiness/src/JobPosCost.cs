namespace TORLATIX.ValvaRia.Business
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using TORLATIX.ValvaRia.Data.EF;

    /// <summary>
    /// Business object that wraps exactly one JOBPOSCOST entity, which is held in m_object[0].
    /// Instances built by the public parameterless constructors start in the added state, so saving
    /// them inserts a new row.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    [DefaultProperty("Name")]
    public sealed class JobPosCost : BaseObjects<JobPosCost, JOBPOSCOST>
    {
        #region Const
        /// <summary>
        /// These constants must match the JOBPOSCOST property names character for character. If a
        /// property is renamed in the model, the matching string here must change too, or every
        /// lookup by name breaks.
        /// </summary>
        public const string COST_PK = "COST_PK";
        public const string COST_JOBPOS_FK = "COST_JobPos_FK";
        public const string COST_KEY = "COST_Key";
        public const string COST_TYPE = "COST_Type";
        public const string COST_POSITION = "COST_Position";
        public const string COST_WORKPROC = "COST_WorkProc";
        public const string COST_PRODUCTGROUP = "COST_ProductGroup";
        public const string COST_ITEMNO = "COST_ItemNo";
        public const string COST_TEXT1 = "COST_Text1";
        public const string COST_TEXT2 = "COST_Text2";
        public const string COST_TEXT3 = "COST_Text3";
        public const string COST_PURCHASEPRICE = "COST_PurchasePrice";
        public const string COST_PURCHASEDATE = "COST_PurchaseDate";
        public const string COST_QUANTITY1 = "COST_Quantity1";
        public const string COST_QUANTITY2 = "COST_Quantity2";
        public const string COST_UNIT = "COST_Unit";
        public const string COST_PRICE1 = "COST_Price1";
        public const string COST_PRICE2 = "COST_Price2";
        public const string COST_VATRATE = "COST_VATRate";
        public const string COST_STATUS = "COST_Status";
        public const string COST_DISCOUNT = "COST_Discount";
        public const string COST_FIXEDPRICE = "COST_FixedPrice";
        public const string COST_WITHEASYOFUSE = "COST_WithEasyOfUse";
        public const string COST_CARRIAGEPAID = "COST_CarriagePaid";
        public const string COST_REVENUEACCOUNT = "COST_RevenueAccount";
        public const string COST_REVENUEPRICE = "COST_RevenuePrice";
        public const string COST_REVENUEMARGIN = "COST_RevenueMargin";
        public const string COST_GOVERNINGPOSITION = "COST_GoverningPosition";
        public const string COST_SUPPLIER_REF = "COST_Supplier_REF";
        public const string COST_SUPPLIERREFERENCE = "COST_SupplierReference";
        public const string COST_ONSTOCK = "COST_OnStock";
        public const string COST_LASTUSED = "COST_LastUsed";
        public const string COST_ORDERDATE = "COST_OrderDate";
        public const string COST_CONTAINER = "COST_Container";
        public const string COST_PERCENTAGE = "COST_Percentage";
        public const string COST_CHARGE = "COST_Charge";
        public const string COST_INLETMEASUREMENT = "COST_InletMeasurement";
        public const string COST_DURABLEISDATE = "COST_DurableIsDate";
        public const string COST_DURABLETODATE = "COST_DurableToDate";
        public const string COST_POTLIFEIS = "COST_PotLifeIs";
        public const string COST_POTLIFETO = "COST_PotlifeTo";
        public const string COST_MATDURABLEIS = "COST_MatDurableIs";
        public const string COST_MATDURABLETO = "COST_MatDurableTo";
        public const string COST_RESINVOLUMEIS = "COST_ResinVolumeIs";
        public const string COST_RESINVOLUMETO = "COST_ResinVolumeTo";
        public const string COST_MIXRATIOIS = "COST_MixRatioIs";
        public const string COST_MIXRATIOTO = "COST_MixRatioTo";
        public const string COST_MIXTIMEIS = "COST_MixTimeIs";
        public const string COST_MIXTIMETO = "COST_MixTimeTo";
        public const string COST_STORAGETEMPIS = "COST_StorageTempIs";
        public const string COST_STORAGETEMPTO = "COST_StorageTempTo";
        public const string COST_SOILTEMPIS = "COST_SoilTempIs";
        public const string COST_SOILTEMPTO = "COST_SoilTempTo";
        public const string COST_MATTEMPIS = "COST_MatTempIs";
        public const string COST_MATTEMPTO = "COST_MatTempTo";
        public const string COST_TEMPPROCESSIS = "COST_TempProcessIs";
        public const string COST_TEMPPROCESSTO = "COST_TempProcessTo";
        public const string COST_CHANNELTEMPIS = "COST_ChannelTempIs";
        public const string COST_CHANNELTEMPTO = "COST_ChannelTempTo";
        public const string COST_PROCTIMEIS = "COST_ProcTimeIs";
        public const string COST_PROCTIMETO = "COST_ProcTimeTo";
        public const string COST_HARDENTIMEIS = "COST_HardenTimeIs";
        public const string COST_HARDENTIMETO = "COST_HardenTimeTo";
        public const string COST_DOCKPRESSUREIS = "COST_DockPressureIs";
        public const string COST_DOCKPRESSURETO = "COST_DockPressureTo";
        public const string COST_PROCPRESSUREIS = "COST_ProcPressureIs";
        public const string COST_PROCPRESSURETO = "COST_ProcPressureTo";
        public const string COST_INSTALLPRESSUREIS = "COST_InstallPressureIs";
        public const string COST_INSTALLPRESSURETO = "COST_InstallPressureTo";
        public const string COST_WORKPRESSUREIS = "COST_WorkPressureIs";
        public const string COST_WORKPRESSURETO = "COST_WorkPressureTo";
        public const string COST_OVERLAPPIS = "COST_OverlappIs";
        public const string COST_OVERLAPPTO = "COST_OverlappTo";
        public const string COST_DRUMDISTANCEIS = "COST_DrumDistanceIs";
        public const string COST_DRUMDISTANCETO = "COST_DrumDistanceTo";
        public const string COST_VACUUMIS = "COST_VacuumIs";
        public const string COST_VACUUMTO = "COST_VacuumTo";
        public const string COST_HEATINGTIMEIS = "COST_HeatingTimeIs";
        public const string COST_HEATINGTIMETO = "COST_HeatingTimeTo";
        public const string COST_TRACTIONIS = "COST_TractionIs";
        public const string COST_TRACTIONTO = "COST_TractionTo";
        public const string COST_HUMIDITYIS = "COST_HumidityIs";
        public const string COST_HUMIDITYTO = "COST_HumidityTo";
        public const string COST_ROUGHNESSIS = "COST_RoughnessIs";
        public const string COST_ROUGHNESSTO = "COST_RoughnessTo";
        public const string COST_SURFACESOLIDITYIS = "COST_SurfaceSolidityIs";
        public const string COST_SURFACESOLIDITYTO = "COST_SurfaceSolidityTo";
        public const string COST_DOCUMATCHECKIS = "COST_DocuMatCheckIs";
        public const string COST_DOKUMATCHECKTO = "COST_DokuMatCheckTo";
        public const string COST_DOCUTEMPIS = "COST_DocuTempIs";
        public const string COST_DOCUTEMPTO = "COST_DocuTempTo";
        public const string COST_STATERECORD = "COST_StateRecord";
        public const string COST_SUPPLIERDELIVERED = "COST_SupplierDelivered";
        public const string COST_DELIVERYNOTE = "COST_DeliveryNote";
        public const string COST_DELIVERYDATE = "COST_DeliveryDate";
        public const string COST_DELIVERYQUANTITY = "COST_DeliveryQuantity";
        public const string COST_SUPPLIERREMOVED = "COST_SupplierRemoved";
        public const string COST_REMOVENOTE = "COST_RemoveNote";
        public const string COST_REMOVEDATE = "COST_RemoveDate";
        public const string COST_REMOVEQUANTITY = "COST_RemoveQuantity";
        public const string COST_CONTROL = "COST_Control";
        public const string COST_EQUIPMENT_REF = "COST_Equipment_REF";
        public const string COST_OPERATOR_REF = "COST_Operator_REF";
        public const string COST_MEMO = "COST_Memo";
        public const string COST_HARDENTIMESTART = "COST_HardenTimeStart";
        public const string COST_HARDENTIMEEND = "COST_HardenTimeEnd";
        public const string COST_PROCTIMESTART = "COST_ProcTimeStart";
        public const string COST_PROCTIMEEND = "COST_ProcTimeEnd";
        public const string COST_MIXTIMESTART = "COST_MixTimeStart";
        public const string COST_MIXTIMEEND = "COST_MixTimeEnd";
        public const string COST_POTLIFESTART = "COST_PotLifeStart";
        public const string COST_POTLIFEEND = "COST_PotLifeEnd";
        public const string COST_HEATINGTIMESTART = "COST_HeatingTimeStart";
        public const string COST_HEATINGTIMEEND = "COST_HeatingTimeEnd";
        public const string COST_SITETIMESTART = "COST_SiteTimeStart";
        public const string COST_SITETIMEEND = "COST_SiteTimeEnd";
        public const string COST_SORTORDER = "COST_SortOrder";
        public const string COST_SYSDATA = "COST_SysData";
        public const string COST_DELETED = "COST_Deleted";
        public const string COST_TIMESTAMP = "COST_TimeStamp";
        /// <summary>
        /// The V_COST_ names do not follow the COST_ column pattern. Keep them exactly as spelled,
        /// because they are referenced by name.
        /// </summary>
        public const string V_COST_DOMILLCUT = "V_COST_DoMillCut";
        public const string V_COST_GWENTRY = "V_COST_GWEntry";
        public const string V_COST_PACKINGOK = "V_COST_PackingOK";
        public const string V_COST_PREPARESOIL = "V_COST_PrepareSoil";
        public const string V_COST_MANUFACTURERRESIN = "V_COST_ManufacturerResin";
        public const string V_COST_DOUVCHECK = "V_COST_DoUVCheck";
        public const string V_COST_CALIBRATION = "V_COST_Calibration";
        public const string V_COST_DISPOSECONDENSATE = "V_COST_DisposeCondensate";
        public const string V_COST_VISUALINSPECTION = "V_COST_VisualInspection";
        public const string V_COST_FIXPOINTS = "V_COST_FixPoints";
        public const string V_COST_PACKAGEINTACT = "V_COST_PackageIntact";
        public const string V_COST_REPAIRDEFECTS = "V_COST_RepairDefects";
        public const string V_COST_REPAIRCORROSION = "V_COST_RepairCorrosion";
        public const string V_COST_WATERSATURATION = "V_COST_WaterSaturation";
        public const string V_COST_BONDINGBRIDGE = "V_COST_BondingBridge";
        public const string V_COST_LIGHTBACKGND = "V_COST_LightBackgnd";
        public const string V_COST_DOAFTERCARE = "V_COST_DoAfterCare";
        public const string V_COST_TENSILESTRENGTH = "V_COST_TensileStrength";
        public const string V_COST_DOGRINDING = "V_COST_DoGrinding";
        #endregion

        /// <summary>
        /// Constructor for a new JobPosCost object with the fields:
        /// COST_PK, COST_Type
        /// Everything is handled internally, the EntityKey, COST_PK, COST_Sysdata etc.
        /// ObjectState is set to IsNew
        /// </summary>
        public JobPosCost(string type="UKN") : base(true)
        {
            // The array always has exactly one element. The base class is written against an
            // array, so the single entity still has to be wrapped in one.
            m_object = new JOBPOSCOST[1];
            // each Business Object has only one internal JOBPOSCOST
            m_object[0] = new JOBPOSCOST(); 
            // the gui key
            m_object[0].COST_PK = Guid.NewGuid();
            // If no type is passed, the type is "UKN", so a cost line never starts with an empty
            // type.
            m_object[0].COST_Type = type;
            // try to create the EntityKey, will be set later in case of new
            this.CreateEntityKey();
            // set the state for constructor created objects
            this.ObjectState = new ObjectState(true, 1); // state added
        }

        /// <summary>
        /// Constructor for a new JobPosCost object with the fields:
        /// COST_PK, COST_Position, COST_Type
        /// Everything is handled internally, the EntityKey, COST_PK, COST_Sysdata etc.
        /// ObjectState is set to IsNew
        /// </summary>
        public JobPosCost(string position, string type="UKN") : base(true)
        {
            // The PK is assigned before CreateEntityKey so that the entity key can be built from
            // it. Swapping these steps would leave the key without a value.
            m_object = new JOBPOSCOST[1];
            // each Business Object has only one internal JOBPOSCOST
            m_object[0] = new JOBPOSCOST();
            // the gui key
            m_object[0].COST_PK = Guid.NewGuid();
            // The position is stored as given, with no trimming and no check for empty. Lookups
            // later compare it ignoring case.
            m_object[0].COST_Position = position;
            m_object[0].COST_Type = type;
            // try to create the EntityKey, will be set later in case of new
            this.CreateEntityKey();
            // set the state for constructor created objects
            this.ObjectState = new ObjectState(true, 1); // state added
        }

        /// <summary>
        /// Constructor for a new JobPosCost object with the fields:
        /// COST_PK, COST_ItemNo, COST_Text1, COST_Type
        /// Everything is handled internally, the EntityKey, COST_PK, COST_Sysdata etc.
        /// ObjectState is set to IsNew
        /// </summary>
        public JobPosCost(string itemNo, string text1, string type="UKN") : base(true)
        {
            // Item number and text are copied unchanged. Nothing here checks them for null.
            m_object = new JOBPOSCOST[1];
            // each Business Object has only one internal JOBPOSCOST
            m_object[0] = new JOBPOSCOST();
            // the gui key
            m_object[0].COST_PK = Guid.NewGuid();
            m_object[0].COST_ItemNo = itemNo;
            m_object[0].COST_Text1 = text1;
            m_object[0].COST_Type = type;
            // try to create the EntityKey, will be set later in case of new
            this.CreateEntityKey();
            // set the state for constructor created objects
            this.ObjectState = new ObjectState(true, 1); // state added
        }

        /// <summary>
        /// Constructor for a new JobPosCost object with the fields:
        /// COST_PK, COST_JobPos_FK, COST_Position, COST_Type 
        /// Everything is handled internally, the EntityKey, COST_PK, COST_Sysdata etc.
        /// ObjectState is set to IsNew
        /// </summary>
        public JobPosCost(Guid pos, string position, string type="UKN") : base(true)
        {
            // The parent job position is set directly through the foreign key Guid. The parent
            // object does not need to be loaded for this.
            m_object = new JOBPOSCOST[1];
            // each Business Object has only one internal JOBPOSCOST
            m_object[0] = new JOBPOSCOST();
            // the gui key
            m_object[0].COST_PK = Guid.NewGuid();
            // Guid.Empty is accepted here. In that case the cost line has no usable parent link.
            m_object[0].COST_JobPos_FK = pos;
            m_object[0].COST_Position = position;
            m_object[0].COST_Type = type;
            // try to create the EntityKey, will be set later in case of new
            this.CreateEntityKey();
            // set the state for constructor created objects
            this.ObjectState = new ObjectState(true, 1); // state added
        }

        /// <summary>
        /// Search for a specific JobPosCost, first in the added and deleted entries of the context,
        /// then in the database.
        /// If the JobPosCost was marked as deleted, null is returned.
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="pos">Guid of the parent JobPosition</param>
        /// <param name="position">Position of the JobPosCost</param>
        /// <returns></returns>
        public static JOBPOSCOST FindByJobPosAndPosition(WCUSEREntities ent, Guid pos, string position)
        {
            // The option to ask with an empty value is used in the ToWay import
            // to avoid an error if empty KG records exist. In this case null is
            // returned ans a new JobPosCost object is created in the calling funktion
            if (string.IsNullOrEmpty(position))
            {
                // Returning null on an empty position tells the caller to create a new record. The
                // context and the database are not searched at all.
                return null;
            }

            // search in the cache too!!
            foreach (var os in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added|EntityState.Deleted).Where
                (r => r.Entity.GetType().Equals(typeof(JOBPOSCOST))))
            {
                // The context has to be searched first. Added entities do not exist in the
                // database until SaveChanges, and deleted ones are still there until then. For
                // example, if position "10" was deleted in this context, the database query alone
                // would still return it.
                var obj = (JOBPOSCOST)os.Entity;
                // Matching is by parent Guid plus position, ignoring case. So "A1" and "a1" count
                // as the same cost line, and the first match in the state manager wins.
                if (obj.COST_JobPos_FK == pos && position.Equals(obj.COST_Position, StringComparison.OrdinalIgnoreCase))
                {
                    // KG has been marked to delete, return null instead
                    if (os.State == EntityState.Deleted)
                        return null;
                    // A pending insert is returned as the same tracked instance. Changes made by
                    // the caller therefore go into that insert.
                    return obj;
                }
            }
            // Search with LINQ to Entities
            return ent.JOBPOSCOST.FirstOrDefault(r => r.COST_JobPos_FK == pos && r.COST_Position.Equals(position, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Search for a specific JobPosCost with the selected type, first in the added and deleted
        /// entries of the context, then in the database.
        /// If the JobPosCost was marked as deleted, null is returned.
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="pos">Guid of the parent JobPosition</param>
        /// <param name="position">Position of the JobPosCost</param>
        /// <param name="type">Type KGMAT=Material, KGKOMP=Cost, KGEXTERN=Addition</param>
        /// <returns></returns>
        public static JOBPOSCOST FindByJobPosAndPositionAndType(WCUSEREntities ent, Guid pos, string position, string type)
        {
            // The option to ask with an empty value is used in the ToWay import
            // to avoid an error if empty KG records exist. In this case null is
            // returned ans a new JobPosCost object is created in the calling funktion
            if (string.IsNullOrEmpty(position) && !string.IsNullOrEmpty(type))
            {
                // Null here means "not found, create one". This early exit only happens when the
                // position is empty and a type is given.
                return null;
            }

            // search in the cache too!!
            foreach (var os in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added|EntityState.Deleted).Where
                (r => r.Entity.GetType().Equals(typeof(JOBPOSCOST))))
            {
                // Only Added and Deleted entries are looked at here. Unchanged or modified rows
                // are answered by the database query further down.
                var obj = (JOBPOSCOST)os.Entity;
                // This works like the search by position, with the type as a further key. The same
                // position can exist once per type, so "10" as KGMAT and "10" as KGKOMP are two
                // different records.
                if (obj.COST_JobPos_FK == pos && position.Equals(obj.COST_Position, StringComparison.OrdinalIgnoreCase) && type.Equals(obj.COST_Type, StringComparison.OrdinalIgnoreCase))
                {
                    // KG has been marked to delete, return null instead
                    if (os.State == EntityState.Deleted)
                        return null;
                    // A tracked added entity has priority over any database row with the same
                    // keys.
                    return obj;
                }
            }
            // Search with LINQ to Entities
            return ent.JOBPOSCOST.FirstOrDefault(r => r.COST_JobPos_FK == pos && r.COST_Position.Equals(position, StringComparison.OrdinalIgnoreCase) && r.COST_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Delete the specific Business Objects in the ObjectContext.
        /// This services uses the ObjectContext DeleteObject(Object object).
        /// This method does not call SaveChanges().
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="obj"></param>
        /// <param name="undoPoint"></param>
        /// <param name="user"></param>
        /// <param name="workstation"></param>
        /// <param name="options">Reserved for future usage</param>
        /// <returns>ObjectState of the object parameter</returns>
        new public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation , int options)
        {
            // This hides the inherited Delete and passes the undo point, user and workstation on
            // to DeleteUndo. SaveChanges is still the caller's job.
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// Parameterless constructor, used for serialization. It does not create an entity, a key
        /// or an added state.
        /// </summary>
        public JobPosCost()
        {
        }

        /// <summary>
        /// Wraps an existing entity, for example one that was loaded or found. It does not create a
        /// new PK.
        /// </summary>
        public JobPosCost(JOBPOSCOST obj) : base(obj)
        {
        }

        /// <summary>
        /// Wraps several entities returned by a query.
        /// </summary>
        public JobPosCost(JOBPOSCOST[] obj) : base(obj)
        {
        }

        /// <summary>
        /// Carries an error in place of data, so a service call can return the failure as this
        /// object.
        /// </summary>
        public JobPosCost(Exception err) : base(err)
        {
        }

        /// <summary>
        /// Paged query. Skip and take select the window; with skip 20 and take 10 you get rows 21
        /// to 30 in the given order. criteria and orderBy are passed on unchanged.
        /// </summary>
        public static JOBPOSCOST[] JOBPOSCOSTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
