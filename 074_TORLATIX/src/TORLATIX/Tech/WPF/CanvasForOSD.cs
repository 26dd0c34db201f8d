/*
 * Keeps a WPF Canvas of on-screen-display objects and turns it into a GDI+ bitmap for subscribers.
 * The constructor creates a WPF render target and a GDI+ bitmap at the requested size, then builds
 * the canvas. Callers place objects with AddObject or SetPos, change them with SetProperty, and
 * then call MakeBitmap. MakeBitmap lays out the canvas, renders it, copies the raw pixels into the
 * locked GDI+ bitmap and raises OnGDIImageCreated with a clone. FindObject hit-tests a circle
 * around a point, and LoadGDIBitmap shows a GDI+ bitmap as an Image on the canvas. Both bitmaps
 * must match the canvas size, which is why the CanvasSize setter replaces them together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using TORLATIX.Core;

namespace TORLATIX.Tech.WPF
{
    public partial class CanvasForOSD
    {
        // logging ******************************************************************
        // ********* Constants for logging purposes
        private const String CLASS_NAME = "CanvasForOSD";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.CanvasForOSD;
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Automatic;
        //****************************************************************** logging

        private System.Windows.Controls.Canvas OutputBox;
        /// <summary>
        /// Set by CreateOSDObjects and by the CanvasSize setter, so it always matches the canvas
        /// Width and Height.
        /// </summary>
        private System.Drawing.Size m_CanvasSize;
        /// <summary>
        /// With false the block in CreateOSDObjects is skipped, and the demo fields below stay
        /// null.
        /// </summary>
        private bool m_CreateDemoOSDObjects = false;

        /// <summary>
        /// Null until LoadGDIBitmap assigns it, so UpdateGDIBitmap and the two offset methods only
        /// work after LoadGDIBitmap has run.
        /// </summary>
        private System.Windows.Controls.Image m_ImgFromGDI = null;
        private OSDLine m_OSDLine1;
        private OSDRectangle m_OSDRect1;
        private OSDCircle m_OSDCircle1;
        private OSDPath m_OSDPath1;
        private OSDPolyline m_OSDPolyline1;
        private OSDArrow m_OSDArrow1;
        private OSDViewDirection m_OSDViewdirection1;
        private OSDCrosshair m_OSDCrosshair1;
        private OSDImage m_OSDImage1;
        private OSDTest m_OSD1;
        private OSDTest2 m_OSDTest2;
        private OSDStar m_OSDStar1;

        /// <summary>
        /// Pbgra32 here and Format32bppPArgb below are both 4 bytes per premultiplied pixel, so
        /// MakeGDIBitmap can copy the bytes over unchanged.
        /// </summary>
        private RenderTargetBitmap m_WPFRenderBitmap;
        private System.Drawing.Bitmap m_GDIBitmap;
        private Stopwatch m_swBitmap = new Stopwatch();

        /// <summary>
        /// Raised once per successful MakeBitmap with one clone of m_GDIBitmap, so handlers get a
        /// bitmap that later renders do not overwrite.
        /// </summary>
        public event GDIBitmapEventHandler OnGDIImageCreated;

        /// <summary>
        /// The bitmaps are created before CreateOSDObjects because OutputBox does not exist until
        /// that call, and the CanvasSize setter needs it.
        /// </summary>
        public CanvasForOSD(bool transparentCanvas, bool noAntiAliasing, System.Drawing.Size size)
        {
            m_WPFRenderBitmap = new RenderTargetBitmap(size.Width, size.Height, dpiX: 96, dpiY: 96, pixelFormat: System.Windows.Media.PixelFormats.Pbgra32);
            // Aliased edge mode on the render target keeps shape edges from being blended into
            // their neighbours.
            System.Windows.Media.RenderOptions.SetEdgeMode(m_WPFRenderBitmap, System.Windows.Media.EdgeMode.Aliased);
            m_GDIBitmap = new System.Drawing.Bitmap(width: size.Width, height: size.Height, format: System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

            CreateOSDObjects(transparentCanvas, noAntiAliasing, size);
        }

        /// <summary>
        /// The setter resizes the canvas and replaces both bitmaps, so the stride and buffer size
        /// in MakeGDIBitmap stay correct after a resize.
        /// </summary>
        public System.Drawing.Size CanvasSize
        {
            get { return m_CanvasSize; }
            set
            {
                m_CanvasSize = value;
                OutputBox.Width = value.Width;
                OutputBox.Height = value.Height;
                m_WPFRenderBitmap = new RenderTargetBitmap(pixelWidth: value.Width, pixelHeight: value.Height, dpiX: 96, dpiY: 96, pixelFormat: System.Windows.Media.PixelFormats.Pbgra32);
                System.Windows.Media.RenderOptions.SetEdgeMode(m_WPFRenderBitmap, System.Windows.Media.EdgeMode.Aliased);
                if (m_GDIBitmap != null)
                {
                    // Only the old GDI+ bitmap is disposed; clones already handed out by
                    // OnGDIImageCreated are separate objects.
                    m_GDIBitmap.Dispose();
                }
                m_GDIBitmap = new System.Drawing.Bitmap(width: value.Width, height: value.Height, format: System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            }
        }

        public void MakeBitmap()
        {
            MakeGDIBitmap(OutputBox);
        }

        /// <summary>
        /// X and Y set the top-left corner of the object's DrawArea, while SetPos places the object
        /// by its hotspot.
        /// </summary>
        public void AddObject(WPFOSDObject obj, int X, int Y)
        {
            OutputBox.Children.Add(obj.DrawArea);
            Canvas.SetLeft(obj.DrawArea, X);
            Canvas.SetTop(obj.DrawArea, Y);
        }

        /// <summary>
        /// SetProperty records its last arguments in the fields below, and SetStoredProperty
        /// applies those recorded values again to the recorded object.
        /// </summary>
        private delegate void SetPropertyDelegate(OSDProp propID, int ivalue, object ovalue, WPFOSDObject obj);
        //**********************************
        OSDProp m_propID;
        int m_ivalue;
        object m_ovalue;
        WPFOSDObject m_obj;
        private void SetStoredProperty()
        {
            m_obj.SetProperty(m_propID, m_ivalue, m_ovalue);
        }

        private delegate void SetStoredPropertyDelegate();

        /// <summary>
        /// Forwards its arguments straight to the object, with no recording and no exception
        /// handling.
        /// </summary>
        private void InvokeSetProperty(OSDProp propID, int ivalue, object ovalue, WPFOSDObject obj)
        {
            obj.SetProperty(propID, ivalue, ovalue);
        }

        /// <summary>
        /// The arguments are stored first and then applied at once. An exception from the object is
        /// logged and not rethrown, so the caller gets no sign that the update failed.
        /// </summary>
        public void SetProperty(OSDProp propID, int ivalue, object ovalue, WPFOSDObject obj)
        {
            try
            {
                m_propID = propID;
                m_ivalue = ivalue;
                m_ovalue = ovalue;
                m_obj = obj;
                obj.SetProperty(propID, ivalue, ovalue);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "BackgrundTask", "Updating OSD objects", ex);
            }
        }

        /// <summary>
        /// Offsets the DrawArea so the object's hotspot lands on p. Example: hotspot (10, 5) and p
        /// (100, 50) give Left 90 and Top 45.
        /// </summary>
        public void SetPos(System.Drawing.Point p, WPFOSDObject obj)
        {
            System.Windows.Point hotspot = obj.HotSpot;
            Canvas.SetLeft(obj.DrawArea, p.X - hotspot.X);
            Canvas.SetTop(obj.DrawArea, p.Y - hotspot.Y);
        }

        public void SetHotSpotVisible(bool visible, WPFOSDObject obj)
        {
            obj.HotSpotVisible = visible;
        }

        /// <summary>
        /// Moves the object's DrawArea above every other child of the canvas.
        /// </summary>
        public void BringToFront(WPFOSDObject obj)
        {
            BringToFront(obj.DrawArea);
        }

        /// <summary>
        /// Converts the point to WPF coordinates and returns the first visible OSD object found
        /// within radius pixels, or null if there is none.
        /// </summary>
        public WPFOSDObject FindObject(System.Drawing.Point p, int radius)
        {
            System.Windows.Point ptHitTest = new System.Windows.Point(p.X, p.Y);
            WPFOSDObject myhit = HitTestArea(OutputBox, ptHitTest, radius, false);
            return myhit;
        }

        /// <summary>
        /// Frees the HBITMAP that Bitmap.GetHbitmap creates, because nothing else releases that GDI
        /// handle.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Each call adds a new Image at (0, 0), and m_ImgFromGDI keeps only the most recent one,
        /// so later updates and offsets act on that one alone.
        /// </summary>
        public void LoadGDIBitmap(Bitmap bmp)
        {
            IntPtr hbitmap = bmp.GetHbitmap();
            BitmapSizeOptions sizeOptions = BitmapSizeOptions.FromEmptyOptions();

            // Int32Rect.Empty takes the whole bitmap as the source rectangle.
            BitmapSource b = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hbitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, sizeOptions);
            m_ImgFromGDI = new System.Windows.Controls.Image();
            m_ImgFromGDI.Source = b;
            // The handle is deleted only after the BitmapSource has been built from it.
            DeleteObject(hbitmap);
            OutputBox.Children.Add(m_ImgFromGDI);
            Canvas.SetTop(m_ImgFromGDI, 0);
            Canvas.SetLeft(m_ImgFromGDI, 0);
        }

        /// <summary>
        /// Replaces the picture of the Image made by LoadGDIBitmap and keeps its position on the
        /// canvas.
        /// </summary>
        public void UpdateGDIBitmap(Bitmap bmp)
        {
            IntPtr hbitmap = bmp.GetHbitmap();
            BitmapSizeOptions sizeOptions = BitmapSizeOptions.FromEmptyOptions();

            BitmapSource b = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hbitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, sizeOptions);
            m_ImgFromGDI.Source = b;
            DeleteObject(hbitmap);
        }

        /// <summary>
        /// Moves the loaded Image horizontally. An offset of -20 puts its left edge 20 pixels left
        /// of the canvas origin.
        /// </summary>
        public void GDIBitmapOffsetHor(double offset)
        {
            Canvas.SetLeft(m_ImgFromGDI, offset);
        }

        /// <summary>
        /// Moves the loaded Image vertically, in the same way as GDIBitmapOffsetHor.
        /// </summary>
        public void GDIBitmapOffsetVert(double offset)
        {
            Canvas.SetTop(m_ImgFromGDI, offset);
        }

        private void CreateOSDObjects(bool transparent, bool noAntiAliasing, System.Drawing.Size canvasSize)
        {
            OutputBox = new System.Windows.Controls.Canvas();
            // These settings go on the canvas itself and are inherited by its children, so text
            // and shape edges render without smoothing.
            if (noAntiAliasing)
            {
                System.Windows.Media.TextOptions.SetTextFormattingMode(OutputBox, TextFormattingMode.Display);
                System.Windows.Media.TextOptions.SetTextRenderingMode(OutputBox, TextRenderingMode.Aliased);
                System.Windows.Media.RenderOptions.SetEdgeMode(OutputBox, System.Windows.Media.EdgeMode.Aliased);
            }
            m_CanvasSize = new System.Drawing.Size(canvasSize.Width, canvasSize.Height);
            OutputBox.Width = canvasSize.Width;
            OutputBox.Height = canvasSize.Height;
            // An opaque Wheat background fills every pixel of the rendered bitmap. A transparent
            // one leaves uncovered pixels at zero alpha.
            if (transparent)
            {
                OutputBox.Background = System.Windows.Media.Brushes.Transparent;
            }
            else
            {
                OutputBox.Background = System.Windows.Media.Brushes.Wheat;
            }
            // Each demo object is built, added to the canvas and placed at fixed coordinates.
            if (m_CreateDemoOSDObjects)
            {
                m_ImgFromGDI = new System.Windows.Controls.Image();
                m_OSDLine1 = new OSDLine("DemoOSDLine");
                m_OSDRect1 = new OSDRectangle("DemoOSDRectangle");
                m_OSDCircle1 = new OSDCircle("DemoOSDCircle");
                m_OSDPath1 = new OSDPath("DemoOSDPath");
                m_OSDPolyline1 = new OSDPolyline("DemoOSDPolyline");
                m_OSDArrow1 = new OSDArrow("DemoOSDArrow");
                m_OSDViewdirection1 = new OSDViewDirection("DemoOSDViewDirection");
                m_OSDCrosshair1 = new OSDCrosshair("DemoOSDCrosshair");
                m_OSDImage1 = new OSDImage("DemoOSDImage");
                m_OSD1 = new OSDTest("DemoOSDTest");
                m_OSDTest2 = new OSDTest2("DemoOSDTest2");
                m_OSDStar1 = new OSDStar("DemoOSDStar");

                OutputBox.Children.Add(m_OSDLine1.DrawArea);
                Canvas.SetLeft(m_OSDLine1.DrawArea, 0);
                Canvas.SetTop(m_OSDLine1.DrawArea, 0);

                OutputBox.Children.Add(m_OSDRect1.DrawArea);
                Canvas.SetLeft(m_OSDRect1.DrawArea, 60);
                Canvas.SetTop(m_OSDRect1.DrawArea, 0);

                OutputBox.Children.Add(m_OSDCircle1.DrawArea);
                Canvas.SetLeft(m_OSDCircle1.DrawArea, 60);
                Canvas.SetTop(m_OSDCircle1.DrawArea, 80);

                OutputBox.Children.Add(m_OSDPath1.DrawArea);
                Canvas.SetLeft(m_OSDPath1.DrawArea, 120);
                Canvas.SetTop(m_OSDPath1.DrawArea, 0);

                OutputBox.Children.Add(m_OSDPolyline1.DrawArea);
                Canvas.SetLeft(m_OSDPolyline1.DrawArea, 120);
                Canvas.SetTop(m_OSDPolyline1.DrawArea, 70);

                OutputBox.Children.Add(m_OSDArrow1.DrawArea);
                Canvas.SetLeft(m_OSDArrow1.DrawArea, 160);
                Canvas.SetTop(m_OSDArrow1.DrawArea, 0);

                OutputBox.Children.Add(m_OSDViewdirection1.DrawArea);
                Canvas.SetLeft(m_OSDViewdirection1.DrawArea, 220);
                Canvas.SetTop(m_OSDViewdirection1.DrawArea, 20);

                OutputBox.Children.Add(m_OSDCrosshair1.DrawArea);
                Canvas.SetLeft(m_OSDCrosshair1.DrawArea, 320);
                Canvas.SetTop(m_OSDCrosshair1.DrawArea, 20);

                OutputBox.Children.Add(m_OSDImage1.DrawArea);
                Canvas.SetLeft(m_OSDImage1.DrawArea, 450);
                Canvas.SetTop(m_OSDImage1.DrawArea, 20);

                OutputBox.Children.Add(m_OSDStar1.DrawArea);
                Canvas.SetLeft(m_OSDStar1.DrawArea, 0);
                Canvas.SetTop(m_OSDStar1.DrawArea, 300);

                OutputBox.Children.Add(m_OSD1.DrawArea);
                Canvas.SetLeft(m_OSD1.DrawArea, 120);
                Canvas.SetTop(m_OSD1.DrawArea, 280);

                OutputBox.Children.Add(m_OSDTest2.DrawArea);
                Canvas.SetLeft(m_OSDTest2.DrawArea, 250);
                Canvas.SetTop(m_OSDTest2.DrawArea, 300);
            }
        }

        /// <summary>
        /// A null element is ignored. Every other child is set to Z index 1 and the target to 2, so
        /// an element raised earlier drops back to the common level.
        /// </summary>
        private void BringToFront(UIElement e)
        {
            if (e == null)
            {
                return;
            }
            foreach (UIElement child in OutputBox.Children)
            {
                if (child != e)
                {
                    Panel.SetZIndex(child, 1);
                }
            }
            Panel.SetZIndex(e, 2);
        }
       

        /// <summary>
        /// Guards against re-entry. Refresh runs queued dispatcher work, and that work could call
        /// MakeBitmap again while a render is in progress.
        /// </summary>
        private bool m_InMakeGDIBitmap = false;
        private void MakeGDIBitmap(System.Windows.Controls.Canvas surface)
        {
            BitmapData bitmapData = null;
            int stage = 0;
            try
            {
                // The early return here happens before the flag is set, so the flag stays false.
                if (surface == null)
                {
                    return;
                }
                if (m_InMakeGDIBitmap)
                {
                    clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "MakeGDIBitmap", "already in");
                    // This return skips the reset below, which is intended because the outer call
                    // still holds the flag.
                    return;
                }

                m_InMakeGDIBitmap = true;
                m_swBitmap.Restart();

                // Pending dispatcher work at Render priority or above runs first, so property
                // changes are applied before the canvas is measured and drawn.
                Refresh(OutputBox);
                // The canvas is laid out explicitly at its own Width and Height, so Render draws
                // the current positions without waiting for another layout pass.
                System.Windows.Size oSize = new System.Windows.Size(surface.Width, surface.Height);
                surface.Measure(oSize);
                surface.Arrange(new Rect(oSize));

                // Clear resets every pixel first, because Render draws over the previous contents.
                m_WPFRenderBitmap.Clear();
                m_WPFRenderBitmap.Render(surface);

                // The whole GDI+ bitmap is locked for writing in its own pixel format, so Scan0
                // points at its buffer.
                bitmapData = m_GDIBitmap.LockBits(new Rectangle(0, 0, m_GDIBitmap.Width, m_GDIBitmap.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, m_GDIBitmap.PixelFormat);

                // CopyPixels writes straight into the locked GDI+ buffer, so the stride and buffer
                // size assume the canvas width and height equal the bitmap's pixel size. For a
                // 640x480 canvas the stride is 4 * 640 = 2560 bytes and the buffer is 2560 * 480 =
                // 1228800 bytes. Pbgra32 and Format32bppPArgb both use 4 bytes per pixel, which is
                // why the factor is 4.
                m_WPFRenderBitmap.CopyPixels(System.Windows.Int32Rect.Empty, bitmapData.Scan0, 4 * (int)oSize.Width * (int)oSize.Height, stride: 4 * (int)oSize.Width);

                // Setting bitmapData to null after unlocking stops the finally block from
                // unlocking the bitmap a second time.
                m_GDIBitmap.UnlockBits(bitmapData);
                bitmapData = null;
                m_swBitmap.Restart();
                if (OnGDIImageCreated != null)
                {
                    OnGDIImageCreated(this, (Bitmap)m_GDIBitmap.Clone());
                }
            }
            catch (Exception ex)
            {
                // The canvas size goes into the log entry, which helps when the size no longer
                // matches the bitmaps. surface cannot be null here because of the earlier return.
                TORLATIX.Core.clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "MakeGDIBitmap", "pos = " + stage + " " + surface.Width + "x" + surface.Height, ex);
            }
            finally
            {
                // If an exception occurred between LockBits and UnlockBits, the bitmap is unlocked
                // here.
                if (bitmapData != null)
                {
                    m_GDIBitmap.UnlockBits(bitmapData);
                }
            }
            // Runs on both success and failure because the catch does not rethrow, so a failed
            // render does not block later calls.
            m_InMakeGDIBitmap = false;
        }

        /// <summary>
        /// An empty action that Refresh sends through the dispatcher.
        /// </summary>
        private static Action EmptyDelegate = delegate () { };
        public delegate void GDIBitmapEventHandler(object sender, Bitmap bmp);
        /// <summary>
        /// Dispatcher.Invoke waits until the empty action has run at Render priority, so queued
        /// work of that priority or higher is processed first.
        /// </summary>
        private static void Refresh(UIElement uiElement)
        {
            uiElement.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, EmptyDelegate);
        }

        /// <summary>
        /// Lays the element out with its margins included and shifts it by the negative left and
        /// top margins. Example: a 100x50 element with a margin of 10 on every side is arranged as
        /// 120x70 at (-10, -10).
        /// </summary>
        private void ModifyPosition(FrameworkElement fe)
        {
            System.Windows.Size size = new System.Windows.Size(fe.ActualWidth + fe.Margin.Left + fe.Margin.Right, fe.ActualHeight + fe.Margin.Top + fe.Margin.Bottom);
            fe.Measure(size);
            fe.Arrange(new Rect(-fe.Margin.Left, -fe.Margin.Top, size.Width, size.Height));
        }

        /// <summary>
        /// Measures the element with a zero size.
        /// </summary>
        private void ModifyPositionBack(FrameworkElement fe)
        {
            fe.Measure(new System.Windows.Size());
        }

        /// <summary>
        /// Filled by MyHitTestResultCallback and cleared at the start of each HitTestArea call, so
        /// one search cannot run inside another.
        /// </summary>
        private List<DependencyObject> hitResultsList = new List<DependencyObject>();

        /// <summary>
        /// Collects every visual that intersects a circle of the given radius around pt. For each
        /// FrameworkElement hit, it looks at the element's Parent. A hit whose parent is the canvas
        /// itself is skipped, as is one with no parent. Otherwise the parent's Tag must be a
        /// WPFOSDObject and the parent must be visible. The first match in hit-test order, which
        /// runs from front to back, is returned.
        /// </summary>
        private WPFOSDObject HitTestArea(System.Windows.UIElement myControl, System.Windows.Point pt, double radius, bool verbose)
        {
            WPFOSDObject foundobj = null;
            if (verbose)
            {
                TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "HitTestArea", "Searching objects around point : " + pt.ToString());
            }
            // Create a geometry for hit testing.
            EllipseGeometry myEllipseGeometry = new EllipseGeometry(pt, radius, radius);
            // The list is a field, so results from the previous search must be cleared first.
            hitResultsList.Clear();
            VisualTreeHelper.HitTest(myControl, null, MyHitTestResultCallback, new GeometryHitTestParameters(myEllipseGeometry));
            if (hitResultsList.Count > 0)
            {
                foreach (DependencyObject d in hitResultsList)
                {
                    string vtext = "  ---";
                    if (d != myControl)
                    {
                        if (d is FrameworkElement)
                        {
                            // This visibility check only feeds the log text. The choice of result
                            // uses the parent's visibility instead.
                            if (((FrameworkElement)d).Visibility == Visibility.Visible)
                            {
                                vtext = "  visible";
                            }
                            else
                            {
                                vtext = "  not visible";
                            }
                            Visibility f = ((FrameworkElement)d).Visibility;
                        }
                        if (verbose)
                        {
                            TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "HitTestArea", "hit object found: " + d.ToString() + vtext);
                        }
                        if (d is FrameworkElement)
                        {
                            object objTag = ((FrameworkElement)d).Tag;
                            object objToolTip = ((FrameworkElement)d).ToolTip;

                            object parent = ((FrameworkElement)d).Parent;
                            if (parent == null)
                            {
                                if (verbose)
                                {
                                    TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "HitTestArea", "parent == null");
                                }
                                continue;
                            }
                            // Parts drawn inside an OSD object have that object's DrawArea as
                            // their parent, and the DrawArea carries the WPFOSDObject in its Tag.
                            if (parent != OutputBox)
                            {
                                object p = (parent as FrameworkElement).Tag;
                                if (verbose)
                                {
                                    if (p != null)
                                    {
                                        TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "HitTestArea", "different parent:" + p.ToString());
                                    }
                                    else
                                    {
                                        TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "HitTestArea", "different parent (no Tag):" + parent.ToString());
                                    }
                                }
                                if (p is WPFOSDObject)
                                {
                                    // Only the first visible match is kept. Later matches are
                                    // still logged when verbose is set.
                                    if (foundobj == null && (parent as FrameworkElement).Visibility == Visibility.Visible)
                                    {
                                        foundobj = p as WPFOSDObject;
                                    }
                                    if (verbose)
                                    {
                                        TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "HitTestArea", "WPFOSDObject found:" + (p as WPFOSDObject).Name);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return foundobj;
        }

        /// <summary>
        /// Every visual hit is recorded, and Continue makes hit testing go on, so all visuals under
        /// the circle are collected.
        /// </summary>
        private HitTestResultBehavior MyHitTestResultCallback(HitTestResult result)
        {
            hitResultsList.Add(result.VisualHit);

            return HitTestResultBehavior.Continue;
        }

        /// <summary>
        /// Gets the visual's drawing content and passes it with the point to EnumDrawingGroup.
        /// </summary>
        private static void HitTestGeometryInVisual(Visual visual, System.Windows.Point pt)
        {
            DrawingGroup dg = VisualTreeHelper.GetDrawing(visual);
            EnumDrawingGroup(dg, pt);
        }
    }
}
