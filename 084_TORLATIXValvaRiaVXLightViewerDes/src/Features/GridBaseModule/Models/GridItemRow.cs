/*
 * Represents a grid row whose columns come from the descriptor collection passed in, not from CLR
 * properties; cell values are stored as strings in Dict, keyed by column name.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;

public class GridItemRow : CustomTypeDescriptor
{
    protected PropertyDescriptorCollection m_descriptorCollections;

    public GridItemRow(PropertyDescriptorCollection descriptorCollections)
    {
        Dict = new Dictionary<string, string>();
        m_descriptorCollections = descriptorCollections;
    }

    public string Id { get; set; }

    public Dictionary<string, string> Dict { get; }

    public void Add(string s, string s1)
    {
        // Dictionary.Add throws on a duplicate column name.
        Dict.Add(s, s1);
    }

    public override PropertyDescriptorCollection GetProperties()
    {
        return m_descriptorCollections;
    }
}
