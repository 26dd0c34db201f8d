/*
 * Filters the application-wide part messages down to the inspected node and passes them to four
 * callbacks given at construction. Start binds the inspection context, clears the remembered
 * selection and subscribes to Messaging.NewMessage; Stop and Dispose unsubscribe. A message must
 * carry a NODPART as its first or second argument, and that part must belong to the context,
 * before its kind picks the callback. Other message kinds are ignored. A selection is passed on
 * only when it names a different part than the last one passed on.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal class NodePartListObserver
    {
        private readonly Action<NODPART> _onPartSelected;
        private readonly Action<NODPART> _onPartRemoved;
        private readonly Action<NODPART> _onPartCreated;
        private readonly Action<NODPART> _onPartChanged;

        private bool _isObserving;
        /// <summary>
        /// Pk of the last part passed on as selected; Start resets it to Guid.Empty, so the next
        /// selection goes through.
        /// </summary>
        private Guid _selectedNodePartPk;

        private CleverScanContext _context;

        public NodePartListObserver(Action<NODPART> onPartCreated, Action<NODPART> onPartUpdated, Action<NODPART> onPartRemoved, Action<NODPART> onPartSelected)
        {
            _onPartCreated = onPartCreated;
            _onPartChanged = onPartUpdated;
            _onPartRemoved = onPartRemoved;
            _onPartSelected = onPartSelected;
        }

        public void Start(CleverScanContext context)
        {
            // A second Start while observing is ignored, so the first context stays and the
            // handler is not subscribed twice; call Stop first to switch contexts.
            if (_isObserving)
            {
                return;
            }

            _context = context;
            _selectedNodePartPk = Guid.Empty;

            _isObserving = true;
            Messaging.NewMessage += OnMessage;
        }

        public void Stop()
        {
            _isObserving = false;
            Messaging.NewMessage -= OnMessage;
        }

        private void OnMessage(object sender, TORLATIX.Core.Messages message, params object[] args)
        {
            // The first argument is used if it is a NODPART; otherwise the second is tried, so a
            // sender may put something else first.
            var nodePart = (args?.FirstOrDefault() as NODPART) ?? args?.Skip(1).FirstOrDefault() as NODPART;
            if (nodePart == null)
            {
                return;
            }

            //Do not pass messages from another nodes' inspection
            if (!CleverScanHelpers.HasNodePart(_context, nodePart))
            {
                return;
            }

            switch (message)
            {
                case TORLATIX.Core.Messages.PARTCREATED:
                    RaisePartCreated(nodePart);
                    break;
                case TORLATIX.Core.Messages.PARTDELETED:
                    RaisePartRemoved(nodePart);
                    break;
                case TORLATIX.Core.Messages.PARTUPDATED:
                    RaisePartChanged(nodePart);
                    break;
                case TORLATIX.Core.Messages.PARTSELECTED:
                    RaisePartSelected(nodePart);
                    break;
            }
        }

        private void RaisePartCreated(NODPART nodePart)
        {
            _onPartCreated?.Invoke(nodePart);
        }

        private void RaisePartChanged(NODPART nodePart)
        {
            _onPartChanged?.Invoke(nodePart);
        }

        private void RaisePartRemoved(NODPART nodePart)
        {
            _onPartRemoved?.Invoke(nodePart);
        }

        private void RaisePartSelected(NODPART nodePart)
        {
            // Repeats are dropped, e.g. selecting A, A, B passes on A and then B.
            if (nodePart.NOP_PK == _selectedNodePartPk)
            {
                return;
            }

            _selectedNodePartPk = nodePart.NOP_PK;
            _onPartSelected?.Invoke(nodePart);
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
