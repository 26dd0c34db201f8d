/*
 * Builds a fixed in-memory catalogue of 82 TableView records, each tying a schema name, a table
 * name and that table's GUID to one view name and that view's GUID. SetTableViews is the only
 * method and only appends to the shared _tableViews collection, one Add per row. It does not clear
 * the collection or check for existing entries, so the contents after a call depend on what the
 * collection held before. Tables with several views repeat the same Schema, Table and TableId on
 * every row, and only View and ViewId change. The rows span three schemas: WCMETA with 10 rows,
 * WCSYS with 1 and WCUSER with 71.
 */
using System;

namespace TORLATIX.ValvaRia.Template
{
    public static partial class ReverseCompatibilityHelper
    {
        /// <summary>
        /// Adds the rows in source order, so each table's views appear in _tableViews in the
        /// sequence written here. Every Guid is parsed from a string literal by the Guid(string)
        /// constructor, which throws FormatException on a malformed value. A typo in any GUID
        /// therefore surfaces only when this method runs, not at compile time, and the rows after
        /// the bad one are not added.
        /// </summary>
        private static void SetTableViews()
        {
            // A table with both a list-style and a single-record view gets two rows, here
            // grid_equipment and detail_equipment. Both rows carry TableId 430298e6-…. A new view
            // for an existing table must copy the Schema, Table and TableId of its sibling rows
            // exactly and add only a fresh View and ViewId.
            _tableViews.Add(new TableView { Schema = "WCMETA", Table = "EQUIPMENT", TableId = new Guid("430298e6-bb22-4954-9fe6-5ca781ed3cd6"), View = "grid_equipment", ViewId = new Guid("8ae5adfa-2f28-4314-bc10-1baf5ec1df9d") });
            _tableViews.Add(new TableView { Schema = "WCMETA", Table = "EQUIPMENT", TableId = new Guid("430298e6-bb22-4954-9fe6-5ca781ed3cd6"), View = "detail_equipment", ViewId = new Guid("d0f1a10e-6ce7-445f-acd0-c564fc90dbb6") });
            // OPERATOR follows the same two-row pattern as EQUIPMENT, with one shared TableId and
            // two distinct ViewIds.
            _tableViews.Add(new TableView { Schema = "WCMETA", Table = "OPERATOR", TableId = new Guid("f6e5ea71-b73c-4b04-9617-17d625a556e0"), View = "grid_operator", ViewId = new Guid("1c238d78-74df-4661-b8bf-239e0b7a40b8") });
            _tableViews.Add(new TableView { Schema = "WCMETA", Table = "OPERATOR", TableId = new Guid("f6e5ea71-b73c-4b04-9617-17d625a556e0"), View = "detail_operator", ViewId = new Guid("68b93289-f62b-4196-bf95-3a3987b3fe89") });
            // Within a table the detail_ and grid_ rows are not in a fixed order. Here
            // detail_participant comes before grid_participant, while EQUIPMENT lists grid_ first.
            _tableViews.Add(new TableView { Schema = "WCMETA", Table = "PARTICIPANT", TableId = new Guid("70ff75d8-926f-4839-9750-1968d9073eb6"), View = "detail_participant", ViewId = new Guid("43d7521b-6e8e-40bf-8da8-55998833a8df") });
            _tableViews.Add(new TableView { Schema = "WCMETA", Table = "PARTICIPANT", TableId = new Guid("70ff75d8-926f-4839-9750-1968d9073eb6"), View = "grid_participant", ViewId = new Guid("0083a31b-6b37-4fbf-b8cf-d3815f7d9af4") });
            _tableViews.Add(new TableView { Schema = "WCMETA", Table = "WORKGROUP", TableId = new Guid("4164d3fa-6b85-408c-b1de-50baad569542"), View = "detail_workgroup", ViewId = new Guid("3628bcd4-0e13-4dd6-b355-6c0fd6b6d48f") });
            _tableViews.Add(new TableView { Schema = "WCMETA", Table = "WORKGROUP", TableId = new Guid("4164d3fa-6b85-408c-b1de-50baad569542"), View = "grid_workgroup", ViewId = new Guid("38133485-503b-487a-ac89-d715d2abfd35") });
            // The Table value WORKPROC and the view names detail_workprocess and grid_workprocess
            // differ in spelling. View names are therefore not derived from Table but written out
            // in full on each row.
            _tableViews.Add(new TableView { Schema = "WCMETA", Table = "WORKPROC", TableId = new Guid("55d6f66a-4185-4009-ae6b-be79ec7c11b7"), View = "detail_workprocess", ViewId = new Guid("a4ac471a-114d-46ba-90e7-a1eaeb29ed32") });
            _tableViews.Add(new TableView { Schema = "WCMETA", Table = "WORKPROC", TableId = new Guid("55d6f66a-4185-4009-ae6b-be79ec7c11b7"), View = "grid_workprocess", ViewId = new Guid("15dcc64d-ed66-4bc5-98fa-c36207398c2e") });
            // The only row in the WCSYS schema, and the only view listed for PROJDIR.
            _tableViews.Add(new TableView { Schema = "WCSYS", Table = "PROJDIR", TableId = new Guid("4f88be94-438d-4c03-867b-94551fc45e10"), View = "grid_pdir", ViewId = new Guid("dfe31442-9f9d-45bf-b4c7-69a8c979d749") });
            // The WCUSER rows begin here. DOCU has just this one detail_ view and no grid_ view.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "DOCU", TableId = new Guid("b461492f-5d0b-4bb0-a07d-a262a642a887"), View = "detail_document", ViewId = new Guid("0fcbd54c-a28d-4a05-8403-2b1a2983089a") });
            // JOB has four views, split into two pairs by suffix: detail_job and grid_job, and
            // detail_job_workorder and grid_job_workorder. All four share TableId 5cb09269-….
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOB", TableId = new Guid("5cb09269-319c-4fd9-b225-b8749f0541e2"), View = "detail_job_workorder", ViewId = new Guid("ca8fbd36-095d-4ad4-aefd-0e8981cb2ae9") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOB", TableId = new Guid("5cb09269-319c-4fd9-b225-b8749f0541e2"), View = "grid_job", ViewId = new Guid("4885ff29-866d-4262-b1ba-350cc9953230") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOB", TableId = new Guid("5cb09269-319c-4fd9-b225-b8749f0541e2"), View = "detail_job", ViewId = new Guid("9a4b40b5-d125-4b64-a5df-a635f89c49c0") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOB", TableId = new Guid("5cb09269-319c-4fd9-b225-b8749f0541e2"), View = "grid_job_workorder", ViewId = new Guid("03a2691e-56e5-45a6-9c79-af2b7ee8955d") });
            // JOBPOS has one detail_ and one grid_ view, both under TableId a48ee67e-….
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOS", TableId = new Guid("a48ee67e-e973-4d18-acf8-54c1f9825e9c"), View = "detail_job_position", ViewId = new Guid("8aaa627e-8718-471b-95f8-082b955aeeba") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOS", TableId = new Guid("a48ee67e-e973-4d18-acf8-54c1f9825e9c"), View = "grid_job_position", ViewId = new Guid("da1c3f56-1dd7-4aa1-9adc-905a3ada80d9") });
            // JOBPOSCOST has 14 rows, from here through detail_rehab_hut. That is one
            // grid_jobposcost and 13 detail_ views, 12 of them named detail_rehab_ plus a suffix.
            // All of them reuse TableId ff79dbde-…, so looking up by that TableId alone yields 14
            // candidate views.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_kt", ViewId = new Guid("2d350ac0-56c7-4e93-80fb-05481ed15141") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_jobposcost", ViewId = new Guid("b541a256-fb84-43e6-a5f8-3623ae4dba60") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_ha", ViewId = new Guid("d8302244-f1f9-472b-a739-4b6467e5b55a") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_hs", ViewId = new Guid("32f4e48c-3a9c-43b3-a986-50a04abcd3f0") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_eds", ViewId = new Guid("08e4b1ad-11db-42e3-a622-51aa64ef67c8") });
            // The suffix is upper case here, unlike the other detail_rehab_ names, so the name is
            // stored and must be matched with exactly this casing.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_GLOBAL", ViewId = new Guid("42166385-771c-48f4-994a-6f5206213b7b") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_kl", ViewId = new Guid("97f77939-07ef-4c23-bfa6-767e903a8d72") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_uv", ViewId = new Guid("329dd1fe-55d6-4b60-88a7-80c923c5fd8e") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_cp", ViewId = new Guid("fdd023a0-3a66-43b5-832f-84c987046438") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_qul", ViewId = new Guid("bbd6f24d-18cf-4a5b-aafa-9f72dbb94754") });
            // The single grid_ view of JOBPOSCOST sits among its detail_ rows rather than at the
            // start or end of the group.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "grid_jobposcost", ViewId = new Guid("ccae8290-1a4c-46be-8423-a2560ea565c9") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_ql", ViewId = new Guid("5354a8d4-aa67-4d3b-9695-cafe8a266d71") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_shl", ViewId = new Guid("b7f0e027-b0ba-492b-8347-d0a116b5278a") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPOSCOST", TableId = new Guid("ff79dbde-474a-4876-9699-311a287138f6"), View = "detail_rehab_hut", ViewId = new Guid("79c9da81-ad6a-4113-90e4-d62674522af5") });
            // JOBPX has a detail_ and grid_ pair whose names use the j_participant form, not the
            // table name.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPX", TableId = new Guid("1f7f1b75-c749-4f0c-a792-0361413ee643"), View = "detail_j_participant", ViewId = new Guid("30f83fe0-5dc7-497e-928d-20c00309fd2b") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBPX", TableId = new Guid("1f7f1b75-c749-4f0c-a792-0361413ee643"), View = "grid_j_participant", ViewId = new Guid("b1319fc1-4279-42f1-9793-c4ab573ec50d") });
            // JOBVAR's two views both carry the _workorder suffix. Unlike JOB, JOBVAR has no
            // unsuffixed pair.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBVAR", TableId = new Guid("502e7cc3-f7e6-42aa-a7d3-a5dce6131206"), View = "detail_jobvar_workorder", ViewId = new Guid("28f0c706-a246-4f53-bf17-02795146a660") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "JOBVAR", TableId = new Guid("502e7cc3-f7e6-42aa-a7d3-a5dce6131206"), View = "grid_jobvar_workorder", ViewId = new Guid("da02d6c0-b1f2-419c-b925-7a5df7ba3e85") });
            // LOCATION has only this detail_ view.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "LOCATION", TableId = new Guid("0ddc09cd-1012-472c-aba9-bdf444b04914"), View = "detail_location", ViewId = new Guid("edbc6e0c-2a6a-449e-a90f-2baf3559335e") });
            // NODE's views use the short form n: detail_n and grid_n. The following NOD… tables
            // build their view names on the same n_ prefix.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODE", TableId = new Guid("dcd22357-6358-4024-96b0-2ced3ed790db"), View = "detail_n", ViewId = new Guid("2a59451d-5d92-4ec6-9c56-389fcfbac89d") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODE", TableId = new Guid("dcd22357-6358-4024-96b0-2ced3ed790db"), View = "grid_n", ViewId = new Guid("ee6b6543-4738-4033-b167-b7a5f1818763") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODENTRY", TableId = new Guid("5d18fc0b-7b86-43ab-9384-d6d1c794eb4e"), View = "detail_n_entry", ViewId = new Guid("0b4fb0bc-7721-4bf3-ad95-102679821f16") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODENTRY", TableId = new Guid("5d18fc0b-7b86-43ab-9384-d6d1c794eb4e"), View = "grid_n_entry", ViewId = new Guid("54bdb80f-bee4-47cc-9f03-76fa7869df61") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODINSP", TableId = new Guid("484d74ef-8253-441b-986d-482d227dc080"), View = "detail_n_inspection", ViewId = new Guid("3a014f67-1bc3-487e-9fce-41b2b1171085") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODINSP", TableId = new Guid("484d74ef-8253-441b-986d-482d227dc080"), View = "grid_n_inspection", ViewId = new Guid("43c74d2b-e595-4b48-9594-520a14a17b6d") });
            // NODOBS has only a grid_ view, named grid_no.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODOBS", TableId = new Guid("0f55c029-66aa-4118-a64e-f247fdc5f469"), View = "grid_no", ViewId = new Guid("283ffc64-1b5b-4e11-ab43-7b4184dc3f39") });
            // NODPART is the largest group, with 22 rows from here through detail_n_part_cov.
            // There are 21 detail_ views (detail_n_part plus 20 detail_n_part_ variants with a
            // three-letter suffix) and one grid_n_part. Every row repeats TableId 6636caed-….
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_fra", ViewId = new Guid("cf3082a9-f196-439a-b742-0361863ae1f7") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_ins", ViewId = new Guid("a44a5633-9c4a-4c12-9d94-137e61497ad3") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_acc", ViewId = new Guid("0f4b6dce-405c-4c2d-8701-159867e23a78") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_tra", ViewId = new Guid("011c8ae2-85be-4056-9898-187e3b657584") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_tap", ViewId = new Guid("4bfe11f8-c49e-4555-b735-2628eb4e90b1") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_loz", ViewId = new Guid("e4915ce8-b585-492e-be32-2b28983fe837") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_bea", ViewId = new Guid("583c13ac-e64e-4b19-8e2c-48b43757d1c5") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_res", ViewId = new Guid("e00c36d7-e3ef-4b94-bb9c-67aa32e1ac3d") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_ben", ViewId = new Guid("6cc8d986-ac92-4fdd-9118-6ab76f8fc4f3") });
            // The only grid_ view of NODPART sits in the middle of the group.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "grid_n_part", ViewId = new Guid("e24a4c7e-8d1a-490e-83ee-6cb10577a983") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_ukn", ViewId = new Guid("e9fc9f0a-0d5d-44b4-a2a7-6ee390b6e4ac") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_top", ViewId = new Guid("3db86716-a3a1-4349-ad4a-7c9c5d55bfd5") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_cha", ViewId = new Guid("59cbc37e-734e-41ec-af44-80756d1041d5") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_sea", ViewId = new Guid("ef2ce62c-db57-45a0-a463-829a5f00f913") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_chn", ViewId = new Guid("8f5fba6d-43a5-447d-b15c-8e4787358ae9") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_val", ViewId = new Guid("1f5b489a-b81b-449c-a664-95a43ecd16d6") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_lan", ViewId = new Guid("b0771485-e08e-4802-9e3f-96bf4e83f68e") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_inv", ViewId = new Guid("f7c1fed4-45b1-4050-935b-a204d39190a3") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_sha", ViewId = new Guid("4a9e1fd4-0f9e-4aa2-afac-a5bc0ff3ed68") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_oth", ViewId = new Guid("49c08ddb-8fb0-4413-a3a5-a5e69ac50805") });
            // The unsuffixed detail_n_part is listed separately from its suffixed variants and has
            // its own ViewId 91173f08-…. It is a distinct view, not an alias of any of them.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part", ViewId = new Guid("91173f08-d2c4-40bd-95ae-bc0bd8bebe9b") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPART", TableId = new Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"), View = "detail_n_part_cov", ViewId = new Guid("646d4fdb-2680-473d-b4e2-f2b5d4659116") });
            // NODPX and NODSTAT each have a single view: a detail_ view for NODPX and a grid_ view
            // for NODSTAT.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODPX", TableId = new Guid("d5900e20-77ae-4db0-8e46-24496d9aecdf"), View = "detail_n_participant", ViewId = new Guid("f3adb44a-b7a3-4ee0-8d50-a72357b6b323") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODSTAT", TableId = new Guid("080999a4-5fc6-4044-aee8-b86b134ac5f8"), View = "grid_n_statistics", ViewId = new Guid("2531dd8d-7b59-49eb-bc9c-c99a01cf01ff") });
            // PROJECT has two detail-type views. One of them, project_creation_detail, does not
            // start with a grid_ or detail_ prefix, so code cannot infer a view's kind from a
            // prefix for every row.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "PROJECT", TableId = new Guid("05c88654-22b8-49e1-a63a-6e52c5f2833e"), View = "project_creation_detail", ViewId = new Guid("f7357338-aa7a-4053-9fce-4c05b17e71f7") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "PROJECT", TableId = new Guid("05c88654-22b8-49e1-a63a-6e52c5f2833e"), View = "detail_p", ViewId = new Guid("eef9379c-6d6c-4170-9260-c2c7340f7fe7") });
            // First of the two SECHIST rows. Its grid_s_hist sibling comes further down, after
            // SECTION, yet uses the same TableId f946da8f-…. Entries for one table are therefore
            // not always adjacent in the list.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "SECHIST", TableId = new Guid("f946da8f-e461-46c2-a064-e0f9e7482724"), View = "detail_s_history", ViewId = new Guid("ee7fb525-7e6b-4445-87a2-c51bdae88ee4") });
            // SECINSP lists grid_ before detail_, both under TableId 9a02c9d3-….
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "SECINSP", TableId = new Guid("9a02c9d3-d23d-4335-b0c9-745115b73d09"), View = "grid_s_inspection", ViewId = new Guid("25543cc1-8412-42be-8f41-cdce6dedba9b") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "SECINSP", TableId = new Guid("9a02c9d3-d23d-4335-b0c9-745115b73d09"), View = "detail_s_inspection", ViewId = new Guid("46ddd25b-a5c4-40cc-8731-f3f7007ce02b") });
            // SECOBS and SECPX each have a single view: grid_so for SECOBS and
            // detail_s_participant for SECPX.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "SECOBS", TableId = new Guid("ecc78dff-9638-49f1-8793-6e3c9308082b"), View = "grid_so", ViewId = new Guid("a9b0e058-a67e-410b-b594-ac667f787531") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "SECPX", TableId = new Guid("f65870ed-75ee-4cfb-ad6a-1f81ec44d1ff"), View = "detail_s_participant", ViewId = new Guid("a8c671c8-53a2-4aa7-86db-887ad92f4d0e") });
            // SECSTAT has a grid_ and a detail_ view. Their names end in statistics and statistic
            // respectively, so each must be used exactly as spelled.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "SECSTAT", TableId = new Guid("af89134e-6730-4588-8cb7-15ca89189543"), View = "grid_s_statistics", ViewId = new Guid("6247f547-2081-4c3d-9497-bfb8c7425027") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "SECSTAT", TableId = new Guid("af89134e-6730-4588-8cb7-15ca89189543"), View = "detail_s_statistic", ViewId = new Guid("206472c7-5286-440b-97af-caa8bfbc4cf3") });
            // SECTION's views use the short form s, parallel to NODE's n: grid_s and detail_s.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "SECTION", TableId = new Guid("8524d730-9d96-4f03-9504-fba7c6861eeb"), View = "grid_s", ViewId = new Guid("0b8b0f64-1d5d-4fba-8eae-115e8cec891b") });
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "SECTION", TableId = new Guid("8524d730-9d96-4f03-9504-fba7c6861eeb"), View = "detail_s", ViewId = new Guid("a8fa2b53-cc69-4695-a027-b7236c075f2b") });
            // Second SECHIST row, added after SECTION rather than beside detail_s_history. It
            // repeats that row's Schema, Table and TableId and adds a different View and ViewId.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "SECHIST", TableId = new Guid("f946da8f-e461-46c2-a064-e0f9e7482724"), View = "grid_s_hist", ViewId = new Guid("7faf4d91-103f-42c9-ba09-a9d9f43abf58") });
            // NODHIST and PROJHIST are listed here at the end, after the SECTION group, and each
            // has one grid_ view with a _hist suffix.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "NODHIST", TableId = new Guid("cc02faad-7550-4c53-8020-f1671a4880d8"), View = "grid_n_hist", ViewId = new Guid("921683fa-e2cb-475b-b18b-d896c6f3bc02") });
            // The last row; after it _tableViews holds the 82 rows added here on top of whatever
            // it contained before the call.
            _tableViews.Add(new TableView { Schema = "WCUSER", Table = "PROJHIST", TableId = new Guid("d1b24fda-a79c-48b0-8be7-e33b08fb1d53"), View = "grid_p_hist", ViewId = new Guid("820a6a5a-e7ab-44c7-b575-10e4ac2d8b9f") });
        }
    }
}
