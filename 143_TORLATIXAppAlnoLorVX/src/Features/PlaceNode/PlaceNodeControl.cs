/*
 * Panel for choosing a node and editing its X, Y and Z position; PlaceNode handles its events. The
 * node list comes from the VX connector, optionally filtered to nodes without shape points, and is
 * bound to a combo box. The text boxes are bound to a shared PlanTransformParameters, which must
 * be supplied through SetDatasource before UpdatePosition or GetPosition is used. OK asks the
 * NodeReadyToPlace handler to place the node. OK and Cancel both hide the panel and then raise
 * TransformClose.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.AlnoLor.VX.Features.Plan;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Geometry;
using Translation = TORLATIX.Core.Translation;

namespace TORLATIX.App.AlnoLor.VX.Features.PlaceNode
{
  public partial class PlaceNodeControl : UserControl
  {
    private const string CLASS_NAME = "TORLATIX.App.AlnoLor.VX.Features.PlaceNodePlaceNodeControl";
    public BindingList<IGisObject> _nodes;
    public DialogResult dialogResult;
    public VxConnector VxConnector { get; internal set; }

    /// <summary>
    /// Null when nothing is selected or the selected item is not a Node.
    /// </summary>
    public Node SelectedNode => nodesLookup.SelectedItem as Node;

    public PlanTransformParameters TransformationParameters { get; private set; }

    public PlaceNodeControl()
    {
      InitializeComponent();
      if (!DesignMode)
      {
        InitializeTranslation();
      }
    }

    internal void UpdateNodeList()
    {
      var nodes = VxConnector.GetGisObjects(TORLATIX.ValvaRia.MQ.EntityType.Node);
      if (cbOnlyWithoutShape.Checked)
      {
        // Keeps nodes with no shape, or with a shape that has no points.
        nodes = nodes.Where(x => x.Shape == null || x.Shape.Points.Count() == 0);
      }

      _nodes = new BindingList<IGisObject>(nodes.ToList());

      nodesLookup.DisplayMember = "Key";
      nodesLookup.DataSource = _nodes;

      // OK is enabled whenever the list is non-empty.
      btnOK.Enabled = _nodes.Count > 0;
    }

    internal void UpdatePosition(Point3D snapPoint)
    {
      TransformationParameters.TranslateX = snapPoint.X;
      TransformationParameters.TranslateY = snapPoint.Y;
      TransformationParameters.TranslateZ = snapPoint.Z;
    }

    internal Point3D GetPosition() => new Point3D(TransformationParameters.TranslateX, TransformationParameters.TranslateY, TransformationParameters.TranslateZ);

    internal void Close()
    {
      // Closing from code takes the cancel path, so the parameters are restored as well.
      BtnCancel_Click(this, new EventArgs());
    }

    private void InitializeTranslation()
    {
      grpTranslate.Text = Translation.Txt(CLASS_NAME, "Translate", "Translate");

      lblSelectNode.Text = Translation.Txt(CLASS_NAME, "lblSelectNode", "Select node to place");
      cbOnlyWithoutShape.Text = Translation.Txt(CLASS_NAME, "cbShowWithoutPosition", "Only without position");
      cbPlaceAnother.Text = Translation.Txt(CLASS_NAME, "cbPlaceAnother", "Place another");

      lblX_t.Text = Translation.Txt(CLASS_NAME, "XCoordinate", "X");
      lblY_t.Text = Translation.Txt(CLASS_NAME, "YCoordinate", "Y");
      lblZ_t.Text = Translation.Txt(CLASS_NAME, "ZCoordinate", "Z");
    }

    public event EventHandler<NodeReadyToPlaceEventArgs> NodeReadyToPlace;
    public event EventHandler TransformClose;
    public event EventHandler SelectedNodeChanged;

    internal void EnableAcceptButton()
    {
      btnOK.Enabled = true;
    }

    internal void DisableAcceptButton()
    {
      btnOK.Enabled = false;
    }

    public void SetDatasource(PlanTransformParameters datasource)
    {
      TransformationParameters = datasource;

      // Existing bindings are cleared first, since WinForms rejects a second binding on the same
      // property. OnValidation writes a typed value back only when the text box validates.
      txtTranslateX.DataBindings.Clear();
      txtTranslateX.DataBindings.Add("Text", TransformationParameters, "TranslateX", false, DataSourceUpdateMode.OnValidation);
      txtTranslateY.DataBindings.Clear();
      txtTranslateY.DataBindings.Add("Text", TransformationParameters, "TranslateY", false, DataSourceUpdateMode.OnValidation);
      txtTranslateZ.DataBindings.Clear();
      txtTranslateZ.DataBindings.Add("Text", TransformationParameters, "TranslateZ", false, DataSourceUpdateMode.OnValidation);
    }

    private void BtnOK_Click(object sender, EventArgs e)
    {
      var eventArgs = new NodeReadyToPlaceEventArgs();
      NodeReadyToPlace?.Invoke(this, eventArgs);
      // Nothing else happens unless a handler confirms the node was sent.
      if (!eventArgs.NodePlaced)
      {
        return;
      }

      if (cbOnlyWithoutShape.Checked)
      {
        // A placed node now has a position, so it leaves the filtered list. Any selection change
        // this causes reaches PlaceNode after its preview is already gone, so no new preview is
        // built.
        _nodes.Remove(SelectedNode);
        btnOK.Enabled = _nodes.Count > 0;
      }

      // With "Place another" checked, the panel stays open for the next node.
      if (!cbPlaceAnother.Checked)
      {
        NotifyTransformClose(DialogResult.OK);
        return;
      }
    }

    private void BtnCancel_Click(object sender, EventArgs e)
    {
      // Returns the parameters to their last saved snapshot before closing.
      TransformationParameters.RestorePrevious();
      NotifyTransformClose(DialogResult.Cancel);
    }

    private void NotifyTransformClose(DialogResult result)
    {
      dialogResult = result;
      // The panel is hidden before TransformClose is raised, so PlaceNode.Show re-attaches its
      // mouse handlers the next time it is called.
      Visible = false;

      TransformClose?.Invoke(this, EventArgs.Empty);
    }

    private void CbOnlyWithoutShape_CheckedChanged(object sender, EventArgs e)
    {
      UpdateNodeList();
    }

    private void NodesLookup_SelectedValueChanged(object sender, EventArgs e)
    {
      SelectedNodeChanged?.Invoke(this, new EventArgs());
    }

    private void CbShowConnectionNodes_CheckedChanged(object sender, EventArgs e)
    {
      UpdateNodeList();
    }
  }
}
