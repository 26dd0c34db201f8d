/*
 * Declares backing fields and internal virtual wrapper properties on the main form for a set of
 * Label controls and ToolStripMenuItem controls, so other code reaches each control through a
 * property. Every Label property and two menu properties, mnuLayer and mnuLabels, only store and
 * return the control. The other menu properties also move a Click subscription from the old
 * control to the new one on assignment, binding each item to its own matching _Click handler on
 * this form. Every setter is marked Synchronized, so assignments on one form instance run one at a
 * time, while getters take no lock.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using devDept.Eyeshot.Control;
using Microsoft.VisualBasic;

namespace TORLATIX.AlnoLor
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Backing storage for ttRotDown. It starts as null and holds whatever control was last
		/// assigned through the property, so a read before any assignment returns null.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__ttRotDown;
		/// <summary>
		/// Internal virtual: code in the same assembly reads and assigns the label here, and a
		/// derived form could override the accessors. The property itself adds no checks.
		/// </summary>
		internal virtual System.Windows.Forms.Label ttRotDown
		{
			// DebuggerNonUserCode marks this getter as non-user code, so stepping with Just My
			// Code passes over it instead of stopping inside.
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				// Returns the stored reference unchanged. Nothing is created lazily, so null stays
				// null.
				return withEventsField__ttRotDown;
			}
			// Synchronized on an instance accessor locks this form for the whole setter, so two
			// threads assigning any of these properties on one form do not interleave. The getter
			// is not locked and, because a reference write is atomic, it sees either the old or
			// the new control.
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// A Label gets no event subscription here, so assignment only replaces the
				// reference. This setter neither disposes the previous control nor removes it from
				// any container.
				withEventsField__ttRotDown = value;
			}
		}
		/// <summary>
		/// ttRotRight has the same store-and-return shape as ttRotDown: no handler is attached, and
		/// assigning null simply clears the field.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__ttRotRight;
		internal virtual System.Windows.Forms.Label ttRotRight
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttRotRight;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttRotRight = value;
			}
		}
		/// <summary>
		/// Within this file the ttRotLeft field is touched only by its own getter and setter.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__ttRotLeft;
		internal virtual System.Windows.Forms.Label ttRotLeft
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttRotLeft;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttRotLeft = value;
			}
		}
		/// <summary>
		/// Because this setter attaches nothing, swapping the ttRight control leaves any event
		/// wiring made elsewhere on the old label untouched.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__ttRight;
		internal virtual System.Windows.Forms.Label ttRight
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttRight;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttRight = value;
			}
		}
		/// <summary>
		/// ttLeft, ttDown and ttUp below repeat the pattern: a private field, an unlocked getter
		/// and a locked setter that only stores the value.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__ttLeft;
		internal virtual System.Windows.Forms.Label ttLeft
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttLeft;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttLeft = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ttDown;
		internal virtual System.Windows.Forms.Label ttDown
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttDown;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttDown = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ttUp;
		internal virtual System.Windows.Forms.Label ttUp
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttUp;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttUp = value;
			}
		}
		/// <summary>
		/// ttBackwards and ttForward, like every tt-prefixed label in this file, have no event
		/// wiring in their setters.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__ttBackwards;
		internal virtual System.Windows.Forms.Label ttBackwards
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttBackwards;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttBackwards = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ttForward;
		internal virtual System.Windows.Forms.Label ttForward
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttForward;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttForward = value;
			}
		}
		/// <summary>
		/// ttOptiZoom through ttIncDist keep the same contract: null may be assigned, and the
		/// property then returns null until it is assigned again.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__ttOptiZoom;
		internal virtual System.Windows.Forms.Label ttOptiZoom
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttOptiZoom;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttOptiZoom = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ttEnterSat;
		internal virtual System.Windows.Forms.Label ttEnterSat
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttEnterSat;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttEnterSat = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ttDecDist;
		internal virtual System.Windows.Forms.Label ttDecDist
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttDecDist;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttDecDist = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ttIncDist;
		internal virtual System.Windows.Forms.Label ttIncDist
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttIncDist;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttIncDist = value;
			}
		}
		/// <summary>
		/// The four ttView labels sit together but are independent fields, so assigning one does
		/// not affect the others.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__ttViewOrthoSide;
		internal virtual System.Windows.Forms.Label ttViewOrthoSide
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttViewOrthoSide;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttViewOrthoSide = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ttViewOrthoFront;
		internal virtual System.Windows.Forms.Label ttViewOrthoFront
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttViewOrthoFront;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttViewOrthoFront = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ttViewOrthoTop;
		internal virtual System.Windows.Forms.Label ttViewOrthoTop
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttViewOrthoTop;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttViewOrthoTop = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ttViewPersp;
		internal virtual System.Windows.Forms.Label ttViewPersp
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ttViewPersp;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ttViewPersp = value;
			}
		}
		/// <summary>
		/// ShowSectDiameter and ShowSectCounter are Label wrappers. The menu item
		/// mnuShowSectCounter further down is a separate property with its own field and its own
		/// Click wiring.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__ShowSectDiameter;
		internal virtual System.Windows.Forms.Label ShowSectDiameter
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowSectDiameter;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowSectDiameter = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ShowSectCounter;
		internal virtual System.Windows.Forms.Label ShowSectCounter
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowSectCounter;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowSectCounter = value;
			}
		}
		/// <summary>
		/// MBScaleY, MBScaleX, MBScaleXY and MBRemovePlan are stored the same way. The setter holds
		/// the form's lock only for the single field write.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__MBScaleY;
		internal virtual System.Windows.Forms.Label MBScaleY
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__MBScaleY;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__MBScaleY = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__MBScaleX;
		internal virtual System.Windows.Forms.Label MBScaleX
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__MBScaleX;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__MBScaleX = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__MBScaleXY;
		internal virtual System.Windows.Forms.Label MBScaleXY
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__MBScaleXY;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__MBScaleXY = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__MBRemovePlan;
		internal virtual System.Windows.Forms.Label MBRemovePlan
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__MBRemovePlan;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__MBRemovePlan = value;
			}
		}
		/// <summary>
		/// ShowSectNames, ShowObsCodes and ShowObsText are Label wrappers. Their menu counterparts,
		/// mnuShowSectNames, mnuShowObsCodes and mnuShowObsText, are declared separately below, and
		/// those are the ones that subscribe Click handlers.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__ShowSectNames;
		internal virtual System.Windows.Forms.Label ShowSectNames
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowSectNames;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowSectNames = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ShowObsCodes;
		internal virtual System.Windows.Forms.Label ShowObsCodes
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowObsCodes;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowObsCodes = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ShowObsText;
		internal virtual System.Windows.Forms.Label ShowObsText
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowObsText;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowObsText = value;
			}
		}
		/// <summary>
		/// InstallDXF and VisibleLayer are plain labels, and assigning them has no side effect
		/// beyond the field write.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__InstallDXF;
		internal virtual System.Windows.Forms.Label InstallDXF
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__InstallDXF;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__InstallDXF = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__VisibleLayer;
		internal virtual System.Windows.Forms.Label VisibleLayer
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__VisibleLayer;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__VisibleLayer = value;
			}
		}
		/// <summary>
		/// AlwaysOnTop and the ShowNavButtons, ShowMoveButtons, ShowViewButtons, ShowStatusbar and
		/// ShowToolbar labels below are only stored. Their setters change nothing on the form
		/// besides the field.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__AlwaysOnTop;
		internal virtual System.Windows.Forms.Label AlwaysOnTop
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__AlwaysOnTop;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__AlwaysOnTop = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ShowNavButtons;
		internal virtual System.Windows.Forms.Label ShowNavButtons
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowNavButtons;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowNavButtons = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ShowMoveButtons;
		internal virtual System.Windows.Forms.Label ShowMoveButtons
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowMoveButtons;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowMoveButtons = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ShowViewButtons;
		internal virtual System.Windows.Forms.Label ShowViewButtons
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowViewButtons;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowViewButtons = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ShowStatusbar;
		internal virtual System.Windows.Forms.Label ShowStatusbar
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowStatusbar;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowStatusbar = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ShowToolbar;
		internal virtual System.Windows.Forms.Label ShowToolbar
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowToolbar;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowToolbar = value;
			}
		}
		/// <summary>
		/// HowToScaleY, HowToScaleX, HowToScale and HowToControlEyeshot follow the same pattern,
		/// with the getter handing back the stored reference as is.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__HowToScaleY;
		internal virtual System.Windows.Forms.Label HowToScaleY
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__HowToScaleY;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__HowToScaleY = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__HowToScaleX;
		internal virtual System.Windows.Forms.Label HowToScaleX
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__HowToScaleX;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__HowToScaleX = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__HowToScale;
		internal virtual System.Windows.Forms.Label HowToScale
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__HowToScale;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__HowToScale = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__HowToControlEyeshot;
		internal virtual System.Windows.Forms.Label HowToControlEyeshot
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__HowToControlEyeshot;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__HowToControlEyeshot = value;
			}
		}
		/// <summary>
		/// mnuShowObsPics is the first property here whose setter wires an event. The field itself
		/// still holds only the current menu item.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuShowObsPics;
		/// <summary>
		/// Assigning through this property is what connects the item to mnuShowObsPics_Click. An
		/// item written straight into the field would not get the handler.
		/// </summary>
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowObsPics
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuShowObsPics;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// A new delegate is built on every call, yet the removal below still matches.
				// Delegate equality compares target object and method, so this delegate equals the
				// one added by an earlier call on the same form.
				System.EventHandler obj_mnuShowObsPics_Click = new System.EventHandler(mnuShowObsPics_Click);
				// The old item is unsubscribed first. Without this step, replacing the menu item
				// would leave the previous item still calling mnuShowObsPics_Click when clicked.
				if (withEventsField__mnuShowObsPics != null)
				{
					// Removing a handler that is not currently subscribed does nothing and does
					// not throw, so this is harmless if the old item already lost the
					// subscription.
					withEventsField__mnuShowObsPics.Click -= obj_mnuShowObsPics_Click;
				}
				// The field is updated between the two null checks, so the removal acts on the
				// previous item and the addition acts on the new one.
				withEventsField__mnuShowObsPics = value;
				// Worked case: assigning item A while the field is null skips removal, stores A
				// and adds one handler. Assigning B later removes the handler from A, stores B and
				// adds it to B. Assigning null removes it from B and adds nothing.
				if (withEventsField__mnuShowObsPics != null)
				{
					// Reassigning the same item removes one subscription and adds one, so repeated
					// assignment through this property never stacks handlers.
					withEventsField__mnuShowObsPics.Click += obj_mnuShowObsPics_Click;
				}
			}
		}
		/// <summary>
		/// ShowObsPics is a Label, kept apart from the mnuShowObsPics menu item above, and its
		/// setter wires nothing.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__ShowObsPics;
		internal virtual System.Windows.Forms.Label ShowObsPics
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowObsPics;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowObsPics = value;
			}
		}
		/// <summary>
		/// strMHwithMultipleExists is a Label like the others, stored and returned without any
		/// conversion.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__strMHwithMultipleExists;
		internal virtual System.Windows.Forms.Label strMHwithMultipleExists
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__strMHwithMultipleExists;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__strMHwithMultipleExists = value;
			}
		}
		/// <summary>
		/// mnuLayer stores its menu item with no Click wiring, unlike the mnuLayer-prefixed items
		/// that follow, so this property connects no handler to it.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuLayer;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuLayer
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuLayer;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__mnuLayer = value;
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuLayerPipes;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuLayerPipes
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuLayerPipes;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Same detach, store and attach sequence as mnuShowObsPics, bound here to
				// mnuLayerPipes_Click.
				System.EventHandler obj_mnuLayerPipes_Click = new System.EventHandler(mnuLayerPipes_Click);
				if (withEventsField__mnuLayerPipes != null)
				{
					withEventsField__mnuLayerPipes.Click -= obj_mnuLayerPipes_Click;
				}
				withEventsField__mnuLayerPipes = value;
				if (withEventsField__mnuLayerPipes != null)
				{
					withEventsField__mnuLayerPipes.Click += obj_mnuLayerPipes_Click;
				}
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuLayerLines;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuLayerLines
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuLayerLines;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// mnuLayerLines binds only mnuLayerLines_Click. Each wired menu property binds
				// just its own handler, so these setters never share a subscription between items.
				System.EventHandler obj_mnuLayerLines_Click = new System.EventHandler(mnuLayerLines_Click);
				if (withEventsField__mnuLayerLines != null)
				{
					withEventsField__mnuLayerLines.Click -= obj_mnuLayerLines_Click;
				}
				withEventsField__mnuLayerLines = value;
				if (withEventsField__mnuLayerLines != null)
				{
					withEventsField__mnuLayerLines.Click += obj_mnuLayerLines_Click;
				}
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuLayerShadows;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuLayerShadows
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuLayerShadows;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// mnuLayerShadows_Click is attached only when the new value is non-null. Assigning
				// null just detaches it from the prior item.
				System.EventHandler obj_mnuLayerShadows_Click = new System.EventHandler(mnuLayerShadows_Click);
				if (withEventsField__mnuLayerShadows != null)
				{
					withEventsField__mnuLayerShadows.Click -= obj_mnuLayerShadows_Click;
				}
				withEventsField__mnuLayerShadows = value;
				if (withEventsField__mnuLayerShadows != null)
				{
					withEventsField__mnuLayerShadows.Click += obj_mnuLayerShadows_Click;
				}
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuLayerMH;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuLayerMH
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuLayerMH;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// The delegate for mnuLayerMH_Click targets this form instance, so the handler
				// runs against this form whichever stored menu item raises Click.
				System.EventHandler obj_mnuLayerMH_Click = new System.EventHandler(mnuLayerMH_Click);
				if (withEventsField__mnuLayerMH != null)
				{
					withEventsField__mnuLayerMH.Click -= obj_mnuLayerMH_Click;
				}
				withEventsField__mnuLayerMH = value;
				if (withEventsField__mnuLayerMH != null)
				{
					withEventsField__mnuLayerMH.Click += obj_mnuLayerMH_Click;
				}
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuLayerCamera;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuLayerCamera
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuLayerCamera;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Because the whole setter holds the form lock, a concurrent assignment to
				// mnuLayerCamera cannot slip in between the removal and the addition of
				// mnuLayerCamera_Click.
				System.EventHandler obj_mnuLayerCamera_Click = new System.EventHandler(mnuLayerCamera_Click);
				if (withEventsField__mnuLayerCamera != null)
				{
					withEventsField__mnuLayerCamera.Click -= obj_mnuLayerCamera_Click;
				}
				withEventsField__mnuLayerCamera = value;
				if (withEventsField__mnuLayerCamera != null)
				{
					withEventsField__mnuLayerCamera.Click += obj_mnuLayerCamera_Click;
				}
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuLayerPlan;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuLayerPlan
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuLayerPlan;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// mnuLayerPlan_Click moves with the property value in the same way: off the old
				// item, onto the new one.
				System.EventHandler obj_mnuLayerPlan_Click = new System.EventHandler(mnuLayerPlan_Click);
				if (withEventsField__mnuLayerPlan != null)
				{
					withEventsField__mnuLayerPlan.Click -= obj_mnuLayerPlan_Click;
				}
				withEventsField__mnuLayerPlan = value;
				if (withEventsField__mnuLayerPlan != null)
				{
					withEventsField__mnuLayerPlan.Click += obj_mnuLayerPlan_Click;
				}
			}
		}
		/// <summary>
		/// LayerPlan and the labels below it (LayerCamera, LayerMH, LayerGroundLines, LayerLines,
		/// LayerPipes) have no menu wiring. LayerGroundLines also has no matching menu property in
		/// this file.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__LayerPlan;
		internal virtual System.Windows.Forms.Label LayerPlan
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__LayerPlan;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__LayerPlan = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__LayerCamera;
		internal virtual System.Windows.Forms.Label LayerCamera
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__LayerCamera;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__LayerCamera = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__LayerMH;
		internal virtual System.Windows.Forms.Label LayerMH
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__LayerMH;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__LayerMH = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__LayerGroundLines;
		internal virtual System.Windows.Forms.Label LayerGroundLines
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__LayerGroundLines;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__LayerGroundLines = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__LayerLines;
		internal virtual System.Windows.Forms.Label LayerLines
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__LayerLines;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__LayerLines = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__LayerPipes;
		internal virtual System.Windows.Forms.Label LayerPipes
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__LayerPipes;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__LayerPipes = value;
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuShowSectNames;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowSectNames
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuShowSectNames;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// mnuShowSectNames binds mnuShowSectNames_Click with the same sequence, so only
				// the currently stored item triggers it.
				System.EventHandler obj_mnuShowSectNames_Click = new System.EventHandler(mnuShowSectNames_Click);
				if (withEventsField__mnuShowSectNames != null)
				{
					withEventsField__mnuShowSectNames.Click -= obj_mnuShowSectNames_Click;
				}
				withEventsField__mnuShowSectNames = value;
				if (withEventsField__mnuShowSectNames != null)
				{
					withEventsField__mnuShowSectNames.Click += obj_mnuShowSectNames_Click;
				}
			}
		}
		/// <summary>
		/// mnuLabels, like mnuLayer, is stored plainly with no Click subscription.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuLabels;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuLabels
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuLabels;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__mnuLabels = value;
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuShowSectCounter;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowSectCounter
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuShowSectCounter;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// mnuShowSectCounter binds mnuShowSectCounter_Click. It is independent of the
				// ShowSectCounter label declared earlier.
				System.EventHandler obj_mnuShowSectCounter_Click = new System.EventHandler(mnuShowSectCounter_Click);
				if (withEventsField__mnuShowSectCounter != null)
				{
					withEventsField__mnuShowSectCounter.Click -= obj_mnuShowSectCounter_Click;
				}
				withEventsField__mnuShowSectCounter = value;
				if (withEventsField__mnuShowSectCounter != null)
				{
					withEventsField__mnuShowSectCounter.Click += obj_mnuShowSectCounter_Click;
				}
			}
		}
		/// <summary>
		/// VisibleLabels is a plain label, only stored and returned.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__VisibleLabels;
		internal virtual System.Windows.Forms.Label VisibleLabels
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__VisibleLabels;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__VisibleLabels = value;
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuLayerFlow;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuLayerFlow
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuLayerFlow;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// On each assignment, mnuLayerFlow_Click is moved from the previous item to the
				// new one.
				System.EventHandler obj_mnuLayerFlow_Click = new System.EventHandler(mnuLayerFlow_Click);
				if (withEventsField__mnuLayerFlow != null)
				{
					withEventsField__mnuLayerFlow.Click -= obj_mnuLayerFlow_Click;
				}
				withEventsField__mnuLayerFlow = value;
				if (withEventsField__mnuLayerFlow != null)
				{
					withEventsField__mnuLayerFlow.Click += obj_mnuLayerFlow_Click;
				}
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuLayerSectInfo;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuLayerSectInfo
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuLayerSectInfo;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// mnuLayerSectInfo follows the same rules: a null value only detaches, and a
				// repeated item ends with exactly one subscription to mnuLayerSectInfo_Click.
				System.EventHandler obj_mnuLayerSectInfo_Click = new System.EventHandler(mnuLayerSectInfo_Click);
				if (withEventsField__mnuLayerSectInfo != null)
				{
					withEventsField__mnuLayerSectInfo.Click -= obj_mnuLayerSectInfo_Click;
				}
				withEventsField__mnuLayerSectInfo = value;
				if (withEventsField__mnuLayerSectInfo != null)
				{
					withEventsField__mnuLayerSectInfo.Click += obj_mnuLayerSectInfo_Click;
				}
			}
		}
		/// <summary>
		/// LayerFlow, LayerSectInfo and ShowMHInfos are plain labels with store-only setters.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__LayerFlow;
		internal virtual System.Windows.Forms.Label LayerFlow
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__LayerFlow;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__LayerFlow = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__LayerSectInfo;
		internal virtual System.Windows.Forms.Label LayerSectInfo
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__LayerSectInfo;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__LayerSectInfo = value;
			}
		}
		private System.Windows.Forms.Label withEventsField__ShowMHInfos;
		internal virtual System.Windows.Forms.Label ShowMHInfos
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__ShowMHInfos;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__ShowMHInfos = value;
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuLayerMHInfo;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuLayerMHInfo
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuLayerMHInfo;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// mnuLayerMHInfo binds mnuLayerMHInfo_Click. The LayerMHInfo label declared next
				// is a separate property and is not affected by it.
				System.EventHandler obj_mnuLayerMHInfo_Click = new System.EventHandler(mnuLayerMHInfo_Click);
				if (withEventsField__mnuLayerMHInfo != null)
				{
					withEventsField__mnuLayerMHInfo.Click -= obj_mnuLayerMHInfo_Click;
				}
				withEventsField__mnuLayerMHInfo = value;
				if (withEventsField__mnuLayerMHInfo != null)
				{
					withEventsField__mnuLayerMHInfo.Click += obj_mnuLayerMHInfo_Click;
				}
			}
		}
		private System.Windows.Forms.Label withEventsField__LayerMHInfo;
		internal virtual System.Windows.Forms.Label LayerMHInfo
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__LayerMHInfo;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__LayerMHInfo = value;
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuShowObsText;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowObsText
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuShowObsText;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// mnuShowObsText binds mnuShowObsText_Click. Swapping the item leaves the old item
				// without this handler.
				System.EventHandler obj_mnuShowObsText_Click = new System.EventHandler(mnuShowObsText_Click);
				if (withEventsField__mnuShowObsText != null)
				{
					withEventsField__mnuShowObsText.Click -= obj_mnuShowObsText_Click;
				}
				withEventsField__mnuShowObsText = value;
				if (withEventsField__mnuShowObsText != null)
				{
					withEventsField__mnuShowObsText.Click += obj_mnuShowObsText_Click;
				}
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuShowObsCodes;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowObsCodes
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuShowObsCodes;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// mnuShowObsCodes binds mnuShowObsCodes_Click using the same remove-store-add
				// order, which keeps at most this one subscription on the stored item.
				System.EventHandler obj_mnuShowObsCodes_Click = new System.EventHandler(mnuShowObsCodes_Click);
				if (withEventsField__mnuShowObsCodes != null)
				{
					withEventsField__mnuShowObsCodes.Click -= obj_mnuShowObsCodes_Click;
				}
				withEventsField__mnuShowObsCodes = value;
				if (withEventsField__mnuShowObsCodes != null)
				{
					withEventsField__mnuShowObsCodes.Click += obj_mnuShowObsCodes_Click;
				}
			}
		}
		private System.Windows.Forms.ToolStripMenuItem withEventsField__mnuShowMHInfo;
		internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowMHInfo
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__mnuShowMHInfo;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// mnuShowMHInfo binds mnuShowMHInfo_Click. As with every wired menu property here,
				// the handler stays subscribed only while that item is the one held in the field.
				System.EventHandler obj_mnuShowMHInfo_Click = new System.EventHandler(mnuShowMHInfo_Click);
				if (withEventsField__mnuShowMHInfo != null)
				{
					withEventsField__mnuShowMHInfo.Click -= obj_mnuShowMHInfo_Click;
				}
				withEventsField__mnuShowMHInfo = value;
				if (withEventsField__mnuShowMHInfo != null)
				{
					withEventsField__mnuShowMHInfo.Click += obj_mnuShowMHInfo_Click;
				}
			}
		}
		/// <summary>
		/// BitDepth is a plain Label wrapper with the same unlocked getter and locked, store-only
		/// setter as the other labels.
		/// </summary>
		private System.Windows.Forms.Label withEventsField__BitDepth;
		internal virtual System.Windows.Forms.Label BitDepth
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return withEventsField__BitDepth;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				withEventsField__BitDepth = value;
			}
		}
	}
}
