/*
 * Keeps list-change events on the thread that owns a synchronizing target. SetInvokedItem stores
 * the target and hands it to every ProjectInfo item already in the list. OnListChanged then posts
 * events raised on other threads through BeginInvoke instead of raising them directly.
 */
using System.ComponentModel;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class BindingListInvoked<T> : BindingList<T>
    {
        private ISynchronizeInvoke m_invoke;

        private delegate void ListChangedDelegate(ListChangedEventArgs e);

        public BindingListInvoked() { }

        public BindingListInvoked(System.Collections.Generic.IList<T> list) : base(list) { }

        public void SetInvokedItem(ISynchronizeInvoke invoke)
        {
            Items.ForEach(item => {
                (item as ProjectInfo)?.SetInvokedItem(invoke);
            });

            this.m_invoke = invoke;
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (m_invoke != null && m_invoke.InvokeRequired)
            {
                // BeginInvoke only queues the event. The caller goes on before any handler runs.
                m_invoke.BeginInvoke(new ListChangedDelegate(base.OnListChanged), new object[] { e });
                
            }
            else
            {
                base.OnListChanged(e);
            }
        }
    }
}
