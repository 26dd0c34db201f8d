/*
 * Describes a named preset of drawing properties: line style and width, object and fill colours,
 * fill style, and the style, colour and size of both arrow ends. UserPropertiesViewModel wraps one
 * preset as a ribbon button but copies only its Name and Id.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    public class UserPropertiesSettings
    {
        public UserPropertiesSettings()
        {
            // Each new preset gets a distinct Id, and the public setter can replace it afterwards.
            Id = Guid.NewGuid();
        }

        public string Name { get; set; }
        public Guid Id { get; set; }

        public string LineStyle { get; set; }
        public double LineWidth { get; set; }
        public Color ObjectColor { get; set; }

        public Color FillColor { get; set; }
        public PropertiesFillBrush PropertiesFillStyle { get; set; }

        public ArrowStyles StartArrowStyle { get; set; }
        public Color StartArrowColor { get; set; }
        public double StartArrowWidth { get; set; }
        public double StartArrowLength { get; set; }

        public ArrowStyles EndArrowStyle { get; set; }
        public Color EndArrowColor { get; set; }
        public double EndArrowWidth { get; set; }
        public double EndArrowLength { get; set; }
    }

    public class UserPropertiesViewModel : ButtonData
    {
        public string Name { get; set; }
        public Guid Id { get; set; }

        public UserPropertiesViewModel(UserPropertiesSettings propertiesSettings)
            : base()
        {
            Name = propertiesSettings.Name;
            Id = propertiesSettings.Id;
        }

        /// <summary>
        /// Returns Name, so a control that shows the item as text lists the preset name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
