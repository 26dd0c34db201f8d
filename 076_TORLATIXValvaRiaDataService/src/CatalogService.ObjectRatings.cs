using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Transactions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataService
{
    #region public class CatalogService : ICatalogService 

    public sealed partial class CatalogService : ICatalogService 
    {
        #region ClX

        #region NewClX()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClX NewClX1(Guid column, Guid list, Boolean include)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { column, list, include});
            #endif
            ClX _clX = null;
            try
            {
                _clX = new ClX(column, list, include);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _clX = new ClX(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _clX;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClX NewClX2(CLX _object)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { _object});
            #endif
            ClX _clX = null;
            try
            {
                _clX = new ClX(_object);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _clX = new ClX(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _clX;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClX NewClX3(Guid column, Guid list, Boolean include, Boolean seekFirst)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { column, list, include, seekFirst});
            #endif
            ClX _clX = null;
            try
            {
                if (seekFirst) _clX = new ClX(ClX.FindByColumnAndList(m_entity, column, list));
                if (!BaseObjects.IsValid(_clX))
                {
                    _clX = new ClX(column, list, include);
                }
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _clX = new ClX(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _clX;
        }

        #endregion

        #region InsertClX()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertClX(ClX clx)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { clx});
            #endif
            TORLATIX.ValvaRia.Business.ObjectState _state = null;
            try
            {
                _state = BaseObjects.Insert(m_entity, clx);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _state = new TORLATIX.ValvaRia.Business.ObjectState(exc);
            }
            finally
            {
                Save(ref _state);
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _state;
        }

        #endregion

        #region UpdateClX()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateClX(ClX clx)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { clx});
            #endif
            TORLATIX.ValvaRia.Business.ObjectState _state = null;
            try
            {
                _state = BaseObjects.Update(m_entity, clx);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _state = new TORLATIX.ValvaRia.Business.ObjectState(exc);
            }
            finally
            {
                Save(ref _state);
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _state;
        }

        #endregion

        #region DeleteClX()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteClX(ClX clx, DateTime undoPoint, String user, String workstation, Int32 options)
        {
            #if TRACE
			Trace(MethodInfo.GetCurrentMethod(), new Object[] { clx, undoPoint, user, workstation, options});
            #endif
            TORLATIX.ValvaRia.Business.ObjectState _state = null;
			try
			{
                _state = ClX.Delete(m_entity, clx, undoPoint, user, workstation, options);
			}
			catch (Exception exc)
			{
				Error(MethodInfo.GetCurrentMethod(), exc);
                _state = new TORLATIX.ValvaRia.Business.ObjectState(exc);
			}
			finally
			{
                Save(ref _state);
				#if TRACE
				Close(MethodInfo.GetCurrentMethod(), false);
				#endif
			}
			return _state;
        }

        #endregion

        #endregion

        #region RatingOverall

        #region RATOVRS()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingOverall RATOVRS(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            #if TRACE
			Trace(MethodInfo.GetCurrentMethod(), new Object[] { criteria, orderBy, skip, take});
            #endif
            RatingOverall _rslt = null;
			try
			{
                _rslt = new RatingOverall(RatingOverall.RATOVRS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception exc)
			{
				Error(MethodInfo.GetCurrentMethod(), exc);
				_rslt = new RatingOverall(exc);
			}
			finally
			{
				#if TRACE
				Close(MethodInfo.GetCurrentMethod(), false);
				#endif
			}
			return _rslt;
        }

        #endregion

        #region FindRatingOverallByPK()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingOverall FindRatingOverallByPK(Guid pk)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { pk });
            #endif
            RatingOverall _ratingOverall = null;
            try
            {
                _ratingOverall = new RatingOverall(RatingOverall.FindByPK(m_entity, pk));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _ratingOverall = new RatingOverall(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _ratingOverall;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingOverall FindRatingOverallByTargetIDAndFormula(String targetID, String formula)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { targetID, formula });
            #endif
            RatingOverall _ratingOverall = null;
            try
            {
                _ratingOverall = new RatingOverall(RatingOverall.FindByTargetIDAndFormula(m_entity, targetID, formula));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _ratingOverall = new RatingOverall(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _ratingOverall;
        }

        #endregion

        #region NewRatingOverall()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingOverall NewRatingOverall1(String targetID, String formula)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { targetID, formula });
            #endif
            RatingOverall _ratingoverall = null;
            try
            {
                _ratingoverall = new RatingOverall(targetID, formula);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _ratingoverall = new RatingOverall(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _ratingoverall;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingOverall NewRatingOverall2(RATOVR _object)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { _object });
            #endif
            RatingOverall _ratingoverall = null;
            try
            {
                _ratingoverall = new RatingOverall(_object);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _ratingoverall = new RatingOverall(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _ratingoverall;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingOverall NewRatingOverall3(String targetID, String formula, Boolean seekFirst)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { targetID, formula, seekFirst });
            #endif
            RatingOverall _ratingoverall = null;
            try
            {
                if (seekFirst) _ratingoverall = new RatingOverall(RatingOverall.FindByTargetIDAndFormula(m_entity, targetID , formula));
                if (!BaseObjects.IsValid(_ratingoverall))
                {
                    _ratingoverall = new RatingOverall(targetID, formula);
                }
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _ratingoverall = new RatingOverall(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _ratingoverall;
        }

        #endregion

        #region InsertRatingOverall()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertRatingOverall(RatingOverall ratingOverall)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { ratingOverall });
            #endif
            TORLATIX.ValvaRia.Business.ObjectState _state = null;
            try
            {
                _state = BaseObjects.Insert(m_entity, ratingOverall);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _state = new TORLATIX.ValvaRia.Business.ObjectState(exc);
            }
            finally
            {
                Save(ref _state);
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _state;
        }
        #endregion

        #region UpdateRatingOverall()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateRatingOverall(RatingOverall ratingOverall)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { ratingOverall });
            #endif
            TORLATIX.ValvaRia.Business.ObjectState _state = null;
            try
            {
                _state = BaseObjects.Update(m_entity, ratingOverall);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _state = new TORLATIX.ValvaRia.Business.ObjectState(exc);
            }
            finally
            {
                Save(ref _state);
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _state;
        }

        #endregion

        #region DeleteRatingOverall()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteRatingOverall(RatingOverall ratingOverall, DateTime undoPoint, String user, String workstation, Int32 options)
        {
            #if TRACE
			Trace(MethodInfo.GetCurrentMethod(), new Object[] { ratingOverall, undoPoint, user, workstation, options});
            #endif
            TORLATIX.ValvaRia.Business.ObjectState _state = null;
			try
			{
                _state = RatingOverall.Delete(m_entity, ratingOverall, undoPoint, user, workstation, options);
			}
			catch (Exception exc)
			{
				Error(MethodInfo.GetCurrentMethod(), exc);
                _state = new TORLATIX.ValvaRia.Business.ObjectState(exc);
			}
			finally
			{
                Save(ref _state);
				#if TRACE
				Close(MethodInfo.GetCurrentMethod(), false);
				#endif
			}
			return _state;
        }

        #endregion

        #endregion

        #region RatingObject

        #region RATOBJS()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingObject RATOBJS(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            #if TRACE
			Trace(MethodInfo.GetCurrentMethod(), new Object[] { criteria, orderBy, skip, take});
            #endif
            RatingObject _rslt = null;
			try
			{
                _rslt = new RatingObject(RatingObject.RATOBJS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception exc)
			{
				Error(MethodInfo.GetCurrentMethod(), exc);
				_rslt = new RatingObject(exc);
			}
			finally
			{
				#if TRACE
				Close(MethodInfo.GetCurrentMethod(), false);
				#endif
			}
			return _rslt;
        }

        #endregion

        #region FindRatingObjectByPK()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingObject FindRatingObjectByPK(Guid pk)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { pk });
            #endif
            RatingObject _ratingObject = null;
            try
            {
                _ratingObject = new RatingObject(RatingObject.FindByPK(m_entity, pk));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _ratingObject = new RatingObject(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _ratingObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingObject FindRatingObjectByTargetIDAndFormula(String targetID, String formula)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { targetID, formula });
            #endif
            RatingObject _ratingObject = null;
            try
            {
                _ratingObject = new RatingObject(RatingObject.FindByTargetIDAndFormula(m_entity, targetID, formula));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _ratingObject = new RatingObject(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _ratingObject;
        }

        #endregion

        #region NewRatingObject()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingObject NewRatingObject1(String targetID, String formula)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { targetID, formula });
            #endif
            RatingObject _ratingObject = null;
            try
            {
                _ratingObject = new RatingObject(targetID, formula);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _ratingObject = new RatingObject(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _ratingObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingObject NewRatingObject2(RATOBJ _object)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { _object });
            #endif
            RatingObject _ratingObject = null;
            try
            {
                _ratingObject = new RatingObject(_object);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _ratingObject = new RatingObject(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _ratingObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingObject NewRatingObject3(String targetID, String formula, Boolean seekFirst)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { targetID, formula, seekFirst });
            #endif
            RatingObject _ratingObject = null;
            try
            {
                if (seekFirst) _ratingObject = new RatingObject(RatingObject.FindByTargetIDAndFormula(m_entity, targetID, formula));
                if (!BaseObjects.IsValid(_ratingObject))
                {
                    _ratingObject = new RatingObject(targetID, formula);
                }
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _ratingObject = new RatingObject(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _ratingObject;
        }

        #endregion

        #region InsertRatingObject()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertRatingObject(RatingObject ratingObject)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { ratingObject });
            #endif
            TORLATIX.ValvaRia.Business.ObjectState _state = null;
            try
            {
                _state = BaseObjects.Insert(m_entity, ratingObject);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _state = new TORLATIX.ValvaRia.Business.ObjectState(exc);
            }
            finally
            {
                Save(ref _state);
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _state;
        }

        #endregion

        #region UpdateRatingObject()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateRatingObject(RatingObject ratingObject)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { ratingObject });
            #endif
            TORLATIX.ValvaRia.Business.ObjectState _state = null;
            try
            {
                _state = BaseObjects.Update(m_entity, ratingObject);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _state = new TORLATIX.ValvaRia.Business.ObjectState(exc);
            }
            finally
            {
                Save(ref _state);
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _state;
        }

        #endregion

        #region DeleteRatingObject()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteRatingObject(RatingObject ratingObject, DateTime undoPoint, String user, String workstation, Int32 options)
        {
            #if TRACE
			Trace(MethodInfo.GetCurrentMethod(), new Object[] { ratingObject, undoPoint, user, workstation, options});
            #endif
            TORLATIX.ValvaRia.Business.ObjectState _state = null;
			try
			{
                _state = RatingObject.Delete(m_entity, ratingObject, undoPoint, user, workstation, options);
			}
			catch (Exception exc)
			{
				Error(MethodInfo.GetCurrentMethod(), exc);
                _state = new TORLATIX.ValvaRia.Business.ObjectState(exc);
			}
			finally
			{
                Save(ref _state);
				#if TRACE
				Close(MethodInfo.GetCurrentMethod(), false);
				#endif
			}
			return _state;
        }

        #endregion

        #endregion

        #region Rating

        #region RATINGS()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rating RATINGS(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            #if TRACE
			Trace(MethodInfo.GetCurrentMethod(), new Object[] { criteria, orderBy, skip, take});
            #endif
            Rating _rslt = null;
			try
			{
                _rslt = new Rating(Rating.RATINGS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception exc)
			{
				Error(MethodInfo.GetCurrentMethod(), exc);
				_rslt = new Rating(exc);
			}
			finally
			{
				#if TRACE
				Close(MethodInfo.GetCurrentMethod(), false);
				#endif
			}
			return _rslt;
        }

        #endregion

        #region FindRatingByPK()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rating FindRatingByPK(Guid pk)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { pk });
            #endif
            Rating _Rating = null;
            try
            {
                _Rating = new Rating(Rating.FindByPK(m_entity, pk));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _Rating = new Rating(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _Rating;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rating FindRatingByCodeClassAndCodeMask(String codeClass, String codeMask)
        {
            #if TRACE
            Trace(MethodInfo.GetCurrentMethod(), new Object[] { codeClass, codeMask });
            #endif
            Rating _Rating = null;
            try
            {
                _Rating = new Rating(Rating.FindByCodeClassAndCodeMask(m_entity, codeClass, codeMask));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod(), exc);
                _Rating = new Rating(exc);
            }
            finally
            {
                #if TRACE
                Close(MethodInfo.GetCurrentMethod(), false);
                #endif
            }
            return _Rating;
        }

        #endregion
 
        #endregion

    }

    #endregion

}
