/*
 * Keeps the viewport's layers in step with a LayersVisibility model. The constructor subscribes to
 * the model's PropertyChanged event. Each change is first forwarded by name to an optional
 * external callback. It is then mapped onto one of three actions: the matching viewport layer's
 * Visible flag, that layer's label display through LayersEx, or a rebuild of label text held by
 * VxLayers. After every notification, whichever property it names, the viewport is invalidated so
 * it repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using devDept.Eyeshot.Entities;

namespace TORLATIX.App.AlnoLor.VX.Features.Scene
{
	internal class LayersVisibilityHandler
	{
		LayersVisibility _layersVisibility;
		MyViewportLayout _viewPort;
		VxLayers _vxLayers;
		/// <summary>
		/// May be null; it receives the name of each changed property.
		/// </summary>
		Action<String> _externalHandler;
		/// <summary>
		/// Layers are only touched when a property changes after this subscription, so earlier
		/// model state is not pushed to the viewport here.
		/// </summary>
		public LayersVisibilityHandler(LayersVisibility layersVisibility, MyViewportLayout viewPort, VxLayers vxLayers, Action<String> externalHandler)
		{
			_layersVisibility = layersVisibility;
			_viewPort = viewPort;
			_vxLayers = vxLayers;
			_externalHandler = externalHandler;
			_layersVisibility.PropertyChanged += this.OnVisibleLayersChanged;
		}

		private void OnVisibleLayersChanged(object sender, PropertyChangedEventArgs e)
		{
			// The callback runs before the viewport is updated, so while it runs the layers still
			// show the previous state.
			_externalHandler?.Invoke(e.PropertyName);

			// Cases use nameof, so renaming a LayersVisibility property keeps them matched. A name
			// with no case, including null or empty, changes no layer but still reaches the
			// invalidate below.
			switch (e.PropertyName)
			{
				case nameof(LayersVisibility.Section):
					_viewPort.Layers[VxLayerName.Section].Visible = _layersVisibility.Section;
					break;
				case nameof(LayersVisibility.SectionInspection):
					_viewPort.Layers[VxLayerName.SectionInspection].Visible = _layersVisibility.SectionInspection;
					break;
				case nameof(LayersVisibility.SectionMeasurement):
					_viewPort.Layers[VxLayerName.SectionMeasurement].Visible = _layersVisibility.SectionMeasurement;
					break;
				case nameof(LayersVisibility.Node):
					_viewPort.Layers[VxLayerName.Node].Visible = _layersVisibility.Node;
					break;
				case nameof(LayersVisibility.ImportedNode):
					_viewPort.Layers[VxLayerName.ImportedNode].Visible = _layersVisibility.ImportedNode;
					// ImportedNode drives both the layer and its labels from one flag. Section and
					// Node have separate label properties.
					_viewPort.LayersEx.ShowLayerLabels(VxLayerName.ImportedNode, _layersVisibility.ImportedNode);
					break;
				case nameof(LayersVisibility.ValvaRiaPosition):
					_viewPort.Layers[VxLayerName.ValvaRiaPosition].Visible = _layersVisibility.ValvaRiaPosition;
					break;
				case nameof(LayersVisibility.GroundLines):
					_viewPort.Layers[VxLayerName.GroundLines].Visible = _layersVisibility.GroundLines;
					break;
				case nameof(LayersVisibility.MapPixelLayers):
					_viewPort.Layers[VxLayerName.MapPixelLayers].Visible = _layersVisibility.MapPixelLayers;
					break;
				case nameof(LayersVisibility.FlowArrows):
					_viewPort.Layers[VxLayerName.FlowArrows].Visible = _layersVisibility.FlowArrows;
					break;
				case nameof(LayersVisibility.Section2dLabels):
					_viewPort.Layers[VxLayerName.Section2dLabels].Visible = _layersVisibility.Section2dLabels;
					break;
				case nameof(LayersVisibility.Node2dLabels):
					_viewPort.Layers[VxLayerName.Node2dLabels].Visible = _layersVisibility.Node2dLabels;
					break;
				case nameof(LayersVisibility.GroundLinesObservationConnection):
					// The GroundLinesObservationConnection property controls the DropLines layer;
					// the names differ.
					_viewPort.Layers[VxLayerName.DropLines].Visible = _layersVisibility.GroundLinesObservationConnection;
					break;
				case nameof(LayersVisibility.SectionLabels):
					// Label properties toggle only labels through LayersEx and leave the layer's
					// own Visible flag as it is.
					_viewPort.LayersEx.ShowLayerLabels(VxLayerName.Section, _layersVisibility.SectionLabels);
					break;
				case nameof(LayersVisibility.SectionInspectionLabel):
					_viewPort.LayersEx.ShowLayerLabels(VxLayerName.SectionInspection, _layersVisibility.SectionInspectionLabel);
					break;
				case nameof(LayersVisibility.SectionMeasurementLabel):
					_viewPort.LayersEx.ShowLayerLabels(VxLayerName.SectionMeasurement, _layersVisibility.SectionMeasurementLabel);
					break;
				case nameof(LayersVisibility.NodeLabels):
					_viewPort.LayersEx.ShowLayerLabels(VxLayerName.Node, _layersVisibility.NodeLabels);
					break;
				case nameof(LayersVisibility.ObservationCode):
					_viewPort.LayersEx.ShowLayerLabels(VxLayerName.ObservationCode, _layersVisibility.ObservationCode);
					break;
				case nameof(LayersVisibility.NodeObservationCode):
					_viewPort.LayersEx.ShowLayerLabels(VxLayerName.NodeObservationCode, _layersVisibility.NodeObservationCode);
					break;
				// These four settings share one action: changing any of them, for example
				// SectionLabelsMaterial, reruns UpdateSectionLabelsText instead of changing
				// visibility.
				case nameof(LayersVisibility.SectionLabelsSize):
				case nameof(LayersVisibility.SectionLabelsShape):
				case nameof(LayersVisibility.SectionLabelsSortOrder):
				case nameof(LayersVisibility.SectionLabelsMaterial):
					_vxLayers.UpdateSectionLabelsText();
					break;
				case nameof(LayersVisibility.NodeHeight):
					// NodeHeight changes node label text, not visibility.
					_vxLayers.UpdateNodeLabelsText();
					break;
			}
			// Runs after every notification, handled or not, so the viewport redraws after each
			// change.
			_viewPort.Invalidate();
		}
	}
}
