/*
 * Groups Eyeshot labels by layer name so that each layer's labels can be shown, hidden and styled
 * together, alongside the viewport's own layer and label collections. LayerListEx maps each layer
 * name to a private record holding that layer's labels, a visibility flag and the last style
 * applied to it. Add must run for a name before any other method uses it, because every lookup
 * indexes the dictionary directly and throws on an unknown key. Labels added later take on the
 * layer's current visibility and style.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Labels;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace TORLATIX.App.AlnoLor.VX;

public class LabelStyle
{
    public Color TextColor;
    public Font TextFont;
    public Color FillColor;

    public void Apply(IEnumerable<Label> labels)
    {
        foreach (var label in labels)
            Apply(label);
    }

    public void Apply(Label label)
    {
        // Only LeaderAndText labels are styled; any other label type is left unchanged.
        switch (label)
        {
            case LeaderAndText textLabel: Apply(textLabel); break;
        }
    }

    public void Apply(LeaderAndText label)
    {
        label.Color = TextColor;
        label.Font = TextFont;
        // Color.Empty means no fill was chosen, so the label keeps its existing fill. A fully
        // transparent colour made by Color.FromArgb is not equal to Color.Empty, so it is still
        // applied.
        if (FillColor != Color.Empty)
            label.FillColor = FillColor;
    }
}

public class LayerListEx
{
    readonly LayerKeyedCollection _viewPortLayers;
    readonly LabelList _viewPortLabels;

    /// <summary>
    /// Calling Add again with the same name replaces the entry, and the labels recorded under the
    /// old entry stop being tracked here.
    /// </summary>
    readonly Dictionary<string, LayerLabels> _layerLabels = new();

    public LayerListEx(LayerKeyedCollection layerList, LabelList labelList)
    {
        _viewPortLayers = layerList;
        _viewPortLabels = labelList;
    }

    class LayerLabels
    {
        readonly List<Label> labels;
        /// <summary>
        /// This stays null until Apply runs, so labels added before any style are stored unstyled.
        /// </summary>
        LabelStyle style;

        public bool IsVisible => _visible;
        bool _visible = true;

        public LayerLabels()
        {
            labels = [];
        }

        public void SetLabelsVisible(bool visible)
        {
            // If the flag already matches, the loop is skipped. Labels added in the meantime
            // already received this flag in Add and AddRange.
            if (visible == _visible) return;

            _visible = visible;
            foreach (var label in labels)
                label.Visible = visible;
        }

        public override string ToString()
        {
            // Shows at most five label texts; a label that is not TextOnly shows as empty.
            var names = string.Join(" || ", labels.Take(5).Select(l => (l as TextOnly)?.Text));
            return $"S, [{labels.Count}]: {names}";
        }

        public void Apply(LabelStyle style)
        {
            this.style = style;
            style.Apply(labels);
        }

        public void Add(Label label)
        {
            // Visibility is set before the label is stored, so a label added to a hidden layer
            // starts hidden.
            label.Visible = _visible;
            labels.Add(label);
            style?.Apply(label);
        }
        public void AddRange(IEnumerable<Label> labelList)
        {
            var added = labelList.ToList();
            labels.AddRange(added);
            // Iterates the stored copy, so the labels styled here are the same objects as those stored.
            foreach (var lbl in added)
            {
                lbl.Visible = _visible;
                style?.Apply(lbl);
            }
        }
        public void Remove(Label label)
        {
            labels.Remove(label);
        }
    }

    public void Add(string layerName, Color color, string? material = null)
    {
        var layer = new Layer(layerName, color);
        if (material != null) layer.MaterialName = material;
        _viewPortLayers.Add(layer);
        _layerLabels[layerName] = new();
    }

    public void TurnOn(string layerName) => _layerLabels[layerName].SetLabelsVisible(true);
    public void TurnOff(string layerName) => _layerLabels[layerName].SetLabelsVisible(false);
    public void ShowLayer(string layerName, bool on)
    {
        if (on)
            TurnOn(layerName);
        else
            TurnOff(layerName);
    }

    public void AddLabel(Label label, string layerName)
    {
        _layerLabels[layerName].Add(label);
        _viewPortLabels.Add(label);
    }

    public void AddLabelRange(IEnumerable<Label> labels, string layerName)
    {
        // The labels are read into a list once, so both collections receive the same objects and
        // the source is enumerated only once.
        var labelList = labels.ToList();
        _layerLabels[layerName].AddRange(labelList);
        _viewPortLabels.AddRange(labelList);
    }

    public void RemoveLabel(Label lbl, string layerName)
    {
        _viewPortLabels.Remove(lbl); // ✅ Visually removes label
        _layerLabels[layerName].Remove(lbl);
    }

    public void ShowLayerLabels(string layerName, bool visible)
    {
        if (visible)
            TurnOn(layerName);
        else
            TurnOff(layerName);
    }

    /// <summary>
    /// At 100 percent or more, the fill keeps its RGB values but gets alpha 0; for example, 100
    /// with red gives Color.FromArgb(0, 255, 0, 0).
    /// </summary>
    public void LabelStyle(string layerName, Font textFont, Color textColor, Color fillColor, int transparencyPercent)
    {
        var style = new LabelStyle()
        {
            TextColor = textColor,
            TextFont = textFont,
            FillColor = transparencyPercent < 100 ? 
                Settings3D.AddTransparency(fillColor, transparencyPercent) :
                Color.FromArgb(0, fillColor)
        };

        // The style is stored on the layer's record, so labels added later are styled the same
        // way.
        _layerLabels[layerName].Apply(style);
    }
}
