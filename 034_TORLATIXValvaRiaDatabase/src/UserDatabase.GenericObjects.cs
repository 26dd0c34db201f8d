/*
 * Adds generic, type-driven entry points to UserDatabase that cover many entity types at once.
 * NewAnyObject maps a requested Type to the matching New* factory and then applies template
 * default values to the result. Cast maps an EntityObject to its business wrapper by exact runtime
 * type, and Delete, Update and Insert send generic entities through Cast to the business-object
 * overloads. FindByKey looks up an entity by its qualified entity-set key. SetProfile builds each
 * section's OBJ_Profile text from shape, sizes and unit, and keeps the working template's columns
 * in the m_SetProfileTemplate field, which is reloaded only when the template key changes.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.SqlClient;
using System.Linq;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase : Database, IDisposable
    {
        #region MethodS

        /// <summary>
        /// Accepts either the entity class or its business wrapper class, so callers can ask for,
        /// say, typeof(NODE) or typeof(Business.Node) and get the same kind of object. Matching
        /// uses Type.Equals, so only the exact listed types match; a subclass of a listed type
        /// falls through every branch. Any type whose branch assigns nothing, or that matches no
        /// branch, yields null.
        /// </summary>
        public object NewAnyObject(Type objectType, SystemDatabase sysDb, SYSTPL template)
        {
            // Starting at null lets the closing check skip template defaults for every type that
            // produced no object.
            Business.BaseObjects result = null;

            if (objectType.Equals(typeof(OPERATOR)) || objectType.Equals(typeof(Business._Operator)))
            {
                result = NewOperator(null, "New Operator");
            }
            else if (objectType.Equals(typeof(POINT)) || objectType.Equals(typeof(Business._Point)))
            {
                result = NewPoint(0, 0, 0);
            }
            else if (objectType.Equals(typeof(DOCU)) || objectType.Equals(typeof(Business.Docu)))
            {
                result = NewDocu("New Document");
            }
            else if (objectType.Equals(typeof(DOCUX)) || objectType.Equals(typeof(Business.DocuX)))
            {
            }
            else if (objectType.Equals(typeof(EQUIPMENT)) || objectType.Equals(typeof(Business.Equipment)))
            {
                result = NewEquipment("New Equipment");
            }
            else if (objectType.Equals(typeof(GEOOBJ)) || objectType.Equals(typeof(Business.GeoObject)))
            {
                // Geo objects, nodes and sections are created through the object returned by
                // CurrentProject() rather than on the database directly, so these three branches
                // depend on a current project being available.
                result = CurrentProject().NewGeoObject("New Geo Object");
            }
            else if (objectType.Equals(typeof(GEOOBJX)) || objectType.Equals(typeof(Business.GeoObjX)))
            {
            }
            else if (objectType.Equals(typeof(JOB)) || objectType.Equals(typeof(Business.Job)))
            {
                result = NewJob("New Job");
            }
            else if (objectType.Equals(typeof(JOBPOS)) || objectType.Equals(typeof(Business.JobPos)))
            {
                result = NewJobPos();
            }
            else if (objectType.Equals(typeof(JOBPX)) || objectType.Equals(typeof(Business.JobPX)))
            {
            }
            else if (objectType.Equals(typeof(NODE)) || objectType.Equals(typeof(Business.Node)))
            {
                result = CurrentProject().NewNode(key: "New Node");
            }
            else if (objectType.Equals(typeof(NODBLDG)) || objectType.Equals(typeof(Business.NodeBuilding)))
            {
                result = NewNodeBuilding("New Node Building");
            }
            else if (objectType.Equals(typeof(NODENTRY)) || objectType.Equals(typeof(Business.NodeEntry)))
            {
                result = NewNodeEntry("New Node Entry");
            }
            else if (objectType.Equals(typeof(NODHIST)) || objectType.Equals(typeof(Business.NodeHistory)))
            {
                result = NewNodeHistory("New History");
            }
            else if (objectType.Equals(typeof(NODINSP)) || objectType.Equals(typeof(Business.NodeInspection)))
            {
                result = NewNodeInspection("New Inspection");
            }
            else if (objectType.Equals(typeof(NODMES)) || objectType.Equals(typeof(Business.NodeMes)))
            {
                result = NewNodeMes("New Measurement");
            }
            else if (objectType.Equals(typeof(NODMP)) || objectType.Equals(typeof(Business.NodeMesPoint)))
            {
                result = NewNodeMesPoint();
            }
            else if (objectType.Equals(typeof(NODOBS)) || objectType.Equals(typeof(Business.NodeObservation)))
            {
                result = NewNodeObservation();
            }
            else if (objectType.Equals(typeof(NODOBSMM)) || objectType.Equals(typeof(Business.NodeObsMM)))
            {
                result = NewNodeObsMM("New Multi Media File");
            }
            else if (objectType.Equals(typeof(NODPART)) || objectType.Equals(typeof(Business.NodePart)))
            {
                result = NewNodePart("New Node Part");
            }
            else if (objectType.Equals(typeof(NODPX)) || objectType.Equals(typeof(Business.NodePX)))
            {
            }
            else if (objectType.Equals(typeof(NODREP)) || objectType.Equals(typeof(Business.NodeReport)))
            {
                result = NewNodeReport("New Node Report");
            }
            else if (objectType.Equals(typeof(NODSTAT)) || objectType.Equals(typeof(Business.NodeStatistics)))
            {
                result = NewNodeStatistics();
            }
            else if (objectType.Equals(typeof(PARTICIPANT)) || objectType.Equals(typeof(Business.Participant)))
            {
                result = NewParticipant(null, "New Participant");
            }
            else if (objectType.Equals(typeof(PROJECT)) || objectType.Equals(typeof(Business.Project)))
            {
                result = NewProject("New Project", "UKN", false);
            }
            else if (objectType.Equals(typeof(PROJHIST)) || objectType.Equals(typeof(Business.ProjectHistory)))
            {
                result = NewProjectHistory("New History", "UKN", "UKN", null);
            }
            else if (objectType.Equals(typeof(PROJECTPX)) || objectType.Equals(typeof(Business.ProjectPX)))
            {
            }
            else if (objectType.Equals(typeof(SECHIST)) || objectType.Equals(typeof(Business.SecHistory)))
            {
                result = NewSecHistory("New History");
            }
            else if (objectType.Equals(typeof(SECINSP)) || objectType.Equals(typeof(Business.SecInspection)))
            {
                result = NewSecInspection("New Inspection");
            }
            else if (objectType.Equals(typeof(SECMES)) || objectType.Equals(typeof(Business.SecMes)))
            {
                result = NewSecMes("New Measurement");
            }
            else if (objectType.Equals(typeof(SECMP)) || objectType.Equals(typeof(Business.SecMesPoint)))
            {
                result = NewSecMesPoint();
            }
            else if (objectType.Equals(typeof(SECOBS)) || objectType.Equals(typeof(Business.SecObservation)))
            {
                result = NewSecObservation();
            }
            else if (objectType.Equals(typeof(SECOBSMM)) || objectType.Equals(typeof(Business.SecObsMM)))
            {
                result = NewSecObsMM("New Multi Media File");
            }
            else if (objectType.Equals(typeof(SECPX)) || objectType.Equals(typeof(Business.SecPX)))
            {
            }
            else if (objectType.Equals(typeof(SECREP)) || objectType.Equals(typeof(Business.SecReport)))
            {
                result = NewSecReport("New Section Report");
            }
            else if (objectType.Equals(typeof(SECSOC)) || objectType.Equals(typeof(Business.SecSocket)))
            {
            }
            else if (objectType.Equals(typeof(SECSTAT)) || objectType.Equals(typeof(Business.SecStatistics)))
            {
                result = NewSecStatistics();
            }
            else if (objectType.Equals(typeof(SECTION)) || objectType.Equals(typeof(Business.Section)))
            {
                result = CurrentProject().NewSection(key: "New Section");
            }
            else if (objectType.Equals(typeof(TECHASST)) || objectType.Equals(typeof(Business.TechAsset)))
            {
                result = NewTechAsset("New Technical Asset");
            }
            else if (objectType.Equals(typeof(TAPX)) || objectType.Equals(typeof(Business.TechAssetPX)))
            {
            }
            else if (objectType.Equals(typeof(USRCLASS)) || objectType.Equals(typeof(Business.UserClass)))
            {
                result = NewUserClass("New Class", "UKN", 0m);
            }
            else if (objectType.Equals(typeof(USRCOL)) || objectType.Equals(typeof(Business.UserColumn)))
            {
            }
            else if (objectType.Equals(typeof(USRLIST)) || objectType.Equals(typeof(Business.UserListItem)))
            {
                result = NewUserListItem("New List", null, null, "New List Item", false);
            }
            else if (objectType.Equals(typeof(USRSYMBOL)) || objectType.Equals(typeof(Business.UserSymbol)))
            {
                result = NewUserSymbol("New Symbol", "UKN", null);
            }
            else if (objectType.Equals(typeof(USRTPL)) || objectType.Equals(typeof(Business.UserTemplate)))
            {
                result = NewUserTemplate("New Template", "UKN", "1.0.0.0", false);
            }
            else if (objectType.Equals(typeof(USRTRASH)) || objectType.Equals(typeof(Business.UserTrash)))
            {
            }
            else if (objectType.Equals(typeof(USRVAR)) || objectType.Equals(typeof(Business.UserVariant)))
            {
                result = NewUserVariant("New Variant Description", "New Variant", false);
            }
            else if (objectType.Equals(typeof(USRVER)) || objectType.Equals(typeof(Business.UserVers)))
            {
                result = NewUserVers("1.0.0.0", false);
            }

            // Defaults are applied only when an object was created and a template was supplied, so
            // a null template (for example from the Guid overload when the lookup finds nothing)
            // returns a bare new object.
            if (result != null && template != null)
                ApplyTemplateDefaultValues(result, sysDb, template);

            return result;
        }

        /// <summary>
        /// SystemTemplate
        /// </summary>
        /// <param name="objectType"></param>
        /// <param name="sysDb"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        public object NewAnyObject(Type objectType, SystemDatabase sysDb, Business.SysTemplate template)
        {
            // Unwraps the SYSTPL entity held in the business template's Data and forwards to the
            // SYSTPL overload. The template argument itself must not be null, because Data is read
            // from it without a check.
            return NewAnyObject(objectType, sysDb, template.Data);
        }

        /// <summary>
        /// Resolves a template primary key to its SYSTPL record through the system database, then
        /// forwards to the SYSTPL overload. If sysDb is null, the object is still created, just
        /// without template defaults.
        /// </summary>
        public object NewAnyObject(Type objectType, SystemDatabase sysDb, Guid tplPk)
        {
            SYSTPL template = null;
            if (sysDb != null)
            {
                // The Guid is written in its default hyphenated form inside a GUID'...' literal in
                // the filter text, so the filter selects templates whose TPL_PK equals tplPk.
                SYSTPL[] temp = sysDb.SYSTPLS($"T0.TPL_PK = GUID'{tplPk}'", "", 0, 0);
                // Only the first returned record is used; if none matches, template stays null and
                // the new object gets no defaults.
                if (temp.Count() > 0)
                {
                    template = temp[0];
                }
            }
            return NewAnyObject(objectType, sysDb, template);
        }

        /// <summary>
        /// This methods does a cast from the general EntityObject to the specified 
        /// Business Object. Typical usage: Foreach(item in Collection) { BaseObject bo = Cast(item); ...}
        /// </summary>
        /// <param name="obj">Framework-related FD_* EntityObject</param>
        /// <returns>Business Object class (projects, pipes, sections,...)</returns>
        public Business.BaseObjects Cast(EntityObject obj)
        {
            // Dispatches on the exact runtime type to the strongly typed Cast overload for that
            // entity. A null obj throws here, and a subclass of a listed entity does not match its
            // parent's branch.
            Type type = obj.GetType();
            if (type.Equals(typeof(PROJECT)))
            {
                return Cast((PROJECT)obj);
            }
            else if (type.Equals(typeof(PROJHIST)))
            {
                return Cast((PROJHIST)obj);
            }
            else if (type.Equals(typeof(DOCU)))
            {
                return Cast((DOCU)obj);
            }
            else if (type.Equals(typeof(SECTION)))
            {
                return Cast((SECTION)obj);
            }
            else if (type.Equals(typeof(SECHIST)))
            {
                return Cast((SECHIST)obj);
            }
            else if (type.Equals(typeof(SECINSP)))
            {
                return Cast((SECINSP)obj);
            }
            else if (type.Equals(typeof(SECOBS)))
            {
                return Cast((SECOBS)obj);
            }
            else if (type.Equals(typeof(SECOBSMM)))
            {
                return Cast((SECOBSMM)obj);
            }
            else if (type.Equals(typeof(SECREP)))
            {
                return Cast((SECREP)obj);
            }
            else if (type.Equals(typeof(SECMES)))
            {
                return Cast((SECMES)obj);
            }
            else if (type.Equals(typeof(SECMP)))
            {
                return Cast((SECMP)obj);
            }
            else if (type.Equals(typeof(NODE)))
            {
                return Cast((NODE)obj);
            }
            else if (type.Equals(typeof(NODHIST)))
            {
                return Cast((NODHIST)obj);
            }
            else if (type.Equals(typeof(NODPART)))
            {
                return Cast((NODPART)obj);
            }
            else if (type.Equals(typeof(NODENTRY)))
            {
                return Cast((NODENTRY)obj);
            }
            else if (type.Equals(typeof(NODBLDG)))
            {
                return Cast((NODBLDG)obj);
            }
            else if (type.Equals(typeof(NODINSP)))
            {
                return Cast((NODINSP)obj);
            }
            else if (type.Equals(typeof(NODOBS)))
            {
                return Cast((NODOBS)obj);
            }
            else if (type.Equals(typeof(NODOBSMM)))
            {
                return Cast((NODOBSMM)obj);
            }
            else if (type.Equals(typeof(NODREP)))
            {
                return Cast((NODREP)obj);
            }
            else if (type.Equals(typeof(LOCATION)))
            {
                return Cast(((LOCATION)obj));
            }
            else if (type.Equals(typeof(GEOOBJ)))
            {
                return Cast((GEOOBJ)obj);
            }
            else if (type.Equals(typeof(GEOOBJX)))
            {
                return Cast((GEOOBJX)obj);
            }
            else if (type.Equals(typeof(POINT)))
            {
                return Cast((POINT)obj);
            }
            else if (type.Equals(typeof(JOB)))
            {
                return Cast((JOB)obj);
            }
            else if (type.Equals(typeof(PROJECTPX)))
            {
                return Cast((PROJECTPX)obj);
            }
            else if (type.Equals(typeof(DOCUX)))
            {
                return Cast((DOCUX)obj);
            }
            else if (type.Equals(typeof(TECHASST)))
            {
                return Cast((TECHASST)obj);
            }
            else if (type.Equals(typeof(JOBPX)))
            {
                return Cast((JOBPX)obj);
            }
            else if (type.Equals(typeof(SECPX)))
            {
                return Cast((SECPX)obj);
            }
            else if (type.Equals(typeof(USRTPL)))
            {
                return Cast((USRTPL)obj);
            }
            else if (type.Equals(typeof(USRVAR)))
            {
                return Cast((USRVAR)obj);
            }
            else if (type.Equals(typeof(USRCLASS)))
            {
                return Cast((USRCLASS)obj);
            }
            else if (type.Equals(typeof(USRSYMBOL)))
            {
                return Cast((USRSYMBOL)obj);
            }
            else if (type.Equals(typeof(USRCOL)))
            {
                return Cast((USRCOL)obj);
            }

            //parameterization
            else if (type.Equals(typeof(USRLIST)))
            {
                return Cast((USRLIST)obj);
            }
            else if (type.Equals(typeof(USRTRASH)))
            {
                return Cast((USRTRASH)obj);
            }
            else if (type.Equals(typeof(USRVER)))
            {
                return Cast((USRVER)obj);
            }
            else if (type.Equals(typeof(JOBPOS)))
            {
                return Cast((JOBPOS)obj);
            }
            else if (type.Equals(typeof(JOBPOSMM)))
            {
                return Cast((JOBPOSMM)obj);
            }
            else if (type.Equals(typeof(JOBVAR)))
            {
                return Cast((JOBVAR)obj);
            }
            else if (type.Equals(typeof(JOBPOSCOST)))
            {
                return Cast((JOBPOSCOST)obj);
            }

            // Any other entity type maps to null; Delete, Update and Insert below treat that null
            // as "unsupported" and return without touching the database.
            return null;
        }


        /// <summary>
        /// Deletes the passed Framework-related EntityObject
        /// </summary>
        /// <param name="obj">EntityObject "FD_Project", "FD_ProjectHist", "FD_Sec",...</param>
        public bool Delete(EntityObject obj, int options = 1)
        {
            // The generic entity is wrapped first, so deletion follows the same business-object
            // path as a typed delete. The options value, default 1, is passed through unchanged,
            // and the third argument is always null.
            Business.BaseObjects cast = Cast(obj);
            if (cast == null)
                return false;

            return Delete(cast, options, null);
        }

        /// <summary>
        /// Updates the passed Framework-related EntityObject. Attention: The object must
        /// exist in the database. No checks are done whether the new object is valid, unique,...
        /// </summary>
        /// <param name="obj">EntityObject "FD_Project", "FD_ProjectHist", "FD_Sec",...</param>
        public bool Update(EntityObject obj)
        {
            // Wraps the entity and hands the wrapper to the business-level Update with option 1.
            // Returns false when Cast does not recognise the type.
            Business.BaseObjects cast = Cast(obj);
            if (cast == null)
                return false;

            return Update(cast, 1);
        }

        /// <summary>
        /// Inserts the passed Framework-related EntityObject. Attention: The object must
        /// "pure" and not already exist. No logic or checks are used other than inserting
        /// the new object into its parent collection.
        /// </summary>
        /// <param name="obj">EntityObject "FD_Project", "FD_ProjectHist", "FD_Sec",...</param>
        /// <returns>New Business Object with respective EntityObject in it</returns>
        public Business.BaseObjects Insert(EntityObject obj)
        {
            // The returned business object wraps the entity passed in; null is returned when Cast
            // does not recognise the type.
            Business.BaseObjects new_obj = Cast(obj);
            if (new_obj == null)
                return null;

            // The flag is set on this same wrapper before the business-level Insert receives it,
            // so it must come before the call.
            new_obj.Insertable = true;

            return Insert(new_obj, 1);
        }

        /// <summary>
        /// Finds an object by its full key that consists of a table name, key name and key value.
        /// The table name is something like "FD_Project", key name is something like "FD_Project_PK"
        /// and the key value is a regular GUID. The method executes no database queries, it simply asks the
        /// Entity-Framework to find it in the cache of the ObjectContext. 
        /// </summary>
        /// <param name="table">Name of the table in the DataModel; for example "FD_Project"</param>
        /// <param name="keyName">Name of the key in the DataModel; for example "FD_Project_PK"</param>
        /// <param name="keyValue">The value of the key, type GUID</param>
        /// <returns>EntityObject or null reference</returns>
        public EntityObject FindByKey(string table, string keyName, Guid keyValue)
        {
            // Builds a single-member key for the entity set qualified by the WCUSEREntities
            // container. For example, table "FD_Project" gives the set name
            // "WCUSEREntities.FD_Project". Composite keys cannot be expressed through this method.
            EntityKey key = new EntityKey("WCUSEREntities." + table, keyName, keyValue);

            object result = null;
            // The boolean result is ignored. When the key is not found, result keeps its null
            // value and the method returns null.
            m_entity.TryGetObjectByKey(key, out result);

            // A found object that is not an EntityObject would make this cast throw
            // InvalidCastException.
            return (EntityObject)result;
        }

        /// <summary>
        /// Finds the suitable template object for the ValvaRia profile and modifies the OBJ_Profile attribute
        /// for the sections. 
        /// </summary>
        /// <param name="sections">FD_Sec objects</param>
        /// <param name="tplPk">Template key</param>
        /// <param name="sysDB">System database</param>
        public void SetProfile(SECTION[] sections, Guid tplPk, SystemDatabase sysDB)
        {
            // A null array does nothing. sysDB is used without a check, so it must be non-null
            // whenever sections is.
            if (sections != null)
            {
                // The program view with key "detail_s" is looked up once for the whole batch. If
                // it does not exist, a null key is passed to every per-section call.
                PROGVIEW profileView = sysDB.Entity.PROGVIEW.FirstOrDefault(x => x.PV_Key == "detail_s");
                Guid? pvPk = profileView?.PV_PK;
                // The per-section calls share the m_SetProfileTemplate field, so the working
                // template is fetched only on the first section and then reused for the rest while
                // tplPk stays the same.
                foreach (SECTION sec in sections)
                {
                    SetProfile(sec, tplPk, pvPk, sysDB);
                }
            }
        }


        /// <summary>
        /// The cache field is keyed by tplPk alone. progViewPk and sysDB affect the loaded columns
        /// only when the key changes, so a later call with the same tplPk but a different view
        /// reuses the columns loaded earlier.
        /// </summary>
        public void SetProfile(SECTION section, Guid tplPk, Guid? progViewPk, SystemDatabase sysDB)
        {
            if (m_SetProfileTemplate.Key != tplPk)
            {
                // Replaces the whole cached pair, so the columns always belong to the template key
                // stored next to them.
                m_SetProfileTemplate = new KeyValuePair<Guid, USRCOL[]>(tplPk, GetWorkingTemplate(tplPk, progViewPk, sysDB, false));
            }
            USRCOL[] columns = m_SetProfileTemplate.Value;
            // Each lookup takes the first non-deleted column (COL_Deleted == null) bound to the
            // field, with a case-insensitive name comparison. When no such column exists, null is
            // passed on to FieldValueToText below.
            USRCOL colShape = columns.Where(item => item.COL_Bound_Column.Equals("OBJ_Shape", StringComparison.InvariantCultureIgnoreCase) && item.COL_Deleted == null).FirstOrDefault();
            USRCOL colSize1 = columns.Where(item => item.COL_Bound_Column.Equals("OBJ_Size1", StringComparison.InvariantCultureIgnoreCase) && item.COL_Deleted == null).FirstOrDefault();
            USRCOL colSize2 = columns.Where(item => item.COL_Bound_Column.Equals("OBJ_Size2", StringComparison.InvariantCultureIgnoreCase) && item.COL_Deleted == null).FirstOrDefault();

            // Unit precedence: the section's own OBJ_Unit comes first, then the unit of the column
            // bound to OBJ_Size1, and otherwise the unit stays empty.
            string unitText = "";
            if (!string.IsNullOrEmpty(section.OBJ_Unit))
            {
                unitText = Convert.ToString(section.OBJ_Unit);
            }
            else if (colSize1 != null && colSize1.COL_Unit != null)
            {
                unitText = colSize1.COL_Unit;
            }
            // Shape and sizes are first turned into display text through their template columns,
            // then composed by the static overload; only that overload writes to the section.
            SetProfile(section, FieldValueToText(colShape, section.OBJ_Shape, sysDB), FieldValueToText(colSize1, section.OBJ_Size1, sysDB), FieldValueToText(colSize2, section.OBJ_Size2, sysDB), unitText);
        }

        /// <summary>
        /// Composes "shape size1/size2unit" and stores it in OBJ_Profile. For example, shape
        /// "Circle", size1 "300", size2 "200" and unit "mm" give "Circle 300/200mm". With size2
        /// "300" the second size is dropped, giving "Circle 300mm". Needs no database, so it can be
        /// called directly with ready-made texts.
        /// </summary>
        public static void SetProfile(SECTION sec, string shapeText, string size1Text, string size2Text, string unitText)
        {
            string profileText = "";
            if (shapeText != null)
            {
                profileText = shapeText;
            }
            // Null parts interpolate as empty, so the size block is skipped only when both sizes
            // are null, empty or whitespace. If size1 is null and size2 is "200", the result for
            // shape "Pipe" is "Pipe /200" plus the unit.
            string size = $"{size1Text}{size2Text}".Trim();
            if (size != "")
            {
                profileText += " " + size1Text;
                // size2 is appended only when it is present and differs from size1, so equal sizes
                // show once.
                if (size2Text != null && size2Text != "" && size1Text != size2Text)
                {
                    profileText += "/" + size2Text;
                }
                // profileText has at least the added space at this point, so Substring never sees
                // an empty string. The unit is appended with no space, and only when the last
                // character is a digit; for "Egg 300/2a" no unit is added.
                if (int.TryParse(profileText.Substring(profileText.Length - 1), out int n))
                    profileText += unitText;

                // Trimming here removes the leading space left when shapeText was null, for
                // example " 300mm" becomes "300mm". Shape-only results are not trimmed.
                profileText = profileText.Trim();
            }

            // Writes only when the text differs, so a section whose profile is already correct
            // gets no property assignment.
            if (sec.OBJ_Profile != profileText)
            {
                sec.OBJ_Profile = profileText;
            }
        }
        #endregion
    }
}
