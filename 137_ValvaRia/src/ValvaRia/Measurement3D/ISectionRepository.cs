/*
 * Looks up a section by its inspection key or by its own, nullable key.
 */
using System;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D
{
    public interface ISectionRepository
    {
        Section GetSectionByInspection(Guid inspectionPk);
        Section GetSectionById(Guid? sectionPk);
    }
}
