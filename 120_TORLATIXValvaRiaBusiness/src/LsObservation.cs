/*
 * Wraps rows of the LSOBS table, read through the Entity Framework context WCUSEREntities, in a
 * BaseObjects-derived business object that keeps them in a backing array whose first element is
 * the current row. Static helpers work against that context: the two finders scan entities already
 * tracked by the context before querying the store, and LSOBSS, Count and MaxSortOrder build query
 * text from caller criteria. Instance members expose the current row's columns in three ways:
 * typed properties, a column-name indexer and a 1-based position indexer. Related multimedia,
 * status and report records are reached through the OnSelectCallBack, OnNewCallBack and
 * OnFindCallBack callbacks, and those members return null when their callback is unset. The
 * constructors set up the key and ObjectState, and the PrimaryKey setter rebuilds the entity key
 * so the two stay in step.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper for one LSOBS row, or for a set of them. Most members read or write only
    /// m_object[0]. Any other elements of the array are reached only through DataSet or Object.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class LsObservation : BaseObjects
    {
            
            /// <summary>
            /// Object and table names, kept as constants so callers can refer to this type and its
            /// table without repeating the literal strings.
            /// </summary>
            public const string OBJECT_NAME = "LsObservation";
            public const string TABLE_NAME = "LSOBS";
            
            /// <summary>
            /// Backing store shared by every accessor. The single-row constructors allocate a
            /// one-element array. The array constructor stores the caller's array as given, which
            /// may be null. The exception constructor leaves its one slot null, so accessors that
            /// index element 0 must cope with a null array, a null element, or both.
            /// </summary>
            private TORLATIX.ValvaRia.Data.EF.LSOBS[] m_object;
    
            /// <summary>
            /// Column-name constants, one per LSOBS property. The name indexer switches on these,
            /// and their declaration order matches the numbering of the position indexer, from
            /// OBS_PK as 1 to V_OBS_OpenContDefect as 73.
            /// </summary>
            public const string OBS_PK = "OBS_PK";
            public const string OBS_INSPECTION_FK = "OBS_Inspection_FK";
            public const string OBS_REVERSEINSP = "OBS_ReverseInsp";
            public const string OBS_DISTANCE = "OBS_Distance";
            public const string OBS_DISTANCETOGO = "OBS_DistanceToGo";
            public const string OBS_ALTITUDE = "OBS_Altitude";
            public const string OBS_CLASS = "OBS_Class";
            public const string OBS_OPCODE = "OBS_OpCode";
            public const string OBS_OBSERVATION = "OBS_Observation";
            public const string OBS_VIDEOCTR = "OBS_VideoCtr";
            public const string OBS_FRAMERATE = "OBS_FrameRate";
            public const string OBS_TIMEFRAME = "OBS_TimeFrame";
            public const string OBS_TIMECTR = "OBS_TimeCtr";
            public const string OBS_CLOCKPOS1 = "OBS_ClockPos1";
            public const string OBS_CLOCKPOS2 = "OBS_ClockPos2";
            public const string OBS_CHAR1 = "OBS_Char1";
            public const string OBS_CHAR2 = "OBS_Char2";
            public const string OBS_C1_VALUE = "OBS_C1_Value";
            public const string OBS_C2_VALUE = "OBS_C2_Value";
            public const string OBS_Q1_VALUE = "OBS_Q1_Value";
            public const string OBS_Q2_VALUE = "OBS_Q2_Value";
            public const string OBS_Q3_VALUE = "OBS_Q3_Value";
            public const string OBS_U1_VALUE = "OBS_U1_Value";
            public const string OBS_U2_VALUE = "OBS_U2_Value";
            public const string OBS_U3_VALUE = "OBS_U3_Value";
            public const string OBS_O1_VALUE = "OBS_O1_Value";
            public const string OBS_O2_VALUE = "OBS_O2_Value";
            public const string OBS_O3_VALUE = "OBS_O3_Value";
            public const string OBS_CD_CODE1 = "OBS_CD_Code1";
            public const string OBS_CD_CODE2 = "OBS_CD_Code2";
            public const string OBS_CONTDEFECTLENGTH = "OBS_ContDefectLength";
            public const string OBS_CONTROL = "OBS_Control";
            public const string OBS_ATJOINT = "OBS_AtJoint";
            public const string OBS_ATLINING = "OBS_AtLining";
            public const string OBS_BENDCLKH = "OBS_BendClkH";
            public const string OBS_JOINTANGLE = "OBS_JointAngle";
            public const string OBS_TANGENTANGLE = "OBS_TangentAngle";
            public const string OBS_WATERLEVEL = "OBS_WaterLevel";
            public const string OBS_MATERIALCHANGE = "OBS_MaterialChange";
            public const string OBS_SHAPECHANGE = "OBS_ShapeChange";
            public const string OBS_DIMCHANGE = "OBS_DimChange";
            public const string OBS_REPORT_REF = "OBS_Report_REF";
            public const string OBS_LATERALSECTION_REF = "OBS_LateralSection_REF";
            public const string OBS_SECTION_REF = "OBS_Section_REF";
            public const string OBS_SEVERITY = "OBS_Severity";
            public const string OBS_RATEVALUE = "OBS_RateValue";
            public const string OBS_RATETEXT = "OBS_RateText";
            public const string OBS_RATEDATE = "OBS_RateDate";
            public const string OBS_RATEVISA = "OBS_RateVisa";
            public const string OBS_PRIORITY = "OBS_Priority";
            public const string OBS_DEMAND = "OBS_Demand";
            public const string OBS_DEMANDDATE = "OBS_DemandDate";
            public const string OBS_GRADEH = "OBS_GradeH";
            public const string OBS_SCOREH = "OBS_ScoreH";
            public const string OBS_GRADES = "OBS_GradeS";
            public const string OBS_SCORES = "OBS_ScoreS";
            public const string OBS_GRADEO = "OBS_GradeO";
            public const string OBS_SCOREO = "OBS_ScoreO";
            public const string OBS_OBSERVER = "OBS_Observer";
            public const string OBS_CLASS_REF = "OBS_Class_REF";
            public const string OBS_CODE_REF = "OBS_Code_REF";
            public const string OBS_CODETYPEFLAGS = "OBS_CodeTypeFlags";
            public const string OBS_FOREIGN_REF = "OBS_Foreign_REF";
            public const string OBS_MEMO = "OBS_Memo";
            public const string OBS_SORTORDER = "OBS_SortOrder";
            public const string OBS_SYSDATA = "OBS_SysData";
            public const string OBS_DELETED = "OBS_Deleted";
            public const string OBS_TIMESTAMP = "OBS_TimeStamp";
            /// <summary>
            /// The V_-prefixed names follow the same pattern as the OBS_ columns. In both indexer
            /// setters four of them (the three picture and clip flags and V_OBS_OpenContDefect) are
            /// cast to non-nullable bool, so assigning null to any of those throws.
            /// </summary>
            public const string V_OBS_PICTURE1 = "V_OBS_Picture1";
            public const string V_OBS_PICTURE2 = "V_OBS_Picture2";
            public const string V_OBS_CLIP = "V_OBS_Clip";
            public const string V_OBS_COMPONENT = "V_OBS_Component";
            public const string V_OBS_OPENCONTDEFECT = "V_OBS_OpenContDefect";
        
            /// <summary>
            /// ORDER BY fragments for LSOBSS. They qualify columns with the alias T0, which LSOBSS
            /// gives the table in its query text, so they fit only queries that use that alias.
            /// </summary>
            public static class SortOrderBy
            {
                public const string Default = "T0.OBS_SortOrder";
                public const string Distance = "T0.OBS_Distance";
                /// <summary>
                /// Sorts by class first and breaks ties by operation code.
                /// </summary>
                public const string ClassOpCode = "T0.OBS_Class, T0.OBS_OpCode";
            }


        /// <summary>
        /// Finds the first observation matching a distance and/or an operation code. A null
        /// distance or an empty opCode drops that test, so calling it with both empty returns the
        /// first row found. Entities the context already tracks are checked before the store, so
        /// rows that are added or edited but not yet saved are seen as they stand in memory.
        /// </summary>
        public static TORLATIX.ValvaRia.Data.EF.LSOBS FindByDistanceAndOrOpCode(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, decimal? distance, string opCode)
        {
            TORLATIX.ValvaRia.Data.EF.LSOBS Obj;
            
            // All four tracked states are gathered, Deleted included, so that a row marked for
            // deletion can hide the stored copy of the same row instead of letting the store query
            // return it again.
            System.Collections.Generic.IEnumerable<System.Data.Entity.Core.Objects.ObjectStateEntry> intEntries =  ent.ObjectStateManager
                                                                                                            .GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added |System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted)
                                                                                                            .Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.LSOBS)));
            // Every match on distance and opCode counts: an opCode of "bcd" matches a tracked row
            // whose OBS_OpCode is "BCD", because the comparison ignores case.
            foreach (System.Data.Entity.Core.Objects.ObjectStateEntry I in intEntries)
            {
                Obj = (TORLATIX.ValvaRia.Data.EF.LSOBS)I.Entity;
                if ((distance == (decimal?)null || distance == Obj.OBS_Distance)
                    &&
                    (String.IsNullOrEmpty(opCode) || opCode.Equals(Obj.OBS_OpCode, StringComparison.OrdinalIgnoreCase)))
                {
                    // The first tracked match ends the search. If it is marked Deleted the result
                    // is null, and the store is not queried at all.
                    return ((I.State == System.Data.Entity.EntityState.Deleted)?null:Obj);                
                }
            }
                  
            // Reached only when no tracked entity matched. It applies the same two optional
            // filters to ent.LSOBS and yields null when nothing matches.
            return   (from R in ent.LSOBS
                      where (distance == (decimal?)null || distance == R.OBS_Distance)
                            &&
                            (String.IsNullOrEmpty(opCode) || opCode.Equals(R.OBS_OpCode, StringComparison.OrdinalIgnoreCase))
                      select R).FirstOrDefault();
        }


        /// <summary>
        /// Same two-stage lookup as FindByDistanceAndOrOpCode, but narrowed to one inspection. The
        /// inspection test is always applied, while distance and opCode stay optional.
        /// </summary>
        public static TORLATIX.ValvaRia.Data.EF.LSOBS FindByInspectionAndDistanceAndOrOpCode(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, Guid inspection, decimal? distance, string opCode)
        {
            TORLATIX.ValvaRia.Data.EF.LSOBS Obj;

            System.Collections.Generic.IEnumerable<System.Data.Entity.Core.Objects.ObjectStateEntry> intEntries =  ent.ObjectStateManager
                                                                                                            .GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added |System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted)
                                                                                                            .Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.LSOBS)));
            foreach (System.Data.Entity.Core.Objects.ObjectStateEntry I in intEntries)
            {
                Obj = (TORLATIX.ValvaRia.Data.EF.LSOBS)I.Entity;
                // A tracked row must belong to the given inspection before the optional distance
                // and case-insensitive opCode tests are applied.
                if ((Obj.OBS_Inspection_FK == inspection) 
                    &&
                    (distance == (decimal?)null || distance == Obj.OBS_Distance)
                    &&
                    (String.IsNullOrEmpty(opCode) || opCode.Equals(Obj.OBS_OpCode, StringComparison.OrdinalIgnoreCase)))
                {
                    // As in the other finder, a tracked match that is marked Deleted yields null,
                    // and the store query below is skipped.
                    return ((I.State == System.Data.Entity.EntityState.Deleted) ? null : Obj);                
                }
            }
            // Fallback query against the store with the inspection filter and the two optional
            // filters, returning the first row or null.
            return (from R in ent.LSOBS
                      where R.OBS_Inspection_FK == inspection 
                            &&
                            (distance == (decimal?)null || distance == R.OBS_Distance)
                            &&
                            (String.IsNullOrEmpty(opCode) || opCode.Equals(R.OBS_OpCode, StringComparison.OrdinalIgnoreCase))
                      select R).FirstOrDefault();
        }

            
            /// <summary>
            /// Chooses how an observation is deleted from bit value 2 of options. With options 3, 3
            /// &amp; 2 is 2, so BaseObjects.Delete runs. With options 1, 1 &amp; 2 is 0, so
            /// DeleteUndo runs. Both receive the same arguments, including the undo point, user and
            /// workstation.
            /// </summary>
            public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
            {
                if ((options & 2) > 0) return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options);                              
                return DeleteUndo(ent, obj, undoPoint, user, workstation, options);          
            }
            
            
            /// <summary>
            /// Loads LSOBSMM rows for this observation through OnSelectCallBack. The caller's
            /// criteria, orderBy and paging are passed on, with the foreign-key filter added.
            /// Returns null when no callback is set.
            /// </summary>
            public TORLATIX.ValvaRia.Data.EF.LSOBSMM[] LSOBSMMS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
            {
                if (OnSelectCallBack != null)
                {
                    // Joins the caller's filter to the key filter with AND, so a criteria of
                    // "OMM_DSC='CLIP'" becomes "OMM_DSC='CLIP' AND OMM_Observation_FK='<this
                    // key>'". A null or empty criteria leaves only the key filter.
                    criteria = ((String.IsNullOrEmpty(criteria)) ? "" : criteria + " AND ")
                                +
                                "OMM_Observation_FK='" + this.PrimaryKey.ToString() + "'";
                    // The callback receives the LsObsMM type plus an argument array in the order
                    // criteria, orderBy, skip, take. Its result is cast to the entity array.
                    return (TORLATIX.ValvaRia.Data.EF.LSOBSMM[])OnSelectCallBack(typeof(LsObsMM), new Object[] { criteria, orderBy, skip, take });
                }
                else return null;
            }            
            
            
            /// <summary>
            /// Asks OnNewCallBack to create an LsObsMM for this observation, passing an empty first
            /// argument, the file name, the type code, this key and seekFirst in that order.
            /// Returns null when no callback is set.
            /// </summary>
            public LsObsMM NewMultiMediaFile(string fileName = "New Multi Media File", string type = "UKN", bool seekFirst = false)
            {
                if (OnNewCallBack != null)
                {
                    // The cast assumes the callback returns an LsObsMM for the LsObsMM type it was
                    // given.
                    LsObsMM Obj = (LsObsMM)OnNewCallBack(typeof(LsObsMM), new Object[] { "", fileName, type, this.PrimaryKey, seekFirst });
                    // The foreign key is written again after creation, so the new record points at
                    // this observation whatever the callback did with the key it was passed. An
                    // invalid result is returned unchanged.
                    if (IsValid(Obj))
                    {
                        Obj.Data.OMM_Observation_FK = PrimaryKey;
                    }
                    return Obj;
                }
                else return null;                            
            }             
            
        
            /// <summary>
            /// Status-row counterpart of LSOBSMMS. It appends OS_Observation_FK equal to this key
            /// to any caller criteria and forwards paging to OnSelectCallBack. Returns null when no
            /// callback is set.
            /// </summary>
            public TORLATIX.ValvaRia.Data.EF.LSOBSSTAT[] LSOBSSTATS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
            {
                if (OnSelectCallBack != null)
                {
                    // A non-empty criteria is joined with AND; a null or empty one leaves just the
                    // key filter.
                    criteria = ((String.IsNullOrEmpty(criteria)) ? "" : criteria + " AND ")
                                +
                                "OS_Observation_FK='" + this.PrimaryKey.ToString() + "'";
                    return (TORLATIX.ValvaRia.Data.EF.LSOBSSTAT[])OnSelectCallBack(typeof(LsObsStat), new Object[] { criteria, orderBy, skip, take });
                }
                else return null;
            }            
            
            
            /// <summary>
            /// Creates an LsObsStat through OnNewCallBack with arguments empty string, type, this
            /// key and seekFirst. When the result is valid, its OS_Observation_FK is set to this
            /// key.
            /// </summary>
            public LsObsStat NewLsObsStat(string type = "UKN", bool seekFirst = false)
            {
                if (OnNewCallBack != null)
                {
                    // The argument list has no file name, unlike NewMultiMediaFile, so its
                    // positions differ from that method's.
                    LsObsStat Obj = (LsObsStat)OnNewCallBack(typeof(LsObsStat), new Object[] { "", type, this.PrimaryKey, seekFirst });
                    if (IsValid(Obj))
                    {
                        Obj.Data.OS_Observation_FK = PrimaryKey;
                    }
                    return Obj;
                }
                else return null;                            
            }       

            /// <summary>
            /// Returns the multimedia record tagged COLOR1 for this observation, or null when there
            /// is no callback or no such record.
            /// </summary>
            public LsObsMM GetPicture1()
            {
                if (OnSelectCallBack != null)
                {
                    // The filter combines this observation's key with the OMM_DSC tag.
                    // GetPicture2, GetClip and GetScan build the same filter with tags COLOR2,
                    // CLIP and SCAN.
                    string Criteria =  "OMM_Observation_FK='" + this.PrimaryKey.ToString() + "'" + " AND OMM_DSC='COLOR1'";
                    TORLATIX.ValvaRia.Data.EF.LSOBSMM[] Mm = (TORLATIX.ValvaRia.Data.EF.LSOBSMM[])OnSelectCallBack(typeof(LsObsMM), new Object[] { Criteria, "", 0, 0 });
                    // Only the first returned row is wrapped. The empty orderBy passed above means
                    // no order is requested, so if several rows carry the tag, which one comes
                    // back depends on the callback.
                    if (Mm.Length > 0) return new LsObsMM(Mm[0]);
                }
                return null;
            }  

            /// <summary>
            /// Same lookup as GetPicture1 for the COLOR2 tag.
            /// </summary>
            public LsObsMM GetPicture2()
            {
                if (OnSelectCallBack != null)
                {
                    string Criteria =  "OMM_Observation_FK='" + this.PrimaryKey.ToString() + "'" + " AND OMM_DSC='COLOR2'";
                    TORLATIX.ValvaRia.Data.EF.LSOBSMM[] Mm = (TORLATIX.ValvaRia.Data.EF.LSOBSMM[])OnSelectCallBack(typeof(LsObsMM), new Object[] { Criteria, "", 0, 0 });
                    if (Mm.Length > 0) return new LsObsMM(Mm[0]);
                }
                return null;
            }  

            /// <summary>
            /// Same lookup as GetPicture1 for the CLIP tag.
            /// </summary>
            public LsObsMM GetClip()
            {
                if (OnSelectCallBack != null)
                {
                    string Criteria =  "OMM_Observation_FK='" + this.PrimaryKey.ToString() + "'" + " AND OMM_DSC='CLIP'";
                    TORLATIX.ValvaRia.Data.EF.LSOBSMM[] Mm = (TORLATIX.ValvaRia.Data.EF.LSOBSMM[])OnSelectCallBack(typeof(LsObsMM), new Object[] { Criteria, "", 0, 0 });
                    if (Mm.Length > 0) return new LsObsMM(Mm[0]);
                }
                return null;
            }  

            /// <summary>
            /// Same lookup as GetPicture1 for the SCAN tag.
            /// </summary>
            public LsObsMM GetScan()
            {
                if (OnSelectCallBack != null)
                {
                    string Criteria =  "OMM_Observation_FK='" + this.PrimaryKey.ToString() + "'" + " AND OMM_DSC='SCAN'";
                    TORLATIX.ValvaRia.Data.EF.LSOBSMM[] Mm = (TORLATIX.ValvaRia.Data.EF.LSOBSMM[])OnSelectCallBack(typeof(LsObsMM), new Object[] { Criteria, "", 0, 0 });
                    if (Mm.Length > 0) return new LsObsMM(Mm[0]);
                }
                return null;
            }  
                  
            
            
            /// <summary>
            /// Forwards to the inherited L_PARTICIPANTS with the same filter, order and paging
            /// arguments.
            /// </summary>
            public TORLATIX.ValvaRia.Data.EF.PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
            {
                return L_PARTICIPANTS(criteria, orderBy, skip, take);
            }
            
            /// <summary>
            /// Forwards to the inherited L_AddParticipantAs. The role defaults to "UKN" when none
            /// is given.
            /// </summary>
            public LsPX AddParticipantAs(Participant participant, string asType = "UKN")
            {
                return L_AddParticipantAs(participant, asType);
            }      
            
            
            /// <summary>
            /// Overrides only to call the base implementation with the same arguments, so document
            /// listing behaves exactly as in BaseObjects.
            /// </summary>
            public override TORLATIX.ValvaRia.Data.EF.DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
            {
                return base.DOCUMENTS(criteria, orderBy, skip, take);
            }
            
            /// <summary>
            /// Likewise passes straight through to BaseObjects.AddDocument.
            /// </summary>
            public override DocuX AddDocument(Docu obj, bool exclusive)
            {
                return base.AddDocument(obj, exclusive);
            }            
            
            
            
            /// <summary>
            /// Links this observation to a report by storing the report's key in OBS_Report_REF.
            /// Passing an invalid or null report clears the link. Nothing happens when this object
            /// itself is not valid.
            /// </summary>
            public void SetRehabilitation(LsReport obj)
            {
                if (IsValid(this))
                {
                    // Only the reference column changes. Nothing on the report side is updated
                    // here.
                    if (IsValid(obj)) Data.OBS_Report_REF = obj.PrimaryKey;
                    else Data.OBS_Report_REF = null;                    
                }
            }            
            
            
            /// <summary>
            /// Resolves OBS_Report_REF back into an LsReport through OnFindCallBack. Returns null
            /// when the callback is missing, this object is invalid, no report is linked, or the
            /// report has a Deleted date.
            /// </summary>
            public LsReport GetRehabilitation()
            {
                if (OnFindCallBack != null && IsValid(this))
                {
                    // A null reference skips the lookup, so the Guid cast below only ever sees a
                    // value.
                    if (Data.OBS_Report_REF != null)
                    {
                        BaseObjects Obj = OnFindCallBack(typeof(LsReport), (Guid)Data.OBS_Report_REF);
                        // A report with a Deleted date is treated as absent even though the
                        // callback found it.
                        if (Obj.Deleted == null) return (LsReport)Obj;
                    }
                }
                return null;
            }                                                
            
             public void SetStartPoint(_Point obj)
             {
                 
             }
             
             public _Point GetStartPoint()
             {
                 return null;
             }            
             
             public void SetEndPoint(_Point obj)
             {
                 
             }
             
             public _Point GetEndPoint()
             {
                 return null;
             }            
             

            /// <summary>
            /// Always reports the entity class name LSOBS. Assignments are ignored, so serialized
            /// data cannot change it.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public override string Name
            {                                       
                get
                {
                    return (typeof(TORLATIX.ValvaRia.Data.EF.LSOBS).Name);
                }
                set
                {
                }
            }
            
            /// <summary>
            /// Uses Name to look up a field with the same name on the WCUSERGuid class and parses
            /// that field's value as a Guid. Returns null when no such field exists, and ignores
            /// assignments.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public override Guid? NameGuid
            {                                      
                get
                {
                    // The lookup uses reflection, so renaming the entity class or the WCUSERGuid
                    // field would make this return null, without any compile error.
                    FieldInfo Fi = (typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).GetField(this.Name);
                    // The field's value is turned into a string and parsed, so it must hold a Guid
                    // in a format the Guid constructor accepts.
                    if (Fi != null) return new Guid(Fi.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
                    return null;
                }
                set
                {
                }
            }
            
            /// <summary>
            /// Reads the key of the current entity. Any failure, such as a null array or null
            /// element, falls back to the base class value. The setter writes the key onto the
            /// entity and silently ignores failures, which is how CreateEntityKey stores its key.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            [System.Runtime.Serialization.DataMember]
            public override System.Data.Entity.Core.EntityKey EntityKey
            {
                get { try { return m_object[0].EntityKey; } catch {} return base.EntityKey; }
                set { try   { m_object[0].EntityKey = value; } catch { } }
            }
            
            /// <summary>
            /// State comes from the current entity when there is one, otherwise from the base
            /// class. Assignments are ignored because the context owns this state.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            [System.Runtime.Serialization.DataMember]
            [System.ComponentModel.ReadOnly(true)]
            public override System.Data.Entity.EntityState EntityState
            {
                get { try { return m_object[0].EntityState; } catch { } return base.EntityState; }
                set { }
            }
            
            /// <summary>
            /// Exposes the backing array itself, not a copy. Assignments are ignored; DataSet is
            /// the writable route to the array.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override Object[] Object
            {
                get { return m_object; }
                set { }
            }
            
            /// <summary>
            /// The current row, or null when the array is null or its first slot is empty. The
            /// setter replaces element 0 in place and does nothing when no array exists.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public TORLATIX.ValvaRia.Data.EF.LSOBS Data
            {
                get { try  { if (m_object != null) return m_object[0]; } catch { } return null; }
                set { try  { if (m_object != null) m_object[0] = value; } catch { } }
            }
            
            /// <summary>
            /// Full access to the backing array. Setting it replaces the array without touching
            /// ObjectState or the entity key.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public TORLATIX.ValvaRia.Data.EF.LSOBS[] DataSet
            {
                get {  return m_object; }
                set {  m_object = value; }
            }                        
            
            /// <summary>
            /// Returns Guid.Empty when there is no current row. Setting it writes OBS_PK and then
            /// rebuilds the entity key from the new value, so the key and the column stay equal;
            /// with no row both steps are skipped silently.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public override Guid PrimaryKey 
            {
                get { try { return m_object[0].OBS_PK; } catch { return Guid.Empty; }  }
                set { try { m_object[0].OBS_PK = value; CreateEntityKey(); } catch {}  }
            }
                            
            /// <summary>
            /// A null OBS_SortOrder or a missing row makes the cast throw, and the getter then
            /// returns 0. The setter has no guard, so it throws when there is no current row.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public override int SortOrder 
            {
                get {  try { return (int)m_object[0].OBS_SortOrder; } catch  (Exception)  { return 0; } }
                set {  m_object[0].OBS_SortOrder=value; }
            }
                            
            /// <summary>
            /// Null when the column is null or there is no row, because .Value and the indexing
            /// throw inside the try. The setter is unguarded.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public override System.Decimal? SysData 
            {
                get {  try { return m_object[0].OBS_SysData.Value; } catch  (Exception)  { return null; } }
                set {  m_object[0].OBS_SysData = value; }
            }
                            
            /// <summary>
            /// Deletion date of the row. Elsewhere a non-null value makes a record count as absent,
            /// as GetRehabilitation shows. Both accessors swallow errors when no row exists.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public override DateTime? Deleted 
            {
                get { try { return m_object[0].OBS_Deleted; } catch { return null; }  }
                set { try { m_object[0].OBS_Deleted = value; } catch {}  }
            }
            
            /// <summary>
            /// True only for a loaded row that is not marked insertable. The setter passes through
            /// to the base class and does not change what this getter computes.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public override bool Found
            {
                get { return (Data != null && !Insertable); }
                set { base.Found = value; }
            } 
                            
            /// <summary>
            /// Row timestamp. Reads return null and writes are ignored when there is no current
            /// row.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public override DateTime? TimeStamp 
            {
                get { try { return m_object[0].OBS_TimeStamp; } catch { return null; }  }
                set { try { m_object[0].OBS_TimeStamp = value; } catch {}  }
            }
            
            
            
            /// <summary>
            /// Reads or writes a column of the current row by name, dispatching on the column-name
            /// constants declared above. An unrecognised name throws an Exception with the message
            /// "Property &lt;name&gt; Not Found!".
            /// </summary>
            public override Object this[string fieldName] 
            {                                                                                
                get
                {
                    try
                    {
                        // The name is upper-cased before the switch compares it against the
                        // constants.
                        switch (fieldName.ToUpper())
                        {
                            case OBS_PK: return m_object[0].OBS_PK;
                            case OBS_INSPECTION_FK: return m_object[0].OBS_Inspection_FK;
                            case OBS_REVERSEINSP: return m_object[0].OBS_ReverseInsp;
                            case OBS_DISTANCE: return m_object[0].OBS_Distance;
                            case OBS_DISTANCETOGO: return m_object[0].OBS_DistanceToGo;
                            case OBS_ALTITUDE: return m_object[0].OBS_Altitude;
                            case OBS_CLASS: return m_object[0].OBS_Class;
                            case OBS_OPCODE: return m_object[0].OBS_OpCode;
                            case OBS_OBSERVATION: return m_object[0].OBS_Observation;
                            case OBS_VIDEOCTR: return m_object[0].OBS_VideoCtr;
                            case OBS_FRAMERATE: return m_object[0].OBS_FrameRate;
                            case OBS_TIMEFRAME: return m_object[0].OBS_TimeFrame;
                            case OBS_TIMECTR: return m_object[0].OBS_TimeCtr;
                            case OBS_CLOCKPOS1: return m_object[0].OBS_ClockPos1;
                            case OBS_CLOCKPOS2: return m_object[0].OBS_ClockPos2;
                            case OBS_CHAR1: return m_object[0].OBS_Char1;
                            case OBS_CHAR2: return m_object[0].OBS_Char2;
                            case OBS_C1_VALUE: return m_object[0].OBS_C1_Value;
                            case OBS_C2_VALUE: return m_object[0].OBS_C2_Value;
                            case OBS_Q1_VALUE: return m_object[0].OBS_Q1_Value;
                            case OBS_Q2_VALUE: return m_object[0].OBS_Q2_Value;
                            case OBS_Q3_VALUE: return m_object[0].OBS_Q3_Value;
                            case OBS_U1_VALUE: return m_object[0].OBS_U1_Value;
                            case OBS_U2_VALUE: return m_object[0].OBS_U2_Value;
                            case OBS_U3_VALUE: return m_object[0].OBS_U3_Value;
                            case OBS_O1_VALUE: return m_object[0].OBS_O1_Value;
                            case OBS_O2_VALUE: return m_object[0].OBS_O2_Value;
                            case OBS_O3_VALUE: return m_object[0].OBS_O3_Value;
                            case OBS_CD_CODE1: return m_object[0].OBS_CD_Code1;
                            case OBS_CD_CODE2: return m_object[0].OBS_CD_Code2;
                            case OBS_CONTDEFECTLENGTH: return m_object[0].OBS_ContDefectLength;
                            case OBS_CONTROL: return m_object[0].OBS_Control;
                            case OBS_ATJOINT: return m_object[0].OBS_AtJoint;
                            case OBS_ATLINING: return m_object[0].OBS_AtLining;
                            case OBS_BENDCLKH: return m_object[0].OBS_BendClkH;
                            case OBS_JOINTANGLE: return m_object[0].OBS_JointAngle;
                            case OBS_TANGENTANGLE: return m_object[0].OBS_TangentAngle;
                            case OBS_WATERLEVEL: return m_object[0].OBS_WaterLevel;
                            case OBS_MATERIALCHANGE: return m_object[0].OBS_MaterialChange;
                            case OBS_SHAPECHANGE: return m_object[0].OBS_ShapeChange;
                            case OBS_DIMCHANGE: return m_object[0].OBS_DimChange;
                            case OBS_REPORT_REF: return m_object[0].OBS_Report_REF;
                            case OBS_LATERALSECTION_REF: return m_object[0].OBS_LateralSection_REF;
                            case OBS_SECTION_REF: return m_object[0].OBS_Section_REF;
                            case OBS_SEVERITY: return m_object[0].OBS_Severity;
                            case OBS_RATEVALUE: return m_object[0].OBS_RateValue;
                            case OBS_RATETEXT: return m_object[0].OBS_RateText;
                            case OBS_RATEDATE: return m_object[0].OBS_RateDate;
                            case OBS_RATEVISA: return m_object[0].OBS_RateVisa;
                            case OBS_PRIORITY: return m_object[0].OBS_Priority;
                            case OBS_DEMAND: return m_object[0].OBS_Demand;
                            case OBS_DEMANDDATE: return m_object[0].OBS_DemandDate;
                            case OBS_GRADEH: return m_object[0].OBS_GradeH;
                            case OBS_SCOREH: return m_object[0].OBS_ScoreH;
                            case OBS_GRADES: return m_object[0].OBS_GradeS;
                            case OBS_SCORES: return m_object[0].OBS_ScoreS;
                            case OBS_GRADEO: return m_object[0].OBS_GradeO;
                            case OBS_SCOREO: return m_object[0].OBS_ScoreO;
                            case OBS_OBSERVER: return m_object[0].OBS_Observer;
                            case OBS_CLASS_REF: return m_object[0].OBS_Class_REF;
                            case OBS_CODE_REF: return m_object[0].OBS_Code_REF;
                            case OBS_CODETYPEFLAGS: return m_object[0].OBS_CodeTypeFlags;
                            case OBS_FOREIGN_REF: return m_object[0].OBS_Foreign_REF;
                            case OBS_MEMO: return m_object[0].OBS_Memo;
                            case OBS_SORTORDER: return m_object[0].OBS_SortOrder;
                            case OBS_SYSDATA: return m_object[0].OBS_SysData;
                            case OBS_DELETED: return m_object[0].OBS_Deleted;
                            case OBS_TIMESTAMP: return m_object[0].OBS_TimeStamp;
                            case V_OBS_PICTURE1: return m_object[0].V_OBS_Picture1;
                            case V_OBS_PICTURE2: return m_object[0].V_OBS_Picture2;
                            case V_OBS_CLIP: return m_object[0].V_OBS_Clip;
                            case V_OBS_COMPONENT: return m_object[0].V_OBS_Component;
                            case V_OBS_OPENCONTDEFECT: return m_object[0].V_OBS_OpenContDefect;
                            // The default branch is reached for any name that no case matches. The
                            // catch block below rethrows whatever was raised, including this
                            // exception.
                            default: throw new Exception("Property " + fieldName + " Not Found!");
                        }
                    }
                    catch (Exception E)
                    {
                        throw E;
                    }
                }
                // Writes go through typed casts or CoreLib.ToString. A null or unmatched name, or
                // a value of the wrong type, throws out of the setter.
                set 
                { 
                    try
                    {
                        switch(fieldName.ToUpper())
                        {
                            // Guid columns here are non-nullable, so assigning null unboxes to
                            // nothing and throws.
                            case OBS_PK: m_object[0].OBS_PK = (System.Guid)value; break;
                            case OBS_INSPECTION_FK: m_object[0].OBS_Inspection_FK = (System.Guid)value; break;
                            // Nullable numeric columns need a boxed value of exactly that type: a
                            // boxed int assigned to OBS_Distance, which expects decimal?, fails
                            // the unboxing cast with InvalidCastException. Null is accepted.
                            case OBS_REVERSEINSP: m_object[0].OBS_ReverseInsp = (System.Int32?)value; break;
                            case OBS_DISTANCE: m_object[0].OBS_Distance = (System.Decimal?)value; break;
                            case OBS_DISTANCETOGO: m_object[0].OBS_DistanceToGo = (System.Decimal?)value; break;
                            case OBS_ALTITUDE: m_object[0].OBS_Altitude = (System.Decimal?)value; break;
                            // Text columns go through CoreLib.ToString with a per-column length
                            // argument, for example 50 here, 10 for OBS_OpCode, 255 for
                            // OBS_Observation and 2000 for OBS_Memo.
                            case OBS_CLASS: m_object[0].OBS_Class = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_OPCODE: m_object[0].OBS_OpCode = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case OBS_OBSERVATION: m_object[0].OBS_Observation = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                            case OBS_VIDEOCTR: m_object[0].OBS_VideoCtr = (System.Int32?)value; break;
                            case OBS_FRAMERATE: m_object[0].OBS_FrameRate = (System.Int32?)value; break;
                            case OBS_TIMEFRAME: m_object[0].OBS_TimeFrame = (System.Int32?)value; break;
                            case OBS_TIMECTR: m_object[0].OBS_TimeCtr = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_CLOCKPOS1: m_object[0].OBS_ClockPos1 = (System.Int32?)value; break;
                            case OBS_CLOCKPOS2: m_object[0].OBS_ClockPos2 = (System.Int32?)value; break;
                            case OBS_CHAR1: m_object[0].OBS_Char1 = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case OBS_CHAR2: m_object[0].OBS_Char2 = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case OBS_C1_VALUE: m_object[0].OBS_C1_Value = (System.Decimal?)value; break;
                            case OBS_C2_VALUE: m_object[0].OBS_C2_Value = (System.Decimal?)value; break;
                            case OBS_Q1_VALUE: m_object[0].OBS_Q1_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_Q2_VALUE: m_object[0].OBS_Q2_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_Q3_VALUE: m_object[0].OBS_Q3_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_U1_VALUE: m_object[0].OBS_U1_Value = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case OBS_U2_VALUE: m_object[0].OBS_U2_Value = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case OBS_U3_VALUE: m_object[0].OBS_U3_Value = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case OBS_O1_VALUE: m_object[0].OBS_O1_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_O2_VALUE: m_object[0].OBS_O2_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_O3_VALUE: m_object[0].OBS_O3_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_CD_CODE1: m_object[0].OBS_CD_Code1 = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_CD_CODE2: m_object[0].OBS_CD_Code2 = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case OBS_CONTDEFECTLENGTH: m_object[0].OBS_ContDefectLength = (System.Decimal?)value; break;
                            case OBS_CONTROL: m_object[0].OBS_Control = (System.Int64?)value; break;
                            case OBS_ATJOINT: m_object[0].OBS_AtJoint = (System.Boolean?)value; break;
                            case OBS_ATLINING: m_object[0].OBS_AtLining = (System.Boolean?)value; break;
                            case OBS_BENDCLKH: m_object[0].OBS_BendClkH = (System.Decimal?)value; break;
                            case OBS_JOINTANGLE: m_object[0].OBS_JointAngle = (System.Decimal?)value; break;
                            case OBS_TANGENTANGLE: m_object[0].OBS_TangentAngle = (System.Decimal?)value; break;
                            case OBS_WATERLEVEL: m_object[0].OBS_WaterLevel = (System.Decimal?)value; break;
                            case OBS_MATERIALCHANGE: m_object[0].OBS_MaterialChange = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_SHAPECHANGE: m_object[0].OBS_ShapeChange = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_DIMCHANGE: m_object[0].OBS_DimChange = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_REPORT_REF: m_object[0].OBS_Report_REF = (System.Guid?)value; break;
                            case OBS_LATERALSECTION_REF: m_object[0].OBS_LateralSection_REF = (System.Guid?)value; break;
                            case OBS_SECTION_REF: m_object[0].OBS_Section_REF = (System.Guid?)value; break;
                            case OBS_SEVERITY: m_object[0].OBS_Severity = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case OBS_RATEVALUE: m_object[0].OBS_RateValue = (System.Decimal?)value; break;
                            case OBS_RATETEXT: m_object[0].OBS_RateText = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_RATEDATE: m_object[0].OBS_RateDate = (System.DateTime?)value; break;
                            case OBS_RATEVISA: m_object[0].OBS_RateVisa = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_PRIORITY: m_object[0].OBS_Priority = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case OBS_DEMAND: m_object[0].OBS_Demand = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_DEMANDDATE: m_object[0].OBS_DemandDate = (System.DateTime?)value; break;
                            case OBS_GRADEH: m_object[0].OBS_GradeH = (System.Decimal?)value; break;
                            case OBS_SCOREH: m_object[0].OBS_ScoreH = (System.Decimal?)value; break;
                            case OBS_GRADES: m_object[0].OBS_GradeS = (System.Decimal?)value; break;
                            case OBS_SCORES: m_object[0].OBS_ScoreS = (System.Decimal?)value; break;
                            case OBS_GRADEO: m_object[0].OBS_GradeO = (System.Decimal?)value; break;
                            case OBS_SCOREO: m_object[0].OBS_ScoreO = (System.Decimal?)value; break;
                            case OBS_OBSERVER: m_object[0].OBS_Observer = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case OBS_CLASS_REF: m_object[0].OBS_Class_REF = (System.Guid?)value; break;
                            case OBS_CODE_REF: m_object[0].OBS_Code_REF = (System.Guid?)value; break;
                            case OBS_CODETYPEFLAGS: m_object[0].OBS_CodeTypeFlags = (System.Int64?)value; break;
                            case OBS_FOREIGN_REF: m_object[0].OBS_Foreign_REF = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                            case OBS_MEMO: m_object[0].OBS_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000); break;
                            case OBS_SORTORDER: m_object[0].OBS_SortOrder = (System.Int32?)value; break;
                            case OBS_SYSDATA: m_object[0].OBS_SysData = (System.Decimal?)value; break;
                            case OBS_DELETED: m_object[0].OBS_Deleted = (System.DateTime?)value; break;
                            case OBS_TIMESTAMP: m_object[0].OBS_TimeStamp = (System.DateTime?)value; break;
                            // The V_ flags are non-nullable bool, so null throws here, unlike the
                            // bool? columns OBS_AtJoint and OBS_AtLining.
                            case V_OBS_PICTURE1: m_object[0].V_OBS_Picture1 = (System.Boolean)value; break;
                            case V_OBS_PICTURE2: m_object[0].V_OBS_Picture2 = (System.Boolean)value; break;
                            case V_OBS_CLIP: m_object[0].V_OBS_Clip = (System.Boolean)value; break;
                            case V_OBS_COMPONENT: m_object[0].V_OBS_Component = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case V_OBS_OPENCONTDEFECT: m_object[0].V_OBS_OpenContDefect = (System.Boolean)value; break;
                            default: throw new Exception("Property " + fieldName + " Not Found!");
                        } 
                    }                    
                    catch (Exception E)
                    {
                        throw E;
                    }
                }
            }                        
            
            /// <summary>
            /// Positional access to the current row. Numbering is 1-based and follows the constant
            /// declaration order, so this[4] is OBS_Distance and this[73] is V_OBS_OpenContDefect.
            /// </summary>
            public override Object this[int fieldNo] 
            {                                                                                
                get
                {
                    // The getter has no try block. With no current row, any valid position throws
                    // NullReferenceException, and 0 or anything above 73 throws "Property <n> Not
                    // Found!".
                    switch (fieldNo)
                    {
                        case 1: return m_object[0].OBS_PK;
                        case 2: return m_object[0].OBS_Inspection_FK;
                        case 3: return m_object[0].OBS_ReverseInsp;
                        case 4: return m_object[0].OBS_Distance;
                        case 5: return m_object[0].OBS_DistanceToGo;
                        case 6: return m_object[0].OBS_Altitude;
                        case 7: return m_object[0].OBS_Class;
                        case 8: return m_object[0].OBS_OpCode;
                        case 9: return m_object[0].OBS_Observation;
                        case 10: return m_object[0].OBS_VideoCtr;
                        case 11: return m_object[0].OBS_FrameRate;
                        case 12: return m_object[0].OBS_TimeFrame;
                        case 13: return m_object[0].OBS_TimeCtr;
                        case 14: return m_object[0].OBS_ClockPos1;
                        case 15: return m_object[0].OBS_ClockPos2;
                        case 16: return m_object[0].OBS_Char1;
                        case 17: return m_object[0].OBS_Char2;
                        case 18: return m_object[0].OBS_C1_Value;
                        case 19: return m_object[0].OBS_C2_Value;
                        case 20: return m_object[0].OBS_Q1_Value;
                        case 21: return m_object[0].OBS_Q2_Value;
                        case 22: return m_object[0].OBS_Q3_Value;
                        case 23: return m_object[0].OBS_U1_Value;
                        case 24: return m_object[0].OBS_U2_Value;
                        case 25: return m_object[0].OBS_U3_Value;
                        case 26: return m_object[0].OBS_O1_Value;
                        case 27: return m_object[0].OBS_O2_Value;
                        case 28: return m_object[0].OBS_O3_Value;
                        case 29: return m_object[0].OBS_CD_Code1;
                        case 30: return m_object[0].OBS_CD_Code2;
                        case 31: return m_object[0].OBS_ContDefectLength;
                        case 32: return m_object[0].OBS_Control;
                        case 33: return m_object[0].OBS_AtJoint;
                        case 34: return m_object[0].OBS_AtLining;
                        case 35: return m_object[0].OBS_BendClkH;
                        case 36: return m_object[0].OBS_JointAngle;
                        case 37: return m_object[0].OBS_TangentAngle;
                        case 38: return m_object[0].OBS_WaterLevel;
                        case 39: return m_object[0].OBS_MaterialChange;
                        case 40: return m_object[0].OBS_ShapeChange;
                        case 41: return m_object[0].OBS_DimChange;
                        case 42: return m_object[0].OBS_Report_REF;
                        case 43: return m_object[0].OBS_LateralSection_REF;
                        case 44: return m_object[0].OBS_Section_REF;
                        case 45: return m_object[0].OBS_Severity;
                        case 46: return m_object[0].OBS_RateValue;
                        case 47: return m_object[0].OBS_RateText;
                        case 48: return m_object[0].OBS_RateDate;
                        case 49: return m_object[0].OBS_RateVisa;
                        case 50: return m_object[0].OBS_Priority;
                        case 51: return m_object[0].OBS_Demand;
                        case 52: return m_object[0].OBS_DemandDate;
                        case 53: return m_object[0].OBS_GradeH;
                        case 54: return m_object[0].OBS_ScoreH;
                        case 55: return m_object[0].OBS_GradeS;
                        case 56: return m_object[0].OBS_ScoreS;
                        case 57: return m_object[0].OBS_GradeO;
                        case 58: return m_object[0].OBS_ScoreO;
                        case 59: return m_object[0].OBS_Observer;
                        case 60: return m_object[0].OBS_Class_REF;
                        case 61: return m_object[0].OBS_Code_REF;
                        case 62: return m_object[0].OBS_CodeTypeFlags;
                        case 63: return m_object[0].OBS_Foreign_REF;
                        case 64: return m_object[0].OBS_Memo;
                        case 65: return m_object[0].OBS_SortOrder;
                        case 66: return m_object[0].OBS_SysData;
                        case 67: return m_object[0].OBS_Deleted;
                        case 68: return m_object[0].OBS_TimeStamp;
                        case 69: return m_object[0].V_OBS_Picture1;
                        case 70: return m_object[0].V_OBS_Picture2;
                        case 71: return m_object[0].V_OBS_Clip;
                        case 72: return m_object[0].V_OBS_Component;
                        case 73: return m_object[0].V_OBS_OpenContDefect;
                        // Position 0 is not a column; numbering starts at 1.
                        default: throw new Exception("Property " + fieldNo.ToString() + " Not Found!");
                    }
                }
                // Setter with the same numbering, casts and length arguments as the name indexer,
                // so a value that fails there fails here too.
                set 
                { 
                    try
                    {
                        switch(fieldNo)
                        {
                            // As with the name indexer, positions 1 and 2 take non-nullable Guids
                            // and reject null.
                            case 1 : m_object[0].OBS_PK = (System.Guid)value; break;
                            case 2 : m_object[0].OBS_Inspection_FK = (System.Guid)value; break;
                            case 3 : m_object[0].OBS_ReverseInsp = (System.Int32?)value; break;
                            case 4 : m_object[0].OBS_Distance = (System.Decimal?)value; break;
                            case 5 : m_object[0].OBS_DistanceToGo = (System.Decimal?)value; break;
                            case 6 : m_object[0].OBS_Altitude = (System.Decimal?)value; break;
                            case 7 : m_object[0].OBS_Class = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 8 : m_object[0].OBS_OpCode = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case 9 : m_object[0].OBS_Observation = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                            case 10 : m_object[0].OBS_VideoCtr = (System.Int32?)value; break;
                            case 11 : m_object[0].OBS_FrameRate = (System.Int32?)value; break;
                            case 12 : m_object[0].OBS_TimeFrame = (System.Int32?)value; break;
                            case 13 : m_object[0].OBS_TimeCtr = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 14 : m_object[0].OBS_ClockPos1 = (System.Int32?)value; break;
                            case 15 : m_object[0].OBS_ClockPos2 = (System.Int32?)value; break;
                            case 16 : m_object[0].OBS_Char1 = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case 17 : m_object[0].OBS_Char2 = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case 18 : m_object[0].OBS_C1_Value = (System.Decimal?)value; break;
                            case 19 : m_object[0].OBS_C2_Value = (System.Decimal?)value; break;
                            case 20 : m_object[0].OBS_Q1_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 21 : m_object[0].OBS_Q2_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 22 : m_object[0].OBS_Q3_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 23 : m_object[0].OBS_U1_Value = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case 24 : m_object[0].OBS_U2_Value = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case 25 : m_object[0].OBS_U3_Value = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case 26 : m_object[0].OBS_O1_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 27 : m_object[0].OBS_O2_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 28 : m_object[0].OBS_O3_Value = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 29 : m_object[0].OBS_CD_Code1 = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 30 : m_object[0].OBS_CD_Code2 = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case 31 : m_object[0].OBS_ContDefectLength = (System.Decimal?)value; break;
                            case 32 : m_object[0].OBS_Control = (System.Int64?)value; break;
                            case 33 : m_object[0].OBS_AtJoint = (System.Boolean?)value; break;
                            case 34 : m_object[0].OBS_AtLining = (System.Boolean?)value; break;
                            case 35 : m_object[0].OBS_BendClkH = (System.Decimal?)value; break;
                            case 36 : m_object[0].OBS_JointAngle = (System.Decimal?)value; break;
                            case 37 : m_object[0].OBS_TangentAngle = (System.Decimal?)value; break;
                            case 38 : m_object[0].OBS_WaterLevel = (System.Decimal?)value; break;
                            case 39 : m_object[0].OBS_MaterialChange = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 40 : m_object[0].OBS_ShapeChange = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 41: m_object[0].OBS_DimChange = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 42: m_object[0].OBS_Report_REF = (System.Guid?)value; break;
                            case 43: m_object[0].OBS_LateralSection_REF = (System.Guid?)value; break;
                            case 44: m_object[0].OBS_Section_REF = (System.Guid?)value; break;
                            case 45: m_object[0].OBS_Severity = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case 46: m_object[0].OBS_RateValue = (System.Decimal?)value; break;
                            case 47: m_object[0].OBS_RateText = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 48: m_object[0].OBS_RateDate = (System.DateTime?)value; break;
                            case 49: m_object[0].OBS_RateVisa = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 50: m_object[0].OBS_Priority = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                            case 51: m_object[0].OBS_Demand = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 52: m_object[0].OBS_DemandDate = (System.DateTime?)value; break;
                            case 53: m_object[0].OBS_GradeH = (System.Decimal?)value; break;
                            case 54: m_object[0].OBS_ScoreH = (System.Decimal?)value; break;
                            case 55: m_object[0].OBS_GradeS = (System.Decimal?)value; break;
                            case 56: m_object[0].OBS_ScoreS = (System.Decimal?)value; break;
                            case 57: m_object[0].OBS_GradeO = (System.Decimal?)value; break;
                            case 58: m_object[0].OBS_ScoreO = (System.Decimal?)value; break;
                            case 59: m_object[0].OBS_Observer = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 60: m_object[0].OBS_Class_REF = (System.Guid?)value; break;
                            case 61: m_object[0].OBS_Code_REF = (System.Guid?)value; break;
                            case 62: m_object[0].OBS_CodeTypeFlags = (System.Int64?)value; break;
                            case 63: m_object[0].OBS_Foreign_REF = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                            case 64: m_object[0].OBS_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000); break;
                            case 65: m_object[0].OBS_SortOrder = (System.Int32?)value; break;
                            case 66: m_object[0].OBS_SysData = (System.Decimal?)value; break;
                            case 67: m_object[0].OBS_Deleted = (System.DateTime?)value; break;
                            case 68: m_object[0].OBS_TimeStamp = (System.DateTime?)value; break;
                            case 69: m_object[0].V_OBS_Picture1 = (System.Boolean)value; break;
                            case 70: m_object[0].V_OBS_Picture2 = (System.Boolean)value; break;
                            case 71: m_object[0].V_OBS_Clip = (System.Boolean)value; break;
                            case 72: m_object[0].V_OBS_Component = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                            case 73: m_object[0].V_OBS_OpenContDefect = (System.Boolean)value; break;
                            default: throw new Exception("Property " + fieldNo.ToString() + " Not Found!");
                        } 
                    }                    
                    catch (Exception E)
                    {
                        throw E;
                    }
                }
            }                        
            
            /// <summary>
            /// Creates a new observation with a fresh key and optional distance and operation code.
            /// It marks the object as new through base(true) and gives it an ObjectState counting
            /// one row.
            /// </summary>
            public LsObservation(decimal? distance = null, string opCode = null) : base (true)
            {
                m_object = null;
                m_object = new TORLATIX.ValvaRia.Data.EF.LSOBS[1];
                m_object[0] = new TORLATIX.ValvaRia.Data.EF.LSOBS();
                // The key is generated here rather than left to the database, so CreateEntityKey
                // below can build a complete entity key at once.
                m_object[0].OBS_PK = Guid.NewGuid();
                // A null distance is stored as 0, so a row built with no arguments to this
                // overload still has a distance.
                m_object[0].OBS_Distance = distance ?? 0m;
                m_object[0].OBS_OpCode = opCode;
                // Must follow the key assignment, because the entity key is built from the current
                // PrimaryKey.
                CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
            
            /// <summary>
            /// A call with no arguments binds here rather than to the optional-argument
            /// constructor, because C# prefers the overload that needs no default values. The row
            /// therefore gets no generated key and no entity key.
            /// </summary>
            public LsObservation() : base (true)
            {
                m_object = null;
                m_object = new TORLATIX.ValvaRia.Data.EF.LSOBS[1];
                m_object[0] = new TORLATIX.ValvaRia.Data.EF.LSOBS();
                ObjectState = new ObjectState(true, 1);   
            }          
            
            /// <summary>
            /// Wraps an existing entity, marked not new through base(false). A null entity gives an
            /// ObjectState counting zero rows, so Data returns null.
            /// </summary>
            public LsObservation(TORLATIX.ValvaRia.Data.EF.LSOBS obj) : base(false)
            {
                m_object = null;
                m_object = new TORLATIX.ValvaRia.Data.EF.LSOBS[1];
                m_object[0] = obj;
                // A null entity skips key creation, which would otherwise build a key from
                // Guid.Empty.
                if (obj == null) ObjectState = new ObjectState(true, 0);    
                else
                {
                   // An entity loaded through a context normally already has its key. One is built
                   // from OBS_PK only when it is missing.
                   if (this.EntityKey == null) CreateEntityKey();
                   ObjectState = new ObjectState(true, 1);
                }
            }               
            
            /// <summary>
            /// Wraps a whole result array, such as one from LSOBSS, without copying it. ObjectState
            /// records its length, and a null array counts as zero rows.
            /// </summary>
            public LsObservation(TORLATIX.ValvaRia.Data.EF.LSOBS[] obj) : base(false)
            {
                m_object = null;
                m_object = obj;
                // The length counts every element. Single-row members still look only at element
                // 0, and an empty array makes them fail or fall back.
                if (obj == null) ObjectState = new ObjectState(true, 0);    
                else ObjectState = new ObjectState(true, obj.Length);                
            }     
      
            /// <summary>
            /// Builds an error-carrying object. ObjectState holds the exception, and the single
            /// slot is null so Data is null and row accessors take their fallback paths.
            /// </summary>
            public LsObservation(Exception err) : base(false)
            {
                m_object = null;
                m_object = new TORLATIX.ValvaRia.Data.EF.LSOBS[1];
                m_object[0] = null;
                ObjectState = new ObjectState(err);
            }                                     
            
            /// <summary>
            /// Loads LSOBS rows as an array. It builds query text over the table aliased T0, adds
            /// the optional WHERE criteria and ORDER BY, and applies skip and take with LINQ before
            /// running the query. The criteria and orderBy strings are inserted into the text
            /// exactly as given.
            /// </summary>
            public static TORLATIX.ValvaRia.Data.EF.LSOBS[] LSOBSS(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
            {      
                // Paging needs a defined order. With skip 5 and no orderBy, the order falls back
                // to T0.OBS_SortOrder before any skipping.
                if (String.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = LsObservation.SortOrderBy.Default;
                string SqlStat = "";
                            
                // A negative take selects this branch, whose query text is built the same way as
                // the other branch.
                if (take < 0) // Previous 
                {
                    // Example: skip 0 and take -10 gives take 10. Skip -1 and take -1 resets both
                    // to 0, and since neither was positive at the orderBy check, no default order
                    // was added.
                    if (skip == take) skip = take = 0;  // Get Last One
                    else take = (take * (-1)); // Use 10 for Get 10 Previous      
                    SqlStat += "SELECT * FROM LSOBS T0 ";
                    if (!String.IsNullOrEmpty(criteria)) SqlStat = SqlStat + "WHERE " + criteria + " ";
                }
                else              
                {
                    SqlStat += "SELECT * FROM LSOBS T0 ";
                    if (!String.IsNullOrEmpty(criteria)) SqlStat = SqlStat + "WHERE " + criteria + " ";
                    SqlStat += " ";
                }
                // Any order string, whether supplied or defaulted, is appended last, after the
                // optional WHERE clause.
                if (!String.IsNullOrEmpty(orderBy)) SqlStat = SqlStat + "ORDER BY " + orderBy;
                              
                // The query runs against the caller's context with the shared
                // BaseObjects.MergeOption, which decides how results merge with entities the
                // context already tracks.
                ObjectQuery<TORLATIX.ValvaRia.Data.EF.LSOBS> Query = new System.Data.Entity.Core.Objects.ObjectQuery<TORLATIX.ValvaRia.Data.EF.LSOBS>(SqlStat,
                                                                                                                                    ent,
                                                                                                                                    BaseObjects.MergeOption);     
                // Example: skip 20, take 10 returns rows 21 to 30 in the chosen order. Skip 0 with
                // take 10 also takes this path.
                if (skip >=0 && take > 0) return Query.Skip(skip).Take(take).ToArray();
                // A positive skip with take 0 returns everything after the skipped rows. When
                // neither skip nor take is positive, the whole result is returned.
                if (skip > 0) return Query.Skip(skip).ToArray();
                return Query.ToArray();                  
            }
            
            /// <summary>
            /// Looks up a single row by primary key through the context. Returns null when none
            /// exists.
            /// </summary>
            public static TORLATIX.ValvaRia.Data.EF.LSOBS FindByPK(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, Guid pk)
            { 
                
                object Obj = null;
                
                // TryGetObjectByKey first checks entities the context already tracks and only then
                // queries the store. The key is built from the container name, entity set and
                // OBS_PK.
                if (ent.TryGetObjectByKey(new System.Data.Entity.Core.EntityKey("WCUSEREntities.LSOBS","OBS_PK", pk),out Obj)) return (TORLATIX.ValvaRia.Data.EF.LSOBS)Obj;
                
                return null;
                
            }   
                        
            /// <summary>
            /// Returns a sort-order base for new rows. When no row has a null OBS_SortOrder, the
            /// row count is used; otherwise the largest non-null OBS_SortOrder is used, or 0 if
            /// none.
            /// </summary>
            public static int MaxSortOrder(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent)
            {
                // The null check runs without tracking and stops at one row, so it only tests
                // whether any null sort order exists.
                if (new System.Data.Entity.Core.Objects.ObjectQuery<TORLATIX.ValvaRia.Data.EF.LSOBS>(@"Select OBS_PK FROM LSOBS WHERE OBS_SortOrder is Null", ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking).Top("1").Count() == 0)
                {
                    return ent.LSOBS.Count();               
                }    
                // Max skips null values, and GetValueOrDefault turns an all-null result into 0.
                return ent.LSOBS.Max(p=>p.OBS_SortOrder).GetValueOrDefault();            
            }
                           
            
            
            /// <summary>
            /// Counts LSOBS rows matching optional criteria with a single aggregate query. The
            /// criteria text is inserted into the query as given.
            /// </summary>
            public static int Count(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, string criteria)
            {         
                
                // No alias is defined in this text, so criteria written with the T0 prefix, as in
                // the SortOrderBy constants, do not fit here.
                string SqlStat = "SELECT Count(*) AS CNT   " +
                                 "FROM LSOBS " +
                                 ((String.IsNullOrEmpty(criteria))?"":"WHERE " + criteria + " ") +
                                 " ";                 
                ObjectQuery<Int32> Query = new System.Data.Entity.Core.Objects.ObjectQuery<Int32>(SqlStat,
                                                                                      ent,
                                                                                      System.Data.Entity.Core.Objects.MergeOption.NoTracking);    
                  
                // The aggregate query yields one value, so element 0 is the count.
                return Query.ToArray()[0];                  
            }
             
            /// <summary>
            /// Static wrapper around the single-entity constructor. A null entity gives an object
            /// whose ObjectState counts zero rows.
            /// </summary>
            public static LsObservation Cast(TORLATIX.ValvaRia.Data.EF.LSOBS obj)
            { 
                return (new LsObservation(obj));                
            }
            
            /// <summary>
            /// Returns Name, so every instance prints as LSOBS rather than showing row data.
            /// </summary>
            public override string ToString()
            {
                return this.Name;
            }
            
            /// <summary>
            /// Declared with new, so this method hides object.GetType instead of overriding it.
            /// Only calls made through a variable typed LsObservation reach it.
            /// </summary>
            public new System.Type GetType()
            {
                return typeof(LsObservation);
            }            
            
            /// <summary>
            /// Reflects over the LSOBS entity's properties and keeps those whose names start with
            /// Name followed by an underscore.
            /// </summary>
            public override System.Reflection.PropertyInfo[] GetFieldProperties()
            {
                return ((System.Reflection.PropertyInfo[])typeof(TORLATIX.ValvaRia.Data.EF.LSOBS).GetProperties().Where(r => r.Name.StartsWith(this.Name + "_")).ToArray());
            }
            
            /// <summary>
            /// Builds an entity key for the current row and stores it on the entity through the
            /// EntityKey setter. It reads PrimaryKey, so it must run after OBS_PK has its final
            /// value, as the constructors and the PrimaryKey setter arrange.
            /// </summary>
            private void CreateEntityKey()
            {          
                System.Data.Entity.Core.EntityKey Key = new System.Data.Entity.Core.EntityKey();
                // The container and entity set names come from the class names, WCUSEREntities and
                // LSOBS, matching the key FindByPK builds.
                Key.EntityContainerName = typeof(TORLATIX.ValvaRia.Data.EF.WCUSEREntities).Name.ToString();
                Key.EntitySetName = typeof(TORLATIX.ValvaRia.Data.EF.LSOBS).Name;
                Key.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[]
                {
                    new System.Data.Entity.Core.EntityKeyMember("OBS_PK",PrimaryKey)   
                };
                // When there is no current row, the EntityKey setter swallows the failure and no
                // key is stored anywhere.
                EntityKey = Key;
            }            
            
            /// <summary>
            /// Lets BaseObjects ask for the maximum sort order with a general ObjectContext. The
            /// context is cast to WCUSEREntities, so any other context type throws
            /// InvalidCastException.
            /// </summary>
            internal override int MaxSortOrder(System.Data.Entity.Core.Objects.ObjectContext ent)
            {
                return MaxSortOrder((TORLATIX.ValvaRia.Data.EF.WCUSEREntities)ent);
            }
    
    }
}
