/*
 * Holds an MQ handler lock for the lifetime of this object: the constructor calls Lock(true), and
 * disposing calls Lock(false) at most once.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.MQMessaging;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    public class MQLock : IDisposable
    {
        private IMQHandler mqHandler;
        private bool disposed = false;

        public MQLock(IMQHandler handler)
        {
            mqHandler = handler;
            mqHandler.Lock(true);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                if (mqHandler != null)
                {
                    mqHandler.Lock(false);
                }

                mqHandler = null;
            }

            disposed = true;
        }

        /// <summary>
        /// The finalizer passes false, so it never touches the handler; only an explicit Dispose
        /// releases the lock.
        /// </summary>
        ~MQLock() => Dispose(false);
    }
}
