/*
 * Maps a column or parent name to a new default entity and to the name of that entity's key
 * property, using case-insensitive substring tests in which the first match wins. The builder
 * calls GetObjectInstance and GetObjectKey while collecting related objects, then sets the key on
 * the returned object. The private factories only fill in default type codes. The exception is
 * CreateJob, which numbers the job from the shared model's job count and copies the model's
 * default catalog and template references.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using static TORLATIX.ValvaRia.Standards.Catalog;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ImportHandlers
{
    internal class ExcelVxModelCreatingHelper
    {
        private readonly DataExchangeContext m_context;

        internal ExcelVxModelCreatingHelper(DataExchangeContext context)
        {
            m_context = context;
        }

        /// <summary>
        /// Test order decides the type: "LateralSection" matches the lateral checks before
        /// "section" and yields a LATERAL section, and "SectionInspection" yields a SECTION, not an
        /// inspection. Unmatched names return null.
        /// </summary>
        internal object GetObjectInstance<TEntity>(string fieldName)
            where TEntity : new()
        {
            if(fieldName.ToLowerInvariant().Contains("lateralsection"))
            {
                return CreateLateral();
            }

            if(fieldName.ToLowerInvariant().Contains("lateral"))
            {
                return CreateLateral();
            }

            if (fieldName.ToLowerInvariant().Contains("section"))
            {
                return CreateSection();
            }
            if (fieldName.ToLowerInvariant().Contains("node"))
            {
                return CreateNode();
            }
            if (fieldName.ToLowerInvariant().Contains("job"))
            {
                return CreateJob();
            }
            if (fieldName.ToLowerInvariant().Contains("operator"))
            {
                return CreateOperator();
            }
            if (fieldName.ToLowerInvariant().Contains("camera"))
            {
                return CreateCamera();
            }
            if (fieldName.ToLowerInvariant().Contains("equipment"))
            {
                return CreateEquipment();
            }

            // An inspection name alone does not say which kind, so the row's entity type name
            // decides: a TEntity such as SECOBS contains "sec" and yields SECINSP. A type name
            // containing neither "sec" nor "nod" gives null.
            if (fieldName.ToLowerInvariant().Contains("inspection"))
            {
                var typeName = typeof(TEntity).Name;
                if (typeName.ToLowerInvariant().Contains("sec"))
                {
                    return CreateSectionInspection();
                }
                if(typeName.ToLowerInvariant().Contains("nod"))
                {
                    return CreateNodeInspection();
                }
            }
            return null;
        }

        /// <summary>
        /// Here node is tested before section, unlike GetObjectInstance. A name matching none of
        /// these substrings returns null.
        /// </summary>
        internal string GetObjectKey(string fieldName)
        {
            if (fieldName.ToLowerInvariant().Contains("node"))
            {
                return "OBJ_Key";
            }

            if (fieldName.ToLowerInvariant().Contains("section"))
            {
                return "OBJ_Key";
            }

            if (fieldName.ToLowerInvariant().Contains("job"))
            {
                return "JOB_Key";
            }

            if (fieldName.ToLowerInvariant().Contains("operator"))
            {
                return "OP_Key";
            }

            if (fieldName.ToLowerInvariant().Contains("camera") || fieldName.ToLowerInvariant().Contains("equipment"))
            {
                return "EQ_Key";
            }

            if(fieldName.ToLowerInvariant().Contains("inspection"))
            {
                return "INS_Key";
            }

            return null;
        }

        private OPERATOR CreateOperator()
        {
            return new OPERATOR()
            {
                OP_Type = "OPE"
            };
        }

        private SECTION CreateSection()
        {
            return new SECTION()
            {
                OBJ_Type = ObjectTypes.SECTION
            };
        }

        private SECTION CreateLateral()
        {
            return new SECTION()
            {
                OBJ_Type = ObjectTypes.LATERAL
            };
        }

        private NODE CreateNode()
        {
            return new NODE()
            {
                OBJ_Type = "UKN"
            };
        }

        private EQUIPMENT CreateCamera()
        {
            return new EQUIPMENT()
            {
                EQ_Type = "CAM"
            };
        }

        private EQUIPMENT CreateEquipment()
        {
            return new EQUIPMENT()
            {
                EQ_Type = "UKN"
            };
        }

        private SECINSP CreateSectionInspection()
        {
            return new SECINSP()
            {
                INS_Type = "TVI"
            };
        }

        private NODINSP CreateNodeInspection()
        {
            return new NODINSP()
            {
                INS_Type = "TVI"
            };
        }

        /// <summary>
        /// The number is the model's current job count plus one, padded to five digits, so with two
        /// jobs loaded the new one is "00003". The JOB_PK set here is replaced when the job is
        /// added to the model.
        /// </summary>
        private JOB CreateJob()
        {
            var model = m_context.GetValvariaModel<ValvariaModelImport>();
            var jobNumber = (model.Jobs.Count + 1).ToString("D5");

            return new JOB()
            {
                JOB_PK = Guid.NewGuid(),
                JOB_Number = jobNumber,
                JOB_Date = DateTime.Now.Date,
                JOB_Type = "TVI",
                JOB_IsDefault = true,
                JOB_DefLateralCat_REF = model.DefaultLatCatalogId,
                JOB_DefLateralTpl_REF = model.DefaultLatTemplateId,
                JOB_DefNodeCat_REF = model.DefaultNodCatalogId,
                JOB_DefNodeTpl_REF = model.DefaultNodTemplateId,
                JOB_DefSectionCat_REF = model.DefaultSecCatalogId,
                JOB_DefSectionTpl_REF = model.DefaultSecTemplateId
            };
        }
    }
}
