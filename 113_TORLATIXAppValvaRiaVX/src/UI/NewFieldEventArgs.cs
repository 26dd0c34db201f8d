/*
 * Carries one field key to NewFieldDrop subscribers, fixed when the instance is created.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    public class NewFieldEventArgs : EventArgs
    {
        private readonly string _name;

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public NewFieldEventArgs(string name)
        {
            _name = name;
        }
    }
}
