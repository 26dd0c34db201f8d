/*
 * Exposes the partial UserService's operations for projects and project histories, plus a lookup
 * of the highest sort order for many business types. Every operation has the same shape. Trace
 * records the method and its arguments. The body delegates to a static member or constructor of a
 * business class, passing the shared m_entity context where it needs one. Any exception goes to
 * Error and becomes a returned error object rather than propagating, and Close runs in finally.
 * Only InsertProject, UpdateProject and DeleteProject also call Save, by reference on their
 * result, in finally before Close; the queries, MaxSortOrder and the New factories do not.
 */
namespace TORLATIX.ValvaRia.DataService
{
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data.EF;
	using System;
	using System.Linq;
	using System.Reflection;
	using System.ServiceModel;

	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	 
    public sealed partial class UserService: IUserService
    {
	    /// <summary>
	    /// NoInlining keeps this method its own stack frame, so MethodInfo.GetCurrentMethod, passed
	    /// to Trace, Error and Close, reports this method rather than a caller it could have been
	    /// inlined into.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public ObjectState MaxSortOrder(string typeName)
	    {
	        // The argument array is built in parameter order, so the trace shows typeName as the
	        // single traced value.
	        Trace(MethodInfo.GetCurrentMethod(), new object[] { typeName });
	
	        // The result is created before the try so the catch block can fill in its failure
	        // fields; on success only Records and Executed are set.
	        ObjectState result = new ObjectState();
	
	        try
	        {
                // Dispatch compares typeName with Type.Name, the simple class name without
                // namespace, using ordinal case-sensitive string equality. "Project" picks the
                // first branch, but "TORLATIX.ValvaRia.Business.Project" or "project" match
                // nothing. Names with a leading underscore, such as _Location and _Point, must be
                // passed with it. A null or unknown name skips every branch, leaving Records as
                // the ObjectState constructor set it while Executed is still set to true below.
                // Each matched branch asks that business class for its own maximum through
                // m_entity.
                if (typeName == typeof(TORLATIX.ValvaRia.Business.Project).Name)
                    result.Records = TORLATIX.ValvaRia.Business.Project.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.ProjectHistory).Name)
                    result.Records = TORLATIX.ValvaRia.Business.ProjectHistory.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.ProjectPX).Name)
                    result.Records = TORLATIX.ValvaRia.Business.ProjectPX.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.TechAsset).Name)
                    result.Records = TORLATIX.ValvaRia.Business.TechAsset.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.TechAssetPX).Name)
                    result.Records = TORLATIX.ValvaRia.Business.TechAssetPX.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Leg).Name)
                    result.Records = TORLATIX.ValvaRia.Business.Leg.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Docu).Name)
                    result.Records = TORLATIX.ValvaRia.Business.Docu.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business._Location).Name)
                    result.Records = TORLATIX.ValvaRia.Business._Location.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.GeoObject).Name)
                    result.Records = TORLATIX.ValvaRia.Business.GeoObject.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Polyline).Name)
                    result.Records = TORLATIX.ValvaRia.Business.Polyline.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business._Point).Name)
                    result.Records = TORLATIX.ValvaRia.Business._Point.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Job).Name)
                    result.Records = TORLATIX.ValvaRia.Business.Job.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.JobPos).Name)
                    result.Records = TORLATIX.ValvaRia.Business.JobPos.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.JobPX).Name)
                    result.Records = TORLATIX.ValvaRia.Business.JobPX.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LateralSection).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LateralSection.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsConnection).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsConnection.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsHistory).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsHistory.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsPX).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsPX.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsStatistics).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsStatistics.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsReport).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsReport.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsInspection).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsInspection.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsObservation).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsObservation.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsObsMM).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsObsMM.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsMes).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsMes.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsMesPoint).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsMesPoint.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsUdc).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsUdc.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsUdf).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsUdf.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.LsUdv).Name)
                    result.Records = TORLATIX.ValvaRia.Business.LsUdv.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Node).Name)
                    result.Records = TORLATIX.ValvaRia.Business.Node.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeHistory).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeHistory.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodePX).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodePX.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodePart).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodePart.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeEntry).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeEntry.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeCover).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeCover.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeBuilding).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeBuilding.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeStatistics).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeStatistics.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeReport).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeReport.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeInspection).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeInspection.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeObservation).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeObservation.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeObsMM).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeObsMM.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeUdc).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeUdc.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeUdf).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeUdf.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeUdv).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeUdv.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeMes).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeMes.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.NodeMesPoint).Name)
                    result.Records = TORLATIX.ValvaRia.Business.NodeMesPoint.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Section).Name)
                    result.Records = TORLATIX.ValvaRia.Business.Section.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecSocket).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecSocket.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecHistory).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecHistory.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecPX).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecPX.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecStatistics).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecStatistics.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecReport).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecReport.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecInspection).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecInspection.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecObservation).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecObservation.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecObsMM).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecObsMM.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecMes).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecMes.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecMesPoint).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecMesPoint.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecUdc).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecUdc.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecUdf).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecUdf.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.SecUdv).Name)
                    result.Records = TORLATIX.ValvaRia.Business.SecUdv.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.UserTemplate).Name)
                    result.Records = TORLATIX.ValvaRia.Business.UserTemplate.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.UserVariant).Name)
                    result.Records = TORLATIX.ValvaRia.Business.UserVariant.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.UserClass).Name)
                    result.Records = TORLATIX.ValvaRia.Business.UserClass.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.UserSymbol).Name)
                    result.Records = TORLATIX.ValvaRia.Business.UserSymbol.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.UserColumn).Name)
                    result.Records = TORLATIX.ValvaRia.Business.UserColumn.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.UserListItem).Name)
                    result.Records = TORLATIX.ValvaRia.Business.UserListItem.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.UserTrash).Name)
                    result.Records = TORLATIX.ValvaRia.Business.UserTrash.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.UserVers).Name)
                    result.Records = TORLATIX.ValvaRia.Business.UserVers.MaxSortOrder(m_entity);

	            // everything done OK.
	            result.Executed = true;
	        }
	        catch (Exception exception)
	        {
	            // something went terribly wrong
	            Error(MethodInfo.GetCurrentMethod(), exception);
	
	            // Failure is reported in the returned state rather than thrown, so a caller must
	            // check Executed instead of relying on an exception reaching it.
	            result.Executed = false;
	            // Only message text is copied, not the exception object, so the stack trace is
	            // available only through what Error recorded.
	            result.Exception = exception.Message;
	            // Only one level of inner exception is kept; a deeper chain, such as a database
	            // error wrapped twice, loses its innermost message here.
	            if (exception.InnerException != null) result.InnerException = exception.InnerException.Message;
	        }
	        finally
	        {
	            // Close sits in finally so it runs after both success and failure; this read-only
	            // lookup never calls Save.
	            Close(MethodInfo.GetCurrentMethod(), false);
	        }
	
	        // The same ObjectState instance is returned on both paths, differing only in Executed,
	        // Records and the exception fields.
	        return result;
	    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project PROJECTS(string criteria, string orderBy, int skip, int take)
        {
            // criteria, orderBy, skip and take are traced unchanged and then passed straight to
            // the business query, which decides how they filter, sort and page.
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
	
	        TORLATIX.ValvaRia.Business.Project result = null;
	        try
	        {
                // The static PROJECTS query result is wrapped in a new Project instance, so the
                // caller receives one Project object whatever the query yields.
                result = new TORLATIX.ValvaRia.Business.Project(TORLATIX.ValvaRia.Business.Project.PROJECTS(m_entity, criteria, orderBy, skip, take));
	        }
	        catch (Exception exception)
	        {
	            Error(MethodInfo.GetCurrentMethod(), exception);
	            // On failure the caller still gets a Project, built from the exception, instead of
	            // a thrown fault, so a null return never signals an error here.
	            result = new TORLATIX.ValvaRia.Business.Project(exception);
	        }
	        finally
	        {
                // Queries only read through m_entity, so Close follows without Save.
                Close(MethodInfo.GetCurrentMethod(), false);
	        }
	
	        return result;
	    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project FirstProject()
	    {
	        Trace(MethodInfo.GetCurrentMethod(), new object[] { });

            TORLATIX.ValvaRia.Business.Project result = null;
            try
            {
                // Project.First picks which record counts as first; this method only wraps its
                // result and adds tracing and error conversion.
                result = new TORLATIX.ValvaRia.Business.Project(TORLATIX.ValvaRia.Business.Project.First(m_entity));
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new TORLATIX.ValvaRia.Business.Project(exception);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }   
	
	        return result;
	    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project FindProjectByPK(System.Guid pk)
	    {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });

            TORLATIX.ValvaRia.Business.Project result = null;
            try
            {
                // The primary-key Guid is passed through unchanged; whatever FindByPK returns for
                // a key that matches nothing is wrapped just like a hit.
                result = new TORLATIX.ValvaRia.Business.Project(TORLATIX.ValvaRia.Business.Project.FindByPK(m_entity, pk));
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new TORLATIX.ValvaRia.Business.Project(exception);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project FindProjectByKey(string key)
	    {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { key });

            TORLATIX.ValvaRia.Business.Project result = null;
            try
            {
                // Same wrapping as FindProjectByPK, but the lookup uses the string key, which
                // NewProject1 also searches on before creating a project.
                result = new TORLATIX.ValvaRia.Business.Project(TORLATIX.ValvaRia.Business.Project.FindByKey(m_entity, key));
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new TORLATIX.ValvaRia.Business.Project(exception);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project NewProject1(string key, string type, bool seekFirst)
	    {
            // seekFirst is traced with the key and type, so the log shows whether an existing
            // project was looked up first.
            Trace(MethodInfo.GetCurrentMethod(), new object[] { key, type, seekFirst });

            TORLATIX.ValvaRia.Business.Project result = null;
            try
            {
                // With seekFirst true, an existing project with this key is looked up first; with
                // false the lookup is skipped and result is still null at the check below.
                if (seekFirst)
                    result = new TORLATIX.ValvaRia.Business.Project(TORLATIX.ValvaRia.Business.Project.FindByKey(m_entity, key));
                
                // Any result that BaseObjects.IsValid rejects is replaced by a fresh Project built
                // from key and type. When a stored project matches, it is returned unchanged even
                // if its type differs from the argument.
                if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(result))
                    result = new TORLATIX.ValvaRia.Business.Project(key, type);
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new TORLATIX.ValvaRia.Business.Project(exception);
            }
            finally
            {
                // A new project is only built in memory here; nothing is saved, and the caller
                // must pass it to InsertProject to store it.
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project NewProject2(PROJECT _object)
	    {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });

            TORLATIX.ValvaRia.Business.Project result = null;
            try
            {
                // Wraps an entity object of the data layer in the business Project without any
                // lookup through m_entity; the entity is passed as given.
                result = new TORLATIX.ValvaRia.Business.Project(_object);
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new TORLATIX.ValvaRia.Business.Project(exception);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertProject(Project project)
	    {
            // The whole project object is traced as one argument, so the trace shows whatever
            // Trace makes of it.
            Trace(MethodInfo.GetCurrentMethod(), new object[] { project });

	        ObjectState result = null;
            try
            {
                // Project.Insert returns the ObjectState itself, so no result is built here on the
                // success path.
                result = TORLATIX.ValvaRia.Business.Project.Insert(m_entity, project);
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                // A failure becomes an ObjectState built from the exception, which Save then
                // receives in finally like a successful result.
                result = new ObjectState(exception);
            }
            finally
            {
                // Save runs in finally and gets result by reference, so it runs after both success
                // and failure and may replace the state returned to the caller. It comes before
                // Close, the same order as in UpdateProject and DeleteProject.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod(), false);
            }

	        return result;
	    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateProject(Project project)
	    {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { project });

            ObjectState result = null;
            try
            {
                // Unlike insert and delete, update goes through the general BaseObjects.Update
                // instead of a Project-specific method, passing the same m_entity context.
                result=TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, project); 
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new ObjectState(exception);
            }
            finally
            {
                // Save again gets the result by reference in finally, so a failed update still
                // reaches Save with the exception state it holds.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod(), false);
            }

	        return result;
	    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteProject(Project project, DateTime undoPoint, string user, string workstation, int options)
	    {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { project, undoPoint, user, workstation, options });

            ObjectState result = null;
            try
            {
                // undoPoint, user, workstation and options are handed unchanged to Project.Delete;
                // this method neither checks nor reads them.
                result = TORLATIX.ValvaRia.Business.Project.Delete(m_entity, project, undoPoint, user, workstation, options);
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new ObjectState(exception);
            }
            finally
            {
                // As in InsertProject, Save sees either the delete result or the exception state
                // and may replace it before it is returned.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod(), false);
            }

	        return result;
	    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory PROJHISTS(string criteria, string orderBy, int skip, int take)
        {
            // Same paged-query shape as PROJECTS: the four arguments are traced and passed on
            // unchanged.
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
	
	        TORLATIX.ValvaRia.Business.ProjectHistory result = null;
	        try
	        {
                // The history query result is wrapped in one ProjectHistory object, as PROJECTS
                // does for projects.
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(TORLATIX.ValvaRia.Business.ProjectHistory.PROJHISTS(m_entity, criteria, orderBy, skip, take));
	        }
	        catch (Exception exception)
	        {
	            Error(MethodInfo.GetCurrentMethod(), exception);
	            // Errors come back as a ProjectHistory built from the exception, so callers tell
	            // failure apart by inspecting the returned object.
	            result = new TORLATIX.ValvaRia.Business.ProjectHistory(exception);
	        }
	        finally
	        {
                Close(MethodInfo.GetCurrentMethod(), false);
	        }
	
	        return result;
	    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory FindProjectHistoryByPK(System.Guid pk)
	    {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });

            TORLATIX.ValvaRia.Business.ProjectHistory result = null;
            try
            {
                // Looks up one history entry by its Guid key and wraps the result like the other
                // finders.
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(TORLATIX.ValvaRia.Business.ProjectHistory.FindByPK(m_entity, pk));
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(exception);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory FindProjectHistoryByTypeAndDate(string type, Nullable<System.DateTime> enteringDate)
	    {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { type, enteringDate });

            TORLATIX.ValvaRia.Business.ProjectHistory result = null;
            try
            {
                // enteringDate is nullable and passed on as given, so a null date reaches
                // FindByTypeAndDate unchanged; the search is not limited to one project.
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(TORLATIX.ValvaRia.Business.ProjectHistory.FindByTypeAndDate(m_entity, type, enteringDate));
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(exception);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory FindProjectHistoryByProjectAndTypeAndDate(System.Guid project, string type, Nullable<System.DateTime> enteringDate)
	    {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { project, type, enteringDate });

            TORLATIX.ValvaRia.Business.ProjectHistory result = null;
            try
            {
                // The same search narrowed to one project Guid; NewProjectHistory3 uses this
                // lookup when seekFirst is true.
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(TORLATIX.ValvaRia.Business.ProjectHistory.FindByProjectAndTypeAndDate(m_entity, project, type, enteringDate));
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(exception);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory NewProjectHistory1(string shortText, string type, string status, Nullable<System.DateTime> enteringDate)
	    {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { shortText, type, status, enteringDate });

            TORLATIX.ValvaRia.Business.ProjectHistory result = null;
            try
            {
                // Builds an entry only in memory from the given values. No project link is set
                // here, unlike NewProjectHistory3.
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(shortText, type, status, enteringDate);
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(exception);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]	    
        public TORLATIX.ValvaRia.Business.ProjectHistory NewProjectHistory2(PROJHIST _object)
	    {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });

            TORLATIX.ValvaRia.Business.ProjectHistory result = null;
            try
            {
                // Wraps an existing data-layer history entity without touching m_entity, like
                // NewProject2 does for projects.
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(_object);
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(exception);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory NewProjectHistory3(System.Guid project, string shortText, string type, string status, Nullable<System.DateTime> enteringDate, bool seekFirst)
	    {
            // The project Guid is traced first, followed by the entry fields and seekFirst, in
            // parameter order.
            Trace(MethodInfo.GetCurrentMethod(), new object[] { project, shortText, type, status, enteringDate, seekFirst });

            TORLATIX.ValvaRia.Business.ProjectHistory result = null;
            try
            {
                // With seekFirst false, no lookup happens and result is null when it reaches the
                // IsValid check.
                if (seekFirst)
                    result = new TORLATIX.ValvaRia.Business.ProjectHistory(TORLATIX.ValvaRia.Business.ProjectHistory.FindByProjectAndTypeAndDate(m_entity, project, type, enteringDate));

                // The fresh entry is built and linked to the project Guid. A match returns the
                // stored entry unchanged, even if its shortText or status differ from the arguments.
                if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(result))
                {
                    // Only type and enteringDate take part in the lookup, so a call with the same
                    // project, type and date but new text reuses the stored entry.
                    result = new TORLATIX.ValvaRia.Business.ProjectHistory(shortText, type, status, enteringDate);
                    // The foreign key is set on Data after construction, because the four-argument
                    // constructor takes no project; the entry is not saved here.
                    result.Data.H_Project_FK = project;
                }
            }
            catch (Exception exception)
            {
                Error(MethodInfo.GetCurrentMethod(), exception);
                result = new TORLATIX.ValvaRia.Business.ProjectHistory(exception);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            // The returned entry is either the stored one, a new unsaved one, or one built from an
            // exception, and callers distinguish these by inspecting the object.
            return result;
        }
	}
}
