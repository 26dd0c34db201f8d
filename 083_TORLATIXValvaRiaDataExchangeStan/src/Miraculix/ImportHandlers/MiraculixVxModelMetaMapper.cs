/*
 * Adds participant records to the import model from the project record and its inspections. A
 * customer, an operator and a contractor participant are each added only when the project has a
 * value for every field in that role's required list, and their fields are then copied from the
 * matching project values. Afterwards each inspection under each section that has a client value
 * adds its own customer participant, named by that value. No lookup against participants already
 * in the model is made, so two inspections with the same client value yield two customer
 * participants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    internal class MiraculixVxModelMetaMapper
    {
        /// <summary>
        /// Type codes written to each new participant's P_Type; the customer code is shared by
        /// project customers and inspection customers.
        /// </summary>
        private const string CUSTOMER_TYPE = "CLI";
        private const string OPERATOR_TYPE = "ENG";
        private const string CONTRACTOR_TYPE = "CON";

        /// <summary>
        /// The checks run in a fixed order, customer, operator, contractor, then inspection
        /// customers section by section, and participants are appended to the model in that same
        /// order.
        /// </summary>
        public void Mapp(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, MiraculixStandardModel standardModel, ValvariaModelImport vxModel)
        {
            // create customer
            if (CheckIfObjectContainsAllElements(standardModel.Project, this.m_customerConditonalList))
            {
                CreateCustomer(mappingDictionary, standardModel.Project, vxModel);
            }

            // create operator
            if (CheckIfObjectContainsAllElements(standardModel.Project, this.m_operatorConditionalList))
            {
                CreateOperator(mappingDictionary, standardModel.Project, vxModel);
            }

            // create contractor
            if (CheckIfObjectContainsAllElements(standardModel.Project, this.m_contractorConditionalList))
            {
                CreateContractor(mappingDictionary, standardModel.Project, vxModel);
            }

            foreach (MiraculixObjectData miraculixSection in standardModel.Sections)
            {
                // Only direct children of each section are visited, and a child whose client value
                // lookup returns null is skipped; deeper descendants are not searched.
                foreach (MiraculixObjectData miraculixInspection in miraculixSection.Children.Where(miraculixInspection => miraculixInspection.GetValue("PIDClient") != null))
                {
                    CreateInspectionCustomer(mappingDictionary, miraculixInspection, vxModel);
                }
            }
        }

        /// <summary>
        /// The role check in Mapp has already confirmed that every value read here exists on the
        /// project; each call creates a new Guid key, so running the mapping twice adds two
        /// distinct customers.
        /// </summary>
        private void CreateCustomer(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, MiraculixObjectData project, ValvariaModelImport vxModel)
        {
            PARTICIPANT participant = new PARTICIPANT
            {
                P_PK = Guid.NewGuid(),
                P_Type = CUSTOMER_TYPE,
                P_Name1 = project.GetStringValue("customername"),
                P_Name2 = project.GetStringValue("customerresponsible"),
                P_Name3 = project.GetStringValue("customerdepartment"),
                P_Address1 = project.GetStringValue("customerstreet"),
                P_Address2 = project.GetStringValue("customerdepartment"),
                P_POBox = project.GetStringValue("customerpostofficebox"),
                P_City = project.GetStringValue("customercity"),
                P_Responsible = project.GetStringValue("customerresponsible"),
                P_Phone = project.GetStringValue("customertelephone"),
                P_Fax = project.GetStringValue("customertelefax"),
                P_Mobile = project.GetStringValue("customermobilephone"),
                P_Email = project.GetStringValue("customeremail")
            };
            vxModel.Participants.Add(participant);
        }

        /// <summary>
        /// Only the key, type and name are set, and the other participant fields keep their
        /// defaults; Mapp has already filtered out inspections without a client value.
        /// </summary>
        private void CreateInspectionCustomer(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, MiraculixObjectData inspection, ValvariaModelImport vxModel)
        {
            PARTICIPANT participant = new PARTICIPANT
            {
                P_PK = Guid.NewGuid(),
                P_Type = CUSTOMER_TYPE,
                P_Name1 = inspection.GetStringValue("PIDClient")
            };
            vxModel.Participants.Add(participant);
        }

        /// <summary>
        /// Same mapping as CreateCustomer, reading operator-prefixed value names and writing the
        /// operator type code.
        /// </summary>
        private void CreateOperator(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, MiraculixObjectData project, ValvariaModelImport vxModel)
        {
            PARTICIPANT participant = new PARTICIPANT
            {
                P_PK = Guid.NewGuid(),
                P_Type = OPERATOR_TYPE,
                P_Name1 = project.GetStringValue("operatorname"),
                P_Name2 = project.GetStringValue("operatorresponsible"),
                P_Name3 = project.GetStringValue("operatordepartment"),
                P_Address1 = project.GetStringValue("operatorstreet"),
                P_Address2 = project.GetStringValue("operatordepartment"),
                P_POBox = project.GetStringValue("operatorpostofficebox"),
                P_City = project.GetStringValue("operatorcity"),
                P_Responsible = project.GetStringValue("operatorresponsible"),
                P_Phone = project.GetStringValue("operatortelephone"),
                P_Fax = project.GetStringValue("operatortelefax"),
                P_Mobile = project.GetStringValue("operatormobilephone"),
                P_Email = project.GetStringValue("operatoremail")
            };
            vxModel.Participants.Add(participant);
        }

        /// <summary>
        /// Same mapping as CreateCustomer, reading contractor-prefixed value names and writing the
        /// contractor type code.
        /// </summary>
        private void CreateContractor(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, MiraculixObjectData project, ValvariaModelImport vxModel)
        {
            PARTICIPANT participant = new PARTICIPANT
            {
                P_PK = Guid.NewGuid(),
                P_Type = CONTRACTOR_TYPE,
                P_Name1 = project.GetStringValue("contractorname"),
                P_Name2 = project.GetStringValue("contractorresponsible"),
                P_Name3 = project.GetStringValue("contractordepartment"),
                P_Address1 = project.GetStringValue("contractorstreet"),
                P_Address2 = project.GetStringValue("contractordepartment"),
                P_POBox = project.GetStringValue("contractorpostofficebox"),
                P_City = project.GetStringValue("contractorcity"),
                P_Responsible = project.GetStringValue("contractorresponsible"),
                P_Phone = project.GetStringValue("contractortelephone"),
                P_Fax = project.GetStringValue("contractortelefax"),
                P_Mobile = project.GetStringValue("contractormobilephone"),
                P_Email = project.GetStringValue("contractoremail")
            };
            vxModel.Participants.Add(participant);
        }

        /// <summary>
        /// True only when GetValue finds a non-null value for every listed name, so a single
        /// missing field such as the telefax stops the whole participant from being created; an
        /// empty list would yield true.
        /// </summary>
        private bool CheckIfObjectContainsAllElements(MiraculixObjectData miraculixObjectData, IEnumerable<string> fieldList)
        {
            return fieldList.All(columnName => miraculixObjectData.GetValue(columnName) != null);
        }

        /// <summary>
        /// The customer name is among the required fields, so no customer is created without a
        /// name value.
        /// </summary>
        private readonly List<string> m_customerConditonalList = new List<string>()
        {
            "customername",
            "customerresponsible",
            "customerdepartment",
            "customerpostofficebox",
            "customerstreet",
            "customercity",
            "customertelephone",
            "customertelefax",
            "customermobilephone",
            "customeremail",
        };

        /// <summary>
        /// Lists every operator value that CreateOperator reads; all of them must be present before
        /// an operator participant is added.
        /// </summary>
        private readonly List<string> m_operatorConditionalList = new List<string>()
        {
            "operatorname",
            "operatorresponsible",
            "operatordepartment",
            "operatorpostofficebox",
            "operatorstreet",
            "operatorcity",
            "operatortelephone",
            "operatortelefax",
            "operatormobilephone",
            "operatoremail",
        };

        /// <summary>
        /// Lists every contractor value that CreateContractor reads; all of them must be present
        /// before a contractor participant is added.
        /// </summary>
        private readonly List<string> m_contractorConditionalList = new List<string>()
        {
            "contractorname",
            "contractorresponsible",
            "contractordepartment",
            "contractorpostofficebox",
            "contractorstreet",
            "contractorcity",
            "contractortelephone",
            "contractortelefax",
            "contractormobilephone",
            "contractoremail",
        };
    }
}
