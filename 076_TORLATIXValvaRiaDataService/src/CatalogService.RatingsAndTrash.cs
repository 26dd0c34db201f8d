using System;
using System.Linq;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;


namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class CatalogService :
        ICatalogService
    {
        #region Rating

        /// <summary>
        /// Returns a Rating business object with a new identity and newly created underlying data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a new Catalog.Rating business object with a new identity that is
        /// independent from any other Catalog.Rating business objects. To check success of this method, you have to check the 
        /// IsValid property.
        /// <code source="Examples\BusinessModelSamples.cs" region="NewRating1 Examples" language="cs" title="Create a new rating." />
        /// </remarks>
        /// <param name="codeClass">The code class.</param>
        /// <param name="codeMask">The code mask.</param>
        /// <returns><see cref="Rating"/> object.</returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rating NewRating1(string codeClass, string codeMask)
        {
            // Trace runs before the try. An exception thrown while tracing reaches the caller
            // directly instead of coming back as an error Rating, and neither Error nor Close runs
            // for it.
            Trace("NewRating1", new object[] { codeClass, codeMask });

            Rating result = null;
            try
            {
                // This method calls no Save. The returned Rating is only built in memory and is
                // not stored by this call.
                result = new Rating(codeClass, codeMask);
            }
            catch (Exception ex)
            {
                Error("NewRating1", ex);
                // A constructor never yields null, so every normal return hands back an object. A
                // failure comes back as the Rating built from the exception, and the caller has to
                // test that object instead of catching.
                result = new Rating(ex);
            }
            finally
            {
                // Error and Close use the same method name string as the Trace call above. Keep
                // all three identical when a method is renamed so its trace entries can still be
                // matched.
                Close("NewRating1");
            }

            return result;
        }

        /// <summary>
        /// Returns a Rating business object written into its underlying data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a Rating business object that is bound to its underlying
        /// RATING data object.
        /// <code source="Examples\BusinessModelSamples.cs" region="NewRating2 Examples" language="cs" title="Create a rating and write it to its underlying data object." />
        /// </remarks>
        /// <param name="_object">The RATING data object to which the rating business object should be bound.</param>
        /// <returns><see cref="Rating"/> object.</returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" /> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rating NewRating2(RATING _object)
        {
            Trace("NewRating2", new object[] { _object });

            Rating result = null;
            try
            {
                result = new Rating(_object);
            }
            catch (Exception ex)
            {
                Error("NewRating2", ex);
                result = new Rating(ex);
            }
            finally
            {
                Close("NewRating2");
            }

            return result;
        }

        /// <summary>
        /// Returns a Rating business object together with its associated RATING data object.
        /// </summary>
        /// Factory method to create a Rating business object bound to its underlying RATING data object
        /// that is found in the database by its code class and code mask, OR in the memory, if previously created and not
        /// yet stored in the database.
        /// If there is no underlying RATING data object included in the database, one is created in memory.
        /// <remarks>
        /// <code source="Examples\BusinessModelSamples.cs" region="NewRating3 Examples" language="cs" title="Find a rating object using a key." />
        /// </remarks>
        /// <param name="codeClass">The code class.</param>
        /// <param name="codeMask">The code mask.</param>
        /// <param name="seekFirst">
        /// Setting this FALSE has the same behavior as NewRating1().
        /// </param>
        /// <returns><see cref="Rating"/> object.</returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rating NewRating3(string codeClass, string codeMask, bool seekFirst)
        {
            Trace("NewRating3", new object[] { codeClass, codeMask, seekFirst });

            Rating result = null;
            try
            {
                // When seekFirst is false, no lookup is made and result is still null when the
                // validity test below runs.
                if (seekFirst)
                    result = new Rating(Rating.FindByCodeClassAndCodeMask(m_entity, codeClass, codeMask));
                // A lookup that finds nothing still produces a Rating object. This test is what
                // replaces an invalid result with a new in-memory Rating carrying the same code
                // class and code mask. Nothing is saved in this method, so the new Rating is not
                // stored by it.
                if (!BaseObjects.IsValid(result))
                {
                    result = new Rating(codeClass, codeMask);
                }
            }
            catch (Exception ex)
            {
                // An exception thrown by the lookup ends here with an error Rating. The fallback
                // to a new Rating is not tried in that case.
                Error("NewRating3", ex);
                result = new Rating(ex);
            }
            finally
            {
                Close("NewRating3");
            }

            return result;
        }


        /// <summary>
        /// Inserts a Rating business object into the database.
        /// </summary>
        /// <remarks>
        /// Method that inserts the given rating business object into the
        /// database.
        ///     NewRating() creates an active object set to its default values
        ///     with a newly created RATING data object. If you exchange any properties
        ///     with the newly customized values you can use this method to insert the
        ///     rating object into the database.
        /// <code source="Examples\BusinessModelSamples.cs" region="InsertRating Examples" language="cs" title="Insert a rating." />
        /// </remarks>
        /// <param name="rating">Rating business object that has to be inserted.</param>
        /// <returns>
        /// ObjectState instance containing error information.
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToObjectStateMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertRating(Rating rating)
        {
            Trace("InsertRating", new object[] { rating });

            ObjectState result = null;

            try
            {
                // Any failure that BaseObjects.Insert reports through the returned ObjectState,
                // without throwing, still goes on to Save in the finally block.
                result = BaseObjects.Insert(m_entity, rating);
            }
            catch (Exception ex)
            {
                Error("InsertRating", ex);
                // The exception becomes the returned ObjectState. Save below still runs on
                // whatever m_entity holds at this point.
                result = new ObjectState(ex);
            }
            finally
            {
                // Save runs in the finally block, after a caught exception as well as after
                // success, and always before Close. If Save itself throws, the catch above never
                // sees it. That exception leaves the method instead of becoming an ObjectState,
                // and Close is then skipped.
                Save(ref result);
                Close("InsertRating");
            }

            return result;
        }

        /// <summary>
        /// Updates a Rating business object into the database.
        /// </summary>
        /// <remarks>
        /// Method that updates the given rating business object into the database.
        /// If the business object is in raw state, i.e. if it was only created using the
        /// NewRating constructor, it will be inserted as a new database entry instead of
        /// being updated.
        /// <code source="Examples\BusinessModelSamples.cs" region="UpdateRating Examples" language="cs" title="Update a rating with a new name." />
        /// </remarks>
        /// <param name="rating">Rating business object that has to be updated</param>
        /// <returns>
        /// ObjectState instance containing error information 
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToObjectStateMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateRating(Rating rating)
        {
            Trace("UpdateRating", new object[] { rating });

            ObjectState result = null;
            try
            {
                // This method does not decide whether the object is new or already stored;
                // BaseObjects.Update receives it as given. Save follows either way.
                result = BaseObjects.Update(m_entity, rating);
            }
            catch (Exception ex)
            {
                Error("UpdateRating", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save comes before Close on every path, including after an error state was
                // produced above.
                Save(ref result);
                Close("UpdateRating");
            }

            return result;
        }


        /// <summary>
        /// Sets the deleteflag of the given Rating business object and all associated objects.
        /// </summary>
        /// <remarks>
        /// Method that deletes the given rating business object from the database
        /// AND all its associations by virtue of the GenericDeleteEngine.
        /// The Objects are not physically but logically deleted by setting their
        /// DELETED flag "true" and the DELETEDFROMTABLEDIR to the tableguid of the
        /// object. All logical deleted objects are stored in the "CATTRASH" table.
        /// After these procedures the objects DELETEDFROMTABLEDIR will be set to Guid.Empty.
        /// <code source="Examples\BusinessModelSamples.cs" region="DeleteRating Examples" language="cs" title="Delete a rating." />
        /// </remarks>
        /// <param name="rating">Rating business object that has to be deleted.</param>
        /// <param name="undoPoint">
        /// DateTime that contains the Date and Time of the Undopoint
        /// </param>
        /// <param name="user">The actually logged on user name.</param>
        /// <param name="workstation">Workstation from which the user is logged on.</param>
        /// <param name="options">
        /// A set of flags that affects behavior. Many these flags are signaling
        /// behavior to TORLATIX.ValvaRia.Business.GenericDeleteEngine. Such fags have the prefix "PM_".
        /// Flags affecting the CatTrash object have the prefix "CT_" and flags affecting DelObjects
        /// have the prefix "DO_".
        /// </param>
        /// <returns>
        /// ObjectState instance containing error information.
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToObjectStateMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteRating(Rating rating, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteRating", new object[] { rating, undoPoint, user, workstation, options });

            ObjectState result = null;
            try
            {
                // options, undoPoint, user and workstation are passed through unchanged. This
                // layer reads no flag and does not check either string for null or empty.
                result = Rating.Delete(m_entity, rating, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteRating", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // The delete is followed by Save even when Rating.Delete threw, so any changes it
                // made to m_entity before failing are part of that Save.
                Save(ref result);
                Close("DeleteRating");
            }
            return result;
        }


        /// <summary>
        /// Searches RatingParam business objects using an SQL conform criteria and orderby expression.
        /// </summary>
        /// <remarks>
        /// Method that searches  RatingParam business objects using an SQL conform criteria and orderby expression.
        /// <code source="Examples\BusinessModelSamples.cs" region="RATPARAMS Examples" language="cs" title="Find ratings with formula xy and the names of the found ratings." />
        /// </remarks>
        /// <param name="criteria">The SQL conform criteria expression.</param>
        /// <param name="orderBy">OrderBy expression.</param>
        /// <param name="skip">the number of entries that are skipped from the result.</param>
        /// <param name="take">the number of entries that are taken from the result.</param>
        /// <returns>
        /// TORLATIX.ValvaRia.Business.RatingParam collection (TORLATIX.ValvaRia.Business.RatingParam[])
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingParam RATPARAMS(string criteria, string orderBy, int skip, int take)
        {
            Trace("RATPARAMS", new object[] { criteria, orderBy, skip, take });

            RatingParam result = null;
            try
            {
                // The whole query result is wrapped in a single RatingParam. criteria, orderBy,
                // skip and take reach RatingParam.RATPARAMS unchanged, and skip and take get no
                // range check here.
                result = new RatingParam(RatingParam.RATPARAMS(m_entity, criteria, orderBy, skip, take));

            }
            catch (Exception ex)
            {
                Error("RATPARAMS", ex);
                // A failed query returns a RatingParam built from the exception, not an empty
                // result. The caller must tell these two cases apart through the returned object.
                result = new RatingParam(ex);
            }
            finally
            {
                // Search and find methods call no Save, so they leave nothing pending for this
                // layer to write.
                Close("RATPARAMS");
            }

            return result;
        }


        /// <summary>
        /// Returns a RatingParam business object together with its associated RATPARAM data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a RatingParam business object bound to its underlying RATPARAM data object
        /// that is found by its PK key in the database or IsValid == false if no RATPARAM was found.
        /// <code source="Examples\BusinessModelSamples.cs" region="FindRatingParamByPK Examples" language="cs" title="Find a rating parameter by primary key." />
        /// </remarks>
        /// <param name="pk">The RATPARAM PK.</param>
        /// <returns></returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingParam FindRatingParamByPK(Guid pk)
        {
            Trace("FindRatingParamByPK", new object[] { pk });

            RatingParam result = null;
            try
            {
                // The FindByPK result is wrapped without any test. A miss is not turned into null
                // here, so the caller checks the returned object.
                result = new RatingParam(RatingParam.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindRatingParamByPK", ex);
                result = new RatingParam(ex);
            }
            finally
            {
                Close("FindRatingParamByPK");
            }

            return result;
        }

        /// <summary>
        /// Returns a RatingParam business object together with its associated RATPARAM data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a RatingParam business object bound to its underlying RATPARAM data object
        /// that is found in the database by its Key and its Formula or IsValid == false if no RATPARAM was found.
        /// <code source="Examples\BusinessModelSamples.cs" region="FindRatingParamByKeyAndOrFormula Examples" language="cs" title="Find a rating parameter by its key and by its formula.." />
        /// </remarks>
        /// <param name="key">The Key of the RATPARAM to be found.</param>
        /// <param name="formula">The Formula of the RATPARAM to be found.</param>
        /// <returns></returns>
        /// /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingParam FindRatingParamByKeyAndOrFormula(string key, string formula)
        {
            Trace("FindRatingParamByKeyAndOrFormula", new object[] { key, formula });

            RatingParam result = null;
            try
            {
                // key and formula are both forwarded as given. This method does not require either
                // of them to be set.
                result = new RatingParam(RatingParam.FindByKeyAndOrFormula(m_entity, key, formula));
            }
            catch (Exception ex)
            {
                Error("FindRatingParamByKeyAndOrFormula", ex);
                result = new RatingParam(ex);
            }
            finally
            {
                Close("FindRatingParamByKeyAndOrFormula");
            }

            return result;
        }

        /// <summary>
        /// Returns a RatingParam business object with a new identity and newly created underlying data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a new RatingParam business object with a new identity that is
        /// independent from any other RatingParam business objects. IsValid will be true since we don't expect an exception.
        /// <code source="Examples\BusinessModelSamples.cs" region="NewRatingParam1 Examples" language="cs" title="Create a new raring parameter." />
        /// </remarks>
        /// <param name="key">The RatingParam's Key attribute.</param>
        /// <param name="formula">The RatingParam's Formula attribute.</param>
        /// <returns><see cref="TORLATIX.ValvaRia.Business.RatingParam"/> object.</returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingParam NewRatingParam1(string key, string formula)
        {
            Trace("NewRatingParam1", new object[] { key, formula });

            RatingParam result = null;
            try
            {
                // No lookup is made, so this always builds a new RatingParam, even if one with the
                // same key and formula already exists.
                result = new RatingParam(key, formula);
            }
            catch (Exception ex)
            {
                Error("NewRatingParam1", ex);
                result = new RatingParam(ex);
            }
            finally
            {
                Close("NewRatingParam1");
            }

            return result;
        }

        /// <summary>
        /// Returns a RatingParam business object written into its underlying data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a RatingParam business object that is bound to its underlying
        /// RATPARAM data object.
        /// <code source="Examples\BusinessModelSamples.cs" region="NewRatingParam2 Examples" language="cs" title="Create a rating parameter and write it to its underlying data object." />
        /// </remarks>
        /// <param name="_object">The RATPARAM data object to which the RatingParam business object should be bound.</param>
        /// <returns><see cref="TORLATIX.ValvaRia.Business.RatingParam"/> object.</returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingParam NewRatingParam2(RATPARAM _object)
        {
            Trace("NewRatingParam2", new object[] { _object });

            RatingParam result = null;
            try
            {
                // The given RATPARAM is wrapped as is. This method neither stores it nor looks it
                // up.
                result = new RatingParam(_object);
            }
            catch (Exception ex)
            {
                Error("NewRatingParam2", ex);
                result = new RatingParam(ex);
            }
            finally
            {
                Close("NewRatingParam2");
            }

            return result;
        }


        /// <summary>
        /// Returns a RatingParam business object together with its associated RATPARAM data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a RatingParam business object bound to its underlying RATPARAM data object
        /// that is found in the database by its Key and its Formula, OR in the memory, if previously created and not
        /// yet stored in the database.
        /// If there is no underlying RATPARAM data object included in the database, one is created in memory.
        /// <code source="Examples\BusinessModelSamples.cs" region="NewRatingParam3 Examples" language="cs" title="Find a rating parameter object by key and formula." />
        /// </remarks>
        /// <param name="key">The Key to seek for (notice that Key OR Formula should be unique).</param>
        /// <param name="formula">The Formula to seek for  (notice that Key OR Formula should be unique).</param>
        /// <param name="seekFirst">
        /// Setting this FALSE has the same behavior as NewRatingParam1().
        /// </param>
        /// <returns><see cref="TORLATIX.ValvaRia.Business.RatingParam"/> object.</returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RatingParam NewRatingParam3(string key, string formula, bool seekFirst)
        {
            Trace("NewRatingParam3", new object[] { key, formula, seekFirst });

            RatingParam result = null;
            try
            {
                if (seekFirst)
                    result = new RatingParam(RatingParam.FindByKeyAndOrFormula(m_entity, key, formula));
                // The lookup always yields an object, even on a miss. An invalid one is replaced
                // by a new in-memory RatingParam built from the same key and formula, and nothing
                // is stored here.
                if (!BaseObjects.IsValid(result))
                {
                    result = new RatingParam(key, formula);
                }
            }
            catch (Exception ex)
            {
                // A lookup that throws returns the error RatingParam directly; the fallback
                // creation is skipped.
                Error("NewRatingParam3", ex);
                result = new RatingParam(ex);
            }
            finally
            {
                Close("NewRatingParam3");
            }

            return result;
        }


        /// <summary>
        /// Inserts a RatingParam business object into the database.
        /// </summary>
        /// <remarks>
        /// Method that inserts the given ratingParam business object into the
        /// database.
        ///     NewRatingParam() creates an active object set to its default values
        ///     with a newly created RATPARAM data object. If you exchange any properties
        ///     with the newly customized values you can use this method to insert the
        ///     ratingParam object into the database.
        /// <code source="Examples\BusinessModelSamples.cs" region="InsertRatingParam Examples" language="cs" title="Insert a rating parameter." />
        /// </remarks>
        /// <param name="ratingParam">RatingParam business object that has to be inserted.</param>
        /// <returns>
        /// ObjectState instance containing error information.
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToObjectStateMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertRatingParam(RatingParam ratingParam)
        {
            Trace("InsertRatingParam", new object[] { ratingParam });

            ObjectState result = null;

            try
            {
                // A failure reported through the returned ObjectState, without throwing, still
                // reaches Save in the finally block.
                result = BaseObjects.Insert(m_entity, ratingParam);
            }
            catch (Exception ex)
            {
                Error("InsertRatingParam", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save runs on both the success and the exception path and precedes Close. A
                // Save failure is returned in result.
                Save(ref result);
                Close("InsertRatingParam");
            }

            return result;
        }

        /// <summary>
        /// Updates a RatingParam business object into the database.
        /// </summary>
        /// <remarks>
        /// Method that updates the given ratingParam business object into the database.
        /// If the business object is in raw state, i.e. if it was only created using the
        /// NewRatingParam constructor, it will be inserted as a new database entry instead of
        ///     being updated.
        /// <code source="Examples\BusinessModelSamples.cs" region="UpdateRatingParam Examples" language="cs" title="Update a rating parameter with a new formula." />
        /// </remarks>
        /// <param name="ratingParam">RatingParam business object that has to be updated</param>
        /// <returns>
        /// ObjectState instance containing error information 
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToObjectStateMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateRatingParam(RatingParam ratingParam)
        {
            Trace("UpdateRatingParam", new object[] { ratingParam });

            ObjectState result = null;
            try
            {
                // The RatingParam is handed to BaseObjects.Update as given. Save runs afterwards
                // whatever the returned state says.
                result = BaseObjects.Update(m_entity, ratingParam);
            }
            catch (Exception ex)
            {
                Error("UpdateRatingParam", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close("UpdateRatingParam");
            }

            return result;
        }

        /// <summary>
        /// Sets the deleteflag of the given RatingParam business object and all associated objects.
        /// </summary>
        /// <remarks>
        /// Method that deletes the given ratingParam business object from the database
        /// AND all its associations by virtue of the GenericDeleteEngine.
        /// The Objects are not physically but logically deleted by setting their
        /// DELETED flag "true" and the DELETEDFROMTABLEDIR to the tableguid of the
        /// object. All logical deleted objects are stored in the "CATTRASH" table.
        /// After these procedures the objects DELETEDFROMTABLEDIR will be set to Guid.Empty.
        /// <code source="Examples\BusinessModelSamples.cs" region="DeleteRatingParam Examples" language="cs" title="Delete a rating parameter." />
        /// </remarks>
        /// <param name="ratingParam">RatingParam business object that has to be deleted.</param>
        /// <param name="undoPoint">
        /// DateTime that contains the Date and Time of the Undopoint
        /// </param>
        /// <param name="user">The actually logged on user name.</param>
        /// <param name="workstation">Workstation from which the user is logged on.</param>
        /// <param name="options">
        /// A set of flags that affects behavior. Many these flags are signaling
        /// behavior to TORLATIX.ValvaRia.Business.GenericDeleteEngine. Such fags have the prefix "PM_".
        /// Flags affecting the CatTrash object have the prefix "CT_" and flags affecting DelObjects
        /// have the prefix "DO_".
        /// </param>
        /// <returns>
        /// ObjectState instance containing error information.
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToObjectStateMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteRatingParam(RatingParam ratingParam, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteRatingParam", new object[] { ratingParam, undoPoint, user, workstation, options });

            ObjectState result = null;
            try
            {
                // options, undoPoint, user and workstation reach RatingParam.Delete unchanged,
                // with no checks on this side.
                result = RatingParam.Delete(m_entity, ratingParam, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteRatingParam", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save also runs after a caught exception, so changes RatingParam.Delete made
                // before throwing are saved with it.
                Save(ref result);
                Close("DeleteRatingParam");
            }
            return result;
        }
        #endregion

        #region Catalog trash

        /// <summary>
        /// Searches CatTrash business objects using an SQL conform criteria and orderby expression.
        /// </summary>
        /// <remarks>
        /// Method that searches  CatTrash business objects using an SQL conform criteria and orderby expression.
        /// <code source="Examples\BusinessModelSamples.cs" region="CATTRASHS Examples" language="cs" title="Find catalog trash business objects, restored and not marked for deletion." />
        /// </remarks>
        /// <param name="criteria">The SQL conform criteria expression.</param>
        /// <param name="orderBy">OrderBy expression.</param>
        /// <param name="skip">the number of entries that are skipped from the result.</param>
        /// <param name="take">the number of entries that are taken from the result.</param>
        /// <returns>
        /// TORLATIX.ValvaRia.Business.CatTrash collection (TORLATIX.ValvaRia.Business.CatTrash[])
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CatTrash CATTRASHS(string criteria, string orderBy, int skip, int take)
        {
            Trace("CATTRASHS", new object[] { criteria, orderBy, skip, take });

            CatTrash result = null;
            try
            {
                // The trash query result is wrapped in one CatTrash object, and the four arguments
                // are forwarded without checks. A failed query comes back as a CatTrash built from
                // the exception, not as an empty result.
                result = new CatTrash(CatTrash.CATTRASHS(m_entity, criteria, orderBy, skip, take));

            }
            catch (Exception ex)
            {
                Error("CATTRASHS", ex);
                result = new CatTrash(ex);
            }
            finally
            {
                Close("CATTRASHS");
            }

            return result;
        }


        /// <summary>
        /// Returns a CatalogTrash business object together with its associated CATTRASH data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a CatalogTrash business object bound to its underlying CATTRASH data object
        /// that is found by its PK key in the database or IsValid == false if no CATTRASH was found.
        /// <code source="Examples\BusinessModelSamples.cs" region="FindCatalogTrashByPK Examples" language="cs" title="Find a trash object by primary key." />
        /// </remarks>
        /// <param name="pk">The CATTRASH PK.</param>
        /// <returns></returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CatTrash FindCatalogTrashByPK(Guid pk)
        {
            Trace("FindCatalogTrashByPK", new object[] { pk });

            CatTrash result = null;
            try
            {
                // The FindByPK result is wrapped unconditionally. A miss does not become null, so
                // callers test the returned CatTrash.
                result = new CatTrash(CatTrash.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindCatalogTrashByPK", ex);
                result = new CatTrash(ex);
            }
            finally
            {
                Close("FindCatalogTrashByPK");
            }

            return result;
        }

        /// <summary>
        /// Returns a CatalogTrash business object that is open for deletion or undone for a specific object
        /// by its tableDir and record guids.
        /// </summary>
        /// <remarks>
        /// Factory method to create a CatalogTrash business object bound to its underlying CATTRASH data object
        /// that is found by its TableDir and its Record guids in the database or IsValid == false if no
        /// appropriate CATTRASH was found.
        /// <code source="Examples\BusinessModelSamples.cs" region="FindCatalogTrashByTableDirAndRecord Examples" language="cs" title="Find a trash object by table and record guids." />
        /// </remarks>
        /// <param name="tableDir">The tableDir guid.</param>
        /// <param name="record">The record guid.</param>
        /// <returns></returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CatTrash FindCatalogTrashByTableDirAndRecord(Guid tableDir, Guid record)
        {
            Trace("FindCatalogTrashByTableDirAndRecord", new object[] { tableDir, record });

            CatTrash result = null;
            try
            {
                // Both guids are forwarded as given. Which trash entries qualify for this lookup
                // is decided by CatTrash.FindCatTrashByTableDirAndRecord, not here.
                result = new CatTrash(CatTrash.FindCatTrashByTableDirAndRecord(m_entity, tableDir, record));
            }
            catch (Exception ex)
            {
                Error("FindCatalogTrashByTableDirAndRecord", ex);
                result = new CatTrash(ex);
            }
            finally
            {
                Close("FindCatalogTrashByTableDirAndRecord");
            }

            return result;
        }


        /// <summary>
        /// Returns a CatalogTrash business object written into its underlying data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a CatalogTrash business object that is bound to its underlying
        /// CATTRASH data object.
        /// <code source="Examples\BusinessModelSamples.cs" region="NewCatalogTrash2 Examples" language="cs" title="Create a catalog trash business object and write it to its underlying data object." />
        /// </remarks>
        /// <param name="_object">The CATTRASH data object to which the CatalogTrash business object should be bound.</param>
        /// <returns><see cref="TORLATIX.ValvaRia.Business.CatTrash"/> object.</returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CatTrash NewCatalogTrash2(CATTRASH _object)
        {
            Trace("NewCatalogTrash2", new object[] { _object });

            CatTrash result = null;
            try
            {
                // The given CATTRASH is only wrapped. Nothing is stored, and no existing trash
                // entry is looked up.
                result = new CatTrash(_object);
            }
            catch (Exception ex)
            {
                Error("NewCatalogTrash2", ex);
                result = new CatTrash(ex);
            }
            finally
            {
                Close("NewCatalogTrash2");
            }

            return result;
        }

        /// <summary>
        /// Sets the deleteflag of the given CatalogTrash business object and all associated objects.
        /// </summary>
        /// <remarks>
        /// Method that deletes the given catTrash business object from the database
        /// AND all its associations by virtue of the GenericDeleteEngine.
        /// The Objects are not physically but logically deleted by setting their
        /// DELETED flag "true" and the DELETEDFROMTABLEDIR to the tableguid of the
        /// object. All logical deleted objects are stored in the "CATTRASH" table.
        /// After these procedures the objects DELETEDFROMTABLEDIR will be set to Guid.Empty.
        /// <code source="Examples\BusinessModelSamples.cs" region="DeleteCatalogTrash Examples" language="cs" title="Finally open a trash business object for deletion and delete the underlying business object forever." />
        /// </remarks>
        /// <param name="catTrash">CatalogTrash business object that has to be deleted.</param>
        /// <param name="undoPoint">
        /// DateTime that contains the Date and Time of the Undopoint
        /// </param>
        /// <param name="user">The actually logged on user name.</param>
        /// <param name="workstation">Workstation from which the user is logged on.</param>
        /// <param name="options">
        /// A set of flags that affects behavior. Many these flags are signaling
        /// behavior to TORLATIX.ValvaRia.Business.GenericDeleteEngine. Such fags have the prefix "PM_".
        /// Flags affecting the CatTrash object have the prefix "CT_" and flags affecting DelObjects
        /// have the prefix "DO_".
        /// </param>
        /// <returns>
        /// ObjectState instance containing error information.
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToObjectStateMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteCatalogTrash(CatTrash catTrash, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteCatalogTrash", new object[] { catTrash, undoPoint, user, workstation, options });

            ObjectState result = null;
            try
            {
                // This acts on the trash record itself, with the same flag and argument
                // pass-through as the other deletes.
                result = CatTrash.Delete(m_entity, catTrash, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteCatalogTrash", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save runs after CatTrash.Delete on every path, including after an exception that
                // was turned into an ObjectState.
                Save(ref result);
                Close("DeleteCatalogTrash");
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Restore a deleted business object.
        /// </summary>
        /// <remarks>
        /// Restore a given business object marked for deletion in the specified CatalogTrash business object.
        /// <code source="Examples\BusinessModelSamples.cs" region="UndoCatalogTrash Examples" language="cs" title="Undelete a underlying data object in case its trash business object has not been opened for deletion yet." />
        /// </remarks>
        /// <param name="_object">Business object that should be restored. It MUST have an appropriate CatalogTrash business object.</param>
        /// <param name="undoPoint">
        /// DateTime that contains the Date and Time of the Undopoint. This is the same Undopoint that is valid/known/given during the 
        /// undo process of a pending CatalogTrash.
        /// </param>
        /// <param name="user">The actually logged on user name.</param>
        /// <param name="workstation">Workstation from which the user is logged on.</param>
        /// <param name="options">
        /// A set of flags that affects behavior. Many these flags are signaling
        /// behavior to TORLATIX.ValvaRia.Business.GenericDeleteEngine. Such fags have the prefix "PM_".
        /// Flags affecting the CatTrash object have the prefix "CT_" and flags affecting DelObjects
        /// have the prefix "DO_".
        /// </param>
        /// <returns>
        /// ObjectState instance containing error information.
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToObjectStateMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UndoCatalogTrash(BaseObjects _object, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("UndoCatalogTrash", new object[] { _object, undoPoint, user, workstation, options });

            ObjectState result = null;
            try
            {
                // Any BaseObjects is accepted here. Finding its trash entry and checking it are
                // left to CatTrash.UndoDelete, and the arguments are forwarded unchanged.
                result = CatTrash.UndoDelete(m_entity, _object, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("UndoCatalogTrash", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // The restore is followed by Save even when UndoDelete threw, so partial changes
                // it made to m_entity are saved as well.
                Save(ref result);
                Close("UndoCatalogTrash");
            }
            return result;
        }

        #region ZZZ Catalog version
        #region Executable

        /// <summary>
        /// Searches CatVer business objects using an SQL conform criteria and orderby expression.
        /// </summary>
        /// <remarks>
        /// Method that searches  CatVer business objects using an SQL conform criteria and orderby expression.
        /// </remarks>
        /// <param name="criteria">The SQL conform criteria expression.</param>
        /// <param name="orderBy">OrderBy expression.</param>
        /// <param name="skip">the number of entries that are skipped from the result.</param>
        /// <param name="take">the number of entries that are taken from the result.</param>
        /// <returns>
        /// TORLATIX.ValvaRia.Business.CatVers collection (TORLATIX.ValvaRia.Business.CatVers[])
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CatVers CATVERS(string criteria, string orderBy, int skip, int take)
        {
            Trace("CATVERS", new object[] { criteria, orderBy, skip, take });

            CatVers result = null;
            try
            {
                // The version query result is wrapped in a single CatVers object, and criteria,
                // orderBy, skip and take are forwarded with no range check.
                result = new CatVers(CatVers.CATVERS(m_entity, criteria, orderBy, skip, take));

            }
            catch (Exception ex)
            {
                Error("CATVERS", ex);
                result = new CatVers(ex);
            }
            finally
            {
                Close("CATVERS");
            }

            return result;
        }


        /// <summary>
        /// Returns a CatalogVersion business object together with its associated CATVER data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a CatalogVersion business object bound to its underlying CATVER data object
        /// that is found by its PK key in the database or IsValid == false if no CATVER was found.
        /// </remarks>
        /// <param name="pk">The CATVER PK.</param>
        /// <returns></returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CatVers FindCatVersByPK(Guid pk)
        {
            Trace("FindCatVersByPK", new object[] { pk });

            CatVers result = null;
            try
            {
                // A miss is not turned into null; the wrapped FindByPK result is returned as is.
                result = new CatVers(CatVers.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindCatVersByPK", ex);
                result = new CatVers(ex);
            }
            finally
            {
                Close("FindCatVersByPK");
            }

            return result;
        }

        /// <summary>
        /// Returns a CatalogVersion business object together with its associated CATVER data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a CatalogVersion business object bound to its underlying CATVER data object
        /// that is found in the database by its Version or IsValid == false if no CATVER was found.
        /// </remarks>
        /// <param name="version">The Version of the CATVER to be found.</param>
        /// <returns></returns>
        /// /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CatVers FindCatVersByVersion(string version)
        {
            Trace("FindCatVersByVersion", new object[] { version });

            CatVers result = null;
            try
            {
                // version is passed as given. This method does not check it for null or empty.
                result = new CatVers(CatVers.FindByVersion(m_entity, version));
            }
            catch (Exception ex)
            {
                Error("FindCatVersByVersion", ex);
                result = new CatVers(ex);
            }
            finally
            {
                Close("FindCatVersByVersion");
            }

            return result;
        }

        /// <summary>
        /// Returns a CatalogVersion business object, either found by its Version or with a new identity and newly created underlying data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a CatalogVersion business object. If no CATVER with the given Version is found,
        /// a new one independent from any other CatalogVersion business objects is created.
        /// </remarks>
        /// <param name="version">The CatalogVersion's Version string.</param>
        /// <param name="seekFirst">Setting this FALSE always creates a new CatalogVersion.</param>
        /// <returns><see cref="TORLATIX.ValvaRia.Business.CatVers"/> object.</returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CatVers NewCatVers1(string version, bool seekFirst)
        {
            Trace("NewCatVers1", new object[] { version, seekFirst });

            CatVers result = null;
            try
            {
                // When seekFirst is false, no lookup runs and result is still null at the validity
                // test.
                if (seekFirst)
                    result = new CatVers(CatVers.FindByVersion(m_entity, version));

                // An invalid lookup result, including a miss, is replaced by a new CatVers for the
                // same version string. This method calls no Save, so the new object is not stored
                // by it.
                if (!BaseObjects.IsValid(result))
                    result = new CatVers(version);
            }
            catch (Exception ex)
            {
                // An exception from the lookup returns an error CatVers, and no new CatVers is
                // created in that case.
                Error("NewCatVers1", ex);
                result = new CatVers(ex);
            }
            finally
            {
                Close("NewCatVers1");
            }

            return result;
        }

        /// <summary>
        /// Returns a CatalogVersion business object written into its underlying data object.
        /// </summary>
        /// <remarks>
        /// Factory method to create a CatalogVersion business object that is bound to its underlying
        /// CATVER data object.
        /// </remarks>
        /// <param name="_object">The CATVER data object to which the CatalogVersion business object should be bound.</param>
        /// <returns><see cref="TORLATIX.ValvaRia.Business.CatVers"/> object.</returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToListFillMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CatVers NewCatVers2(CATVER _object)
        {
            Trace("NewCatVers2", new object[] { _object });

            CatVers result = null;
            try
            {
                // The given CATVER is wrapped as is and not stored.
                result = new CatVers(_object);
            }
            catch (Exception ex)
            {
                Error("NewCatVers2", ex);
                result = new CatVers(ex);
            }
            finally
            {
                Close("NewCatVers2");
            }

            return result;
        }

        /// <summary>
        /// Inserts a CatalogVersion business object into the database.
        /// </summary>
        /// <remarks>
        /// Method that inserts the given catalogVersion business object into the
        /// database.
        ///     NewCatVers() creates an active object set to its default values
        ///     with a newly created CATVER data object. If you exchange any properties
        ///     with the newly customized values you can use this method to insert the
        ///     catalogVersion object into the database.
		/// <code source="Examples\FileTransferManagement.cs" region="InsertCatVers Example" 
		///       language="cs" title="Insert a new version record." />        
        /// </remarks>
        /// <param name="catVer">CatVer business object that has to be inserted.</param>
        /// <returns>
        /// ObjectState instance containing error information.
        /// </returns>
        /// <include file="Docus/BusinessModel.xml" path="docs/ExceptionToObjectStateMethodSignatures/*" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertCatVers(CatVers catVer)
        {
            Trace("InsertCatVers", new object[] { catVer });

            ObjectState result = null;

            try
            {
                // Unlike the rating and rating parameter inserts, this one goes through
                // CatVers.Insert rather than BaseObjects.Insert.
                result = CatVers.Insert(this.m_entity, catVer);
            }
            catch (Exception ex)
            {
                Error("InsertCatVers", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save runs after both success and a caught exception, and always before Close. A
                // Save failure is returned in result.
                Save(ref result);
                Close("InsertCatVers");
            }

            return result;
        }


        #endregion
        #endregion
    }
}
