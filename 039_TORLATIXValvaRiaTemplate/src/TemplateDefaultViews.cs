using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.ValvaRia.Template.ColumnRestrictions;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// This class holds the default views for inspection templates. Each block inside the method
    /// lists view names with fixed Ids and gives the columns that such a view receives when the
    /// template lacks it.
    /// </summary>
    internal static class TemplateDefaultViews
    {
        /// <summary>
        /// This is called on a loaded template. It adds each standard view whose name the template
        /// does not already contain, with default columns, and leaves every existing view
        /// untouched. Every column it adds ends up visible. Some columns in the work order and job
        /// variant views are also mandatory.
        /// </summary>
        internal static void DefaultMissingViews(this WCTemplate template)
        {
            // Each call builds a new collection. Columns therefore never share a caption instance,
            // and changing one column's caption later cannot change another column's.
            Func<string, TemplateTextCollection> textToCollection = name =>
            {
                var texts = new TemplateTextCollection();
                texts.Add(name);
                return texts;
            };
            // Each call returns its own single-entry format collection, for the same reason as the
            // captions. A column whose DisplayFormat is not set keeps the default of
            // TemplateColumn.
            Func<string, TemplateValueFormatCollection> formatToCollection = format =>
            {
                var formats = new TemplateValueFormatCollection();
                formats.Add(format);
                return formats;
            };
            // Each call returns a new restriction object, so two mandatory columns never share one
            // instance. Below, only the work order and job variant views use it.
            Func<bool, TemplateRestrictionMandatory> mandatoryIs = mandatory =>
            {
                return new TemplateRestrictionMandatory() { Simple = mandatory };
            };
            // Each call returns a new visibility restriction. This matters in the final loop,
            // where every added column receives one, and a shared instance would link all those
            // columns together.
            Func<bool, TemplateRestrictionVisibility> visibilityIs = visible =>
            {
                return new TemplateRestrictionVisibility() { Simple = visible };
            };

            // The object name passed in is the view's BoundObject, so each column binds to the
            // same object as the view that holds it. The property name is kept exactly as given,
            // with its prefix such as DOC_, STA_ or JOB_.
            Func<string, string, TemplateBoundProperty> CreateProperty = (property, type) =>
                new TemplateBoundProperty() { PropertyName = property, ObjectName = type };

            // Existing views are matched by name only, using the default ordinal and
            // case-sensitive string comparison. A loaded view named "Grid_Job" does not count as
            // "grid_job", so a default "grid_job" would still be added next to it. A loaded view
            // with a matching name is kept exactly as it is, even if its columns differ from the
            // defaults below. Duplicate names already in the template collapse into one entry here
            // and cause no error.
            var loadedViews = new HashSet<string>(
                template.Views.Select(item => item.Name));
            // New views are collected here and only appended at the end. That way loadedViews
            // stays a snapshot of what the template held on entry, and template.Views is not
            // changed while it is being read. The default names below are all distinct, so this
            // list never holds two views with the same name. If a name is added below that repeats
            // one in another block, both copies will be appended.
            var newValues = new List<TemplateView>();

            // View "Doc - Documents"
            {
                // Each name is paired with a fixed Guid. A view added under a given name therefore
                // gets the same Id every time it is defaulted, in any template. Changing a Guid
                // here gives newly added views a different identity from those added before.
                var docuObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_p_docu", new Guid("8fcc940e-6acd-4d97-8454-9dedfdd1f047")),
                    new KeyValuePair<string, Guid>("grid_s_docu", new Guid("9871feab-db01-4356-a818-04ae104a3651")),
                    new KeyValuePair<string, Guid>("grid_ls_docu", new Guid("54c9d3aa-bba9-4096-b4cd-a38ef87cefe6")),
                    new KeyValuePair<string, Guid>("grid_n_docu", new Guid("4ef13387-7a9e-4d2e-b243-6fa94428a409")),
                    new KeyValuePair<string, Guid>("detail_p_docu", new Guid("f02aacb4-c48f-4fc8-9a00-bdfbf690ae2b")),
                    new KeyValuePair<string, Guid>("detail_s_docu", new Guid("ac907529-03e4-4527-9f33-dc05871d69a4")),
                    new KeyValuePair<string, Guid>("detail_ls_docu", new Guid("860fdea9-7def-457d-b0cb-6b82fca0fd4b")),
                    new KeyValuePair<string, Guid>("detail_n_docu", new Guid("feff4a2a-8317-4886-adfb-3da7e7787a00")) };
                // Only names absent from the template are built. When both the grid and the detail
                // view are missing, each gets its own view and its own column instances.
                foreach (var docu in docuObjects.Where(docu => !loadedViews.Contains(docu.Key)))
                {
                    var view = new TemplateView()
                    {
                        BoundObject = "DOCU",
                        Id = docu.Value,
                        Name = docu.Key
                    };
                    // The column order here is the order in which the columns are stored in the
                    // view. AddRange appends, so any columns the TemplateView constructor may
                    // already hold come first.
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            // view.BoundObject is read after the object initializer above has run,
                            // so it already holds the value set there. The column list must
                            // therefore be added after the view is constructed, not inside its
                            // initializer.
                            BoundProperty = CreateProperty("DOC_Key", view.BoundObject),
                            Caption = textToCollection("Name"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("DOC_Type", view.BoundObject),
                            Caption = textToCollection("Type"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("DOC_Description", view.BoundObject),
                            Caption = textToCollection("Description"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("DOC_FileName", view.BoundObject),
                            Caption = textToCollection("Filename"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("DOC_Source", view.BoundObject),
                            Caption = textToCollection("Source"),
                            DataType = TemplateColumnDataType.Text
                        } });
                    newValues.Add(view);
                }
            }

            // View "Statistics of section"
            {
                // There are three statistics views and all of them are grids. No detail view is
                // defaulted for statistics.
                var statiObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_s_statistics", new Guid("6247f547-2081-4c3d-9497-bfb8c7425027")),
                    new KeyValuePair<string, Guid>("grid_ls_statistics", new Guid("27b875e9-43bd-43f1-92eb-e46ffcaca28c")),
                    new KeyValuePair<string, Guid>("grid_n_statistics", new Guid("2531dd8d-7b59-49eb-bc9c-c99a01cf01ff")) };
                foreach (var stat in statiObjects.Where(stat => !loadedViews.Contains(stat.Key)))
                {
                    // Only "_n_" is tested, so "grid_s_statistics" and "grid_ls_statistics" both
                    // bind to SECSTAT, and "grid_n_statistics" binds to NODSTAT. The list has no
                    // project statistics view, so no project branch is needed here.
                    var view = new TemplateView()
                    {
                        BoundObject = stat.Key.Contains("_n_") ? "NODSTAT" : "SECSTAT",
                        Id = stat.Value,
                        Name = stat.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            // In the STA_ columns below, the bound property and the caption
                            // differ. For example, STA_Type is shown as "Name", so renaming a
                            // caption does not change which property a column binds to.
                            BoundProperty = CreateProperty("STA_Type", view.BoundObject),
                            Caption = textToCollection("Name"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("STA_ValuationMethod", view.BoundObject),
                            Caption = textToCollection("Method"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("STA_ValuationDate", view.BoundObject),
                            Caption = textToCollection("Date"),
                            DataType = TemplateColumnDataType.Date
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("STA_HighestGrade", view.BoundObject),
                            Caption = textToCollection("Highest"),
                            DataType = TemplateColumnDataType.Decimal
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("STA_DefectGrade", view.BoundObject),
                            Caption = textToCollection("Defect"),
                            DataType = TemplateColumnDataType.Decimal
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("STA_AverageGrade", view.BoundObject),
                            Caption = textToCollection("Average"),
                            DataType = TemplateColumnDataType.Decimal
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("STA_ManualGrade", view.BoundObject),
                            Caption = textToCollection("Manual"),
                            DataType = TemplateColumnDataType.Decimal
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("STA_TotalScore", view.BoundObject),
                            Caption = textToCollection("Total"),
                            DataType = TemplateColumnDataType.Decimal
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("STA_PeakScore", view.BoundObject),
                            Caption = textToCollection("Peak"),
                            DataType = TemplateColumnDataType.Decimal
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("STA_MeanScore", view.BoundObject),
                            Caption = textToCollection("Mean"),
                            DataType = TemplateColumnDataType.Decimal
                        } });
                    newValues.Add(view);
                }
            }

            // View "History of project/section/node"
            {
                // History covers the project, section, ls and node levels, each with a grid view
                // and a detail view. All eight views share the five H_ columns, and only the bound
                // object differs.
                var histObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_p_hist", new Guid("820a6a5a-e7ab-44c7-b575-10e4ac2d8b9f")),
                    new KeyValuePair<string, Guid>("grid_s_hist", new Guid("7faf4d91-103f-42c9-ba09-a9d9f43abf58")),
                    new KeyValuePair<string, Guid>("grid_ls_hist", new Guid("0208e85c-4bec-4d3d-aa29-d337e0fdca32")),
                    new KeyValuePair<string, Guid>("grid_n_hist", new Guid("921683fa-e2cb-475b-b18b-d896c6f3bc02")),
                    new KeyValuePair<string, Guid>("detail_p_hist", new Guid("4334748d-9c6e-4ae9-888b-5fd337676c98")),
                    new KeyValuePair<string, Guid>("detail_s_hist", new Guid("a489aacd-5486-42d9-bab6-0ce26e2d907a")),
                    new KeyValuePair<string, Guid>("detail_ls_hist", new Guid("f885dc0c-f173-472c-9c53-9468c1fc1487")),
                    new KeyValuePair<string, Guid>("detail_n_hist", new Guid("9cbcca09-5ef5-40d5-a49b-85a5e903efde")) };
                foreach (var hist in histObjects.Where(hist => !loadedViews.Contains(hist.Key)))
                {
                    // The bound object comes from the name, and "_p_" is tested before "_n_". For
                    // example, "grid_p_hist" gives PROJHIST, "detail_n_hist" gives NODHIST, and
                    // both "grid_s_hist" and "grid_ls_hist" fall through to SECHIST, because
                    // neither contains "_p_" or "_n_". A new key with another infix would also end
                    // up as SECHIST.
                    var view = new TemplateView()
                    {
                        BoundObject = hist.Key.Contains("_p_") ? "PROJHIST" :
                            hist.Key.Contains("_n_") ? "NODHIST" :
                            "SECHIST",
                        Id = hist.Value,
                        Name = hist.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("H_EnteringDate", view.BoundObject),
                            Caption = textToCollection("Date"),
                            DataType = TemplateColumnDataType.Date
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("H_Type", view.BoundObject),
                            Caption = textToCollection("Type"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("H_ShortText", view.BoundObject),
                            Caption = textToCollection("Text"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("H_Status", view.BoundObject),
                            Caption = textToCollection("Status"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("H_Memo", view.BoundObject),
                            Caption = textToCollection("Memo"),
                            DataType = TemplateColumnDataType.Text
                        } });
                    newValues.Add(view);
                }
            }

            // View "Inspection job"
            {
                // Both job views bind to JOB, as do the work order views further down. A view's
                // columns depend on which block builds it, not on its bound object.
                var jobObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_job", new Guid("4885ff29-866d-4262-b1ba-350cc9953230")),
                    new KeyValuePair<string, Guid>("detail_job", new Guid("9a4b40b5-d125-4b64-a5df-a635f89c49c0")) };
                foreach (var job in jobObjects.Where(job => !loadedViews.Contains(job.Key)))
                {
                    var view = new TemplateView()
                    {
                        BoundObject = "JOB",
                        Id = job.Value,
                        Name = job.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            // This is the column list of the general job views. The work order
                            // block defines its own JOB_ columns with a different order, and marks
                            // some of them as mandatory.
                            BoundProperty = CreateProperty("JOB_Key", view.BoundObject),
                            Caption = textToCollection("Name"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_Type", view.BoundObject),
                            Caption = textToCollection("Type"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_IsDefault", view.BoundObject),
                            Caption = textToCollection("Default"),
                            DataType = TemplateColumnDataType.Boolean
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_Number", view.BoundObject),
                            Caption = textToCollection("Number"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_Description", view.BoundObject),
                            Caption = textToCollection("Description"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_Date", view.BoundObject),
                            Caption = textToCollection("Date"),
                            DataType = TemplateColumnDataType.Date
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_Location_REF", view.BoundObject),
                            Caption = textToCollection("Location"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_Purpose", view.BoundObject),
                            Caption = textToCollection("Purpose"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_ContractNumber", view.BoundObject),
                            Caption = textToCollection("Contract number"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_SystemName", view.BoundObject),
                            Caption = textToCollection("System"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_DefInspName", view.BoundObject),
                            Caption = textToCollection("Insp. name"),
                            DataType = TemplateColumnDataType.Text
                        } });
                    newValues.Add(view);
                }
            }

            // View "Technical asset"
            {
                // Technical assets only have project-level views, with "_p_" in the name. The
                // bound object is fixed and not derived from the key.
                var techasstObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_p_techasst", new Guid("24b87353-3636-4c40-a5b2-c8624f901699")),
                    new KeyValuePair<string, Guid>("detail_p_techasst", new Guid("38cba154-af4d-446f-8c1e-0dd72bde9333")) };
                foreach (var tech in techasstObjects.Where(tech => !loadedViews.Contains(tech.Key)))
                {
                    var view = new TemplateView()
                    {
                        BoundObject = "TECHASST",
                        Id = tech.Value,
                        Name = tech.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            // TEA_YearOfConstruction below is the only Integer column in these
                            // views. All the other columns are text.
                            BoundProperty = CreateProperty("TEA_ObjectKey", view.BoundObject),
                            Caption = textToCollection("Name"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("TEA_ObjectType", view.BoundObject),
                            Caption = textToCollection("Type"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("TEA_Location_REF", view.BoundObject),
                            Caption = textToCollection("Location"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("TEA_YearOfConstruction", view.BoundObject),
                            Caption = textToCollection("Year of construction"),
                            DataType = TemplateColumnDataType.Integer
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("TEA_DrainageType", view.BoundObject),
                            Caption = textToCollection("Drainage"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("TEA_SoilType", view.BoundObject),
                            Caption = textToCollection("Soil"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("TEA_FloodArea", view.BoundObject),
                            Caption = textToCollection("Flood area"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("TEA_ProtectionArea", view.BoundObject),
                            Caption = textToCollection("Protection area"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("TEA_WasteWaterType", view.BoundObject),
                            Caption = textToCollection("Waste water"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("TEA_GroundWater", view.BoundObject),
                            Caption = textToCollection("Ground water"),
                            DataType = TemplateColumnDataType.Text
                        } });
                    newValues.Add(view);
                }
            }

            // View "Participant"
            {
                // The participant views bind to PARTICIPANT. The job participant block further
                // down reuses the same PARTTYPE value list, but binds to JOBPX.
                var participantObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_participant", new Guid("0083a31b-6b37-4fbf-b8cf-d3815f7d9af4")),
                    new KeyValuePair<string, Guid>("detail_participant", new Guid("43d7521b-6e8e-40bf-8da8-55998833a8df")) };
                foreach (var participant in participantObjects.Where(participant => !loadedViews.Contains(participant.Key)))
                {
                    var view = new TemplateView()
                    {
                        BoundObject = "PARTICIPANT",
                        Id = participant.Value,
                        Name = participant.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            // The value list named here supplies the allowed entries for the Type
                            // column. The JPX_Type column of the job participant views uses the
                            // same list name.
                            BoundProperty = CreateProperty("P_Type", view.BoundObject),
                            ValueListName = "PARTTYPE",
                            Caption = textToCollection("Type"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("P_Name1", view.BoundObject),
                            Caption = textToCollection("Name"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("P_City", view.BoundObject),
                            Caption = textToCollection("City"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("P_Country", view.BoundObject),
                            Caption = textToCollection("Country"),
                            DataType = TemplateColumnDataType.Text
                        } });
                    newValues.Add(view);
                }
            }

            // View "Operator"
            {
                // The operator views carry a key, a display name and two name parts. OP_Name1 is
                // captioned as the last name and OP_Name2 as the first name.
                var operatorObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_operator", new Guid("1c238d78-74df-4661-b8bf-239e0b7a40b8")),
                    new KeyValuePair<string, Guid>("detail_operator", new Guid("68b93289-f62b-4196-bf95-3a3987b3fe89")) };
                foreach (var op in operatorObjects.Where(op => !loadedViews.Contains(op.Key)))
                {
                    var view = new TemplateView()
                    {
                        BoundObject = "OPERATOR",
                        Id = op.Value,
                        Name = op.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("OP_Key", view.BoundObject),
                            Caption = textToCollection("Key"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("OP_Display", view.BoundObject),
                            Caption = textToCollection("Display name"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("OP_Name1", view.BoundObject),
                            Caption = textToCollection("Last name"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("OP_Name2", view.BoundObject),
                            Caption = textToCollection("First name"),
                            DataType = TemplateColumnDataType.Text
                        } });
                    newValues.Add(view);
                }
            }

            // View "Equipment"
            {
                // The equipment view names get the fixed BoundObject "EQUIPMENT", which holds the
                // EQ_ properties.
                var eqObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_equipment", new Guid("8ae5adfa-2f28-4314-bc10-1baf5ec1df9d")),
                    new KeyValuePair<string, Guid>("detail_equipment", new Guid("d0f1a10e-6ce7-445f-acd0-c564fc90dbb6")) };
                foreach (var eq in eqObjects.Where(eq => !loadedViews.Contains(eq.Key)))
                {
                    var view = new TemplateView()
                    {
                        BoundObject = "EQUIPMENT",
                        Id = eq.Value,
                        Name = eq.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            // The Type column is tied to the EQUIPTYPE value list. The display
                            // column has no list.
                            BoundProperty = CreateProperty("EQ_Type", view.BoundObject),
                            ValueListName = "EQUIPTYPE",
                            Caption = textToCollection("Type"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("EQ_Display", view.BoundObject),
                            Caption = textToCollection("Display name"),
                            DataType = TemplateColumnDataType.Text
                        } });
                    newValues.Add(view);
                }
            }

            // View "Job Parcipant"
            {
                // These views carry two columns: the participant type, using the PARTTYPE list,
                // and the participant reference, which is shown under the caption "Name".
                var jobpxObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_j_participant", new Guid("b1319fc1-4279-42f1-9793-c4ab573ec50d")),
                    new KeyValuePair<string, Guid>("detail_j_participant", new Guid("30f83fe0-5dc7-497e-928d-20c00309fd2b")) };
                foreach (var jobpx in jobpxObjects.Where(jobpx => !loadedViews.Contains(jobpx.Key)))
                {
                    var view = new TemplateView()
                    {
                        BoundObject = "JOBPX",
                        Id = jobpx.Value,
                        Name = jobpx.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            // This uses the same value list name as P_Type in the participant
                            // views, so both show their types from one list.
                            BoundProperty = CreateProperty("JPX_Type", view.BoundObject),
                            ValueListName = "PARTTYPE",
                            Caption = textToCollection("Type"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JPX_Participant_REF", view.BoundObject),
                            Caption = textToCollection("Name"),
                            DataType = TemplateColumnDataType.Text
                        } });
                    newValues.Add(view);
                }
            }

            // View "Inspection list"
            {
                // Inspections have only grid views, one for sections and one for nodes. There is
                // no detail view and no project-level inspection view.
                var inspObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_s_inspection", new Guid("25543cc1-8412-42be-8f41-cdce6dedba9b")),
                    new KeyValuePair<string, Guid>("grid_n_inspection", new Guid("43c74d2b-e595-4b48-9594-520a14a17b6d")) };
                foreach (var insp in inspObjects.Where(insp => !loadedViews.Contains(insp.Key)))
                {
                    // Only "_n_" picks the node object. "grid_s_inspection" gives SECINSP and
                    // "grid_n_inspection" gives NODINSP. Any other key added here would be treated
                    // as a section inspection.
                    var view = new TemplateView()
                    {
                        BoundObject = insp.Key.Contains("_n_") ? "NODINSP" : "SECINSP",
                        Id = insp.Value,
                        Name = insp.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            // The first column binds to the job foreign key but is captioned
                            // "Job". The last two columns bind to V_INS_ properties rather than
                            // INS_ properties.
                            BoundProperty = CreateProperty("INS_Job_FK", view.BoundObject),
                            Caption = textToCollection("Job"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("INS_StartDate", view.BoundObject),
                            Caption = textToCollection("Date"),
                            DataType = TemplateColumnDataType.Date
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("INS_InspectedLength", view.BoundObject),
                            Caption = textToCollection("Length"),
                            DisplayFormat = formatToCollection("0.00"),
                            DataType = TemplateColumnDataType.Decimal
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("V_INS_Completed", view.BoundObject),
                            Caption = textToCollection("Completed"),
                            DataType = TemplateColumnDataType.Boolean
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("V_INS_Abandoned", view.BoundObject),
                            Caption = textToCollection("Abandoned"),
                            DataType = TemplateColumnDataType.Boolean
                        } });
                    newValues.Add(view);
                }
            }

            // View "Job positions with cost"
            {
                // This is a single grid view with no detail counterpart. It is the only view bound
                // to JOBPOS.
                var jobObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_job_position", new Guid("da1c3f56-1dd7-4aa1-9adc-905a3ada80d9")) };
                foreach (var job in jobObjects.Where(job => !loadedViews.Contains(job.Key)))
                {
                    var view = new TemplateView()
                    {
                        BoundObject = "JOBPOS",
                        Id = job.Value,
                        Name = job.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            // The length columns use the format "0.00", which always shows two
                            // decimals: 12.345 is shown as "12.35" and 3 as "3.00". The cost
                            // column uses "#,##0.00", which adds group separators, so 1234.5 is
                            // shown as "1,234.50" under a culture that uses a comma for grouping
                            // and a point for decimals.
                            BoundProperty = CreateProperty("POS_Text1", view.BoundObject),
                            Caption = textToCollection("Task/Method name"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("POS_Distance", view.BoundObject),
                            Caption = textToCollection("Distance from"),
                            DisplayFormat = formatToCollection("0.00"),
                            DataType = TemplateColumnDataType.Decimal
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("POS_Length", view.BoundObject),
                            Caption = textToCollection("Length"),
                            DisplayFormat = formatToCollection("0.00"),
                            DataType = TemplateColumnDataType.Decimal
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("POS_Total1", view.BoundObject),
                            Caption = textToCollection("Total costs"),
                            DisplayFormat = formatToCollection("#,##0.00"),
                            DataType = TemplateColumnDataType.Decimal
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("POS_Text2", view.BoundObject),
                            Caption = textToCollection("Remarks"),
                            DataType = TemplateColumnDataType.Text
                        } });
                    newValues.Add(view);
                }
            }

            // View "Workorder"
            {
                // The work order views bind to JOB like the general job views, but they get their
                // own column set. Only the name keeps them apart, so the two sets of names must
                // stay different.
                var jobObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_job_workorder", new Guid("03a2691e-56e5-45a6-9c79-af2b7ee8955d")),
                    new KeyValuePair<string, Guid>("detail_job_workorder", new Guid("ca8fbd36-095d-4ad4-aefd-0e8981cb2ae9")) };
                foreach (var jobWO in jobObjects.Where(jobWO => !loadedViews.Contains(jobWO.Key)))
                {
                    var view = new TemplateView()
                    {
                        BoundObject = "JOB",
                        Id = jobWO.Value,
                        Name = jobWO.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            // In this view, Type and Name are the only mandatory columns. Type
                            // also draws its values from the JOBTYPE value list.
                            BoundProperty = CreateProperty("JOB_Number", view.BoundObject),
                            Caption = textToCollection("Number"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_Type", view.BoundObject),
                            ValueListName = "JOBTYPE",
                            Caption = textToCollection("Type"),
                            DataType = TemplateColumnDataType.Text,
                            MandatoryRestriction = mandatoryIs(true)
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_Date", view.BoundObject),
                            Caption = textToCollection("Creation date"),
                            DataType = TemplateColumnDataType.Date
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_EnteredBy", view.BoundObject),
                            Caption = textToCollection("Created by"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_Key", view.BoundObject),
                            Caption = textToCollection("Name"),
                            DataType = TemplateColumnDataType.Text,
                            MandatoryRestriction = mandatoryIs(true)
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_Budget", view.BoundObject),
                            Caption = textToCollection("Budget"),
                            DisplayFormat = formatToCollection("#,##0"),
                            DataType = TemplateColumnDataType.Decimal
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_SubscriptionPeriod", view.BoundObject),
                            Caption = textToCollection("Frequency"),
                            DataType = TemplateColumnDataType.Integer
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JOB_NextExecution", view.BoundObject),
                            Caption = textToCollection("Next execution"),
                            DataType = TemplateColumnDataType.Date
                        } });
                    newValues.Add(view);
                }
            }

            // View "Job variant workorder"
            {
                // The job variant views bind to JOBVAR. Only the key column is mandatory, and the
                // budget uses the same whole-number format as the work orders.
                var jobObjects = new List<KeyValuePair<string, Guid>> {
                    new KeyValuePair<string, Guid>("grid_jobvar_workorder", new Guid("da02d6c0-b1f2-419c-b925-7a5df7ba3e85")),
                    new KeyValuePair<string, Guid>("detail_jobvar_workorder", new Guid("28f0c706-a246-4f53-bf17-02795146a660")) };
                foreach (var jobVar in jobObjects.Where(jobVar => !loadedViews.Contains(jobVar.Key)))
                {
                    var view = new TemplateView()
                    {
                        BoundObject = "JOBVAR",
                        Id = jobVar.Value,
                        Name = jobVar.Key
                    };
                    view.Columns.AddRange(new List<TemplateColumn>()
                    {
                        new TemplateColumn() {
                            // Number comes first here, as in the work order views. The mandatory
                            // key column follows it under the caption "Name".
                            BoundProperty = CreateProperty("JV_Number", view.BoundObject),
                            Caption = textToCollection("Number"),
                            DataType = TemplateColumnDataType.Text
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JV_Key", view.BoundObject),
                            Caption = textToCollection("Name"),
                            DataType = TemplateColumnDataType.Text,
                            MandatoryRestriction = mandatoryIs(true)
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JV_Date", view.BoundObject),
                            Caption = textToCollection("Date"),
                            DataType = TemplateColumnDataType.Date
                        },
                        new TemplateColumn() {
                            BoundProperty = CreateProperty("JV_Budget", view.BoundObject),
                            Caption = textToCollection("Budget"),
                            DisplayFormat = formatToCollection("#,##0"),
                            DataType = TemplateColumnDataType.Decimal
                        } });
                    newValues.Add(view);
                }
            }

            // Visibility is set in one pass over every added column, so no column block needs to
            // set it itself. This pass replaces any VisibilityRestriction a column initializer
            // might set, and it always makes the column visible. It touches only views created in
            // this call, never views loaded from the template.
            foreach (var view in newValues)
            {
                foreach (var column in view.Columns)
                {
                    column.VisibilityRestriction = visibilityIs(true);
                }
            }

            // The missing views go after the loaded ones, so the loaded views keep their order and
            // positions. When every default name is already present, newValues is empty and the
            // template is left unchanged. Calling this again on the same template adds nothing,
            // because all the names are then found in loadedViews.
            template.Views.AddRange(newValues);
        }
    }
}
