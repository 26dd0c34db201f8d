using System;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;

public class GridColumnInfo
{
    private string m_displayFormat;

    /// <summary>
    /// Gets or sets the caption.
    /// </summary>
    public string Caption { get; set; }

    /// <summary>
    /// Gets or sets the column name in the table.
    /// </summary>
    public string BoundColumn { get; set; }

    /// <summary>
    /// Gets or sets the data type.
    /// </summary>
    public System.Type DataType { get; set; }

    /// <summary>
    /// Gets or sets the tool tip.
    /// </summary>
    public string ToolTip { get; set; }

    /// <summary>
    /// Gets or sets the display format.
    /// </summary>
    public string DisplayFormat
    {
        // Getting the value before any set returns null, not an empty string.
        get => m_displayFormat;
        set
        {
            // An empty format gets a default chosen from BoundColumn, so BoundColumn must be set
            // before DisplayFormat or ToLower throws on null.
            if (string.IsNullOrEmpty(value))
            {
                switch (BoundColumn.ToLower())
                {
                    case "obj_depth":
                    case "obj_length":
                    case "obs_distance":
                    case "obs_distancetogo":
                    case "obs_depth":
                    case "obs_depthtogo":
                        // Example: 12.3456 is shown as "12.35" and 4.0 as "4".
                        m_displayFormat = "0.##";
                        break;
                    default:
                        m_displayFormat = "";
                        break;
                }
            }
            else
            {
                m_displayFormat = value;
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating the column width.
    /// </summary>
    public int Width { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is visible.
    /// </summary>
    public bool Visible { get; set; }
}
