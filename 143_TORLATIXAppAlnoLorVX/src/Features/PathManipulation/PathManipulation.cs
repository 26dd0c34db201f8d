/*
 * Declares three event-handler delegate signatures used for path manipulation. Each takes the
 * sender and its own event-args type: value changes, forward/backward changes, and clock-and-join
 * changes. Any class raising one of these events and any subscriber must agree on that args class.
 */
using System.Windows.Forms;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.Core;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using GeometryEntity = TORLATIX.ValvaRia.SDK.GIS.Model.Geometry;
using Point3D = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D;

using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using Tools = TORLATIX.ValvaRia.SDK.GIS.Tools;

namespace TORLATIX.App.AlnoLor.VX.Features.PathManipulation
{
    #region //Delegates

    public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);

    public delegate void ForwardBackwardChangedEventHandler(object sender, ForwardBackwardChangedEventArgs e);

    public delegate void ClockAndJoinChangedEventHandler(object sender, ClockAndJoinChangedEventArgs e);
    #endregion
}
