/*
 * Gives UserDatabase lookup and creation methods for job position multimedia records. Each method
 * wraps a row in JobPosMM, takes its ObjectState into CurrentState, installs callbacks, and calls
 * DetectError. The file-name lookup queries m_entity directly with LINQ, while the other lookup
 * goes through a static finder.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms.Design;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;

using TORLATIX.ValvaRia.Business;
using c = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase
    {
        public JobPosMM FindJobPosMMByPK(Guid pk)
        {
            JobPosMM result = null;
            try
            {
                result = new JobPosMM( JobPosMM.FindByPK(m_entity, pk) );
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobPosMMByPK()", pk);
            
            return result;
        }

        public JobPosMM FindJobPosMMByObservationAndFileName(Guid jobPosPk, string fileName)
        {
            JobPosMM result = null;
            try
            {
                // A null or empty file name returns null straight away. This exits inside the try,
                // so DetectError is skipped and CurrentState keeps whatever the previous call
                // left.
                if(string.IsNullOrEmpty(fileName))
                    return null;
                // Matches rows whose OMM_PK equals jobPosPk, whose OMM_Deleted is null, and whose
                // OMM_FileName equals fileName ignoring case. FirstOrDefault yields null when
                // nothing matches, and that null is still passed to the JobPosMM constructor.
                result = new JobPosMM(m_entity.JOBPOSMM.Where(x => x.OMM_PK == jobPosPk && x.OMM_Deleted == null && fileName.Equals(x.OMM_FileName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault());
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindByObservationAndFileName()", jobPosPk, fileName);

            return result;
        }

        public JobPosMM NewJobPosMM()
        {
            JobPosMM result = null;
            try
            {
                // Uses the parameterless constructor, so the record starts with no file name or
                // type.
                result = new JobPosMM();
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobPosMM()" );
            
            return result;
        }

        public JobPosMM NewJobPosMM(c.JOBPOSMM obj)
        {
            JobPosMM result = null;
            try
            {
                result = new JobPosMM(obj);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobPosMM()", obj );
            
            return result;
        }

        /// <summary>
        /// Both parameters have defaults, so a call with no arguments binds to the parameterless
        /// NewJobPosMM above. This overload is reached only when at least one argument is given,
        /// for example NewJobPosMM("a.jpg").
        /// </summary>
        public JobPosMM NewJobPosMM(string fileName = "New Multi Media File", string type = "UKN" )
        {
            JobPosMM result = null;
            try
            {
                result = new JobPosMM(fileName, type);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobPosMM()", fileName, type);

            return result;
        }
        /// <summary>
        /// Same as NewJobPosMM(obj), chosen because the argument is a multimedia row.
        /// </summary>
        public JobPosMM Cast(c.JOBPOSMM obj) { return NewJobPosMM(obj); }
     }
}
