/*
 * Builds a fixed list of parent links between database tables by adding TableRelation entries to
 * the static _tableRelations collection. Each entry holds four strings: a child Table and Column,
 * and the ParentTable and ParentColumn that the column points at. SetTableRelations takes no input
 * and returns nothing, and its only effect is its 371 Add calls. The collection must therefore
 * already exist when it runs, or the first Add throws a NullReferenceException. The entries come
 * in four runs, and each run is in alphabetical order by Table and then by Column.
 */
namespace TORLATIX.ValvaRia.Template
{
    public static partial class ReverseCompatibilityHelper
    {
        /// <summary>
        /// The method does not check for entries already present, so each call adds the whole set
        /// again. Whether that leaves duplicates depends only on how _tableRelations.Add treats
        /// another TableRelation with the same four strings. Because the method is private, only
        /// code inside ReverseCompatibilityHelper can run it. Each entry writes out its parent in
        /// full. As several entries below show, the parent table cannot be worked out from the
        /// column name, so a new link needs its own entry with all four properties set.
        /// </summary>
        private static void SetTableRelations()
        {
            // This starts the first run, BASECODE through RATPARAM. Keeping the alphabetical order
            // makes it easy to see where a new entry belongs and whether a pair is already listed.
            // Nothing in this method depends on that order. CATALOG, the parent here, never
            // appears as a Table in this list, so following parent links upward from BASECODE
            // stops at CATALOG.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "BASECODE", Column = "BC_Catalog_FK", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "BASECODE", Column = "BC_Class_FK", ParentTable = "CLASS", ParentColumn = "CLASS_PK" });
            // CATLOG is the first of four tables whose entry uses the same column string,
            // L_TableDir_REF, all pointing at TABLEDIR.TDIR_PK. The other three are METALOG,
            // SYSLOG and USRLOG. A search by Column alone returns all four, so a lookup has to
            // pair Column with Table. TABLEDIR itself never appears as a Table here.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CATLOG", Column = "L_TableDir_REF", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
            // CHAREXT points at BASECODE, and BASECODE points at both CATALOG and CLASS, which
            // itself points at CATALOG. CHAREXT therefore reaches CATALOG by two routes.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CHAREXT", Column = "CE_BaseCode_FK", ParentTable = "BASECODE", ParentColumn = "BC_PK" });
            // Table and ParentTable are both CHAREXT, so this entry is a self-link. It is one of
            // ten in the list, along with EQUIPMENT, METHODGROUP, OPERATOR, PARTICIPANT, PROPERTY,
            // JOBPOS, NODBLDG, NODE and SECTION. A walk that follows entries from a table to its
            // parents returns straight to CHAREXT here. Such a walk only ends if it keeps track of
            // the tables it has already visited.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CHAREXT", Column = "CE_CharExt_REF", ParentTable = "CHAREXT", ParentColumn = "CE_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CLASS", Column = "CLASS_Catalog_FK", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            // CLX has one entry per parent column, as PARAMX and RATING do further down. Each
            // TableRelation holds exactly one Column and one ParentColumn, so a table with several
            // parents is written as several entries with the same Table.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CLX", Column = "CLX_BaseCode_FK", ParentTable = "BASECODE", ParentColumn = "BC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CLX", Column = "CLX_CharExt_FK", ParentTable = "CHAREXT", ParentColumn = "CE_PK" });
            // The parent key string COL_PK is also used by the SYSCOL and USRCOL entries further
            // down. ParentColumn therefore only identifies a key together with ParentTable, which
            // here is COL.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CLX", Column = "CLX_Column_FK", ParentTable = "COL", ParentColumn = "COL_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CLX", Column = "CLX_List_FK", ParentTable = "LIST", ParentColumn = "LIST_PK" });
            // CATPRO, with key PRO_PK, is the parent of COL, COLT, CPX, DAT, EXPDEF and LC in this
            // run. It is also the parent of REHABILITATION, NODSTAT and SECSTAT later on. CATPRO
            // never appears as a Table.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "COL", Column = "COL_Profile_FK", ParentTable = "CATPRO", ParentColumn = "PRO_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "COLT", Column = "COLT_Profile_FK", ParentTable = "CATPRO", ParentColumn = "PRO_PK" });
            // CPX points at both CATALOG and CATPRO, each through its own entry. Removing either
            // entry leaves CPX linked to only the other parent.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CPX", Column = "CPX_Catalog_FK", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CPX", Column = "CPX_Profile_FK", ParentTable = "CATPRO", ParentColumn = "PRO_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CT", Column = "CT_Catalog_FK", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "DAT", Column = "DAT_Profile_FK", ParentTable = "CATPRO", ParentColumn = "PRO_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EXPDEF", Column = "ED_Profile_FK", ParentTable = "CATPRO", ParentColumn = "PRO_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "LC", Column = "LC_Profile_FK", ParentTable = "CATPRO", ParentColumn = "PRO_PK" });
            // ParentTable is LC with key LC_PK, not the CLASS table that the middle of the column
            // name matches. The entry decides the parent, not the name.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "LIST", Column = "LIST_Class_FK", ParentTable = "LC", ParentColumn = "LC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PARAM", Column = "PARAM_Catalog_FK", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            // PARAMX has three parents: BASECODE, CHAREXT and PARAM. PARAM is listed just above as
            // a child of CATALOG, so PARAMX reaches CATALOG through PARAM as well as through
            // BASECODE and CHAREXT.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PARAMX", Column = "PX_BaseCode_FK", ParentTable = "BASECODE", ParentColumn = "BC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PARAMX", Column = "PX_CharExt_FK", ParentTable = "CHAREXT", ParentColumn = "CE_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PARAMX", Column = "PX_Param_FK", ParentTable = "PARAM", ParentColumn = "PARAM_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PT", Column = "PT_Catalog_FK", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            // RATING links straight to CATALOG, and its BASECODE and CHAREXT links also lead
            // there. The direct entry stands on its own and stays in place whatever happens to the
            // indirect routes.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "RATING", Column = "RAT_BaseCode_FK", ParentTable = "BASECODE", ParentColumn = "BC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "RATING", Column = "RAT_Catalog_FK", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "RATING", Column = "RAT_CharExt_FK", ParentTable = "CHAREXT", ParentColumn = "CE_PK" });
            // RATOBJ, RATOVR and RATPARAM close the first run. Each has a single link to
            // CATALOG.CAT_PK.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "RATOBJ", Column = "RAO_Catalog_FK", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "RATOVR", Column = "RAV_Catalog_FK", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "RATPARAM", Column = "RAP_Catalog_FK", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            // This starts the second run, CONTACT through WORKPROC. CONTACT points at PARTICIPANT,
            // and PARTICIPANT points back at CONTACT through P_Responsible1_REF and
            // P_Responsible2_REF. The two tables form a loop, so no ordering of tables can place
            // every ParentTable before its Table.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CONTACT", Column = "C_Participant_FK", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            // COSTPOS has four parents. CP_Supplier_REF points at PARTICIPANT rather than at a
            // table named after the column. The same pattern shows up later: JI_Clerk_REF points
            // at OPERATOR, and the Camera columns point at EQUIPMENT.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "COSTPOS", Column = "CP_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "COSTPOS", Column = "CP_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            // CP_SingleMethod_FK links COSTPOS straight to SINGLEMETHOD. SMCPX further down joins
            // the same two tables again, with one column to each.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "COSTPOS", Column = "CP_SingleMethod_FK", ParentTable = "SINGLEMETHOD", ParentColumn = "SM_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "COSTPOS", Column = "CP_Supplier_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            // EQINTX and EQOPX each have exactly two entries, one per parent. EQINTX joins
            // EQUIPMENT with INTERFACE, and EQOPX joins EQUIPMENT with OPERATOR. INTERFACE never
            // appears as a Table.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EQINTX", Column = "EIX_Equipment_FK", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EQINTX", Column = "EIX_Interface_FK", ParentTable = "INTERFACE", ParentColumn = "INT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EQOPX", Column = "EOX_Equipment_FK", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EQOPX", Column = "EOX_Operator_FK", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            // EQSENS points at EQUIPMENT. EQSPSX points at EQSENS and at PITSTD, so EQSPSX reaches
            // EQUIPMENT only through EQSENS.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EQSENS", Column = "ES_Equipment_FK", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EQSPSX", Column = "EPX_Sensor_FK", ParentTable = "EQSENS", ParentColumn = "ES_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EQSPSX", Column = "EPX_Standard_FK", ParentTable = "PITSTD", ParentColumn = "PS_PK" });
            // This is a self-link: EQUIPMENT.EQ_Equipment_REF points at EQUIPMENT.EQ_PK. EQUIPMENT
            // is also the ParentTable for COSTPOS, EQINTX, EQOPX, EQSENS, SINGLEMETHOD, WGEQX,
            // WORKGROUP and JOB. The job position, cost, inspection, measurement and report tables
            // in the last run point at it too.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EQUIPMENT", Column = "EQ_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EQUIPMENT", Column = "EQ_Interface_REF", ParentTable = "INTERFACE", ParentColumn = "INT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EQUIPMENT", Column = "EQ_Participant_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            // EQ_Responsible_REF points at OPERATOR.OP_PK, while EQ_Participant_REF just above
            // points at PARTICIPANT. The column suffix alone does not tell which parent a column
            // has.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "EQUIPMENT", Column = "EQ_Responsible_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            // This is the second L_TableDir_REF entry. It sits in this run because of alphabetical
            // order, while CATLOG is in the first run and SYSLOG and USRLOG are in later runs.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "METALOG", Column = "L_TableDir_REF", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
            // METHODGROUP has three entries, and this first one is a self-link. The third,
            // MG_SmDgX_REF, points at SMDGX. SMDGX points back at METHODGROUP through
            // SDX_MethodGroup_FK, which forms another loop of two tables.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "METHODGROUP", Column = "MG_MethodGroup_REF", ParentTable = "METHODGROUP", ParentColumn = "MG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "METHODGROUP", Column = "MG_Rehab_FK", ParentTable = "REHABILITATION", ParentColumn = "REHA_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "METHODGROUP", Column = "MG_SmDgX_REF", ParentTable = "SMDGX", ParentColumn = "SDX_PK" });
            // Both MGMGX columns have the same ParentTable and ParentColumn, METHODGROUP.MG_PK.
            // Only Column tells them apart, so Table plus ParentTable is not enough to pick out
            // one entry here.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "MGMGX", Column = "MMX_Child_FK", ParentTable = "METHODGROUP", ParentColumn = "MG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "MGMGX", Column = "MMX_Parent_FK", ParentTable = "METHODGROUP", ParentColumn = "MG_PK" });
            // MGSMX joins METHODGROUP and SINGLEMETHOD. Those two tables are also linked directly
            // through SM_MethodGroup_FK and through SMDGX, so three routes connect them.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "MGSMX", Column = "MSX_MethodGroup_FK", ParentTable = "METHODGROUP", ParentColumn = "MG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "MGSMX", Column = "MSX_SingleMethod_FK", ParentTable = "SINGLEMETHOD", ParentColumn = "SM_PK" });
            // OPERATOR's only entry is a self-link. Its key OP_PK is the ParentColumn of many
            // later columns, including the Present, Valuator and Clerk columns, whose names do not
            // mention OPERATOR.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "OPERATOR", Column = "OP_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            // PAC_Manufacturer_FK points at PARTICIPANT. The Manufacturer columns on NODBLDG and
            // NODPART later in the list have the same parent.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PACKER", Column = "PAC_Manufacturer_FK", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            // PARTHIST is the first of five tables whose entry uses the column string
            // H_Contact_REF, pointing at CONTACT.C_PK. The others are JOBHIST, NODHIST, PROJHIST
            // and SECHIST. Each of the five also has at least one more H_ column, pointing at a
            // different table.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PARTHIST", Column = "H_Contact_REF", ParentTable = "CONTACT", ParentColumn = "C_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PARTHIST", Column = "H_Participant_FK", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            // PARTICIPANT has a self-link and three outward links. Two of them go to CONTACT,
            // which closes the loop with CONTACT noted above, and one goes to TOFP.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PARTICIPANT", Column = "P_Participant_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PARTICIPANT", Column = "P_Responsible1_REF", ParentTable = "CONTACT", ParentColumn = "C_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PARTICIPANT", Column = "P_Responsible2_REF", ParentTable = "CONTACT", ParentColumn = "C_PK" });
            // TOFP, with key TP_PK, appears only here and only as a parent.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PARTICIPANT", Column = "P_TermsOfPayment_REF", ParentTable = "TOFP", ParentColumn = "TP_PK" });
            // PROPERTY links to itself. It is also the parent of PROPX, JOBPROX, NODE and SECTION
            // columns further down.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROPERTY", Column = "PROP_Property_REF", ParentTable = "PROPERTY", ParentColumn = "PROP_PK" });
            // PROPX and PROJECTPX both have column strings that begin with PPX_. Their participant
            // columns are spelled differently: PPX_Participant_FK here and PPX_Participant_REF
            // there. A Column match has to use the full string and the Table.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROPX", Column = "PPX_Participant_FK", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROPX", Column = "PPX_Property_FK", ParentTable = "PROPERTY", ParentColumn = "PROP_PK" });
            // REATX points at REHABATTR and SINGLEMETHOD. REHABATTR in turn points at
            // REHABILITATION and TABLEDIR.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "REATX", Column = "RAX_Attribute_FK", ParentTable = "REHABATTR", ParentColumn = "RA_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "REATX", Column = "RAX_Method_FK", ParentTable = "SINGLEMETHOD", ParentColumn = "SM_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "REHABATTR", Column = "RA_Rehab_FK", ParentTable = "REHABILITATION", ParentColumn = "REHA_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "REHABATTR", Column = "RA_TableDir_REF", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
            // REHABILITATION has three parents: CATALOG, CATPRO and SYSTPL. SYSTPL never appears
            // as a Table, but it is the ParentTable of many template columns in the later runs.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "REHABILITATION", Column = "REHA_Catalog_REF", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "REHABILITATION", Column = "REHA_CatPro_REF", ParentTable = "CATPRO", ParentColumn = "PRO_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "REHABILITATION", Column = "REHA_Template_REF", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            // SINGLEMETHOD points at METHODGROUP through SM_MethodGroup_FK. METHODGROUP points at
            // SMDGX through MG_SmDgX_REF, and SMDGX points back at SINGLEMETHOD through
            // SDX_SingleMethod_FK. That makes a loop of three tables, on top of the two-table loop
            // between METHODGROUP and SMDGX.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SINGLEMETHOD", Column = "SM_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SINGLEMETHOD", Column = "SM_MethodGroup_FK", ParentTable = "METHODGROUP", ParentColumn = "MG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SINGLEMETHOD", Column = "SM_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SINGLEMETHOD", Column = "SM_Supplier_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            // SMCPX is a join with two entries, to COSTPOS and to SINGLEMETHOD. Its first column
            // string says CostPosition, while the parent it names is COSTPOS with key CP_PK.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SMCPX", Column = "SCX_CostPosition_FK", ParentTable = "COSTPOS", ParentColumn = "CP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SMCPX", Column = "SCX_SingleMethod_FK", ParentTable = "SINGLEMETHOD", ParentColumn = "SM_PK" });
            // SMDGX has five parents: BASECODE, CATALOG and CHAREXT from the first run, and
            // METHODGROUP and SINGLEMETHOD from this one. So a table's parents are not limited to
            // the tables of its own run.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SMDGX", Column = "SDX_BaseCode_REF", ParentTable = "BASECODE", ParentColumn = "BC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SMDGX", Column = "SDX_Catalog_REF", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SMDGX", Column = "SDX_CharExt_REF", ParentTable = "CHAREXT", ParentColumn = "CE_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SMDGX", Column = "SDX_MethodGroup_FK", ParentTable = "METHODGROUP", ParentColumn = "MG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SMDGX", Column = "SDX_SingleMethod_FK", ParentTable = "SINGLEMETHOD", ParentColumn = "SM_PK" });
            // WGEQX and WGOPX join WORKGROUP with EQUIPMENT and with OPERATOR. WORKGROUP itself, a
            // few entries further down, also points straight at EQUIPMENT and OPERATOR.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "WGEQX", Column = "WGEQX_Equipment_FK", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "WGEQX", Column = "WGEQX_WorkGroup_FK", ParentTable = "WORKGROUP", ParentColumn = "WG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "WGOPX", Column = "WGOPX_Operator_FK", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "WGOPX", Column = "WGOPX_WorkGroup_FK", ParentTable = "WORKGROUP", ParentColumn = "WG_PK" });
            // Both WGWPX columns end in _REF, while the other join tables here end in _FK. The
            // suffix is only part of the Column string, and TableRelation as filled here has no
            // separate field for it.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "WGWPX", Column = "WWX_WorkGroup_REF", ParentTable = "WORKGROUP", ParentColumn = "WG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "WGWPX", Column = "WWX_WorkProc_REF", ParentTable = "WORKPROC", ParentColumn = "WP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "WORKGROUP", Column = "WG_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "WORKGROUP", Column = "WG_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            // WORKPROC closes the second run with its link to SYSTPL. WORKPROC is a parent of
            // WGWPX above, and of JOBGPX and JOBPOS in the last run.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "WORKPROC", Column = "WP_Template_REF", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            // This starts the third run, CATDIR through WEBTOKEN. MANDATOR, with key M_PK, is the
            // parent of CATDIR, CR, HOSTDIR, METADIR, PROCESS and PROJDIR. MANDATOR never appears
            // as a Table.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CATDIR", Column = "CDIR_Mandator_FK", ParentTable = "MANDATOR", ParentColumn = "M_PK" });
            // CATUX, HOSTUX, METAUX and PROJUX all have the same shape. Each has two entries: one
            // to a directory table of this run and one to USER.USER_PK.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CATUX", Column = "CUX_CatalogDir_FK", ParentTable = "CATDIR", ParentColumn = "CDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CATUX", Column = "CUX_User_FK", ParentTable = "USER", ParentColumn = "USER_PK" });
            // CR has three parents: MANDATOR, TABLEDIR and UGROUP. In this run, only CR, SYSLOG
            // and VXTABLE have TABLEDIR as a parent.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CR", Column = "CR_Mandator_FK", ParentTable = "MANDATOR", ParentColumn = "M_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CR", Column = "CR_TableDir_FK", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "CR", Column = "CR_UserGroup_FK", ParentTable = "UGROUP", ParentColumn = "UG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "HOSTDIR", Column = "HDIR_Mandator_FK", ParentTable = "MANDATOR", ParentColumn = "M_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "HOSTUX", Column = "HUX_HostDir_FK", ParentTable = "HOSTDIR", ParentColumn = "HDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "HOSTUX", Column = "HUX_User_FK", ParentTable = "USER", ParentColumn = "USER_PK" });
            // INI and LANG each point at both PROGRAM and USER. PROGRAM, with key PROG_PK, is also
            // the parent of PROGVIEW, and it never appears as a Table.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "INI", Column = "INI_Program_FK", ParentTable = "PROGRAM", ParentColumn = "PROG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "INI", Column = "INI_User_FK", ParentTable = "USER", ParentColumn = "USER_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "LANG", Column = "LANG_Program_FK", ParentTable = "PROGRAM", ParentColumn = "PROG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "LANG", Column = "LANG_User_FK", ParentTable = "USER", ParentColumn = "USER_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "METADIR", Column = "MDIR_Mandator_FK", ParentTable = "MANDATOR", ParentColumn = "M_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "METAUX", Column = "MUX_MetaDir_FK", ParentTable = "METADIR", ParentColumn = "MDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "METAUX", Column = "MUX_User_FK", ParentTable = "USER", ParentColumn = "USER_PK" });
            // PROCESS has only its MANDATOR link.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROCESS", Column = "PROC_Mandator_FK", ParentTable = "MANDATOR", ParentColumn = "M_PK" });
            // PROGVIEW is a child of PROGRAM. It is also the parent of SYSCOL through
            // COL_ProgView_FK.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROGVIEW", Column = "PV_Program_FK", ParentTable = "PROGRAM", ParentColumn = "PROG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJDIR", Column = "PDIR_Mandator_FK", ParentTable = "MANDATOR", ParentColumn = "M_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJUX", Column = "PUX_ProjectDir_FK", ParentTable = "PROJDIR", ParentColumn = "PDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJUX", Column = "PUX_User_FK", ParentTable = "USER", ParentColumn = "USER_PK" });
            // The SYSCLASS column string starts with CLASS_, just like CLASS_Catalog_FK on the
            // CLASS table in the first run. Only the Table string tells these two entries apart.
            // The parent here is SYSTPL.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SYSCLASS", Column = "CLASS_Template_FK", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            // SYSCOL columns begin with COL_, like those of the COL table in the first run, and
            // both use the key string COL_PK. Only the table strings keep SYSCOL and COL apart.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SYSCOL", Column = "COL_ProgView_FK", ParentTable = "PROGVIEW", ParentColumn = "PV_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SYSCOL", Column = "COL_Template_FK", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            // SYSCOLCOND points at SYSCOLEXT, which points at SYSCOL and SYSTPL, and SYSCOL points
            // at SYSTPL as well. USRCOLCOND and USRCOLEXT at the end of the list use the same
            // three column strings, with USRCOL and USRTPL as parents.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SYSCOLCOND", Column = "COND_Extension_FK", ParentTable = "SYSCOLEXT", ParentColumn = "EXT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SYSCOLEXT", Column = "EXT_Column_FK", ParentTable = "SYSCOL", ParentColumn = "COL_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SYSCOLEXT", Column = "EXT_Template_FK", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            // SYSCTX joins CATDIR and SYSTPL. CATDIR is also the parent of CATUX above, and of the
            // catalogue columns on JOB, NODINSP and SECINSP in the last run.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SYSCTX", Column = "CTX_CatalogDir_FK", ParentTable = "CATDIR", ParentColumn = "CDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SYSCTX", Column = "CTX_Template_FK", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            // This is the third L_TableDir_REF entry.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SYSLOG", Column = "L_TableDir_REF", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SYSSYMBOL", Column = "SYM_Template_FK", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SYSVAR", Column = "VAR_Template_REF", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            // UGROUP_PERMISSION has one link, to UGROUP. USER_PERMISSION has one link, to USER.
            // USER in turn points at UGROUP, so both permission tables reach UGROUP.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "UGROUP_PERMISSION", Column = "UGP_UserGroup_FK", ParentTable = "UGROUP", ParentColumn = "UG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "USER", Column = "USER_UserGroup_FK", ParentTable = "UGROUP", ParentColumn = "UG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "USER_PERMISSION", Column = "USERP_User_FK", ParentTable = "USER", ParentColumn = "USER_PK" });
            // VXCOLUMN, VXCONSTRAINT and VXSQL all use the column string VX_Table_FK to point at
            // VXTABLE. VXSQL also has VX_Config_FK, while VXDT uses DT_Config_FK for the same
            // VXCFG parent.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "VXCOLUMN", Column = "VX_Table_FK", ParentTable = "VXTABLE", ParentColumn = "VX_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "VXCONSTRAINT", Column = "VX_Table_FK", ParentTable = "VXTABLE", ParentColumn = "VX_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "VXDT", Column = "DT_Config_FK", ParentTable = "VXCFG", ParentColumn = "CFG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "VXSQL", Column = "VX_Config_FK", ParentTable = "VXCFG", ParentColumn = "CFG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "VXSQL", Column = "VX_Table_FK", ParentTable = "VXTABLE", ParentColumn = "VX_PK" });
            // The child column here is VX_PK, the same string the VX_Table_FK entries above name
            // as the ParentColumn on VXTABLE. This is the only entry whose Column ends in _PK, so
            // VXTABLE's key values are themselves linked to TABLEDIR.TDIR_PK. VX_PK thus appears
            // both as a parent key and as a child column.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "VXTABLE", Column = "VX_PK", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
            // WEBTOKEN closes the third run with one link to USER.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "WEBTOKEN", Column = "WT_User_FK", ParentTable = "USER", ParentColumn = "USER_PK" });
            // This starts the fourth and largest run, DOCU through USRLOG. DOCU points at HOSTDIR
            // and TABLEDIR. DOCUX points at DOCU and at TABLEDIR, so TABLEDIR is a direct parent
            // at both levels.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "DOCU", Column = "DOC_HostDir_REF", ParentTable = "HOSTDIR", ParentColumn = "HDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "DOCU", Column = "DOC_TableDir_REF", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "DOCUX", Column = "DX_Docu_FK", ParentTable = "DOCU", ParentColumn = "DOC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "DOCUX", Column = "DX_TableDir_REF", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
            // GEOAREA points at JOB, and GEOAREAASSET points at GEOAREA. GEOAREAASSET therefore
            // reaches JOB only through GEOAREA.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "GEOAREA", Column = "GEA_Job_REF", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "GEOAREAASSET", Column = "GEAA_GeoArea_REF", ParentTable = "GEOAREA", ParentColumn = "GEA_PK" });
            // GEOOBJ points at TABLEDIR and TECHASST. GEOOBJX points at GEOOBJ, and POINT further
            // down points at GEOOBJ as well.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "GEOOBJ", Column = "GO_TableDir_REF", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "GEOOBJ", Column = "GO_TechAsst_REF", ParentTable = "TECHASST", ParentColumn = "TEA_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "GEOOBJX", Column = "GOX_GeoObject_FK", ParentTable = "GEOOBJ", ParentColumn = "GO_PK" });
            // JOB has seventeen entries, more than any other table in the list. JOB_Camera_REF and
            // JOB_Equipment_REF both point at EQUIPMENT.EQ_PK, so these two entries differ only in
            // Column.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_Camera_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            // The nine JOB_Def entries come in three groups: Lateral, Node and Section. Each group
            // points at CATDIR, SYSTPL and SYSVAR in turn. SYSVAR, with key VAR_PK, is itself a
            // child of SYSTPL.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_DefLateralCat_REF", ParentTable = "CATDIR", ParentColumn = "CDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_DefLateralTpl_REF", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_DefLateralVar_REF", ParentTable = "SYSVAR", ParentColumn = "VAR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_DefNodeCat_REF", ParentTable = "CATDIR", ParentColumn = "CDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_DefNodeTpl_REF", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_DefNodeVar_REF", ParentTable = "SYSVAR", ParentColumn = "VAR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_DefSectionCat_REF", ParentTable = "CATDIR", ParentColumn = "CDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_DefSectionTpl_REF", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_DefSectionVar_REF", ParentTable = "SYSVAR", ParentColumn = "VAR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_HostDir_REF", ParentTable = "HOSTDIR", ParentColumn = "HDIR_PK" });
            // LOCATION, with key LOC_PK, never appears as a Table. It is the parent of location
            // columns on JOB, NODE, PROJECT, SECTION and TECHASST.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_Location_REF", ParentTable = "LOCATION", ParentColumn = "LOC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_Point_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_TechAsst_REF", ParentTable = "TECHASST", ParentColumn = "TEA_PK" });
            // JOB_ValidVariant_REF points at JOBVAR. JOBVAR's only entry, JV_Job_FK, points back
            // at JOB, which makes another two-table loop.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOB", Column = "JOB_ValidVariant_REF", ParentTable = "JOBVAR", ParentColumn = "JV_PK" });
            // JOBGPX links JOB with WORKGROUP and WORKPROC. WORKGROUP and WORKPROC are also paired
            // through WGWPX in the second run.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBGPX", Column = "JGPX_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBGPX", Column = "JGPX_WorkGroup_REF", ParentTable = "WORKGROUP", ParentColumn = "WG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBGPX", Column = "JGPX_WorkProc_REF", ParentTable = "WORKPROC", ParentColumn = "WP_PK" });
            // This is another H_Contact_REF entry, paired here with H_Job_FK.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBHIST", Column = "H_Contact_REF", ParentTable = "CONTACT", ParentColumn = "C_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBHIST", Column = "H_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            // JOBINVCOST, JOBPOSCOST and JOBREPCOST share the strings COST_Equipment_REF,
            // COST_Operator_REF and COST_Supplier_REF, with the same parents. They differ only in
            // the column to their owning table: COST_JobInvPos_FK, COST_JobPos_FK and
            // COST_JobRepPos_FK.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVCOST", Column = "COST_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            // POS_PK is the key string for five parent tables: JOBINVPOS, JOBPOS, JOBREPPOS,
            // INVPOS and REPPOS. It identifies a key only together with ParentTable.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVCOST", Column = "COST_JobInvPos_FK", ParentTable = "JOBINVPOS", ParentColumn = "POS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVCOST", Column = "COST_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVCOST", Column = "COST_Supplier_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            // JOBINVOICE points at PARTICIPANT three times, through CopyTo1, CopyTo2 and
            // InvoiceTo. It points at OPERATOR through JI_Clerk_REF, and its remaining links go to
            // JOB and JOBVAR.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVOICE", Column = "JI_Clerk_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVOICE", Column = "JI_CopyTo1_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVOICE", Column = "JI_CopyTo2_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVOICE", Column = "JI_InvoiceTo_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVOICE", Column = "JI_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVOICE", Column = "JI_JobVariant_REF", ParentTable = "JOBVAR", ParentColumn = "JV_PK" });
            // JOBINVPOS has twelve entries, all with column strings starting POS_. JOBPOS and
            // JOBREPPOS below reuse many of these strings with the same parents, such as
            // POS_Camera_REF, POS_CostPos_REF and POS_Equipment_REF. Those entries differ only in
            // Table.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_Camera_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_CostPos_REF", ParentTable = "COSTPOS", ParentColumn = "CP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            // INVPOS and REPPOS are only parents. Neither appears as a Table in the list.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_InvPos_REF", ParentTable = "INVPOS", ParentColumn = "POS_PK" });
            // POS_JobInvoice_FK ties JOBINVPOS to JOBINVOICE, which points at JOB. JOBINVPOS has
            // no direct JOB entry, so it reaches JOB through JOBINVOICE.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_JobInvoice_FK", ParentTable = "JOBINVOICE", ParentColumn = "JI_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_JobPos_REF", ParentTable = "JOBPOS", ParentColumn = "POS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_MethodGroup_REF", ParentTable = "METHODGROUP", ParentColumn = "MG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_Present_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            // POS_Report_REF points at JOBREPORT, which points at JOBINVOICE through
            // JR_Invoice_REF. JOBINVPOS therefore reaches JOBINVOICE both directly and through
            // JOBREPORT.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_Report_REF", ParentTable = "JOBREPORT", ParentColumn = "JR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_RepPos_REF", ParentTable = "REPPOS", ParentColumn = "POS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBINVPOS", Column = "POS_SingleMethod_REF", ParentTable = "SINGLEMETHOD", ParentColumn = "SM_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBOBJX", Column = "JOX_Job_REF", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            // JOBPOS has thirteen entries, second only to JOB. Unlike JOBINVPOS and JOBREPPOS, it
            // points directly at JOB and JOBVAR. It also adds WORKGROUP, WORKPROC and OBJSUBCLASS
            // as parents.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_Camera_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_CostPos_REF", ParentTable = "COSTPOS", ParentColumn = "CP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            // On JOBPOS, POS_JobPos_REF is a self-link. The same column string on JOBINVPOS and
            // JOBREPPOS points at JOBPOS from another table.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_JobPos_REF", ParentTable = "JOBPOS", ParentColumn = "POS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_JobVariant_FK", ParentTable = "JOBVAR", ParentColumn = "JV_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_MethodGroup_REF", ParentTable = "METHODGROUP", ParentColumn = "MG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_Present_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_SingleMethod_REF", ParentTable = "SINGLEMETHOD", ParentColumn = "SM_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_WorkGroup_REF", ParentTable = "WORKGROUP", ParentColumn = "WG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_WorkProc_REF", ParentTable = "WORKPROC", ParentColumn = "WP_PK" });
            // POS_Zone_REF points at OBJSUBCLASS.OSC_PK, a table that appears nowhere else in the
            // list.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOS", Column = "POS_Zone_REF", ParentTable = "OBJSUBCLASS", ParentColumn = "OSC_PK" });
            // JOBPOSATTR, JOBPOSEXT and JOBPOSSTAT each have one link, to JOBPOS.POS_PK, using
            // column strings with different prefixes.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOSATTR", Column = "PA_JobPosition_FK", ParentTable = "JOBPOS", ParentColumn = "POS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOSCOST", Column = "COST_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOSCOST", Column = "COST_JobPos_FK", ParentTable = "JOBPOS", ParentColumn = "POS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOSCOST", Column = "COST_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOSCOST", Column = "COST_Supplier_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOSEXT", Column = "PE_JobPosition_FK", ParentTable = "JOBPOS", ParentColumn = "POS_PK" });
            // JOBPOSMM, NODOBSMM and SECOBSMM all use OMM_HostDir_REF to point at HOSTDIR. They
            // differ in their second column: OMM_JobPos_FK here, and OMM_Observation_FK on the
            // other two.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOSMM", Column = "OMM_HostDir_REF", ParentTable = "HOSTDIR", ParentColumn = "HDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOSMM", Column = "OMM_JobPos_FK", ParentTable = "JOBPOS", ParentColumn = "POS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPOSSTAT", Column = "JPS_JobPosition_FK", ParentTable = "JOBPOS", ParentColumn = "POS_PK" });
            // JOBPROX and JOBPX have similar names but different second parents. Besides JOB,
            // JOBPROX points at PROPERTY and JOBPX points at PARTICIPANT.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPROX", Column = "JPPX_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPROX", Column = "JPPX_Property_REF", ParentTable = "PROPERTY", ParentColumn = "PROP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPX", Column = "JPX_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBPX", Column = "JPX_Participant_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPCOST", Column = "COST_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPCOST", Column = "COST_JobRepPos_FK", ParentTable = "JOBREPPOS", ParentColumn = "POS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPCOST", Column = "COST_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPCOST", Column = "COST_Supplier_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            // JOBREPORT points at PARTICIPANT three times, and once each at JOBINVOICE, JOB,
            // JOBVAR and OPERATOR.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPORT", Column = "JR_CopyTo1_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPORT", Column = "JR_CopyTo2_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPORT", Column = "JR_Customer_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPORT", Column = "JR_Invoice_REF", ParentTable = "JOBINVOICE", ParentColumn = "JI_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPORT", Column = "JR_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPORT", Column = "JR_JobVariant_REF", ParentTable = "JOBVAR", ParentColumn = "JV_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPORT", Column = "JR_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            // JOBREPPOS reuses the JOBINVPOS column strings, but its owner column is
            // POS_JobReport_FK, pointing at JOBREPORT. It has no POS_InvPos_REF, POS_JobInvoice_FK
            // or POS_Report_REF entry.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPPOS", Column = "POS_Camera_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPPOS", Column = "POS_CostPos_REF", ParentTable = "COSTPOS", ParentColumn = "CP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPPOS", Column = "POS_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPPOS", Column = "POS_JobPos_REF", ParentTable = "JOBPOS", ParentColumn = "POS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPPOS", Column = "POS_JobReport_FK", ParentTable = "JOBREPORT", ParentColumn = "JR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPPOS", Column = "POS_MethodGroup_REF", ParentTable = "METHODGROUP", ParentColumn = "MG_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPPOS", Column = "POS_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPPOS", Column = "POS_Present_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPPOS", Column = "POS_RepPos_REF", ParentTable = "REPPOS", ParentColumn = "POS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPPOS", Column = "POS_SingleMethod_REF", ParentTable = "SINGLEMETHOD", ParentColumn = "SM_PK" });
            // JOBREPSTAT points at JOBREPPOS, which itself sits one level below JOBREPORT.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBREPSTAT", Column = "JRS_JobRepPos_FK", ParentTable = "JOBREPPOS", ParentColumn = "POS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "JOBVAR", Column = "JV_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            // NODATTR points at NODE.OBJ_PK. SECTION uses the same key string, and NODE and
            // SECTION share column strings such as OBJ_Project_FK and OBJ_TechAsst_FK. Their
            // entries are told apart only by the table strings.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODATTR", Column = "ATTR_Node_FK", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            // NODBLDG has a self-link plus five other links. NOB_Entry_REF points at NODENTRY,
            // which points at NODE, the same table that NOB_Node_FK names directly.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODBLDG", Column = "NOB_Building_REF", ParentTable = "NODBLDG", ParentColumn = "NOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODBLDG", Column = "NOB_Cover_REF", ParentTable = "NODCOVER", ParentColumn = "NOC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODBLDG", Column = "NOB_Entry_REF", ParentTable = "NODENTRY", ParentColumn = "NOE_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODBLDG", Column = "NOB_Manufacturer_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODBLDG", Column = "NOB_Node_FK", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODBLDG", Column = "NOB_Point_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            // NODE has six entries, including a self-link. Its other parents, LOCATION, POINT,
            // PROJECT, PROPERTY and TECHASST, are also parents of SECTION.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODE", Column = "OBJ_Location_REF", ParentTable = "LOCATION", ParentColumn = "LOC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODE", Column = "OBJ_Node_REF", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODE", Column = "OBJ_Point_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODE", Column = "OBJ_Project_FK", ParentTable = "PROJECT", ParentColumn = "PRJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODE", Column = "OBJ_Property_REF", ParentTable = "PROPERTY", ParentColumn = "PROP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODE", Column = "OBJ_TechAsst_FK", ParentTable = "TECHASST", ParentColumn = "TEA_PK" });
            // NODENTRY points at NODE and at SECTION. SECTION points at NODE through
            // OBJ_FromNode_REF and OBJ_ToNode_REF, so NODENTRY reaches NODE both directly and
            // through SECTION.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODENTRY", Column = "NOE_Node_FK", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODENTRY", Column = "NOE_Section_REF", ParentTable = "SECTION", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODHIST", Column = "H_Contact_REF", ParentTable = "CONTACT", ParentColumn = "C_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODHIST", Column = "H_Node_FK", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            // NODINSP has nine entries. INS_Catalog_REF points at CATDIR.CDIR_PK, while
            // STA_Catalog_REF on NODSTAT points at CATALOG.CAT_PK. Columns with Catalog in their
            // name do not share a parent.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODINSP", Column = "INS_Camera_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODINSP", Column = "INS_Catalog_REF", ParentTable = "CATDIR", ParentColumn = "CDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODINSP", Column = "INS_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            // INS_Job_FK and INS_Node_FK tie NODINSP to both JOB and NODE. NODMES, NODOBS and
            // NODSTAT below each point at NODINSP.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODINSP", Column = "INS_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODINSP", Column = "INS_Node_FK", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODINSP", Column = "INS_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODINSP", Column = "INS_Present_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODINSP", Column = "INS_Template_REF", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODINSP", Column = "INS_Variant_REF", ParentTable = "SYSVAR", ParentColumn = "VAR_PK" });
            // NODMES points at NODBLDG and NODINSP, and also directly at JOB, which NODINSP
            // already reaches through INS_Job_FK. NODMP sits one level below, through
            // MP_Measurement_FK.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODMES", Column = "MES_Building_FK", ParentTable = "NODBLDG", ParentColumn = "NOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODMES", Column = "MES_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODMES", Column = "MES_Inspection_FK", ParentTable = "NODINSP", ParentColumn = "INS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODMES", Column = "MES_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODMES", Column = "MES_Point_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODMP", Column = "MP_Measurement_FK", ParentTable = "NODMES", ParentColumn = "MES_PK" });
            // NODOBS has six entries. OBS_Class_REF points at CLASS and OBS_Code_REF at CHAREXT,
            // both tables from the first run, and OBS_Entry_REF points at NODENTRY. SECOBS uses
            // these three strings with the same parents.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODOBS", Column = "OBS_Class_REF", ParentTable = "CLASS", ParentColumn = "CLASS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODOBS", Column = "OBS_Code_REF", ParentTable = "CHAREXT", ParentColumn = "CE_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODOBS", Column = "OBS_Entry_REF", ParentTable = "NODENTRY", ParentColumn = "NOE_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODOBS", Column = "OBS_Inspection_FK", ParentTable = "NODINSP", ParentColumn = "INS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODOBS", Column = "OBS_Part_REF", ParentTable = "NODPART", ParentColumn = "NOP_PK" });
            // OBS_Report_REF points at NODREP.REP_PK. The same column string on SECOBS points at
            // SECREP.REP_PK, so both Column and ParentColumn repeat while the parent tables
            // differ.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODOBS", Column = "OBS_Report_REF", ParentTable = "NODREP", ParentColumn = "REP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODOBSMM", Column = "OMM_HostDir_REF", ParentTable = "HOSTDIR", ParentColumn = "HDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODOBSMM", Column = "OMM_Observation_FK", ParentTable = "NODOBS", ParentColumn = "OBS_PK" });
            // NODPART points at PARTICIPANT, NODE and POINT. It is itself the parent of
            // OBS_Part_REF on NODOBS.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODPART", Column = "NOP_Manufacturer_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODPART", Column = "NOP_Node_FK", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODPART", Column = "NOP_Point_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            // NODPX and SECPX share both column strings, OPX_Participant_REF and OPX_TableDir_REF,
            // with the same parents.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODPX", Column = "OPX_Participant_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODPX", Column = "OPX_TableDir_REF", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
            // On NODREP, REP_Job_REF ends in _REF, while INS_Job_FK on NODINSP ends in _FK. Both
            // point at JOB.JOB_PK.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODREP", Column = "REP_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODREP", Column = "REP_Job_REF", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODREP", Column = "REP_Node_REF", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODREP", Column = "REP_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODREP", Column = "REP_TechAsst_REF", ParentTable = "TECHASST", ParentColumn = "TEA_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODSOC", Column = "SOC_Node_FK", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            // SECSTAT below uses the same column strings as NODSTAT, except that STA_Section_REF
            // takes the place of STA_Node_REF. Also, its STA_Inspection_FK points at SECINSP
            // instead of NODINSP. In both tables, STA_Valuator_REF points at OPERATOR.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODSTAT", Column = "STA_Catalog_REF", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODSTAT", Column = "STA_Inspection_FK", ParentTable = "NODINSP", ParentColumn = "INS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODSTAT", Column = "STA_Node_REF", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODSTAT", Column = "STA_Profile_REF", ParentTable = "CATPRO", ParentColumn = "PRO_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODSTAT", Column = "STA_TechAsst_REF", ParentTable = "TECHASST", ParentColumn = "TEA_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "NODSTAT", Column = "STA_Valuator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            // POINT points at GEOOBJ and POLYLINE, and POLYLINE appears nowhere else.
            // POINT.POINT_PK is the ParentColumn of point columns on JOB, NODE, NODBLDG, NODMES,
            // NODPART, PROJECT, SECMES, SECOBS and SECTION.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "POINT", Column = "POINT_GeoObject_FK", ParentTable = "GEOOBJ", ParentColumn = "GO_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "POINT", Column = "POINT_Polyline_FK", ParentTable = "POLYLINE", ParentColumn = "POL_PK" });
            // PROJECT points at HOSTDIR twice, through PRJ_MediaHostDir_REF and
            // PRJ_MetaHostDir_REF. Those two entries share Table, ParentTable and ParentColumn.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJECT", Column = "PRJ_DefTemplate_REF", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJECT", Column = "PRJ_Location_REF", ParentTable = "LOCATION", ParentColumn = "LOC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJECT", Column = "PRJ_MediaHostDir_REF", ParentTable = "HOSTDIR", ParentColumn = "HDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJECT", Column = "PRJ_MetaHostDir_REF", ParentTable = "HOSTDIR", ParentColumn = "HDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJECT", Column = "PRJ_Point_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJECTPX", Column = "PPX_Participant_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJECTPX", Column = "PPX_Project_FK", ParentTable = "PROJECT", ParentColumn = "PRJ_PK" });
            // PROJHIST has three entries: the shared H_Contact_REF, H_Project_FK to PROJECT, and
            // H_TechAsst_REF. None of the other history tables has a TECHASST link.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJHIST", Column = "H_Contact_REF", ParentTable = "CONTACT", ParentColumn = "C_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJHIST", Column = "H_Project_FK", ParentTable = "PROJECT", ParentColumn = "PRJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "PROJHIST", Column = "H_TechAsst_REF", ParentTable = "TECHASST", ParentColumn = "TEA_PK" });
            // SECATTR points at SECTION.OBJ_PK, just as NODATTR points at NODE through the same
            // key string.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECATTR", Column = "ATTR_Section_FK", ParentTable = "SECTION", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECHIST", Column = "H_Contact_REF", ParentTable = "CONTACT", ParentColumn = "C_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECHIST", Column = "H_Section_FK", ParentTable = "SECTION", ParentColumn = "OBJ_PK" });
            // SECINSP has eleven entries. It uses the nine NODINSP column strings, with
            // INS_Section_FK in place of INS_Node_FK. It adds INS_StartNode_REF and
            // INS_EndNode_REF, both pointing at NODE.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECINSP", Column = "INS_Camera_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECINSP", Column = "INS_Catalog_REF", ParentTable = "CATDIR", ParentColumn = "CDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECINSP", Column = "INS_EndNode_REF", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECINSP", Column = "INS_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECINSP", Column = "INS_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECINSP", Column = "INS_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECINSP", Column = "INS_Present_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECINSP", Column = "INS_Section_FK", ParentTable = "SECTION", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECINSP", Column = "INS_StartNode_REF", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECINSP", Column = "INS_Template_REF", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECINSP", Column = "INS_Variant_REF", ParentTable = "SYSVAR", ParentColumn = "VAR_PK" });
            // SECMES uses the NODMES column strings, with two differences. MES_Socket_FK points at
            // SECSOC where NODMES has MES_Building_FK to NODBLDG, and MES_Inspection_FK points at
            // SECINSP. SECMP sits one level below SECMES.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECMES", Column = "MES_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECMES", Column = "MES_Inspection_FK", ParentTable = "SECINSP", ParentColumn = "INS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECMES", Column = "MES_Job_FK", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECMES", Column = "MES_Point_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECMES", Column = "MES_Socket_FK", ParentTable = "SECSOC", ParentColumn = "SOC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECMP", Column = "MP_Measurement_FK", ParentTable = "SECMES", ParentColumn = "MES_PK" });
            // SECOBS has eight entries. Besides the strings it shares with NODOBS, it has start
            // and end point columns, both pointing at POINT. It also has OBS_LateralSection_REF,
            // which points at LS, a table that appears nowhere else.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECOBS", Column = "OBS_Class_REF", ParentTable = "CLASS", ParentColumn = "CLASS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECOBS", Column = "OBS_Code_REF", ParentTable = "CHAREXT", ParentColumn = "CE_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECOBS", Column = "OBS_EndPoint_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECOBS", Column = "OBS_Entry_REF", ParentTable = "NODENTRY", ParentColumn = "NOE_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECOBS", Column = "OBS_Inspection_FK", ParentTable = "SECINSP", ParentColumn = "INS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECOBS", Column = "OBS_LateralSection_REF", ParentTable = "LS", ParentColumn = "LS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECOBS", Column = "OBS_Report_REF", ParentTable = "SECREP", ParentColumn = "REP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECOBS", Column = "OBS_StartPoint_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECOBSMM", Column = "OMM_HostDir_REF", ParentTable = "HOSTDIR", ParentColumn = "HDIR_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECOBSMM", Column = "OMM_Observation_FK", ParentTable = "SECOBS", ParentColumn = "OBS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECPX", Column = "OPX_Participant_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECPX", Column = "OPX_TableDir_REF", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
            // SECREP has the same entries as NODREP, except that REP_Section_REF to SECTION takes
            // the place of REP_Node_REF to NODE.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECREP", Column = "REP_Equipment_REF", ParentTable = "EQUIPMENT", ParentColumn = "EQ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECREP", Column = "REP_Job_REF", ParentTable = "JOB", ParentColumn = "JOB_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECREP", Column = "REP_Operator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECREP", Column = "REP_Section_REF", ParentTable = "SECTION", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECREP", Column = "REP_TechAsst_REF", ParentTable = "TECHASST", ParentColumn = "TEA_PK" });
            // SECSOC links to SECTION and is the parent of MES_Socket_FK on SECMES. NODSOC above
            // links to NODE but is never a parent.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECSOC", Column = "SOC_Section_FK", ParentTable = "SECTION", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECSTAT", Column = "STA_Catalog_REF", ParentTable = "CATALOG", ParentColumn = "CAT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECSTAT", Column = "STA_Inspection_FK", ParentTable = "SECINSP", ParentColumn = "INS_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECSTAT", Column = "STA_Profile_REF", ParentTable = "CATPRO", ParentColumn = "PRO_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECSTAT", Column = "STA_Section_REF", ParentTable = "SECTION", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECSTAT", Column = "STA_TechAsst_REF", ParentTable = "TECHASST", ParentColumn = "TEA_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECSTAT", Column = "STA_Valuator_REF", ParentTable = "OPERATOR", ParentColumn = "OP_PK" });
            // SECTION has eleven entries: a self-link, from and to pairs for LOCATION, NODE and
            // POINT, a midpoint to POINT, and single links to PROJECT, PROPERTY and TECHASST.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECTION", Column = "OBJ_FromLocation_REF", ParentTable = "LOCATION", ParentColumn = "LOC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECTION", Column = "OBJ_FromNode_REF", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECTION", Column = "OBJ_FromPoint_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECTION", Column = "OBJ_MidPoint_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECTION", Column = "OBJ_Project_FK", ParentTable = "PROJECT", ParentColumn = "PRJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECTION", Column = "OBJ_Property_REF", ParentTable = "PROPERTY", ParentColumn = "PROP_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECTION", Column = "OBJ_Section_REF", ParentTable = "SECTION", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECTION", Column = "OBJ_TechAsst_FK", ParentTable = "TECHASST", ParentColumn = "TEA_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECTION", Column = "OBJ_ToLocation_REF", ParentTable = "LOCATION", ParentColumn = "LOC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECTION", Column = "OBJ_ToNode_REF", ParentTable = "NODE", ParentColumn = "OBJ_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "SECTION", Column = "OBJ_ToPoint_REF", ParentTable = "POINT", ParentColumn = "POINT_PK" });
            // TAPX joins TECHASST and PARTICIPANT.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "TAPX", Column = "TAPX_Participant_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "TAPX", Column = "TAPX_TechAsst_FK", ParentTable = "TECHASST", ParentColumn = "TEA_PK" });
            // TECHASST has four parents. It is referenced by GEOOBJ, JOB, NODE, NODREP, NODSTAT,
            // PROJHIST, SECREP, SECSTAT, SECTION and TAPX. Its two Responsible columns point at
            // PARTICIPANT, whereas the Responsible columns on PARTICIPANT point at CONTACT.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "TECHASST", Column = "TEA_DefTemplate_REF", ParentTable = "SYSTPL", ParentColumn = "TPL_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "TECHASST", Column = "TEA_Location_REF", ParentTable = "LOCATION", ParentColumn = "LOC_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "TECHASST", Column = "TEA_Responsible1_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "TECHASST", Column = "TEA_Responsible2_REF", ParentTable = "PARTICIPANT", ParentColumn = "P_PK" });
            // USRCOLCOND and USRCOLEXT repeat the SYSCOLCOND and SYSCOLEXT column strings with USR
            // parents. USRCOL and USRTPL never appear as a Table.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "USRCOLCOND", Column = "COND_Extension_FK", ParentTable = "USRCOLEXT", ParentColumn = "EXT_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "USRCOLEXT", Column = "EXT_Column_FK", ParentTable = "USRCOL", ParentColumn = "COL_PK" });
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "USRCOLEXT", Column = "EXT_Template_FK", ParentTable = "USRTPL", ParentColumn = "TPL_PK" });
            // This is the fourth L_TableDir_REF entry and the last Add. Once it runs, the
            // collection holds whatever it held before plus all 371 entries of this call.
            _tableRelations.Add(new ReverseCompatibilityHelper.TableRelation() { Table = "USRLOG", Column = "L_TableDir_REF", ParentTable = "TABLEDIR", ParentColumn = "TDIR_PK" });
        }
    }
}
