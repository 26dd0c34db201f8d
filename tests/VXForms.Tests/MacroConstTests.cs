/*
 * Checks that the macro manager offers only the "ask" value for a SetObservation action when the
 * active section window has no catalog. The section window, its model and the current project are
 * made with GetUninitializedObject, so none of their constructors or field initializers run, and
 * the finally block restores the global active form and current project.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;
using VXApp = TORLATIX.App.ValvaRia.VX;

namespace VXForms.Tests
{
    /// <summary>The values a macro action offers in the macro manager.</summary>
    public class MacroConstTests
    {
        /// <summary>A section window open in a project whose default job and template give it no catalog.</summary>
        [Fact]
        public void Set_observation_offers_only_ask_when_the_window_has_no_catalog()
        {
            var form = (VXApp.SectionForm)FormatterServices.GetUninitializedObject(typeof(VXApp.SectionForm));
            // No constructor ran on this form, so its finalizer is kept from running on the
            // half-built object.
            GC.SuppressFinalize(form);
            typeof(VXApp.FormBase).GetProperty("Model", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(form, FormatterServices.GetUninitializedObject(typeof(VXApp.SectionForm).Assembly.GetType("TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.SectionModel", true)));
            var project = TORLATIX.ValvaRia.WCProject.CurrentProject;
            // The real project saved just above is replaced by an empty one and put back in the
            // finally block.
            TORLATIX.ValvaRia.WCProject.CurrentProject = (TORLATIX.ValvaRia.WCProject)FormatterServices.GetUninitializedObject(typeof(TORLATIX.ValvaRia.WCProject));
            VXApp.FormBase.ActiveForm = form;
            try
            {
                var values = VXApp.LOGIC.Macro.MacroConst.GetMacroActionValueSelectionForType(VXApp.LOGIC.Macro.MacroActionType.SetObservation);
                // Keys compare as a sequence, so exactly one key, the ask key, must be offered.
                Assert.Equal(new[] { VXApp.LOGIC.Macro.MacroConst.ActionValueAskKey }, values.Keys);
            }
            finally
            {
                VXApp.FormBase.ActiveForm = null;
                TORLATIX.ValvaRia.WCProject.CurrentProject = project;
            }
        }
    }
}
