using System;

namespace TORLATIX.ValvaRia.Business
{
    public partial class ObjectState
    {
        /// <summary>The state of an operation that failed with <paramref name="err"/> (the activator of New(Exception) binds to it).</summary>
        public ObjectState(Exception err)
        {
            m_executed = false;
            m_exception = err?.Message;
            m_innerException = err?.InnerException?.Message;
        }
    }
}
