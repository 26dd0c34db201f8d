/*
 * Keeps a start-position preview in step with an InsertionViewModel. Each PropertyChanged event
 * from the view model is moved onto the UI thread, or queued until the window handle exists, and
 * then updates the node labels, the preview image, the radio buttons and the depth grid. User
 * clicks on the radio buttons go the other way, as writes to the view model's nullable flags.
 * While an event is applied, the radio-button handlers are detached, so setting Checked from code
 * does not write back into the view model.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;

namespace ValvaRia.Measurement3D.UI
{
    internal partial class InsertionPreviewControl : UserControl
    {
        /// <summary>
        /// This is to remove the warning about this 
        /// field being inserted inthe translation DB along
        /// with all the other const string fields of the 
        /// same type inside this class.
        /// </summary>
        public static string CLASS_NAME = "ValvaRia.Measurement3D.UI.InsertionPreviewControl";
        /// <summary>
        /// Backing field for ViewModel. Every update method below reads the current state from it,
        /// not from the event args.
        /// </summary>
        private ViewModel.InsertionViewModel viewModel;
        public ViewModel.InsertionViewModel ViewModel 
        { 
            get 
            { 
                return viewModel; 
            } 
            set
            {
                // The old view model is unhooked before the field is replaced, so a swapped-out
                // instance can no longer drive this control. Setting the same instance again
                // removes and re-adds one subscription, leaving exactly one.
                if (viewModel != null)
                {
                    viewModel.PropertyChanged -= ViewModel_PropertyChanged;
                }
                viewModel = value;
                // Only subscribes. The current values of the new view model are not pushed to the
                // controls, so they change only as later PropertyChanged events arrive.
                InitializeViewModel();
            }
        }

        /// <summary>
        /// Holds handler calls raised before the window handle exists, since BeginInvoke cannot be
        /// used yet. A concurrent queue lets PropertyChanged add to it from whatever thread raises
        /// the event while the handle event drains it.
        /// </summary>
        private ConcurrentQueue<Action> actionsToBePerformedWhenHandleIsCreated = new ConcurrentQueue<Action>();

        public InsertionPreviewControl()
        {
            // Runs first so the controls exist before translations are applied and before any
            // handler can touch them.
            InitializeComponent();
            // The queue of early property changes is drained when the handle appears. This is
            // hooked in the constructor, before any view model can be assigned.
            HandleCreated += DirectionClock_HandleCreated;
            Disposed += InsertionPreviewControl_Disposed;
            InitializeTranslations();
        }

        /// <summary>
        /// Detaches from the view model so its later events no longer reach a disposed control.
        /// </summary>
        private void InsertionPreviewControl_Disposed(object sender, EventArgs e)
        {
            if (viewModel != null)
            {
                viewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }
        }

        private void DirectionClock_HandleCreated(object sender, EventArgs e)
        {
            // Runs each time the handle is created. Each queued change is taken off the queue as
            // it runs, so a later change that arrives while IsHandleCreated is false is queued again.
            Action action;
            while (actionsToBePerformedWhenHandleIsCreated.TryDequeue(out action))
            {
                action();
            }
        }

        /// <summary>
        /// Each lookup passes the class name, a key and the English text that the designer also
        /// uses.
        /// </summary>
        private void InitializeTranslations()
        {
            upstreamRadioButton.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "upstreamRadioButton", "Upstream");
            downstreamRadioButton.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "downstreamRadioButton", "Downstream");
            forwardRadioButton.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "forwardRadioButton", "Forward");
            backwardRadioButton.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "backwardRadioButton", "Backward");

            // Starts with the lateral wording, replacing the designer's plain caption. An
            // IsLateral change later switches it between this key and the section key.
            InsertionNodeGroupBox.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "InsertionNodeGroupBoxLateral", "Lateral Insertion Node");

            parentSectionUpstreamRadioButton.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "parentSectionUpstreamRadioButton", "Upstream");
            parentSectionDownstreamRadioButton.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "parentSectionDownstreamRadioButton", "Downstream");
            parentSectionInsertionNodeGroupBox.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "InsertionNodeGroupBoxSection", "Section Insertion Node");

            measurementDirectionGroupBox.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "measurementDirectionGroupBox", "Measurement Direction");

            dataGridView1.Columns[0].HeaderText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "dataGridViewUpperNode", "Upper Node");
            dataGridView1.Columns[1].HeaderText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "dataGridViewItem", "Item");
            dataGridView1.Columns[2].HeaderText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "dataGridViewLowerNode", "Lower Node");
            // Adds four fixed rows whose node cells start blank. UpdateDataGridView fills the
            // cells by row index, so this order decides which depth appears beside which caption.
            dataGridView1.Rows.Add("", TORLATIX.Core.Translation.Txt(CLASS_NAME, "dataGridViewCoverZ", "Cover Z"), "");
            dataGridView1.Rows.Add("", TORLATIX.Core.Translation.Txt(CLASS_NAME, "dataGridViewChamberZ", "Chamber Z"), "");
            dataGridView1.Rows.Add("", TORLATIX.Core.Translation.Txt(CLASS_NAME, "dataGridViewNodeInvertZ", "Node Invert Z"), "");
            dataGridView1.Rows.Add("", TORLATIX.Core.Translation.Txt(CLASS_NAME, "dataGridViewSectionDepth", "Section Depth"), "");
        }

        /// <summary>
        /// This subscribes without unsubscribing from a previous view model. The ViewModel setter
        /// removes the previous subscription first.
        /// </summary>
        public void InitializeViewModel()
        {
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// The four early-return checks come first, then the radio handlers are detached. Setting
        /// Checked from code raises CheckedChanged, and an attached handler would write the value
        /// back into the view model and raise PropertyChanged again. Detaching an unattached
        /// handler does nothing, so the detach and reattach pairs are safe to repeat.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    // Re-enters this method asynchronously on the UI thread with the same sender
                    // and args. The return prevents the update from also running on the raising
                    // thread.
                    BeginInvoke(new Action(() => ViewModel_PropertyChanged(sender, e)));
                    return;
                }
            }
            else
            {
                // Queued calls keep the original event args, so every change raised before the
                // handle exists is replayed in the order it was raised, not only the latest
                // one.
                actionsToBePerformedWhenHandleIsCreated.Enqueue(() => ViewModel_PropertyChanged(sender, e));
                return;
            }

            // Unregister (de-register)
            backwardRadioButton.CheckedChanged -= new EventHandler(backwardRadioButton_CheckedChanged);
            forwardRadioButton.CheckedChanged -= new EventHandler(forwardRadioButton_CheckedChanged);
            downstreamRadioButton.CheckedChanged -= new EventHandler(downstreamRadioButton_CheckedChanged);
            upstreamRadioButton.CheckedChanged -= new EventHandler(upstreamRadioButton_CheckedChanged);
            parentSectionUpstreamRadioButton.CheckedChanged -= new EventHandler(parentSectionUpstreamRadioButton_CheckedChanged);
            parentSectionDownstreamRadioButton.CheckedChanged -= new EventHandler(parentSectionDownstreamRadioButton_CheckedChanged);

            switch (e.PropertyName)
            {
                case nameof(viewModel.IsLateral):
                    // Changing between lateral and section also moves the labels and picks a new
                    // image. All radio buttons are cleared, but the view model keeps its values,
                    // because the handlers are detached and only act on a checked button anyway.
                    InsertionNodeGroupBox.Text = viewModel.IsLateral ? TORLATIX.Core.Translation.Txt(CLASS_NAME, "InsertionNodeGroupBoxLateral", "Lateral Insertion Node") : TORLATIX.Core.Translation.Txt(CLASS_NAME, "InsertionNodeGroupBoxSection", "Section Insertion Node");
                    UpdateLabelsPositions();
                    UpdatePreviewImage();
                    DeselectRadioButtons();
                    break;
                case nameof(viewModel.SectionName):
                    sectionNameLabel.Text = viewModel.SectionName;
                    // A new section clears the on-screen choices. The view model values are left
                    // as they were.
                    DeselectRadioButtons();
                    break;
                case nameof(viewModel.DownStreamNodeName):
                    downstreamNodeKeyLabel.Text = viewModel.DownStreamNodeName;
                    break;
                case nameof(viewModel.UpstreamNodeName):
                    upstreamNodeKeyLabel.Text = viewModel.UpstreamNodeName;
                    break;
                case nameof(viewModel.IsForward):
                    UpdatePreviewImage();
                    // IsForward is nullable. When it is null both buttons are cleared.
                    if (viewModel.IsForward == true)
                    {
                        // Checking one button of the pair makes WinForms uncheck its sibling in
                        // the same group box, so only the chosen side needs setting.
                        forwardRadioButton.Checked = true;
                    }
                    else if (viewModel.IsForward == false)
                    {
                        backwardRadioButton.Checked = true;
                    }
                    else
                    {
                        forwardRadioButton.Checked = false;
                        backwardRadioButton.Checked = false;
                    }
                    break;
                case nameof(viewModel.IsInsertedAtDownstreamNode):
                    UpdatePreviewImage();
                    // A null value leaves the current selection on screen.
                    if (viewModel.IsInsertedAtDownstreamNode == true)
                    {
                        downstreamRadioButton.Checked = true;
                    }
                    else if (viewModel.IsInsertedAtDownstreamNode == false)
                    {
                        upstreamRadioButton.Checked = true;
                    }
                    break;
                case nameof(viewModel.IsInsertedToLateralFromConNode):
                    // This is a plain boolean. The parent-section choice is only shown while it is
                    // true, which matches the image logic that reads
                    // IsInsertedAtParentsDownstreamNode only for laterals.
                    parentSectionInsertionNodeGroupBox.Visible = viewModel.IsInsertedToLateralFromConNode;
                    break;
                case nameof(viewModel.IsInsertedAtParentsDownstreamNode):
                    UpdatePreviewImage();
                    if (viewModel.IsInsertedAtParentsDownstreamNode == true)
                    {
                        parentSectionDownstreamRadioButton.Checked = true;
                    }
                    else if (viewModel.IsInsertedAtParentsDownstreamNode == false)
                    {
                        parentSectionUpstreamRadioButton.Checked = true;
                    }
                    break;
                case nameof(viewModel.NodeDepths):
                    UpdateDataGridView(viewModel.NodeDepths);
                    break;
                case nameof(viewModel.IsMeasurementInProgress):
                    // When a measurement stops, all six buttons are cleared. Starting one changes
                    // nothing here.
                    if (!viewModel.IsMeasurementInProgress)
                    {
                        DeselectRadioButtons();
                    }
                    break;
            }

            // Reregister
            backwardRadioButton.CheckedChanged += new EventHandler(backwardRadioButton_CheckedChanged);
            // The forward and upstream handlers are also attached by InitializeComponent, so
            // before the first event only those two write to the view model. After that, all six
            // are attached once each.
            forwardRadioButton.CheckedChanged += new EventHandler(forwardRadioButton_CheckedChanged);
            downstreamRadioButton.CheckedChanged += new EventHandler(downstreamRadioButton_CheckedChanged);
            upstreamRadioButton.CheckedChanged += new EventHandler(upstreamRadioButton_CheckedChanged);
            parentSectionUpstreamRadioButton.CheckedChanged += new EventHandler(parentSectionUpstreamRadioButton_CheckedChanged);
            parentSectionDownstreamRadioButton.CheckedChanged += new EventHandler(parentSectionDownstreamRadioButton_CheckedChanged);
        }

        /// <summary>
        /// Public and callable outside the event handler, with the handlers still attached.
        /// Unchecking never reaches the view model, because every handler acts only when its button
        /// becomes checked.
        /// </summary>
        public void DeselectRadioButtons()
        {
            backwardRadioButton.Checked = false;
            forwardRadioButton.Checked = false;
            downstreamRadioButton.Checked = false;
            upstreamRadioButton.Checked = false;
            parentSectionUpstreamRadioButton.Checked= false;
            parentSectionDownstreamRadioButton.Checked= false;
        }

        private void UpdateLabelsPositions()
        {
            // Lateral layout stacks the three labels at x=148, upstream at y=116, section at y=139
            // and downstream at y=161. Positions are recomputed only on an IsLateral change, not
            // when a name text changes.
            if (viewModel.IsLateral)
            {
                downstreamNodeKeyLabel.Location = new System.Drawing.Point(148, 161);
                sectionNameLabel.Location = new System.Drawing.Point(148, 139);
                upstreamNodeKeyLabel.Location = new System.Drawing.Point(148, 116);
            }
            else
            {
                upstreamNodeKeyLabel.Location = new System.Drawing.Point(9, 114);
                sectionNameLabel.Location = new System.Drawing.Point(71, 182);
                if (downstreamNodeKeyLabel?.Font != null)
                {
                    // Right-aligns the auto-sized downstream label to x=300 using its current
                    // width. For example, a width of 60 gives a left edge of 240.
                    downstreamNodeKeyLabel.Location = new System.Drawing.Point(300 - downstreamNodeKeyLabel.Width, 114);
                }
                else
                {
                    downstreamNodeKeyLabel.Location = new System.Drawing.Point(249, 114);
                }
                // If the right-aligned label would overlap the upstream label, it drops below it
                // instead. With the upstream label at top 114 and height 15, its bottom is 129, so
                // the downstream label moves to top 133.
                if (downstreamNodeKeyLabel.Left < upstreamNodeKeyLabel.Right)
                {
                    downstreamNodeKeyLabel.Top = upstreamNodeKeyLabel.Bottom + 4;
                }
            }
        }

        private void UpdatePreviewImage()
        {
            // Picks an image from the lateral flag, the insertion side and the nullable direction.
            // When IsInsertedAtDownstreamNode is null, neither branch runs and the previous image
            // stays.
            if (!viewModel.IsLateral)
            {
                if (viewModel.IsInsertedAtDownstreamNode == true)
                {
                    if (viewModel.IsForward == true)
                    {
                        startPositionPictureBox.Image = Properties.Resources.Setup_DS_Section_Forwards;
                    }
                    else if (viewModel.IsForward == false)
                    {
                        startPositionPictureBox.Image = Properties.Resources.Setup_DS_Section_Backwards;
                    }
                    else
                    {
                        // A side is chosen but no direction yet, so only the manhole image for
                        // that side is shown.
                        startPositionPictureBox.Image = Properties.Resources.Setup_DS_Manhole;
                    }
                }
                else if (viewModel.IsInsertedAtDownstreamNode == false)
                {
                    if (viewModel.IsForward == true)
                    {
                        startPositionPictureBox.Image = Properties.Resources.Setup_US_Section_Forwards;
                    }
                    else if (viewModel.IsForward == false)
                    {
                        startPositionPictureBox.Image = Properties.Resources.Setup_US_Section_Backwards;
                    }
                    else
                    {
                        startPositionPictureBox.Image = Properties.Resources.Setup_US_Manhole;
                    }
                }
            }
            else
            {
                if (viewModel.IsInsertedAtDownstreamNode == true)
                {
                    // Downstream insertion into a lateral needs a direction before the
                    // parent-section side matters. Without a direction, the downstream manhole
                    // image is used.
                    if (viewModel.IsForward.HasValue == true)
                    {
                        // A null parent side counts as downstream. For example, forward with a
                        // null parent side shows Setup_DS_Lateral_Only_Forwards.
                        if (viewModel.IsInsertedAtParentsDownstreamNode != false)
                        {
                            if (viewModel.IsForward == true)
                            {
                                startPositionPictureBox.Image = Properties.Resources.Setup_DS_Lateral_Only_Forwards;
                            }
                            else if (viewModel.IsForward == false)
                            {
                                startPositionPictureBox.Image = Properties.Resources.Setup_DS_Lateral_Only_Backwards;
                            }
                        }
                        else
                        {
                            if (viewModel.IsForward == true)
                            {
                                startPositionPictureBox.Image = Properties.Resources.Setup_US_Lateral_Only_Forwards;
                            }
                            else if (viewModel.IsForward == false)
                            {
                                startPositionPictureBox.Image = Properties.Resources.Setup_US_Lateral_Only_Backwards;
                            }
                        }
                    }
                    else
                    {
                        startPositionPictureBox.Image = Properties.Resources.Setup_DS_Manhole;
                    }
                }
                else if (viewModel.IsInsertedAtDownstreamNode == false)
                {
                    // Upstream insertion into a lateral ignores the parent-section side entirely.
                    if (viewModel.IsForward == true)
                    {
                        startPositionPictureBox.Image = Properties.Resources.Setup_US_Lateral_Forwards;
                    }
                    else if (viewModel.IsForward == false)
                    {
                        startPositionPictureBox.Image = Properties.Resources.Setup_US_Lateral_Backwards;
                    }
                    else
                    {
                        startPositionPictureBox.Image = Properties.Resources.Setup_US_Manhole;
                    }
                }
            }
        }

        private void UpdateDataGridView(Models.NodesDepths depths)
        {
            // Guards against a grid that does not yet have the rows added by
            // InitializeTranslations.
            if (dataGridView1.Columns.Count >= 2 && dataGridView1.Rows.Count >= 4)
            {
                // Column 0 takes the upper node and column 2 the lower node, while column 1 keeps
                // its captions. The format "0.###" turns 12.34567 into "12.346" and 5.0 into "5".
                // A null depths object or a null value leaves the cell empty.
                dataGridView1[0, 0].Value = depths?.UpperNodeCoverZ?.ToString("0.###");
                dataGridView1[0, 1].Value = depths?.UpperNodeChamberZ?.ToString("0.###");
                dataGridView1[0, 2].Value = depths?.UpperNodeInvertLevel?.ToString("0.###");
                dataGridView1[0, 3].Value = depths?.SectionFromNodeDepth?.ToString("0.###");
                dataGridView1[2, 0].Value = depths?.LowerNodeCoverZ?.ToString("0.###");
                dataGridView1[2, 1].Value = depths?.LowerNodeChamberZ?.ToString("0.###");
                dataGridView1[2, 2].Value = depths?.LowerNodeInvertLevel?.ToString("0.###");
                dataGridView1[2, 3].Value = depths?.SectionToNodeDepth?.ToString("0.###");
            }
        }


        private void downstreamRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button that becomes unchecked, so only the newly
            // checked button updates the view model. This keeps the pair from writing two
            // conflicting values.
            if ((sender as RadioButton).Checked)
            {
                viewModel.IsInsertedAtDownstreamNode = true;
            }
        }
        private void upstreamRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                viewModel.IsInsertedAtDownstreamNode = false;
            }
        }
        private void backwardRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                viewModel.IsForward = false;
            }
        }
        private void forwardRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                viewModel.IsForward = true;
            }
        }

        private void parentSectionDownstreamRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                viewModel.IsInsertedAtParentsDownstreamNode = true;
            }
        }
        private void parentSectionUpstreamRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                viewModel.IsInsertedAtParentsDownstreamNode = false;
            }
        }
    }
}
