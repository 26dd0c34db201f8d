/*
 * Declares the controls of frmMain and the working state its event handlers share. Each control
 * lives in a private field reached through an internal property. For controls that raise a handled
 * event, the setter detaches the handler from the control being replaced and attaches it to the
 * new one, so the subscription always follows whatever control the property holds. Dispose
 * releases the components container before the base form, and __ENCAddToList keeps a static list
 * of weak references that compacts itself when full. The m_ fields and constants at the end hold
 * view, plan, drag and label state.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Tech;
using TORLATIX.AlnoLor.My;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.AlnoLor
{
    [DesignerGenerated()]
    public partial class frmMain : Form
    {
        /// <summary>
        /// Container for components that register with it; Dispose below releases everything in it.
        /// It has no initializer here, so it stays null until something assigns it, which is why
        /// Dispose checks for null before using it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        // Das Formular überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even when disposing a component throws.
            // Without it, a failed cleanup would leave the form's own window handle and child
            // controls unreleased.
            try
            {
                // disposing is false when the call comes from the finalizer, where other managed
                // objects may already be finalized. So the container is touched only on an
                // explicit Dispose, and only when it was actually created.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // Runs last so the Form base class releases its own resources after the
                // components. Passing disposing through keeps the finalizer path and the explicit
                // path apart in the base class as well.
                base.Dispose(disposing);
            }
        }


        // Ermöglicht die Auflistung der Formulare, aus denen eine Referenz auf das Formular mithilfe von 'My.Forms' gelöscht wurde
        [DebuggerNonUserCode()]
        private static void __ENCAddToList(object value)
        {
            // The list is static, so every frmMain instance adds to the same one. Locking on the
            // list object itself serializes concurrent callers, so the sweep and the Add below
            // never interleave between threads.
            var list = __ENCList;
            lock (list)
            {
                // Dead entries are swept only when the next Add would have to grow the backing
                // array, so the sweep runs at most once per fill instead of on every call. A
                // freshly created list has Count and Capacity both 0, so the very first call also
                // enters this branch, finds nothing to sweep and falls through to Add.
                if (list.Count == list.Capacity)
                {
                    // Tote Verweise entfernen
                    int index = 0;
                    // checked turns an arithmetic overflow into an OverflowException instead of a
                    // silent wrap. With an empty list, lastIndex is -1 and the loop body never
                    // runs.
                    int lastIndex = checked(list.Count - 1);
                    for (int i = 0; i <= lastIndex; i++)
                    {
                        var w = list[i];
                        // A WeakReference reports IsAlive as false once the garbage collector has
                        // reclaimed its target. Such entries are simply not copied forward, so
                        // they end up overwritten or cut off by RemoveRange below.
                        if (w.IsAlive)
                        {
                            // Until the first dead entry is met, i and index are equal and copying
                            // an entry onto itself would be pointless. After that, each live entry
                            // moves down to close the gap.
                            if (i != index)
                            {
                                list[index] = list[i];
                            }
                            // index counts the live entries kept so far and is always the next
                            // free slot. Example: for [alive, dead, alive, dead], index becomes 1
                            // at i=0 and stays 1 at i=1. At i=2, list[2] is copied to slot 1 and
                            // index becomes 2; at i=3 it stays 2.
                            index = checked(index + 1);
                        }
                    }

                    // Cuts off the tail, which now holds only dead or already-copied entries.
                    // Continuing the example, Count 4 and index 2 remove two entries starting at
                    // slot 2, leaving the two live references in slots 0 and 1.
                    list.RemoveRange(index, checked(list.Count - index));
                    // Shrinks the backing array to exactly the survivors, so Count equals Capacity
                    // again and the Add below must grow it; List doubles a capacity of 2 to 4 and
                    // takes 0 to its default of 4. When nothing was dead, Capacity is unchanged
                    // and the same doubling happens. Either way the list gains free room before
                    // the next sweep is due.
                    list.Capacity = list.Count;
                }

                // Only a weak reference is stored, so this list never keeps a form alive by
                // itself. For a reference-type argument, GetObjectValue returns the same
                // reference; only a boxed value type would be copied first.
                list.Add(new WeakReference(RuntimeHelpers.GetObjectValue(value)));
            }
        }

        /// <summary>
        /// Shared by all instances and guarded by locking on itself in __ENCAddToList. It starts
        /// with capacity 0, which is why the first add goes through the sweep branch.
        /// </summary>
        private static System.Collections.Generic.List<WeakReference> __ENCList = new System.Collections.Generic.List<WeakReference>();

        /// <summary>
        /// Backing field for btnIncDist. Writing this field directly skips the setter and with it
        /// the Click wiring, so a button stored here without going through the property would raise
        /// clicks that reach no handler.
        /// </summary>
        private Button _btnIncDist;

        /// <summary>
        /// This is the pattern every event-bearing control in this class follows: the getter
        /// returns the field, and the setter moves the handler subscription from the old control to
        /// the new one.
        /// </summary>
        internal Button btnIncDist
        {
            // MethodImplOptions.Synchronized makes the accessor hold a lock on this form instance
            // for its whole body. All synchronized accessors of one form therefore share a single
            // lock, and a getter waits while another thread is inside any setter of the same form.
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnIncDist;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A new delegate for the same method on the same instance compares equal to one
                // created earlier. That is what lets the -= below remove the earlier subscription,
                // even though each setter call builds a fresh delegate object.
                EventHandler value1 = btnIncDist_Click;
                if (_btnIncDist != null)
                {
                    // Without this step, a replaced button would keep calling btnIncDist_Click
                    // after the property points elsewhere. Reassigning the same button would also
                    // subscribe it twice, so one click would run the handler twice.
                    _btnIncDist.Click -= value1;
                }

                // The field is updated between the detach and the attach, so when the setter
                // returns, the stored control and the subscribed control are the same object.
                _btnIncDist = value;
                // Assigning null only detaches from the old button. The form then holds no
                // subscribed control, and no click reaches the handler until a non-null button is
                // assigned.
                if (_btnIncDist != null)
                {
                    _btnIncDist.Click += value1;
                }
            }
        }
        private Button _btnDecDist;

        /// <summary>
        /// Follows the btnIncDist pattern with btnDecDist_Click. The two buttons have separate
        /// fields and handlers, so either can be swapped without touching the other's subscription.
        /// </summary>
        internal Button btnDecDist
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnDecDist;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Setting the same Button again is harmless: the -= removes the existing
                // subscription and the += restores it, leaving exactly one.
                EventHandler value1 = btnDecDist_Click;
                if (_btnDecDist != null)
                {
                    _btnDecDist.Click -= value1;
                }

                _btnDecDist = value;
                if (_btnDecDist != null)
                {
                    _btnDecDist.Click += value1;
                }
            }
        }
        private Button _btnSat;

        /// <summary>
        /// btnSat reaches btnSat_Click only through this property. A Button raises Click for a
        /// mouse click, for Enter or Space while it has focus, and for PerformClick, so all of
        /// these paths run the same handler.
        /// </summary>
        internal Button btnSat
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnSat;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnSat_Click;
                if (_btnSat != null)
                {
                    _btnSat.Click -= value1;
                }

                _btnSat = value;
                if (_btnSat != null)
                {
                    _btnSat.Click += value1;
                }
            }
        }
        private OpenFileDialog _dlgOpen;

        /// <summary>
        /// The open dialog raises no event handled here, so the setter only stores the reference
        /// and attaches nothing. The Synchronized attribute still applies, so access takes the same
        /// per-form lock as the other accessors.
        /// </summary>
        internal OpenFileDialog dlgOpen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _dlgOpen;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dlgOpen = value;
            }
        }
        private SaveFileDialog _dlgSave;

        /// <summary>
        /// Like dlgOpen, no subscription is made. Replacing the dialog through this property drops
        /// the old reference without disposing it here.
        /// </summary>
        internal SaveFileDialog dlgSave
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _dlgSave;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dlgSave = value;
            }
        }
        private Button _btnViewOrthoSide;

        /// <summary>
        /// The four view buttons (side, perspective, top and front) each route Click to a handler
        /// of the matching name. Each setter touches only its own field, so their order in this
        /// class has no effect.
        /// </summary>
        internal Button btnViewOrthoSide
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnViewOrthoSide;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnViewOrthoSide_Click;
                if (_btnViewOrthoSide != null)
                {
                    _btnViewOrthoSide.Click -= value1;
                }

                _btnViewOrthoSide = value;
                if (_btnViewOrthoSide != null)
                {
                    _btnViewOrthoSide.Click += value1;
                }
            }
        }
        private Button _btnViewPersp;

        /// <summary>
        /// Same detach-store-attach sequence as above, bound to btnViewPersp_Click.
        /// </summary>
        internal Button btnViewPersp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnViewPersp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnViewPersp_Click;
                if (_btnViewPersp != null)
                {
                    _btnViewPersp.Click -= value1;
                }

                _btnViewPersp = value;
                if (_btnViewPersp != null)
                {
                    _btnViewPersp.Click += value1;
                }
            }
        }
        private Button _btnViewOrthoTop;

        /// <summary>
        /// Bound to btnViewOrthoTop_Click. Because the handler is attached to the control object
        /// rather than to the field, a button that is removed from the form but never replaced
        /// through this property stays subscribed.
        /// </summary>
        internal Button btnViewOrthoTop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnViewOrthoTop;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnViewOrthoTop_Click;
                if (_btnViewOrthoTop != null)
                {
                    _btnViewOrthoTop.Click -= value1;
                }

                _btnViewOrthoTop = value;
                if (_btnViewOrthoTop != null)
                {
                    _btnViewOrthoTop.Click += value1;
                }
            }
        }
        private Button _btnViewOrthoFront;

        /// <summary>
        /// Bound to btnViewOrthoFront_Click, with the same rules for null and for reassigning the
        /// same button as btnIncDist.
        /// </summary>
        internal Button btnViewOrthoFront
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnViewOrthoFront;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnViewOrthoFront_Click;
                if (_btnViewOrthoFront != null)
                {
                    _btnViewOrthoFront.Click -= value1;
                }

                _btnViewOrthoFront = value;
                if (_btnViewOrthoFront != null)
                {
                    _btnViewOrthoFront.Click += value1;
                }
            }
        }
        private ToolStrip _ToolStrip1;

        /// <summary>
        /// ToolStrip1 itself gets no handler; its setter only stores the reference. Clicks on its
        /// items are handled through the ToolStripButton properties that follow.
        /// </summary>
        internal ToolStrip ToolStrip1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ToolStrip1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStrip1 = value;
            }
        }
        private ToolStripButton _btnNew;

        internal ToolStripButton btnNew
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnNew;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The button stays hidden and disabled (designer); no handler for it is written.
                _btnNew = value;
            }
        }
        private ToolStripButton _btnOpenProject;

        /// <summary>
        /// A ToolStripButton raises Click when the user clicks it or when code calls PerformClick.
        /// This property ties that event to btnOpenProject_Click.
        /// </summary>
        internal ToolStripButton btnOpenProject
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnOpenProject;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnOpenProject_Click;
                if (_btnOpenProject != null)
                {
                    _btnOpenProject.Click -= value1;
                }

                _btnOpenProject = value;
                if (_btnOpenProject != null)
                {
                    _btnOpenProject.Click += value1;
                }
            }
        }
        private ToolStripButton _btnExport;

        /// <summary>
        /// Bound to btnExport_Click. Because the subscription lives on the button object, disabling
        /// or hiding the button leaves it in place. Per the ToolStripItem rules, a disabled item
        /// does not raise Click from the mouse.
        /// </summary>
        internal ToolStripButton btnExport
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnExport;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnExport_Click;
                if (_btnExport != null)
                {
                    _btnExport.Click -= value1;
                }

                _btnExport = value;
                if (_btnExport != null)
                {
                    _btnExport.Click += value1;
                }
            }
        }
        private ToolStripButton _btnPrint;

        /// <summary>
        /// Bound to btnPrint_Click. The same Synchronized lock as the other accessors guards both
        /// the read and the rewire.
        /// </summary>
        internal ToolStripButton btnPrint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnPrint;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnPrint_Click;
                if (_btnPrint != null)
                {
                    _btnPrint.Click -= value1;
                }

                _btnPrint = value;
                if (_btnPrint != null)
                {
                    _btnPrint.Click += value1;
                }
            }
        }
        private ToolStripSeparator _toolStripSeparator3;

        /// <summary>
        /// Separators raise no event handled here, so their properties only store the reference.
        /// </summary>
        internal ToolStripSeparator toolStripSeparator3
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _toolStripSeparator3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _toolStripSeparator3 = value;
            }
        }
        private ToolStripButton _btnHelp;

        /// <summary>
        /// Bound to btnHelp_Click; assigning null removes the only path from a click to that
        /// handler.
        /// </summary>
        internal ToolStripButton btnHelp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnHelp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnHelp_Click;
                if (_btnHelp != null)
                {
                    _btnHelp.Click -= value1;
                }

                _btnHelp = value;
                if (_btnHelp != null)
                {
                    _btnHelp.Click += value1;
                }
            }
        }
        private ToolStripButton _btnPhoto;

        /// <summary>
        /// Bound to btnPhoto_Click with the usual detach before store and attach after store.
        /// </summary>
        internal ToolStripButton btnPhoto
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnPhoto;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnPhoto_Click;
                if (_btnPhoto != null)
                {
                    _btnPhoto.Click -= value1;
                }

                _btnPhoto = value;
                if (_btnPhoto != null)
                {
                    _btnPhoto.Click += value1;
                }
            }
        }
        private ToolStripButton _btnPlanOpen;

        /// <summary>
        /// btnPlanOpen, btnPlanScaleXY, btnPlanMoveXY, btnPlanRemove and btnPlanRotate90 each route
        /// Click to a handler of the matching name. They are declared apart from each other, and
        /// changing one property never affects another's wiring.
        /// </summary>
        internal ToolStripButton btnPlanOpen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnPlanOpen;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnPlanOpen_Click;
                if (_btnPlanOpen != null)
                {
                    _btnPlanOpen.Click -= value1;
                }

                _btnPlanOpen = value;
                if (_btnPlanOpen != null)
                {
                    _btnPlanOpen.Click += value1;
                }
            }
        }
        private ToolStripButton _btnPlanScaleXY;

        /// <summary>
        /// Bound to btnPlanScaleXY_Click. Reassigning this property with the same button keeps
        /// exactly one subscription.
        /// </summary>
        internal ToolStripButton btnPlanScaleXY
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnPlanScaleXY;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnPlanScaleXY_Click;
                if (_btnPlanScaleXY != null)
                {
                    _btnPlanScaleXY.Click -= value1;
                }

                _btnPlanScaleXY = value;
                if (_btnPlanScaleXY != null)
                {
                    _btnPlanScaleXY.Click += value1;
                }
            }
        }
        private StatusStrip _StatusStrip1;

        /// <summary>
        /// Stores the status strip only. No event of the strip is handled here.
        /// </summary>
        internal StatusStrip StatusStrip1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _StatusStrip1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _StatusStrip1 = value;
            }
        }
        private ToolStripStatusLabel _Statusbar;

        /// <summary>
        /// A ToolStripStatusLabel whose Text any handler can set through this property. It raises
        /// nothing handled here, so the setter only stores the reference.
        /// </summary>
        internal ToolStripStatusLabel Statusbar
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Statusbar;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Statusbar = value;
            }
        }
        private ToolStripButton _btnPlanMoveXY;

        /// <summary>
        /// Bound to btnPlanMoveXY_Click.
        /// </summary>
        internal ToolStripButton btnPlanMoveXY
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnPlanMoveXY;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnPlanMoveXY_Click;
                if (_btnPlanMoveXY != null)
                {
                    _btnPlanMoveXY.Click -= value1;
                }

                _btnPlanMoveXY = value;
                if (_btnPlanMoveXY != null)
                {
                    _btnPlanMoveXY.Click += value1;
                }
            }
        }
        private ToolStripButton _btnMainRotateZ;

        /// <summary>
        /// Bound to btnMainRotateZ_Click, following the same property pattern as the plan buttons.
        /// </summary>
        internal ToolStripButton btnMainRotateZ
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnMainRotateZ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnMainRotateZ_Click;
                if (_btnMainRotateZ != null)
                {
                    _btnMainRotateZ.Click -= value1;
                }

                _btnMainRotateZ = value;
                if (_btnMainRotateZ != null)
                {
                    _btnMainRotateZ.Click += value1;
                }
            }
        }
        private ContextMenuStrip _mnuContext;

        /// <summary>
        /// The context menu itself has no event wired here. Its menu item properties below carry
        /// their own CheckedChanged or Click handlers.
        /// </summary>
        internal ContextMenuStrip mnuContext
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuContext;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _mnuContext = value;
            }
        }
        private ToolStripMenuItem _mnuShowStrip;

        internal ToolStripMenuItem mnuShowStrip
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowStrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Wired to CheckedChanged, not Click. The handler runs whenever Checked changes
                // value: by a user click on an item that checks on click, or by code setting
                // Checked, including code that runs after this property is assigned. Setting
                // Checked to the value it already has raises nothing.
                EventHandler value1 = mnuShowStrip_CheckedChanged;
                if (_mnuShowStrip != null)
                {
                    _mnuShowStrip.CheckedChanged -= value1;
                }

                _mnuShowStrip = value;
                if (_mnuShowStrip != null)
                {
                    _mnuShowStrip.CheckedChanged += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuShowBar;

        internal ToolStripMenuItem mnuShowBar
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowBar;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same CheckedChanged wiring for mnuShowBar. Code that sets Checked to restore a
                // state runs the same handler as a user toggle.
                EventHandler value1 = mnuShowBar_CheckedChanged;
                if (_mnuShowBar != null)
                {
                    _mnuShowBar.CheckedChanged -= value1;
                }

                _mnuShowBar = value;
                if (_mnuShowBar != null)
                {
                    _mnuShowBar.CheckedChanged += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuShowViewButtons;

        internal ToolStripMenuItem mnuShowViewButtons
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowViewButtons;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // mnuShowViewButtons also reacts to CheckedChanged, so its handler sees the new
                // Checked value already in place when it runs.
                EventHandler value1 = mnuShowViewButtons_CheckedChanged;
                if (_mnuShowViewButtons != null)
                {
                    _mnuShowViewButtons.CheckedChanged -= value1;
                }

                _mnuShowViewButtons = value;
                if (_mnuShowViewButtons != null)
                {
                    _mnuShowViewButtons.CheckedChanged += value1;
                }
            }
        }
        private ToolStripSeparator _ToolStripSeparator2;

        internal ToolStripSeparator ToolStripSeparator2
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ToolStripSeparator2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator2 = value;
            }
        }
        private ToolStripMenuItem _mnuTopmost;

        /// <summary>
        /// Bound to mnuTopmost_CheckedChanged. Like the other CheckedChanged items, this item's
        /// handler runs only on a real change of Checked, not on a click that leaves Checked as it
        /// was.
        /// </summary>
        internal ToolStripMenuItem mnuTopmost
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuTopmost;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = mnuTopmost_CheckedChanged;
                if (_mnuTopmost != null)
                {
                    _mnuTopmost.CheckedChanged -= value1;
                }

                _mnuTopmost = value;
                if (_mnuTopmost != null)
                {
                    _mnuTopmost.CheckedChanged += value1;
                }
            }
        }
        private Button _btnMoveDown;

        /// <summary>
        /// The move and rotate buttons from here down to btnRotateRight each wire Click to a
        /// handler of the matching name. None of them shares a handler with another.
        /// </summary>
        internal Button btnMoveDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnMoveDown;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnMoveDown_Click;
                if (_btnMoveDown != null)
                {
                    _btnMoveDown.Click -= value1;
                }

                _btnMoveDown = value;
                if (_btnMoveDown != null)
                {
                    _btnMoveDown.Click += value1;
                }
            }
        }
        private Button _btnMoveLeft;

        /// <summary>
        /// Bound to btnMoveLeft_Click.
        /// </summary>
        internal Button btnMoveLeft
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnMoveLeft;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnMoveLeft_Click;
                if (_btnMoveLeft != null)
                {
                    _btnMoveLeft.Click -= value1;
                }

                _btnMoveLeft = value;
                if (_btnMoveLeft != null)
                {
                    _btnMoveLeft.Click += value1;
                }
            }
        }
        private Button _btnMoveRight;

        /// <summary>
        /// Bound to btnMoveRight_Click. As with every button here, a held lock in another accessor
        /// of this form delays this setter until that lock is released.
        /// </summary>
        internal Button btnMoveRight
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnMoveRight;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnMoveRight_Click;
                if (_btnMoveRight != null)
                {
                    _btnMoveRight.Click -= value1;
                }

                _btnMoveRight = value;
                if (_btnMoveRight != null)
                {
                    _btnMoveRight.Click += value1;
                }
            }
        }
        private Button _btnMoveUp;

        /// <summary>
        /// Bound to btnMoveUp_Click.
        /// </summary>
        internal Button btnMoveUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnMoveUp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnMoveUp_Click;
                if (_btnMoveUp != null)
                {
                    _btnMoveUp.Click -= value1;
                }

                _btnMoveUp = value;
                if (_btnMoveUp != null)
                {
                    _btnMoveUp.Click += value1;
                }
            }
        }
        private Button _btnMoveForward;

        /// <summary>
        /// Bound to btnMoveForward_Click, the counterpart of btnMoveBack below.
        /// </summary>
        internal Button btnMoveForward
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnMoveForward;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnMoveForward_Click;
                if (_btnMoveForward != null)
                {
                    _btnMoveForward.Click -= value1;
                }

                _btnMoveForward = value;
                if (_btnMoveForward != null)
                {
                    _btnMoveForward.Click += value1;
                }
            }
        }
        private Button _btnMoveBack;

        /// <summary>
        /// Bound to btnMoveBack_Click.
        /// </summary>
        internal Button btnMoveBack
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnMoveBack;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnMoveBack_Click;
                if (_btnMoveBack != null)
                {
                    _btnMoveBack.Click -= value1;
                }

                _btnMoveBack = value;
                if (_btnMoveBack != null)
                {
                    _btnMoveBack.Click += value1;
                }
            }
        }
        private Button _btnRotateLeft;

        /// <summary>
        /// Bound to btnRotateLeft_Click. The rotate buttons start the same detach-store-attach
        /// sequence as the move buttons.
        /// </summary>
        internal Button btnRotateLeft
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnRotateLeft;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnRotateLeft_Click;
                if (_btnRotateLeft != null)
                {
                    _btnRotateLeft.Click -= value1;
                }

                _btnRotateLeft = value;
                if (_btnRotateLeft != null)
                {
                    _btnRotateLeft.Click += value1;
                }
            }
        }
        private Button _btnRotateUp;

        /// <summary>
        /// Bound to btnRotateUp_Click.
        /// </summary>
        internal Button btnRotateUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnRotateUp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnRotateUp_Click;
                if (_btnRotateUp != null)
                {
                    _btnRotateUp.Click -= value1;
                }

                _btnRotateUp = value;
                if (_btnRotateUp != null)
                {
                    _btnRotateUp.Click += value1;
                }
            }
        }
        private Button _btnRotateDown;

        /// <summary>
        /// Bound to btnRotateDown_Click.
        /// </summary>
        internal Button btnRotateDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnRotateDown;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnRotateDown_Click;
                if (_btnRotateDown != null)
                {
                    _btnRotateDown.Click -= value1;
                }

                _btnRotateDown = value;
                if (_btnRotateDown != null)
                {
                    _btnRotateDown.Click += value1;
                }
            }
        }
        private Button _btnRotateRight;

        /// <summary>
        /// Bound to btnRotateRight_Click, the last of the rotate group.
        /// </summary>
        internal Button btnRotateRight
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnRotateRight;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnRotateRight_Click;
                if (_btnRotateRight != null)
                {
                    _btnRotateRight.Click -= value1;
                }

                _btnRotateRight = value;
                if (_btnRotateRight != null)
                {
                    _btnRotateRight.Click += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuShowMoveButtons;

        /// <summary>
        /// Bound to mnuShowMoveButtons_CheckedChanged, so it fires on any change of Checked in
        /// either direction.
        /// </summary>
        internal ToolStripMenuItem mnuShowMoveButtons
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowMoveButtons;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = mnuShowMoveButtons_CheckedChanged;
                if (_mnuShowMoveButtons != null)
                {
                    _mnuShowMoveButtons.CheckedChanged -= value1;
                }

                _mnuShowMoveButtons = value;
                if (_mnuShowMoveButtons != null)
                {
                    _mnuShowMoveButtons.CheckedChanged += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuShowNavigationButtons;

        /// <summary>
        /// Bound to mnuShowNavigationButtons_CheckedChanged.
        /// </summary>
        internal ToolStripMenuItem mnuShowNavigationButtons
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowNavigationButtons;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = mnuShowNavigationButtons_CheckedChanged;
                if (_mnuShowNavigationButtons != null)
                {
                    _mnuShowNavigationButtons.CheckedChanged -= value1;
                }

                _mnuShowNavigationButtons = value;
                if (_mnuShowNavigationButtons != null)
                {
                    _mnuShowNavigationButtons.CheckedChanged += value1;
                }
            }
        }
        private Button _btnReset;

        /// <summary>
        /// Bound to btnReset_Click.
        /// </summary>
        internal Button btnReset
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnReset;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnReset_Click;
                if (_btnReset != null)
                {
                    _btnReset.Click -= value1;
                }

                _btnReset = value;
                if (_btnReset != null)
                {
                    _btnReset.Click += value1;
                }
            }
        }
        private ToolStripSeparator _ToolStripSeparator1;

        /// <summary>
        /// Stores the separator only.
        /// </summary>
        internal ToolStripSeparator ToolStripSeparator1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ToolStripSeparator1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator1 = value;
            }
        }
        private ToolStripSeparator _ToolStripSeparator4;

        internal ToolStripSeparator ToolStripSeparator4
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ToolStripSeparator4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator4 = value;
            }
        }
        private ToolStripButton _btnPrefs;

        /// <summary>
        /// Bound to btnPrefs_Click.
        /// </summary>
        internal ToolStripButton btnPrefs
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnPrefs;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnPrefs_Click;
                if (_btnPrefs != null)
                {
                    _btnPrefs.Click -= value1;
                }

                _btnPrefs = value;
                if (_btnPrefs != null)
                {
                    _btnPrefs.Click += value1;
                }
            }
        }
        private ToolStripButton _btnPlanRemove;

        /// <summary>
        /// Bound to btnPlanRemove_Click.
        /// </summary>
        internal ToolStripButton btnPlanRemove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnPlanRemove;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnPlanRemove_Click;
                if (_btnPlanRemove != null)
                {
                    _btnPlanRemove.Click -= value1;
                }

                _btnPlanRemove = value;
                if (_btnPlanRemove != null)
                {
                    _btnPlanRemove.Click += value1;
                }
            }
        }
        private ToolStripButton _btnPlanRotate90;

        /// <summary>
        /// Bound to btnPlanRotate90_Click.
        /// </summary>
        internal ToolStripButton btnPlanRotate90
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnPlanRotate90;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnPlanRotate90_Click;
                if (_btnPlanRotate90 != null)
                {
                    _btnPlanRotate90.Click -= value1;
                }

                _btnPlanRotate90 = value;
                if (_btnPlanRotate90 != null)
                {
                    _btnPlanRotate90.Click += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuShowSectDiameter;

        /// <summary>
        /// Unlike the mnuShow items above, mnuShowSectDiameter is wired to Click rather than
        /// CheckedChanged. Its handler runs only on a click or PerformClick, and setting Checked
        /// from code does not call it.
        /// </summary>
        internal ToolStripMenuItem mnuShowSectDiameter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowSectDiameter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = mnuShowSectDiameter_Click;
                if (_mnuShowSectDiameter != null)
                {
                    _mnuShowSectDiameter.Click -= value1;
                }

                _mnuShowSectDiameter = value;
                if (_mnuShowSectDiameter != null)
                {
                    _mnuShowSectDiameter.Click += value1;
                }
            }
        }
        private ToolStripButton _btnRootMoveXY;

        /// <summary>
        /// Bound to btnRootMoveXY_Click.
        /// </summary>
        internal ToolStripButton btnRootMoveXY
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnRootMoveXY;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = btnRootMoveXY_Click;
                if (_btnRootMoveXY != null)
                {
                    _btnRootMoveXY.Click -= value1;
                }

                _btnRootMoveXY = value;
                if (_btnRootMoveXY != null)
                {
                    _btnRootMoveXY.Click += value1;
                }
            }
        }
        private GroupBox _Trans;

        /// <summary>
        /// The group box has no handler; the setter only stores it.
        /// </summary>
        internal GroupBox Trans
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Trans;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Trans = value;
            }
        }
        private Label _strDownScaleImg;

        /// <summary>
        /// Every Label property in this class, from here to strRescale, only stores the reference.
        /// No event of any Label is wired in this class.
        /// </summary>
        internal Label strDownScaleImg
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _strDownScaleImg;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strDownScaleImg = value;
            }
        }
        private Label _ttRotUp;

        /// <summary>
        /// The tt Labels are separate objects from the ToolTip fields with similar names at the end
        /// of the class. Nothing in this class links the two sets.
        /// </summary>
        internal Label ttRotUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttRotUp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttRotUp = value;
            }
        }
        private Label _ttRotDown;

        internal Label ttRotDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttRotDown;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttRotDown = value;
            }
        }
        private Label _ttRotRight;

        internal Label ttRotRight
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttRotRight;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttRotRight = value;
            }
        }
        private Label _ttRotLeft;

        internal Label ttRotLeft
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttRotLeft;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttRotLeft = value;
            }
        }
        private Label _ttRight;

        internal Label ttRight
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttRight;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttRight = value;
            }
        }
        private Label _ttLeft;

        internal Label ttLeft
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttLeft;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttLeft = value;
            }
        }
        private Label _ttDown;

        internal Label ttDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttDown;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttDown = value;
            }
        }
        private Label _ttUp;

        internal Label ttUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttUp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttUp = value;
            }
        }
        private Label _ttBackwards;

        internal Label ttBackwards
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttBackwards;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttBackwards = value;
            }
        }
        private Label _ttForward;

        internal Label ttForward
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttForward;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttForward = value;
            }
        }
        private Label _ttOptiZoom;

        /// <summary>
        /// Same plain-store pattern as the other tt Labels.
        /// </summary>
        internal Label ttOptiZoom
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttOptiZoom;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttOptiZoom = value;
            }
        }
        private Label _ttEnterSat;

        internal Label ttEnterSat
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttEnterSat;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttEnterSat = value;
            }
        }
        private Label _ttDecDist;

        internal Label ttDecDist
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttDecDist;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttDecDist = value;
            }
        }
        private Label _ttIncDist;

        internal Label ttIncDist
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttIncDist;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttIncDist = value;
            }
        }
        private Label _ttViewOrthoSide;

        internal Label ttViewOrthoSide
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttViewOrthoSide;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttViewOrthoSide = value;
            }
        }
        private Label _ttViewOrthoFront;

        internal Label ttViewOrthoFront
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttViewOrthoFront;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttViewOrthoFront = value;
            }
        }
        private Label _ttViewOrthoTop;

        internal Label ttViewOrthoTop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttViewOrthoTop;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttViewOrthoTop = value;
            }
        }
        private Label _ttViewPersp;

        internal Label ttViewPersp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttViewPersp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttViewPersp = value;
            }
        }
        private Label _ShowSectDiameter;

        /// <summary>
        /// ShowSectDiameter is a Label, distinct from the menu item mnuShowSectDiameter. Only the
        /// menu item has a handler.
        /// </summary>
        internal Label ShowSectDiameter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowSectDiameter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowSectDiameter = value;
            }
        }
        private Label _ShowSectCounter;

        internal Label ShowSectCounter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowSectCounter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowSectCounter = value;
            }
        }
        private Label _MBScaleY;

        /// <summary>
        /// Plain-store Label.
        /// </summary>
        internal Label MBScaleY
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _MBScaleY;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MBScaleY = value;
            }
        }
        private Label _MBScaleX;

        internal Label MBScaleX
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _MBScaleX;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MBScaleX = value;
            }
        }
        private Label _MBScaleXY;

        internal Label MBScaleXY
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _MBScaleXY;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MBScaleXY = value;
            }
        }
        private Label _MBRemovePlan;

        internal Label MBRemovePlan
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _MBRemovePlan;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MBRemovePlan = value;
            }
        }
        private Label _ShowSectNames;

        internal Label ShowSectNames
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowSectNames;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowSectNames = value;
            }
        }
        private Label _ShowObsCodes;

        internal Label ShowObsCodes
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowObsCodes;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowObsCodes = value;
            }
        }
        private Label _ShowObsText;

        internal Label ShowObsText
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowObsText;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowObsText = value;
            }
        }
        private Label _InstallDXF;

        /// <summary>
        /// Plain-store Label, like the others in this run.
        /// </summary>
        internal Label InstallDXF
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _InstallDXF;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _InstallDXF = value;
            }
        }
        private Label _VisibleLayer;

        internal Label VisibleLayer
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _VisibleLayer;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _VisibleLayer = value;
            }
        }
        private Label _AlwaysOnTop;

        internal Label AlwaysOnTop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _AlwaysOnTop;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _AlwaysOnTop = value;
            }
        }
        private Label _ShowNavButtons;

        internal Label ShowNavButtons
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowNavButtons;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowNavButtons = value;
            }
        }
        private Label _ShowMoveButtons;

        internal Label ShowMoveButtons
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowMoveButtons;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowMoveButtons = value;
            }
        }
        private Label _ShowViewButtons;

        internal Label ShowViewButtons
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowViewButtons;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowViewButtons = value;
            }
        }
        private Label _ShowStatusbar;

        internal Label ShowStatusbar
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowStatusbar;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowStatusbar = value;
            }
        }
        private Label _ShowToolbar;

        internal Label ShowToolbar
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowToolbar;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowToolbar = value;
            }
        }
        private Label _HowToScaleY;

        internal Label HowToScaleY
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _HowToScaleY;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _HowToScaleY = value;
            }
        }
        private Label _HowToScaleX;

        internal Label HowToScaleX
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _HowToScaleX;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _HowToScaleX = value;
            }
        }
        private Label _HowToScale;

        internal Label HowToScale
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _HowToScale;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _HowToScale = value;
            }
        }
        private Label _HowToControlEyeshot;

        internal Label HowToControlEyeshot
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _HowToControlEyeshot;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _HowToControlEyeshot = value;
            }
        }
        private ToolStripMenuItem _mnuShowObsPics;

        /// <summary>
        /// Bound to mnuShowObsPics_Click. Like mnuShowSectDiameter, it uses Click, so code changes
        /// to Checked do not run it.
        /// </summary>
        internal ToolStripMenuItem mnuShowObsPics
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowObsPics;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = mnuShowObsPics_Click;
                if (_mnuShowObsPics != null)
                {
                    _mnuShowObsPics.Click -= value1;
                }

                _mnuShowObsPics = value;
                if (_mnuShowObsPics != null)
                {
                    _mnuShowObsPics.Click += value1;
                }
            }
        }
        private Label _ShowObsPics;

        internal Label ShowObsPics
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowObsPics;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowObsPics = value;
            }
        }
        private Label _strMHwithMultipleExists;

        internal Label strMHwithMultipleExists
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _strMHwithMultipleExists;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strMHwithMultipleExists = value;
            }
        }
        private ToolStripMenuItem _mnuLayer;

        /// <summary>
        /// mnuLayer gets no handler. The mnuLayer items that follow each get their own Click
        /// handler.
        /// </summary>
        internal ToolStripMenuItem mnuLayer
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuLayer;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _mnuLayer = value;
            }
        }
        private ToolStripMenuItem _mnuLayerPipes;

        internal ToolStripMenuItem mnuLayerPipes
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuLayerPipes;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuLayerPipes_Click. Each layer item has its own handler, so toggling
                // one item runs only that item's code.
                EventHandler value1 = mnuLayerPipes_Click;
                if (_mnuLayerPipes != null)
                {
                    _mnuLayerPipes.Click -= value1;
                }

                _mnuLayerPipes = value;
                if (_mnuLayerPipes != null)
                {
                    _mnuLayerPipes.Click += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuLayerLines;

        internal ToolStripMenuItem mnuLayerLines
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuLayerLines;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuLayerLines_Click.
                EventHandler value1 = mnuLayerLines_Click;
                if (_mnuLayerLines != null)
                {
                    _mnuLayerLines.Click -= value1;
                }

                _mnuLayerLines = value;
                if (_mnuLayerLines != null)
                {
                    _mnuLayerLines.Click += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuLayerShadows;

        internal ToolStripMenuItem mnuLayerShadows
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuLayerShadows;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuLayerShadows_Click.
                EventHandler value1 = mnuLayerShadows_Click;
                if (_mnuLayerShadows != null)
                {
                    _mnuLayerShadows.Click -= value1;
                }

                _mnuLayerShadows = value;
                if (_mnuLayerShadows != null)
                {
                    _mnuLayerShadows.Click += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuLayerMH;

        internal ToolStripMenuItem mnuLayerMH
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuLayerMH;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuLayerMH_Click.
                EventHandler value1 = mnuLayerMH_Click;
                if (_mnuLayerMH != null)
                {
                    _mnuLayerMH.Click -= value1;
                }

                _mnuLayerMH = value;
                if (_mnuLayerMH != null)
                {
                    _mnuLayerMH.Click += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuLayerCamera;

        internal ToolStripMenuItem mnuLayerCamera
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuLayerCamera;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuLayerCamera_Click.
                EventHandler value1 = mnuLayerCamera_Click;
                if (_mnuLayerCamera != null)
                {
                    _mnuLayerCamera.Click -= value1;
                }

                _mnuLayerCamera = value;
                if (_mnuLayerCamera != null)
                {
                    _mnuLayerCamera.Click += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuLayerPlan;

        internal ToolStripMenuItem mnuLayerPlan
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuLayerPlan;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuLayerPlan_Click.
                EventHandler value1 = mnuLayerPlan_Click;
                if (_mnuLayerPlan != null)
                {
                    _mnuLayerPlan.Click -= value1;
                }

                _mnuLayerPlan = value;
                if (_mnuLayerPlan != null)
                {
                    _mnuLayerPlan.Click += value1;
                }
            }
        }
        private Label _LayerPlan;

        /// <summary>
        /// The Layer Labels here are separate objects from the mnuLayer items of similar names.
        /// None of them carries a handler.
        /// </summary>
        internal Label LayerPlan
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _LayerPlan;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LayerPlan = value;
            }
        }
        private Label _LayerCamera;

        internal Label LayerCamera
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _LayerCamera;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LayerCamera = value;
            }
        }
        private Label _LayerMH;

        internal Label LayerMH
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _LayerMH;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LayerMH = value;
            }
        }
        private Label _LayerGroundLines;

        internal Label LayerGroundLines
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _LayerGroundLines;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LayerGroundLines = value;
            }
        }
        private Label _LayerLines;

        internal Label LayerLines
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _LayerLines;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LayerLines = value;
            }
        }
        private Label _LayerPipes;

        internal Label LayerPipes
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _LayerPipes;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LayerPipes = value;
            }
        }
        private ToolStripMenuItem _mnuShowSectNames;

        /// <summary>
        /// Bound to mnuShowSectNames_Click, using Click like the other label items.
        /// </summary>
        internal ToolStripMenuItem mnuShowSectNames
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowSectNames;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = mnuShowSectNames_Click;
                if (_mnuShowSectNames != null)
                {
                    _mnuShowSectNames.Click -= value1;
                }

                _mnuShowSectNames = value;
                if (_mnuShowSectNames != null)
                {
                    _mnuShowSectNames.Click += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuLabels;

        /// <summary>
        /// mnuLabels stores only; mnuShowSectNames and mnuShowSectCounter carry their own Click
        /// handlers.
        /// </summary>
        internal ToolStripMenuItem mnuLabels
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuLabels;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _mnuLabels = value;
            }
        }
        private ToolStripMenuItem _mnuShowSectCounter;

        internal ToolStripMenuItem mnuShowSectCounter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowSectCounter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuShowSectCounter_Click.
                EventHandler value1 = mnuShowSectCounter_Click;
                if (_mnuShowSectCounter != null)
                {
                    _mnuShowSectCounter.Click -= value1;
                }

                _mnuShowSectCounter = value;
                if (_mnuShowSectCounter != null)
                {
                    _mnuShowSectCounter.Click += value1;
                }
            }
        }
        private Label _VisibleLabels;

        internal Label VisibleLabels
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _VisibleLabels;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _VisibleLabels = value;
            }
        }
        private ToolStripMenuItem _mnuLayerFlow;

        internal ToolStripMenuItem mnuLayerFlow
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuLayerFlow;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuLayerFlow_Click.
                EventHandler value1 = mnuLayerFlow_Click;
                if (_mnuLayerFlow != null)
                {
                    _mnuLayerFlow.Click -= value1;
                }

                _mnuLayerFlow = value;
                if (_mnuLayerFlow != null)
                {
                    _mnuLayerFlow.Click += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuLayerSectInfo;

        internal ToolStripMenuItem mnuLayerSectInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuLayerSectInfo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuLayerSectInfo_Click.
                EventHandler value1 = mnuLayerSectInfo_Click;
                if (_mnuLayerSectInfo != null)
                {
                    _mnuLayerSectInfo.Click -= value1;
                }

                _mnuLayerSectInfo = value;
                if (_mnuLayerSectInfo != null)
                {
                    _mnuLayerSectInfo.Click += value1;
                }
            }
        }
        private Label _LayerFlow;

        internal Label LayerFlow
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _LayerFlow;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LayerFlow = value;
            }
        }
        private Label _LayerSectInfo;

        internal Label LayerSectInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _LayerSectInfo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LayerSectInfo = value;
            }
        }
        private Label _ShowMHInfos;

        internal Label ShowMHInfos
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowMHInfos;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowMHInfos = value;
            }
        }
        private ToolStripMenuItem _mnuLayerMHInfo;

        internal ToolStripMenuItem mnuLayerMHInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuLayerMHInfo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuLayerMHInfo_Click.
                EventHandler value1 = mnuLayerMHInfo_Click;
                if (_mnuLayerMHInfo != null)
                {
                    _mnuLayerMHInfo.Click -= value1;
                }

                _mnuLayerMHInfo = value;
                if (_mnuLayerMHInfo != null)
                {
                    _mnuLayerMHInfo.Click += value1;
                }
            }
        }
        private Label _LayerMHInfo;

        internal Label LayerMHInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _LayerMHInfo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LayerMHInfo = value;
            }
        }
        private ToolStripMenuItem _mnuShowObsText;

        internal ToolStripMenuItem mnuShowObsText
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowObsText;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuShowObsText_Click.
                EventHandler value1 = mnuShowObsText_Click;
                if (_mnuShowObsText != null)
                {
                    _mnuShowObsText.Click -= value1;
                }

                _mnuShowObsText = value;
                if (_mnuShowObsText != null)
                {
                    _mnuShowObsText.Click += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuShowObsCodes;

        internal ToolStripMenuItem mnuShowObsCodes
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowObsCodes;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuShowObsCodes_Click.
                EventHandler value1 = mnuShowObsCodes_Click;
                if (_mnuShowObsCodes != null)
                {
                    _mnuShowObsCodes.Click -= value1;
                }

                _mnuShowObsCodes = value;
                if (_mnuShowObsCodes != null)
                {
                    _mnuShowObsCodes.Click += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuShowMHInfo;

        internal ToolStripMenuItem mnuShowMHInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowMHInfo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to mnuShowMHInfo_Click.
                EventHandler value1 = mnuShowMHInfo_Click;
                if (_mnuShowMHInfo != null)
                {
                    _mnuShowMHInfo.Click -= value1;
                }

                _mnuShowMHInfo = value;
                if (_mnuShowMHInfo != null)
                {
                    _mnuShowMHInfo.Click += value1;
                }
            }
        }
        private Label _BitDepth;

        /// <summary>
        /// Plain-store Label.
        /// </summary>
        internal Label BitDepth
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _BitDepth;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _BitDepth = value;
            }
        }
        /// <summary>
        /// clsVPP is held in a private field with no property. No synchronized accessor guards it,
        /// no event is wired to it, and it is null until assigned.
        /// </summary>
        private clsVPP _vpp;

        private Panel _TrackBarPanel;

        /// <summary>
        /// The panel has no handler; only the track bar inside this group of declarations has one.
        /// </summary>
        internal Panel TrackBarPanel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _TrackBarPanel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TrackBarPanel = value;
            }
        }
        private TrackBar _trackBarPlan;

        internal TrackBar trackBarPlan
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _trackBarPlan;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Scroll is raised when the user moves the slider with the mouse or keyboard.
                // Setting Value from code moves the thumb without raising Scroll, so code that
                // positions the slider does not run trackBarPlan_Scroll.
                EventHandler value1 = trackBarPlan_Scroll;
                if (_trackBarPlan != null)
                {
                    _trackBarPlan.Scroll -= value1;
                }

                _trackBarPlan = value;
                if (_trackBarPlan != null)
                {
                    _trackBarPlan.Scroll += value1;
                }
            }
        }
        private ToolStripMenuItem _mnuShowPlanSlider;

        internal ToolStripMenuItem mnuShowPlanSlider
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _mnuShowPlanSlider;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Uses CheckedChanged like mnuShowStrip, so programmatic changes to Checked run
                // mnuShowPlanSlider_CheckedChanged too.
                EventHandler value1 = mnuShowPlanSlider_CheckedChanged;
                if (_mnuShowPlanSlider != null)
                {
                    _mnuShowPlanSlider.CheckedChanged -= value1;
                }

                _mnuShowPlanSlider = value;
                if (_mnuShowPlanSlider != null)
                {
                    _mnuShowPlanSlider.CheckedChanged += value1;
                }
            }
        }
        private Label _ShowPlanSlider;

        internal Label ShowPlanSlider
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ShowPlanSlider;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ShowPlanSlider = value;
            }
        }
        private Label _ttPlanSlider;

        internal Label ttPlanSlider
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttPlanSlider;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttPlanSlider = value;
            }
        }
        private ToolStripSeparator _ToolStripSeparator5;

        /// <summary>
        /// Stores the separator only.
        /// </summary>
        internal ToolStripSeparator ToolStripSeparator5
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ToolStripSeparator5;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator5 = value;
            }
        }
        private ToolStripButton _btnUndo;

        internal ToolStripButton btnUndo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnUndo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to btnUndo_Click.
                EventHandler value1 = btnUndo_Click;
                if (_btnUndo != null)
                {
                    _btnUndo.Click -= value1;
                }

                _btnUndo = value;
                if (_btnUndo != null)
                {
                    _btnUndo.Click += value1;
                }
            }
        }
        private Label _ttUndo;

        internal Label ttUndo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ttUndo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttUndo = value;
            }
        }
        private Label _strTest;

        /// <summary>
        /// Plain-store Label.
        /// </summary>
        internal Label strTest
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _strTest;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strTest = value;
            }
        }
        private Label _strRescale;

        internal Label strRescale
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _strRescale;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strRescale = value;
            }
        }
        private ToolStripButton _btnDrawCircle;

        internal ToolStripButton btnDrawCircle
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnDrawCircle;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to btnDrawCircle_Click.
                EventHandler value1 = btnDrawCircle_Click;
                if (_btnDrawCircle != null)
                {
                    _btnDrawCircle.Click -= value1;
                }

                _btnDrawCircle = value;
                if (_btnDrawCircle != null)
                {
                    _btnDrawCircle.Click += value1;
                }
            }
        }
        private ToolStripButton _btnEnterLabel;

        internal ToolStripButton btnEnterLabel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnEnterLabel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Bound to btnEnterLabel_Click, the last control wired in this class.
                EventHandler value1 = btnEnterLabel_Click;
                if (_btnEnterLabel != null)
                {
                    _btnEnterLabel.Click -= value1;
                }

                _btnEnterLabel = value;
                if (_btnEnterLabel != null)
                {
                    _btnEnterLabel.Click += value1;
                }
            }
        }

        /// <summary>
        /// m_currentMain and m_currentPipe are separate clsPipe references, so they may point at
        /// the same object or at different ones. Neither has an initializer, so both start null.
        /// </summary>
        private clsPipe m_currentMain;
        /// <summary>
        /// Starts null, not empty, because there is no initializer.
        /// </summary>
        private string m_currentID;
        private clsPipe m_currentPipe;
        /// <summary>
        /// Nested type clsBase.clsBend; the field starts null until assigned.
        /// </summary>
        private clsBase.clsBend m_currentBend;
        /// <summary>
        /// m_currentBendAngleDeg and m_currentDistM start at 0.0 until assigned.
        /// </summary>
        private double m_currentBendAngleDeg;
        private double m_currentDistM;
        /// <summary>
        /// The list object itself is null until created, so calling Add or reading Count before
        /// assignment throws NullReferenceException.
        /// </summary>
        private System.Collections.Generic.List<clsPipe> m_currentSats;
        /// <summary>
        /// int field starting at 0.
        /// </summary>
        private int m_currentSatNum;
        /// <summary>
        /// Stack is last-in first-out: Pop and Peek return the most recently pushed clsLabelText,
        /// and both throw InvalidOperationException when the stack is empty, so Count must be
        /// checked first. The field itself is null until a stack is created.
        /// </summary>
        private System.Collections.Generic.Stack<clsLabelText> m_LabelStack;
        /// <summary>
        /// Font wraps a GDI+ object and implements IDisposable. Dispose above releases only what
        /// sits in components, so a Font stored here is not released by it.
        /// </summary>
        private Font m_LabelFont;
        /// <summary>
        /// Color is a struct; its default value is Color.Empty (IsEmpty true), not black, until
        /// something assigns a real color.
        /// </summary>
        private Color m_LabelFontColor;
        /// <summary>
        /// Same element type as m_LabelStack but a separate field. Pushing to one never changes the
        /// other.
        /// </summary>
        private System.Collections.Generic.Stack<clsLabelText> m_CircleStack;
        /// <summary>
        /// FileInfo caches attributes such as Exists and Length at first access. The cached values
        /// stay as they were until Refresh is called, even if the file changes on disk.
        /// </summary>
        private FileInfo m_planFI;
        /// <summary>
        /// m_planBlockRef, m_planBlock and m_planPic hold Eyeshot objects and start null until
        /// assigned.
        /// </summary>
        private BlockReference m_planBlockRef;
        private Block m_planBlock;
        private Picture m_planPic;
        /// <summary>
        /// clsBMP field starting null.
        /// </summary>
        private clsBMP m_planImg;
        /// <summary>
        /// m_planMinZ, m_planMaxZ and m_planCurZ all start at 0.0, so before any assignment the
        /// minimum, maximum and current values are equal.
        /// </summary>
        private double m_planMinZ;
        private double m_planMaxZ;
        private double m_planCurZ;
        /// <summary>
        /// Transformation field starting null.
        /// </summary>
        private Transformation m_planTransform;
        /// <summary>
        /// clsCrawler field starting null.
        /// </summary>
        private clsCrawler m_crawler;
        /// <summary>
        /// m_increment and m_angleIncrement start at 0.0 until assigned.
        /// </summary>
        private double m_increment;
        private double m_angleIncrement;
        /// <summary>
        /// m_firstClick, m_centerCircle and m_dragStart are separate Point3D fields, each starting
        /// at its default until assigned.
        /// </summary>
        private Point3D m_firstClick;
        private Point3D m_centerCircle;
        private Point3D m_dragStart;
        /// <summary>
        /// System.Drawing.Point is a struct, so this field can never be null. Its default (0,0)
        /// cannot be told apart from a real point at the origin.
        /// </summary>
        private System.Drawing.Point m_point;
        private Point2D m_rotZPoint;
        private Point3D m_dragIncrementStart;
        /// <summary>
        /// The Arc and the three Line fields are Eyeshot entities with no initializer here.
        /// </summary>
        private Arc m_rotArc;
        private devDept.Eyeshot.Entities.Line m_rotLineStart;
        private devDept.Eyeshot.Entities.Line m_rotLineEnd;
        private devDept.Eyeshot.Entities.Line m_dragLine;
        /// <summary>
        /// m_dragging and m_videoMode both start false.
        /// </summary>
        private bool m_dragging;
        private bool m_videoMode;

        /// <summary>
        /// Internal compile-time constants: each use within the assembly has the value built in.
        /// Changing one takes effect only after recompiling the code that uses it.
        /// </summary>
        internal const double FLOWARROWLEN = 0.8;
        internal const double FLOWARROWOFF = 0.3;
        internal const double LINESOVERPLANOFFSET = 0.02;

        /// <summary>
        /// ToolTip fields, null until created. Dispose above releases only what sits in components,
        /// so a ToolTip stored here is released by it only if it was created with that container.
        /// </summary>
        private ToolTip m_ttBtnViewPersp;
        private ToolTip m_ttBtnViewOrthoTop;
        private ToolTip m_ttBtnViewOrthoFront;
        private ToolTip m_ttBtnViewOrthoSide;
        private ToolTip m_ttBtnIncDist;
        private ToolTip m_ttBtnEnterSat;
        private ToolTip m_ttBtnDecDist;
        private ToolTip m_ttOptiZoom;
        /// <summary>
        /// Spelled m_ttForeward, while the Label is ttForward; code that refers to either must use
        /// the exact spelling.
        /// </summary>
        private ToolTip m_ttForeward;
        private ToolTip m_ttBackwards;
        private ToolTip m_ttUp;
        private ToolTip m_ttDown;
        private ToolTip m_ttLeft;
        private ToolTip m_ttRight;
        private ToolTip m_ttRotUp;
        private ToolTip m_ttRotDown;
        private ToolTip m_ttRotLeft;
        private ToolTip m_ttRotRight;
        /// <summary>
        /// m_ttPlanSlider, the last ToolTip field; it follows the same null-until-created rule as
        /// the others.
        /// </summary>
        private ToolTip m_ttPlanSlider;
    }
}
