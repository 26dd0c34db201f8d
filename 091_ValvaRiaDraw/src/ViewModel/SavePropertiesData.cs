/*
 * Stores the canvas's current line, fill and arrow properties as a named user preset. The command
 * is enabled only for a non-null canvas. SaveProperties chooses between creating a preset after
 * prompting for a name (when forced, or when no preset is current) and updating the current one by
 * Id. CreateOrUpdateSettings then copies the canvas values into the model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Data;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    class SavePropertiesData : ButtonData
    {
        /// <summary>
        /// Called with the translated message, caption and a third translated string, in that
        /// order; it returns the entered name, and a blank or null result cancels the save.
        /// </summary>
        private readonly Func<string, string, string, string> m_getInputFunc;
        private readonly bool m_forceSaveAsNew;

        #region Construction 

        public SavePropertiesData(Func<string, string, string, string> getInputFunc, bool forceSaveAsNew = false)
        {
            m_forceSaveAsNew = forceSaveAsNew;
            if (getInputFunc == null)
            {
                throw new ArgumentNullException("getInputFunc");
            }

            m_getInputFunc = getInputFunc;

            Command = new DelegateCommand<DrawingCanvas>(
                SaveProperties,
                (canvas) =>
                {
                    return canvas != null;
                }
            );
        }

        #endregion

        void SaveProperties(DrawingCanvas drawingCanvas)
        {
            string name = String.Empty;
            bool isNew = false;
            // Without a current preset there is no Id to update, so saving falls back to creating
            // a new one.
            if (m_forceSaveAsNew || drawingCanvas.CurrentPreset == null)
            {
                isNew = true;
                name = m_getInputFunc(Translations.MessagePropertiesName, Translations.CaptionPropertiesName, Translations.PropertiesName);
                if (String.IsNullOrWhiteSpace(name))
                    return;
            }

            CreateOrUpdateSettings(drawingCanvas, name, isNew ? null : (Guid?)drawingCanvas.CurrentPreset.Id);
        }

        void CreateOrUpdateSettings(DrawingCanvas drawingCanvas, string name, Guid? id)
        {
            var model = new UserPropertiesSettings();
            if (id != null)
            {
                // Updates the stored settings object in place; it is not added to any collection
                // again.
                model = ViewModelData.Settings.UserPropertiesCollection.FirstOrDefault((f) => f.Id == id);
            }
            else
            {
                model.Name = name;
            }

            model.ObjectColor = drawingCanvas.ObjectColor;
            model.LineWidth = drawingCanvas.LineWidth;
            model.LineStyle = InternalDashStyles.ToDashString(drawingCanvas.LineStyle);
            model.FillColor = drawingCanvas.FillColor;
            model.PropertiesFillStyle = drawingCanvas.PropertiesFillStyle;

            model.StartArrowStyle = drawingCanvas.StartArrowStyle;
            model.StartArrowColor = drawingCanvas.StartArrowColor;
            model.StartArrowWidth = drawingCanvas.StartArrowWidth;
            model.StartArrowLength = drawingCanvas.StartArrowLength;

            model.EndArrowStyle = drawingCanvas.EndArrowStyle;
            model.EndArrowColor = drawingCanvas.EndArrowColor;
            model.EndArrowWidth = drawingCanvas.EndArrowWidth;
            model.EndArrowLength = drawingCanvas.EndArrowLength;

            // Only a new model is added to the settings, wrapped in a view model for the
            // properties list and selected as the canvas's current preset, so later saves that are
            // not forced update it.
            if (id == null && !String.IsNullOrEmpty(model.Name))
            {
                ViewModelData.Settings.UserPropertiesCollection.Add(model);
                var viewModel = new UserPropertiesViewModel(model);
                ViewModelData.PropertiesCollection.Add(viewModel);
                drawingCanvas.CurrentPreset = viewModel;
            }
        }
    }
}
