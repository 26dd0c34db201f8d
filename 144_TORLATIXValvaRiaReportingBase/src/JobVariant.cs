using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using System;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public class JobVariant : WCEntityObjectBase, IComparable<JobVariant>
    {

        //<generated - do not edit
        public Guid JV_PK { get; set; }
        public Guid? JV_Job_FK { get; set; }
        public string JV_Key { get; set; }
        public string JV_Type { get; set; }
        public string JV_Description { get; set; }
        //>

        public int JobVariantSeqNr { get; set; }

        //<generated - do not edit
        public Guid JOB_PK { get; set; }
        public string JOB_Key { get; set; }
        public string JOB_Type { get; set; }
        //>

        public int JobSeqNr { get; set; }

        public int SortNr { get; set; }

        protected string m_fullKey;

        public string FullKey
        {
            get
            {
                return $"{JOB_Key}, {JV_Key}";
            }
            set
            {
                m_fullKey = value;
            }
        }

        public bool hasValidFullKey
        {
            get
            {
                return FullKey != ", ";
            }
            set { }
        }


        protected JobVariant()
        {
        }

        public JobVariant(Data.EF.JOBVAR jobvar, int seqNr)
        {
            CopyProperties(jobvar);
            //next block generated - do not edit
            JobVariantSeqNr = seqNr;
        }

        public JobVariant(Data.EF.JOB job, int seqNr)
        {
            CopyProperties(job);
            //next block generated - do not edit
            JobSeqNr = seqNr;
        }

        public int CompareTo(JobVariant other)
        {
            return this.SortNr.CompareTo(other.SortNr);
        }

        public void CopyJobFields(JobVariant job)
        {
            //<generated - do not edit
            JOB_PK = job.JOB_PK;
            JOB_Key = job.JOB_Key;
            JOB_Type = job.JOB_Type;
            //>
        }

    }

}
