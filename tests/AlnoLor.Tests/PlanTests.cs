using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TORLATIX.App.AlnoLor.VX;
using TORLATIX.App.AlnoLor.VX.Features.Plan;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using Xunit;

namespace AlnoLor.Tests
{
    public class PlanTests
    {
        // The plan underlay: when VX names the project, the plan saved for it (Module/3D/plan.xml)
        // is loaded; an image becomes a picture 100 units along its longer side in the block
        // "w3d_Plan", and its reference is placed as saved: turned about Z, scaled, then moved,
        // with the plan height at the saved Z.
        [Fact]
        public void Project_LoadsTheSavedImagePlanAndPlacesItAsSaved()
        {
            string root = Path.Combine(Path.GetTempPath(), "alnolor_" + Guid.NewGuid().ToString("N"));
            string settingsDir = Path.Combine(root, "Module", "3D");
            Directory.CreateDirectory(settingsDir);
            string image = Path.Combine(root, "plan.png");
            using (var bitmap = new Bitmap(200, 100))
                bitmap.Save(image, ImageFormat.Png);
            File.WriteAllText(Path.Combine(settingsDir, "plan.xml"),
                "<SettingsPlan><MQTranslation>0,0,0</MQTranslation><PlanTranslation>5,6,0.5</PlanTranslation>" +
                "<PlanScale>2,2,1</PlanScale><PlanRotation>0,0,90</PlanRotation><PlanData>" + image + "</PlanData></SettingsPlan>");
            RenderSettings.Instance.DrawSettings = new Settings3D();
            var viewport = new MyViewportLayout();
            var planHandler = new PlanHandler(viewport);

            planHandler.Project = new Project(new WCProject { PRJ_Path = root });

            Assert.True(planHandler.IsPlanLoaded);
            Assert.Contains(planHandler.Plan, viewport.Entities);
            var picture = Assert.IsType<Picture>(viewport.Blocks["w3d_Plan"].Entities.Single());
            Assert.Equal(100, picture.BoxMax.X - picture.BoxMin.X, 6);
            Assert.Equal(50, picture.BoxMax.Y - picture.BoxMin.Y, 6);
            var corner = planHandler.Plan.Transformation * new Point3D(100, 0, 0);
            Assert.Equal(5, corner.X, 6);
            Assert.Equal(206, corner.Y, 6);
            Assert.Equal(0.5, corner.Z, 6);
            Assert.Equal(0.5, RenderSettings.Instance.PlanHeight, 6);
            Directory.Delete(root, true);
        }
    }
}
