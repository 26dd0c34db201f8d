/*
 * Wraps the CLASS entity as a business object whose children are BASECODE rows linked by
 * BC_Class_FK. FindByCatalogAndItem looks first among entities the context tracks, then in the
 * store. Delete either deletes child base codes through OnDeleteCallBack before
 * BaseObjects.Delete, or hands over to DeleteUndo. Child listing and creation go through
 * OnSelectCallBack and OnNewCallBack, and build their criteria from BaseCode's column-name
 * constants.
 */
using System;
using System.ServiceModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
        [Serializable]
        [DataContract]
        [DefaultProperty("Name")]
        public sealed class Class : BaseObjects<Class, CLASS>
        {

                /// <summary>
                /// Column names of CLASS, for use in criteria strings.
                /// </summary>
                public const string CLASS_PK = "CLASS_PK";
                public const string CLASS_CATALOG_FK = "CLASS_Catalog_FK";
                public const string CLASS_LEVEL = "CLASS_Level";
                public const string CLASS_ITEM = "CLASS_Item";
                public const string CLASS_REMARKS = "CLASS_Remarks";
                public const string CLASS_CHILDCAPTION = "CLASS_ChildCaption";
                public const string CLASS_ISVIRTUAL = "CLASS_IsVirtual";
                public const string CLASS_TRANSLATION_ID = "CLASS_Translation_ID";
                public const string CLASS_ICON_ID = "CLASS_Icon_ID";
                public const string CLASS_SORTORDER = "CLASS_SortOrder";
                public const string CLASS_SYSDATA = "CLASS_SysData";
                public const string CLASS_DELETED = "CLASS_Deleted";
                public const string CLASS_TIMESTAMP = "CLASS_TimeStamp";


                /// <summary>
                /// Creates a new class with a fresh GUID key and the given item; the key is created
                /// only after CLASS_PK is set.
                /// </summary>
                public Class(string item = "New Class") : base(true)
                {
                        m_object = new CLASS[] { new CLASS() };
                        m_object[0].CLASS_PK = Guid.NewGuid();
                        m_object[0].CLASS_Item = item;
                        CreateEntityKey();
                        // Activate ChangeControl after initialization
                        ObjectState = new ObjectState(true, 1);
                }

                /// <summary>
                /// The parameterless call new Class() binds here rather than to the string
                /// overload, so no entity or key is created.
                /// </summary>
                public Class()
                {
                }

                public Class(CLASS obj) : base(obj)
                {
                }

                public Class(CLASS[] obj) : base(obj)
                {
                }

                public Class(Exception err) : base(err)
                {
                }

                public static CLASS[] CLASSS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
                {
                    return GetObjects(ent, criteria, orderBy, skip, take);
                }

                /// <summary>
                /// Same result as CLASSS under the other plural spelling.
                /// </summary>
                public static CLASS [] CLASSES(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
                {
                    return CLASSS(ent, criteria, orderBy, skip, take);
                }

                public static CLASS FindByCatalogAndItem(WCCATEntities ent, Guid catalog, string item)
                {
                    // A null or empty item returns null before any lookup.
                    if (string.IsNullOrEmpty(item)) return null;

                    // Deleted entries are requested as well, so a class that was deleted in the
                    // context makes this loop return null.
                    foreach (var obj in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(CLASS))))
                    {
                        CLASS cls = (CLASS)obj.Entity;
                        if (cls.CLASS_Catalog_FK == catalog && item.Equals(cls.CLASS_Item, StringComparison.OrdinalIgnoreCase))
                        {
                            if (obj.State == EntityState.Deleted) return null;
                            return cls;
                        }
                    }

                    // Reached only when no tracked CLASS matches, either by catalog or by
                    // case-insensitive item.
                    return ent.CLASS.FirstOrDefault(r => r.CLASS_Catalog_FK == catalog && r.CLASS_Item.Equals(item, StringComparison.OrdinalIgnoreCase));
                }

                //----------------------------------------------- Callbacks ---------------------------------

                public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
                {
                    // Options at or below 1 go to DeleteUndo. Above 1, bit 2 decides whether child
                    // base codes go first; for example options 6 deletes children with 14, then
                    // the class with 6.
                    if (options > 1)
                    { 
                        // Delete childs
                        if ((options & 2) != 0)
                        {
                            // Each child BASECODE is wrapped and sent through OnDeleteCallBack;
                            // there BaseCode.Delete can in turn remove its own PARAMX and CHAREXT
                            // children.
                            foreach (BASECODE bc in BaseCode.BASECODES((WCCATEntities)ent, "T0." + BaseCode.BC_CLASS_FK + " = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                            {
                                obj.OnDeleteCallBack(new BaseCode(bc), options | 8, reference);                                
                            }
                        }

                        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);                       
                    }
                    else
                        return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
                }

                //----------------------------------------------- Childs -------------------------------------
                public BASECODE[] BASECODES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
                {
                    if (OnSelectCallBack == null) return null;

                    // Caller criteria are wrapped in parentheses and ANDed with the filter on this
                    // class's key. With empty criteria, only the filter remains.
                    if (!string.IsNullOrEmpty(criteria))
                        criteria = "(" + criteria + ") AND ";

                    criteria += "(T0." + BaseCode.BC_CLASS_FK + " = GUID '" + PrimaryKey.ToString() + "')";
                    return (BASECODE[])OnSelectCallBack(typeof(BaseCode), new object[] { criteria, orderBy, skip, take});
                }

                public BaseCode NewBaseCode(string item = "New Base Code", bool seekFirst = false)
                {
                    if (OnNewCallBack == null)
                        return null;
                    
                    // The callback builds the BaseCode from these arguments; afterwards its data
                    // takes this class's catalog and key.
                    BaseCode bc = (BaseCode)OnNewCallBack(typeof(BaseCode), new object[] { "", item, this.PrimaryKey, seekFirst });

                    if (bc.Data != null)
                    {
                        bc.Data.BC_Catalog_FK = Data.CLASS_Catalog_FK;
                        bc.Data.BC_Class_FK = this.PrimaryKey;
                    }
                    return bc;
                }

                /// <summary>
                /// Wraps an existing BASECODE entity through the new-object callback, or returns
                /// null when none is set.
                /// </summary>
                public BaseCode NewBaseCode(BASECODE obj)
                {
                    if (OnNewCallBack == null)
                        return null;
                    else
                        return (BaseCode)OnNewCallBack(typeof(BaseCode), new object[] { obj });
                }
                
                public BaseCode Cast(BASECODE obj)      {return NewBaseCode(obj);}
        }
}
