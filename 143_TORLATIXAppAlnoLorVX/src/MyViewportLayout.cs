/*
 * Extends an Eyeshot model control with a blinking red REC label, an interactive two-point plan
 * line, and a rotation-centre cross. SetPlanPlane sets up a plane parallel to XY and an "edit"
 * layer. The mouse handlers then work on that plane. Mouse up adds up to two PlanPoints. Mouse
 * down picks one of them. Mouse move drags the picked point. DrawOverlay draws the line between
 * the points on every repaint. EndDrawPlan removes the layer and stops the overlay.
 * ObjectManipulatorHelper shows and hides the model's manipulator, and callers must pass the same
 * drag handler to both methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Admin;
using TORLATIX.Core;
using TORLATIX.Core.Graphic;
using TORLATIX.Core.License;
using TORLATIX.ValvaRia._3dVX;
using TORLATIX.ValvaRia._3dVX.UI;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Data;
using TORLATIX.ValvaRia.SDK.GIS.Data.Objects;
using TORLATIX.ValvaRia.SDK.GIS.Data.Objects.References;
using ValvaRia.SDK.GIS.Logging;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using static TORLATIX.ValvaRia.SDK.GIS.Data.Enums;
using TORLATIX.Core.Common;
using Point = System.Drawing.Point;
using Timer = System.Windows.Forms.Timer;

namespace TORLATIX.App.AlnoLor.VX
{
public class MyViewportLayout : Model
  {
    readonly System.Drawing.Font recFont = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    /// <summary>
    /// Flips ShowREC every 750 ms while enabled, which makes the REC label blink.
    /// </summary>
    readonly Timer rectimer;

    public bool ViewRotationPoint;

    public MyViewportLayout()
    {
      rectimer = new Timer();
      rectimer.Interval = 750;
      rectimer.Tick += RECTick;
      rectimer.Enabled = false;
    }

    /// <summary>
    /// LayersEx stays null until this runs.
    /// </summary>
    public void InitEx()
    {
      LayersEx = new LayerListEx(Layers, Labels);
    }

    void RECTick(object sender, EventArgs e)
    {
      ShowREC = !ShowREC;
      Invalidate();
    }

    /// <summary>
    /// Switching on starts the blink in the visible state. Switching off stops the timer and hides
    /// the label, so it never stays on screen.
    /// </summary>
    public void RECOn(bool on = true)
    {
      rectimer.Enabled = on;
      ShowREC = on;
      Invalidate();
    }

    bool ShowREC { get; set; }

    /// <summary>
    /// The plan line is drawn before the base overlay. The rotation cross is drawn after it, so the
    /// cross sits on top.
    /// </summary>
    protected override void DrawOverlay(devDept.Eyeshot.Environment.DrawSceneParams myParams)
    {
      if (ShowREC)
        DrawText(1, this.Size.Height - 3, "REC", recFont, Color.Red, ContentAlignment.TopLeft);

      if (DrawPlanLine)
      {
        System.Collections.Generic.List<Point3D> screen2 = PlanPoints.Select(p => WorldToScreen(p.Position)).ToList();
        if (screen2.Count == 1)
        {
          // Window Y grows downward but screen points from WorldToScreen grow upward, so the
          // cursor is flipped. With Height 600 and mouse Y 100, the point is drawn at Y 500. This
          // gives a rubber band from the one placed point to the cursor.
          screen2.Add(new Point3D(m_mouseMoveLocation.X, Height - m_mouseMoveLocation.Y));
        }
        if (screen2.Count > 1)
        {
          OpenGL.gl.LineWidth(1.0f);
          // XOR with white inverts the pixels underneath, so the line shows on any background.
          // Turning off depth testing keeps the line in front of the geometry.
          OpenGL.gl.Enable(OpenGL.All.All.ColorLogicOp);
          OpenGL.gl.LogicOp(OpenGL.All.All.Xor);
          OpenGL.gl.Color3ub(System.Convert.ToByte(255), System.Convert.ToByte(255), System.Convert.ToByte(255));
          OpenGL.gl.Disable(OpenGL.All.All.DepthTest);
          OpenGL.gl.Begin(OpenGL.All.All.LineStrip);

          foreach (var item in screen2)
            item.DrawGL();

          OpenGL.gl.End();
          // XOR is switched off before the points are drawn, so each point keeps its own colour.
          OpenGL.gl.Disable(OpenGL.All.All.ColorLogicOp);
          OpenGL.gl.PointSize(6f);
          OpenGL.gl.Begin(OpenGL.All.All.Points);

          // When the second vertex comes from the cursor, PlanPoints has one entry but screen2 has
          // two, so only the placed points are drawn here.
          for (int i = 0; i < PlanPoints.Count; i++)
          {
            Color cl = PlanPoints[i].Color;
            OpenGL.gl.Color3ub(cl.R,cl.G,cl.B);
            screen2[i].DrawGL();
          }
          OpenGL.gl.End();
          // Depth testing is restored before the base overlay draws.
          OpenGL.gl.Enable(OpenGL.All.All.DepthTest);
        }
      }

      base.DrawOverlay(myParams);

      if (ViewRotationPoint && ActionMode == actionType.Rotate)
      {
        Point3D mypoint = ActiveViewport.WorldToScreen(ActiveViewport.CenterOfRotation);
        OpenGL.gl.Color3f(1.0f, 0.0f, 0.0f);
        System.Drawing.Point dskPt = new System.Drawing.Point((int)mypoint.X, (int)mypoint.Y);
        OpenGL.gl.Begin(OpenGL.All.All.Lines);
        // The cross arms run from X-6 to X+5 and from Y-5 to Y+6 around the projected centre of
        // rotation.
        OpenGL.gl.Vertex2i((int)(dskPt.X - 6), dskPt.Y);
        OpenGL.gl.Vertex2i((int)(dskPt.X + 5) ,dskPt.Y);
        OpenGL.gl.Vertex2i(dskPt.X , (int)(dskPt.Y + 6));
        OpenGL.gl.Vertex2i(dskPt.X , (int)(dskPt.Y - 5));
        OpenGL.gl.End();
      }
    }

    #region PlanLine

    public bool DrawPlanLine { get; set; }
    public PlanLineMode PlanLineMode { get; set; }

    /// <summary>
    /// This plane is used for ScreenToPlane, SetPlanLine and RotatePlanPoints. It is only
    /// meaningful after SetPlanPlane has run.
    /// </summary>
    private Plane m_planPlane;
    /// <summary>
    /// Holds the last cursor position while no point is being dragged. It is the free end of the
    /// rubber band.
    /// </summary>
    private Point m_mouseMoveLocation;

    public void SetPlanPlane(Point3D origin)
    {
      this.m_planPlane = new Plane(origin, Vector3D.AxisX, Vector3D.AxisY);
      // Clears any view action, so mouse clicks reach the plan-line handlers.
      ActionMode = actionType.None;
      DrawPlanLine = true;
      CreateEditLayer();
      Invalidate();
    }

    public void EndDrawPlan()
    {
      RemoveEditLayer();
      this.DrawPlanLine = false;
      Invalidate();
    }

    private string editLayerName;

    /// <summary>
    /// The old layer is removed first, so repeated calls never add a second "edit" layer.
    /// </summary>
    void CreateEditLayer()
    {
      RemoveEditLayer();
      Layers.Add("edit");
      editLayerName = "edit";
    }
    /// <summary>
    /// A null or blank name means there is no edit layer to remove.
    /// </summary>
    void RemoveEditLayer()
    {
      if (string.IsNullOrWhiteSpace(editLayerName))
        return;
      Layers.Remove(editLayerName);
      editLayerName = null;
    }
    /// <summary>
    /// Only the X and Y of start and end are used, as coordinates on the plan plane. The old points
    /// are removed from Entities before the list is cleared, so no orphaned point stays in the
    /// scene.
    /// </summary>
    public void SetPlanLine(Point3D start, Point3D end)
    {
      CreateEditLayer();
      PlanPoint point1 = new PlanPoint(this.m_planPlane.PointAt(start.X, start.Y));
      point1.EntityData = 0;
      point1.Color = Color.Gold;
      point1.ColorMethod = colorMethodType.byLayer;
      PlanPoint point2 = new PlanPoint(this.m_planPlane.PointAt(end.X, end.Y));
      point2.EntityData = 1;
      point2.Color = Color.Blue;
      point2.ColorMethod = colorMethodType.byLayer;
      foreach (var old in PlanPoints)
        Entities.Remove(old);
      PlanPoints.Clear();
      PlanPoints.Add(point1);
      PlanPoints.Add(point2);
      Entities.AddRange(PlanPoints, editLayerName);
    }

    /// <summary>
    /// Each point's EntityData equals its index: 0 is the start and 1 is the end. The drag logic
    /// depends on this.
    /// </summary>
    public List<PlanPoint> PlanPoints = new List<PlanPoint>();

    public void RotatePlanPoints(double angleRad)
    {
      var start = m_planPlane.Origin;
      // One unit along the plane normal, so the rotation axis runs through the plane origin and is
      // perpendicular to the plane.
      var end = m_planPlane.PointAt(0.0, 0.0, 1.0);
      foreach (var p in PlanPoints)
      {
        p.Rotate(angleRad, start, end);
      }
    }

    /// <summary>
    /// Index of the entity grabbed on mouse down, or -1 when none is grabbed. Mouse move and mouse
    /// up read it.
    /// </summary>
    int entityIndex = -1;
    protected override void OnMouseDown(MouseEventArgs e)
    {
      if (DrawPlanLine)
      {
        // A grab counts only when both points exist and the hit entity lies on the edit layer.
        // Otherwise the click is left free to add a point.
        entityIndex = GetEntityUnderMouseCursor(e.Location, true);
        if (this.PlanPoints.Count != 2)
        {
          entityIndex = -1;
        }

        if (entityIndex != -1 && Entities[entityIndex].LayerName != editLayerName)
        {
          entityIndex = -1;
        }
      }


      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      if (DrawPlanLine)
      {
        // Clicks add the start, then the end, each tagged with its index. Once two points exist,
        // clicks that miss a point add nothing.
        if (entityIndex == -1 && PlanPoints.Count < 2)
        {
          this.ScreenToPlane(e.Location, this.m_planPlane, out var point);
          PlanPoint entity = new PlanPoint(point);
          entity.EntityData = PlanPoints.Count;
          PlanPoints.Add(entity);
          Entities.Add(entity, editLayerName);
          Invalidate();
        }
      }

      base.OnMouseUp(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      if (DrawPlanLine)
      {
        if (entityIndex != -1 && e.Button == MouseButtons.Left)
        {
          ScreenToPlane(e.Location, m_planPlane, out Point3D point);
          var point2 = Entities[entityIndex] as PlanPoint;
          // The offset from the grabbed point to the cursor, projected onto the plane.
          Vector3D dir = new Vector3D(point2.Position, point);
          // For the end point in a constrained mode, the end is reset onto the start. The offset
          // is then measured from the start with Z dropped and snapped to an axis. In AxisAlignXY
          // with the start at (0,0) and the cursor at (5,2), |5|>|2| gives the offset (5,0). A tie
          // such as (3,3) keeps Y and gives (0,3).
          if (((int)point2.EntityData) == 1 && this.PlanLineMode != PlanLineMode.Free)
          {
            this.PlanPoints[1].Position = this.PlanPoints[0].Position;
            dir = new Vector3D(this.PlanPoints[0].Position, point);
            dir.Z = 0;
            switch (this.PlanLineMode)
            {
              case PlanLineMode.Free:
                break;
              case PlanLineMode.AxisAlignXY:
                if (Math.Abs(dir.X) > Math.Abs(dir.Y))
                  dir.Y = 0;
                else
                  dir.X = 0;
                break;
              case PlanLineMode.AxisAlignX:
                dir.Y = 0;
                break;
              case PlanLineMode.AxisAlignY:
                dir.X = 0;
                break;
              default:
                break;
            }
          }

          point2.Position += dir;
          point2.RegenMode = regenType.RegenOnly;
          // Dragging the start moves the end by the same offset, so the whole line translates.
          if (((int)point2.EntityData) == 0)
          {
            PlanPoints[1].Position = PlanPoints[1].Position + dir;
            PlanPoints[1].RegenMode = regenType.RegenOnly;
          }
          // Regenerates the points flagged RegenOnly, so the moved positions show.
          Entities.Regen();
        }
        else
        {
          this.m_mouseMoveLocation = e.Location;
        }
        Invalidate();
      }
      base.OnMouseMove(e);
    }

    #endregion

    public LayerListEx LayersEx { get; set; }
    private Point3D PlanPointToScreen(PlanPoint p)
    {
      return this.WorldToScreen(p.Position);
    }
  }

  /// <summary>
  /// Point drawn at 6 pixels with depth testing off, so it stays visible through the model. Depth
  /// testing is switched back on afterwards.
  /// </summary>
  public class PlanPoint : devDept.Eyeshot.Entities.Point
  {
    static protected readonly int pointSize = 6;
    public PlanPoint(Point3D pos) : base(pos, pointSize)
    {
    }
    protected override void Draw(DrawParams data)
    {
      OpenGL.gl.Disable(OpenGL.All.All.DepthTest);
      base.Draw(data);
      OpenGL.gl.Enable(OpenGL.All.All.DepthTest);
    }
    public override string ToString()
    {
      return base.ToString();
    }
  }

  public static class ObjectManipulatorHelper
  {
    /// <summary>
    /// Hides the manipulator while configuring it and shows only the rotation rings named in
    /// rotateAxis. It then enables the manipulator with an identity transform at manipulationPoint
    /// and subscribes the drag handler. Each call subscribes again, so every call needs a matching
    /// HideObjectManipulator. ActionMode is cleared and the UI elements are recompiled, so the
    /// manipulator appears and receives the mouse.
    /// </summary>
    public static void ShowObjectManipulator(Model  viewportLayout, ObjectManipulator.ObjectManipulatorEventHandler mouseDragHandler, Point3D manipulationPoint,RotateAxis rotateAxis=RotateAxis.None)
    {
      var objectManipulator = viewportLayout.ObjectManipulator;
      objectManipulator.Visible = false;
      objectManipulator.RotateX.Visible = rotateAxis.HasFlag(RotateAxis.RotateX);
      objectManipulator.RotateY.Visible = rotateAxis.HasFlag(RotateAxis.RotateY);
      objectManipulator.RotateZ.Visible = rotateAxis.HasFlag(RotateAxis.RotateZ);
      objectManipulator.TranslateX.Selectable = true;
      objectManipulator.TranslateY.Selectable = true;
      objectManipulator.TranslateZ.Selectable = true;
      objectManipulator.RotationStep = 0.0001;
      objectManipulator.ShowOriginalWhileEditing = false;

      objectManipulator.Visible = true;
      objectManipulator.Enable(new Identity(), false);
      objectManipulator.Position = manipulationPoint;
      objectManipulator.MouseDrag += mouseDragHandler;
      objectManipulator.Size = 6;
      viewportLayout.ActionMode = actionType.None;
      viewportLayout.CompileUserInterfaceElements();
      viewportLayout.Invalidate();
    }
    /// <summary>
    /// The handler must be the same delegate passed to ShowObjectManipulator, or the unsubscribe
    /// has no effect.
    /// </summary>
    public static void HideObjectManipulator(Model viewportLayout, ObjectManipulator.ObjectManipulatorEventHandler mouseDragHandler)
    {
      var objectManipulator = viewportLayout.ObjectManipulator;
      objectManipulator.MouseDrag -= mouseDragHandler;
      objectManipulator.Cancel();
    }
  }

}
