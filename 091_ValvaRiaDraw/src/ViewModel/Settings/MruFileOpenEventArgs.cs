/*
 * Event data carrying the path of a recently used file chosen for opening; the path is fixed when
 * the object is constructed.
 */
using System;

namespace ValvaRia.Draw.ViewModel.Settings
{
    public class MruFileOpenEventArgs : EventArgs
    {
        private string fileName;

        public MruFileOpenEventArgs(string fileName)
        {
            this.fileName = fileName;
        }

        public string FileName
        {
            get { return fileName; }
        }
    }
}
