/*
 * Checks two CommonBase conversions. A template column becomes a USRCOL user column, and
 * media-naming values come from an inspection stored in a fresh project database. The database
 * test shares the RPC server fixture, which creates the SQLite database through the running
 * server. Entities are saved through Entity Framework before the renaming data is built from them.
 */
using System;
using System.Data.Entity.Core.EntityClient;
using TORLATIX.Data;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MediaRenaming;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.ColumnRestrictions;
using Xunit;

namespace DatabaseUpdater.Tests
{
    /// <summary>
    /// Joins the collection that shares one RpcServerFixture, so the server starts once and these
    /// tests do not run in parallel with the other classes in that collection.
    /// </summary>
    [Collection(RpcServerFixture.Collection)]
    public class CommonBaseTests
    {
        readonly RpcServerFixture _rpc;

        /// <summary>
        /// xUnit passes in the collection's single fixture instance.
        /// </summary>
        public CommonBaseTests(RpcServerFixture rpc) => _rpc = rpc;

        /// <summary>A template column becomes the USRCOL row that the grids and the print settings work with.</summary>
        [Fact]
        public void TemplateColumnBecomesAUserColumn()
        {
            var templateId = Guid.NewGuid();
            var template = new WCTemplate();
            // An imperial identifier is what makes template.Unit() return "ft" below.
            template.SupportedIdentifiers.Add(new TemplateIdentifier { Id = templateId, SystemOfUnits = TemplateSystemOfUnits.Imperial });
            var length = new TemplateColumn
            {
                Ordinal = 4,
                DataType = TemplateColumnDataType.Decimal,
                BoundProperty = new TemplateBoundProperty { ObjectName = "SECTION", PropertyName = "OBJ_Length" },
                NumericRangeRestriction = new TemplateRestrictionNumericRange { From = 0, Step = 0.5, Precision = 2 },
                VisibilityRestriction = new TemplateRestrictionVisibility { GroupLevel = new TemplateRestrictionVisibility.GroupLevelRestriction { Level1 = true, Level3 = true } },
                MandatoryRestriction = new TemplateRestrictionMandatory(),
            };
            length.Caption.Add("Length");

            // The template is passed as well as the column, so the column can take the template's
            // identifier as its key.
            var column = length.ToUserColumn(template);

            Assert.Equal("ft", template.Unit());
            Assert.Equal(templateId, column.COL_Template_FK);
            Assert.Equal(ReverseCompatibilityHelper.GetTableId("SECTION"), column.COL_Bound_TableDir_REF);
            Assert.Equal("OBJ_Length", column.COL_Bound_Column);
            Assert.Equal("Length", column.COL_Caption);
            Assert.Equal("DEC", column.COL_DataType);
            Assert.Equal(0m, column.COL_RangeFrom);
            // The range restriction sets no To value, so the upper bound stays null.
            Assert.Null(column.COL_RangeTo);
            Assert.Equal(0.5m, column.COL_Steps);
            Assert.Equal(2, column.COL_Precision);
            // Only levels 1 and 3 are set, and the expected 5 matches one bit per level (1 + 4).
            Assert.Equal(5, column.COL_GroupLevel);
            Assert.True(column.COL_Mandatory);
            Assert.True(column.COL_Visible);
            // a time column is stored as TIM, not as the text that unknown types fall back to
            Assert.Equal("TIM", CommonTemplateExtensions.ToUserColumnDataType(TemplateColumnDataType.Time));
        }

        /// <summary>
        /// The values a media name is made of come from the inspection and its section; start and end node follow
        /// the stored inspection direction (2: against the section, from its to-node).
        /// </summary>
        [Fact]
        public void MediaNamingDataFollowsTheInspection()
        {
            // Each test gets its own new database, so rows from other tests never show up here.
            var info = _rpc.NewProjectDatabase();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((EntityConnection)connector.Connection))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" };
                var from = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "N1", PROJECT = project };
                var to = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "N2", PROJECT = project };
                // The section references its end nodes by primary key, and the naming data looks
                // these nodes up to get their keys.
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_FromNode_REF = from.OBJ_PK, OBJ_ToNode_REF = to.OBJ_PK, PROJECT = project };
                var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", INS_InspectionDir = 2 };
                section.SECINSP.Add(inspection);
                context.AddToNODE(from);
                context.AddToNODE(to);
                context.AddToSECTION(section);
                // The rows are saved before the naming data is built, because Entity Framework
                // queries read the database, not entities that have only been added.
                context.SaveChanges();

                var fields = new[] { VirtualFields.StartNodeId, VirtualFields.EndNodeId, "OBJ_Key", "INS_Key" };
                var data = new RenamingDataCreator(fields, Guid.NewGuid(), context, null).Create(inspection);

                // The section runs from N1 to N2, but with direction 2 the start is the section's
                // to-node (N2) and the end is its from-node (N1).
                Assert.Equal("N2", data.FieldValues[VirtualFields.StartNodeId]);
                Assert.Equal("N1", data.FieldValues[VirtualFields.EndNodeId]);
                Assert.Equal("S1", data.FieldValues["OBJ_Key"]);
                Assert.Equal("I1", data.FieldValues["INS_Key"]);
            }
            // the media type a file's type code and its object give: a photo of a section, a video of another node
            Assert.Equal(MediaType.SectionPhoto, RenamingDataCreator.MapToMediaType("PIC", "SEC", true));
            Assert.Equal(MediaType.CustomNodeVideo, RenamingDataCreator.MapToMediaType("CLI", "MAN", false));
        }
    }
}
