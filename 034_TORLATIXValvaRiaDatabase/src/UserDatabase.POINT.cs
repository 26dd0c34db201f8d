/*
 * Lists, looks up and creates point records for UserDatabase. POINTS returns raw Data.EF.POINT
 * entities, while every other method returns _Point business wrappers. Lookups go by primary key,
 * by x, y and z coordinates, or by a geo object Guid plus coordinates. Each method stores the row
 * count, the wrapper's ObjectState or the caught exception in CurrentState. It then calls
 * DetectError and returns null when anything threw.
 */
using TORLATIX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase
    {
        /// <summary>
        /// Returns raw POINT entities for criteria and orderBy, with skip and take passed through.
        /// A null result makes Length throw and ends in an error state.
        /// </summary>
        public TORLATIX.ValvaRia.Data.EF.POINT[] POINTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            TORLATIX.ValvaRia.Data.EF.POINT[] f = null;
            try
            {
                f = _Point.POINTS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, f.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("POINTS()", criteria, orderBy, skip, take);
            return f;
        }
        /// <summary>
        /// Wraps the entity found for pk in a _Point. Callbacks are skipped if the lookup or the
        /// constructor throws.
        /// </summary>
        public TORLATIX.ValvaRia.Business._Point FindPointByPK(Guid pk)
        {
            TORLATIX.ValvaRia.Business._Point f = null;
            try
            {
                f = new _Point(TORLATIX.ValvaRia.Business._Point.FindByPK(m_entity, pk));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindPointByPK()", pk);
            return f;
        }
        /// <summary>
        /// The nullable x, y and z are passed unchanged to _Point.FindByPoint, so any null
        /// coordinate is part of the search exactly as given.
        /// </summary>
        public TORLATIX.ValvaRia.Business._Point FindPointByPoint(decimal? x, decimal? y, decimal? z)
        {
            TORLATIX.ValvaRia.Business._Point f = null;
            try
            {
                f = new _Point(_Point.FindByPoint(m_entity, x, y, z));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindPointByPoint()", x, y, z);
            return f;
        }
        /// <summary>
        /// Narrows the coordinate search to the geoObject Guid, forwarding the nullable coordinates
        /// unchanged.
        /// </summary>
        public TORLATIX.ValvaRia.Business._Point FindPointByGeoObjectAndPoint(Guid geoObject, decimal? x, decimal? y, decimal? z)
        {
            TORLATIX.ValvaRia.Business._Point f = null;
            try
            {
                f = new _Point(_Point.FindByGeoObjectAndPoint(m_entity, geoObject, x, y, z));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindPointByGeoObjectAndPoint()", geoObject, x, y, z);
            return f;
        }
        /// <summary>
        /// All coordinates default to null. seekFirst searches by x, y and z only, ignoring type.
        /// type is used only when a new _Point is built from x, y, z and type.
        /// </summary>
        public TORLATIX.ValvaRia.Business._Point NewPoint(decimal? x = null, decimal? y = null, decimal? z = null, string type = "UKN", bool seekFirst = false)
        {
            _Point f = null;
            try
            {
                if (seekFirst)
                {
                    f = new _Point(_Point.FindByPoint(this.m_entity, x, y, z));
                }
                // The found point is kept only when DetectDeleted returns true. Without seekFirst,
                // f is null here, and a rejected or missing point is replaced by a new one.
                if (DetectDeleted("NewPoint()", f)) { }
                else { f = new _Point(x, y, z, type); }
                CurrentState = ((BaseObjects)f).ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewPoint()", x, y, z, type, seekFirst);
            return f;
        }
        /// <summary>
        /// Wraps a POINT entity the caller already holds, without querying.
        /// </summary>
        public TORLATIX.ValvaRia.Business._Point NewPoint(TORLATIX.ValvaRia.Data.EF.POINT obj)
        {
            TORLATIX.ValvaRia.Business._Point f = null;
            try
            {
                f = new TORLATIX.ValvaRia.Business._Point(obj);
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewPoint()", obj);
            return f;
        }
        /// <summary>
        /// Actually this Create methode is cast a POINT entity into a _Point business object
        /// </summary>
        public TORLATIX.ValvaRia.Business._Point Cast(TORLATIX.ValvaRia.Data.EF.POINT obj)
        {
            // Failure handling and callbacks come from NewPoint(POINT), so a failed cast returns
            // null with an error state.
            return NewPoint(obj);
        }
    }
}
