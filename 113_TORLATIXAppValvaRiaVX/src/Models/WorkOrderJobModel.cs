/*
 * Bindable model for a work order label with an enable flag and a tag. Setting Tag to a job
 * variant builds the display Text from its job's key and number and the variant's key. Each actual
 * change to Enabled, Tag or Text raises PropertyChanged with the property name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;


namespace TORLATIX.App.ValvaRia.VX.Models
{
    public class WorkOrderJobModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Passed as the first argument to Translation.Txt along with the text key.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.MainForm";

        private string _text;
        private object _tag;
        private bool _enabled;

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                NotifyPropertyChanged("Enabled");
            }
        }

        public object Tag
        {
            get { return _tag; }
            set
            {
                // Compares object references, so an equal but distinct object still counts as a
                // change.
                if (_tag == value) return;
                _tag = value;
                object o = _tag;
                // Any other tag type, null included, leaves Text as it was.
                if (o is JOBVAR)
                {
                    JOBVAR tmp = (JOBVAR)o;
                    // Uses the already loaded JOB when present, otherwise queries the user
                    // database by the variant's job foreign key.
                    JOB job = tmp.JOB ?? WCProject.CurrentProject.UserDatabase.ExecuteFunc<JOB>(context => context.JOB.FirstOrDefault(t => t.JOB_PK == tmp.JV_Job_FK));
                    // Text is set, and notifies, before the Tag notification below.
                    Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpdateCurrentWorkOrderJob2",
                        "Work Order \"{0}\", Number {1}, Alternative \"{2}\"",
                        job.JOB_Key, job.JOB_Number, tmp.JV_Key);
                }
                NotifyPropertyChanged("Tag");
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (_text == value) return;
                _text = value;
                NotifyPropertyChanged("Text");
            }
        }

        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
