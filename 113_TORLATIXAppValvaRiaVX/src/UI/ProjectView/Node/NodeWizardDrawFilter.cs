/*
 * Acts as an Infragistics tree draw filter that asks to handle the border and focus phases of node
 * text and selectable-area elements. For the active node whose key ends in "ADD_NODE", returning
 * true skips the default drawing of those phases, so that node shows no border or focus cue.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
	class NodeWizardDrawFilter : IUIElementDrawFilter
	{
		public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			UltraTreeNode node = drawParams.Element.GetContext() as UltraTreeNode;

			if (node != null && node.IsActive && node.Key.EndsWith("ADD_NODE"))
				return true;
			else
				return false;
		}

		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			if (drawParams.Element is NodeSelectableAreaUIElement || drawParams.Element is NodeTextUIElement)
				return DrawPhase.BeforeDrawBorders | DrawPhase.BeforeDrawFocus | DrawPhase.AfterDrawFocus;
			else
				return DrawPhase.None;
		}
	}
}
