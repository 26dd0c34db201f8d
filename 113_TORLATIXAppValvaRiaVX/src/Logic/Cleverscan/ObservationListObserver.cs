/*
 * Turns application-wide Messaging broadcasts and the node model's ObservationChanged event into
 * three callbacks: observation selected, removed and changed. It listens to both sources between
 * Start and Stop, and a second Start before Stop is ignored, keeping the first form's model.
 * Selection and removal callbacks are held back while NotifiyAddingOrEditing has flagged an add or
 * edit, until NotifiyAddingOrEditingFinished clears the flag. Change callbacks are held back only
 * while the observation dialog is shown.
 */
using System;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.CommandBrowsers;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    public class ObservationListObserver: IDisposable
    {
        private readonly Action<NODOBS> _onObservationSelected;
        private readonly Action<NODOBS> _onObservationRemoved;
        private readonly Action<NODOBS> _onObservationChanged;
        private bool _isObserving;
        private Guid _selectedObservationPk;
        /// <summary>
        /// Set and cleared only through the two Notifiy methods; while it is true, select and
        /// remove callbacks are dropped but change callbacks still pass.
        /// </summary>
        private bool _isAddingOrEditingObservation;
        private NodeModel? _nodeModel;
        
        public ObservationListObserver(Action<NODOBS> onObservationSelected, 
            Action<NODOBS> onObservationRemoved,
            Action<NODOBS> onObservationChanged
            )
        {
            _onObservationSelected = onObservationSelected;
            _onObservationRemoved = onObservationRemoved;
            _onObservationChanged = onObservationChanged;
        }
        
        public void Start(NodeForm form)
        {
            // When already observing, returns without subscribing twice or switching to the new
            // form's model.
            if (_isObserving)
            {
                return;
            }
            _selectedObservationPk = Guid.Empty;
            _isObserving = true;
            Messaging.NewMessage += OnMessage;

            _nodeModel = form.Model;
            if (_nodeModel != null)
            {
                _nodeModel.ObservationChanged += NodeModelObservationChanged;
            }
        }
        
        public void Stop()
        {
            _isObserving = false;
            Messaging.NewMessage -= OnMessage;

            if (_nodeModel != null)
            {
                _nodeModel.ObservationChanged -= NodeModelObservationChanged;
            }
        }
        
        private void OnMessage(object sender, TORLATIX.Core.Messages message, params object?[] args)
        {
            // The observation is taken from the first argument, else from the second; for example,
            // args (x, obs) yields obs. Messages without a NODOBS in either place are ignored.
            var nodeObservation = args?.FirstOrDefault() as NODOBS ?? args?.Skip(1)?.FirstOrDefault() as NODOBS;
            if (nodeObservation == null)
            {
                return;
            }
                
            switch (message)
            {
                // A newly created observation is reported as a selection, not as a change.
                case TORLATIX.Core.Messages.CreateObs:
                    RaiseObservationSelected(nodeObservation);
                    break;
                case TORLATIX.Core.Messages.ObsChanged:
                    // do not handle if observation dialog is shown because data are not saved yet for chainage calculation
                    if (ObservationWindowService.Instance.IsDialogShown)
                    {
                        return;
                    }
                    RaiseObservationChanged(nodeObservation);
                    break;
                case TORLATIX.Core.Messages.DeleteObs:
                    RaiseObservationRemoved(nodeObservation);    
                    break;
                // An observation shown, picked or reported as selected anywhere in the program.
                case TORLATIX.Core.Messages.MSG_SHOW_SELECTED:
                case TORLATIX.Core.Messages.msgSelectObject:
                case TORLATIX.Core.Messages.BUSINESSOBJECT_SELECTED:
                    RaiseObservationSelected(nodeObservation);
                    break;
            }
        }
        
        /// <summary>
        /// The model reports only a key, so the observation is read from the current project's user
        /// database and raised as a selection; an unknown key raises nothing.
        /// </summary>
        private void NodeModelObservationChanged(object? sender, Guid obsPk)
        {
            var currentProject = WCProject.CurrentProject;
            currentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                var observation = dbContext.NODOBS.FirstOrDefault(o => o.OBS_PK == obsPk);
                if (observation != null)
                {
                    RaiseObservationSelected(observation);
                }
            });
        }
        
        /// <summary>
        /// Unlike the other two callbacks, this one is not blocked by the add/edit flag.
        /// </summary>
        private void RaiseObservationChanged(NODOBS nodeObservation) => _onObservationChanged?.Invoke(nodeObservation);
        
        private void RaiseObservationRemoved(NODOBS nodeObservation)
        {
            if (_isAddingOrEditingObservation)
            {
                return;
            }
            _onObservationRemoved?.Invoke(nodeObservation);
        }
        
        private void RaiseObservationSelected(NODOBS nodeObservation)
        {
            if (_isAddingOrEditingObservation)
            {
                return;
            }
            _selectedObservationPk = nodeObservation.OBS_PK;
            _onObservationSelected?.Invoke(nodeObservation);
        }

        /// <summary>
        /// Disposing only stops observing, so Start can attach the observer again afterwards.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }

        internal void NotifiyAddingOrEditing()
        {
            this._isAddingOrEditingObservation = true;
        }

        internal void NotifiyAddingOrEditingFinished()
        {
            this._isAddingOrEditingObservation = false;
        }
    }
}
