/*
 * Carries one arbitrary object with an event; the public field and the Extension property read and
 * write the same value.
 */
using System;

namespace TORLATIX.Core
{
    public class EventArgsExtension : EventArgs
    {
        public object m_extension;
        public object Extension
        {
            get { return m_extension; }
            set { m_extension = value; }
        }

        public EventArgsExtension() : base() { }

        public EventArgsExtension(object extension) : base()
            { m_extension = extension; }
    }
}
