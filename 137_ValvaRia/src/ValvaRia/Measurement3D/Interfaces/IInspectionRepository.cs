/*
 * Looks up the default inspection for a section by its key.
 */
using System;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Interfaces
{
    public interface IInspectionRepository
    {
        SectionInspection GetDefaultInspection(Guid sectionPK);
    }
}
