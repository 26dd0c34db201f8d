/*
 * Record that pairs a table model with a relation column name and a set of parent ids.
 */
using System;
using System.Collections.Generic;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectData;

public record RelatedTableModel(TableModel Table, string RelationColumnName, IEnumerable<Guid> ParentIds);
