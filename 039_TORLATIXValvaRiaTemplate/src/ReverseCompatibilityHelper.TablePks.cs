/*
 * Fills the static _tablePks collection with a fixed table of string keys, each paired with a Guid
 * built from a literal. SetTablePks takes no input and returns nothing. Its whole effect is the
 * run of Add calls, in the order written, on that one shared field. The field must already refer
 * to a collection when the method runs; calling Add through a null reference throws
 * NullReferenceException before any entry is stored. After one run, each of the 180 keys below
 * maps to its own Guid.
 */
using System;

namespace TORLATIX.ValvaRia.Template {
    public static partial class ReverseCompatibilityHelper {
        /// <summary>
        /// Private and static, so only code inside ReverseCompatibilityHelper can call it, and
        /// nothing ties it to an instance. It only adds entries. It does not clear _tablePks or
        /// check what the field already holds, so earlier contents stay. What a second call does
        /// with keys already present depends on how that collection's Add treats a repeated key.
        /// Each key appears exactly once in this list, so a single run never adds the same key
        /// twice. Any new entry needs a key not used anywhere below.
        /// </summary>
        private static void SetTablePks() {
            // Each Guid is parsed from its string when this line runs, not at compile time. The
            // literals use the hyphenated 8-4-4-4-12 hexadecimal form that System.Guid(string)
            // accepts. A malformed literal, such as a missing digit or a stray character, throws
            // FormatException at this point. Entries added before the bad line would stay in
            // _tablePks, and the ones after it would never be added.
            _tablePks.Add("BASECODE", new System.Guid("facbf399-4deb-40bd-aa0a-e4b4da6c14f5"));
            _tablePks.Add("CATALOG", new System.Guid("01f1ee3a-2a28-446c-b6a5-1cb12f369d1d"));
            _tablePks.Add("CATLOG", new System.Guid("b5e5e237-bd63-46d9-a07d-6a2743aae6c4"));
            _tablePks.Add("CATPRO", new System.Guid("04d832cc-8521-4c11-86e6-0a962f734c0c"));
            _tablePks.Add("CATTRASH", new System.Guid("79847760-c2f9-4999-95a0-4ede5a307fb2"));
            _tablePks.Add("CATVER", new System.Guid("d669a386-66b3-43f5-b928-59df30ec2d82"));
            _tablePks.Add("CHAREXT", new System.Guid("ae7a85d2-f66b-43ad-93cd-5f612005c38a"));
            _tablePks.Add("CLASS", new System.Guid("c0fa59af-5c3f-4006-a2c6-41d5cc35614a"));
            _tablePks.Add("CLX", new System.Guid("8a5933f2-dbfa-491a-a15a-9492bbb0b260"));
            _tablePks.Add("COL", new System.Guid("0ed92701-ee22-4150-9e61-ddfce2cec9fb"));
            _tablePks.Add("COLT", new System.Guid("b7215f45-ddf5-4e31-bea8-17eaccb5af60"));
            _tablePks.Add("CPX", new System.Guid("4eec41e9-7237-49b7-a867-5fd913e63948"));
            _tablePks.Add("CT", new System.Guid("523f2b28-f7b7-4c5b-8e49-58990bc030e2"));
            _tablePks.Add("DAT", new System.Guid("468bc11f-36f3-4595-8807-4ffca6daf39c"));
            _tablePks.Add("EXPDEF", new System.Guid("cecb6608-1f5b-40ab-bc51-dc5b1aae06dc"));
            _tablePks.Add("LC", new System.Guid("57fbd3f3-b247-4e20-a564-4c9e708753a5"));
            _tablePks.Add("LIST", new System.Guid("143300f3-1551-4458-b8ee-32f756c34bbb"));
            _tablePks.Add("PARAM", new System.Guid("a17e6ff7-00cb-4838-a2c9-f2ba1e9fb4d7"));
            _tablePks.Add("PARAMX", new System.Guid("3b7a5f44-b6c9-4d4e-b9fe-af7de8b76ca4"));
            _tablePks.Add("PT", new System.Guid("9a75d40f-9c66-4a1b-8caa-cebc049fdef0"));
            _tablePks.Add("RATING", new System.Guid("d7a02ec0-5fda-4afe-bd71-ea4960a8b734"));
            _tablePks.Add("RATOBJ", new System.Guid("cd3c1438-43e9-4310-820d-1f66badcdada"));
            _tablePks.Add("RATOVR", new System.Guid("eb29c90c-7be9-4bac-887f-723dd9e4c85f"));
            _tablePks.Add("RATPARAM", new System.Guid("07d9bb98-e203-46f9-9a0c-07c23d0298e3"));
            // From here on the keys no longer follow alphabetical order. They run in small
            // clusters that share a prefix, such as EQ, META, MG and WG. Order within the method
            // affects only the sequence of Add calls, so a new entry can go anywhere in the list
            // as long as its key is new.
            _tablePks.Add("CONTACT", new System.Guid("3ded01f3-df35-4502-b969-20ea9519744e"));
            _tablePks.Add("COSTPOS", new System.Guid("e8392a68-6647-4abd-a903-cd126f0d9d37"));
            _tablePks.Add("COSTVAR", new System.Guid("f073ba8c-9397-46f4-b0b5-bb60eb2ed75a"));
            _tablePks.Add("DIRECTORY", new System.Guid("afaaa1e5-b55b-491d-bf4c-f871ace7b9de"));
            _tablePks.Add("EQINTX", new System.Guid("e4240c40-4b75-4aa2-a03b-48aecb2dcdeb"));
            _tablePks.Add("EQOPX", new System.Guid("1792db3c-6ea4-47a6-b1ca-601925c19fa6"));
            _tablePks.Add("EQSENS", new System.Guid("e328f1be-7d1f-4322-8e1a-cd5e66241011"));
            _tablePks.Add("EQSPSX", new System.Guid("14b17220-e221-44ec-be74-8bf83ff50448"));
            _tablePks.Add("EQUIPMENT", new System.Guid("430298e6-bb22-4954-9fe6-5ca781ed3cd6"));
            _tablePks.Add("INTERFACE", new System.Guid("a595efe5-d795-49a5-bad9-79462d405e6d"));
            _tablePks.Add("METACLASS", new System.Guid("cc25eb75-733e-49a8-af8a-e22cb58ed91d"));
            _tablePks.Add("METACOL", new System.Guid("2d031c63-6e81-4efa-b9df-e2771da636fe"));
            _tablePks.Add("METAIDX", new System.Guid("5231cc5d-2794-4daa-9864-767548659650"));
            _tablePks.Add("METALOG", new System.Guid("c1e74d42-1e39-4dd9-b754-bbc3db7f43fe"));
            _tablePks.Add("METAOBJ", new System.Guid("d048aed5-457a-4239-b263-61cb48a4d731"));
            _tablePks.Add("METATRASH", new System.Guid("f25e3a22-29f7-40a4-9228-89412e7cbbd8"));
            _tablePks.Add("METAVER", new System.Guid("aa9fc392-d580-4da9-8319-0fa0ac1538b8"));
            _tablePks.Add("METHODGROUP", new System.Guid("29c356e0-9f9f-44c1-b7ee-5bde264d46d7"));
            _tablePks.Add("MGMGX", new System.Guid("acc178a5-0d97-421c-ab5f-20631d0e75dd"));
            _tablePks.Add("MGSMX", new System.Guid("ad972c21-517c-4494-87df-5bc694a77d8e"));
            _tablePks.Add("OPERATOR", new System.Guid("f6e5ea71-b73c-4b04-9617-17d625a556e0"));
            _tablePks.Add("PACKER", new System.Guid("a1d5d584-6fcb-48be-ab7b-2e30293152f5"));
            _tablePks.Add("PARTHIST", new System.Guid("974464c3-4850-4f84-951c-f7000465e804"));
            _tablePks.Add("PARTICIPANT", new System.Guid("70ff75d8-926f-4839-9750-1968d9073eb6"));
            _tablePks.Add("PITSTD", new System.Guid("3137a50a-4c80-457f-9f82-2cf69b64194e"));
            _tablePks.Add("PROPERTY", new System.Guid("fae913db-c1a9-406e-8256-2209971b1e1a"));
            _tablePks.Add("PROPX", new System.Guid("5c522cc6-7072-4bdc-b51a-b022d93c2d70"));
            _tablePks.Add("REATX", new System.Guid("132e5ff7-9ce5-4778-9fb1-063117e7fb48"));
            _tablePks.Add("REHABATTR", new System.Guid("f4a5e383-0ca1-4e7a-9b6a-c8be51677154"));
            _tablePks.Add("REHABILITATION", new System.Guid("64b5dec7-6cb7-43ee-b1ff-1af6f59cc432"));
            _tablePks.Add("SINGLEMETHOD", new System.Guid("2cabe9da-1bee-49d3-baf4-c9898f4c45b8"));
            _tablePks.Add("SMCPX", new System.Guid("94b1d9d2-1592-4339-bd49-e3895d2d575d"));
            _tablePks.Add("SMDGX", new System.Guid("1f709a53-a148-4442-8517-4c2fac6e9959"));
            _tablePks.Add("TAX", new System.Guid("78dff73e-e8b6-46b6-b9d8-914a45dc3c45"));
            _tablePks.Add("TOFP", new System.Guid("86663d34-155a-4090-9989-58b10d87e0ff"));
            _tablePks.Add("WGEQX", new System.Guid("3ebd6453-b58e-4172-ab1a-936bac898c99"));
            _tablePks.Add("WGOPX", new System.Guid("ac3f7da0-e428-4374-9a6c-029f42cc2c04"));
            _tablePks.Add("WGWPX", new System.Guid("1e9112a4-804c-4c35-8d26-a09034c7c752"));
            _tablePks.Add("WORKGROUP", new System.Guid("4164d3fa-6b85-408c-b1de-50baad569542"));
            _tablePks.Add("WORKPROC", new System.Guid("55d6f66a-4185-4009-ae6b-be79ec7c11b7"));
            // Another cluster of entries. The keys are plain upper-case strings, compared exactly
            // as they are spelled here. A caller looking one up must use the same spelling, unless
            // the collection was given a comparer that ignores case.
            _tablePks.Add("CATDIR", new System.Guid("f0af4eb3-2eb0-4c25-a0c6-65b758d7a319"));
            _tablePks.Add("CATUX", new System.Guid("b620a73b-db50-4aaa-b115-0617d0323d5d"));
            _tablePks.Add("CR", new System.Guid("0857adbc-d4d6-4bca-8371-7347bf0a498a"));
            _tablePks.Add("HOSTDIR", new System.Guid("6de9ffbf-9b48-4259-ad49-046c1f46ea9b"));
            _tablePks.Add("HOSTUX", new System.Guid("c97eb2c8-c318-449e-9f8d-79397ced03cb"));
            _tablePks.Add("INI", new System.Guid("6cc71b45-2468-44e8-9c22-398526bade0d"));
            _tablePks.Add("LANG", new System.Guid("ddfbe142-7642-4f44-ad4c-4af2fb706527"));
            _tablePks.Add("MANDATOR", new System.Guid("dde71c0c-a3e2-44e5-ae3e-02ad2f6fc329"));
            _tablePks.Add("METADIR", new System.Guid("253f2a61-6115-451f-896c-026cf531ba6c"));
            _tablePks.Add("METAUX", new System.Guid("14f1e0d8-ac12-410b-8b57-20230abdb6c0"));
            _tablePks.Add("PROCESS", new System.Guid("cbc6a8a0-c4c9-473f-935e-2db65ed8ba6a"));
            _tablePks.Add("PROGRAM", new System.Guid("f70ba3df-7e42-4d05-a4bd-3f89d3ad910b"));
            _tablePks.Add("PROGVIEW", new System.Guid("1100dac7-2eb2-4bf2-9da0-17fb812acf1a"));
            _tablePks.Add("PROJDIR", new System.Guid("4f88be94-438d-4c03-867b-94551fc45e10"));
            _tablePks.Add("PROJUX", new System.Guid("bde27d63-6146-40ef-9d9a-206e24547dfe"));
            _tablePks.Add("SYSCLASS", new System.Guid("e27f3381-92d7-42fe-90e0-f97914f29f1d"));
            _tablePks.Add("SYSCOL", new System.Guid("bb1716ee-735d-4d88-b0b9-55c8ef33b73f"));
            _tablePks.Add("SYSCOLCOND", new System.Guid("e9a5509a-d648-4ff1-8f58-d33f68ec54da"));
            _tablePks.Add("SYSCOLEXT", new System.Guid("b0ef1b10-3f72-4e81-a728-7187700f96b4"));
            _tablePks.Add("SYSCTX", new System.Guid("ce4737b7-a080-42be-9063-586d7779b706"));
            _tablePks.Add("SYSDAT", new System.Guid("9cdfe93b-1e48-4d59-8067-2a9ca72c897b"));
            _tablePks.Add("SYSLIST", new System.Guid("2b44f26d-564f-436c-8a06-9f92cd40b9ae"));
            _tablePks.Add("SYSLOG", new System.Guid("6f56eb75-8430-44b3-ab3e-6510d0d3db65"));
            _tablePks.Add("SYSSYMBOL", new System.Guid("9acf5b49-2130-4944-8e14-a57c29f36a2a"));
            _tablePks.Add("SYSTPL", new System.Guid("e2e1f3a5-3311-4de7-a077-5933911c8318"));
            _tablePks.Add("SYSTRASH", new System.Guid("f21dc877-1ec8-4f44-9cfc-6acdc0022b9d"));
            _tablePks.Add("SYSVAR", new System.Guid("00edbd96-4dd7-4dbb-b621-972a38f11cc2"));
            _tablePks.Add("SYSVER", new System.Guid("263a6581-1ca8-43be-ba5d-9d83be21c71b"));
            _tablePks.Add("TABLEDIR", new System.Guid("c1642956-8366-4ba4-88f0-635b0c1cbefa"));
            _tablePks.Add("TYPE", new System.Guid("0042a0ed-530c-47bd-bfe5-ab40ab59d1ae"));
            _tablePks.Add("UGROUP", new System.Guid("a51d840e-070d-40c4-8c1d-f82aeb836e94"));
            // Keys may contain an underscore, as here and in USER_PERMISSION. They must be
            // reproduced character for character wherever they are used as lookup keys.
            _tablePks.Add("UGROUP_PERMISSION", new System.Guid("0ca89c54-36e6-4f7b-bb80-fa6ef8ed9504"));
            _tablePks.Add("USER", new System.Guid("060522aa-20f2-4c54-a69b-810e64fc5677"));
            _tablePks.Add("USER_PERMISSION", new System.Guid("2c509f5a-9fdd-4a02-98b8-127384ae7d54"));
            _tablePks.Add("VXBUILD", new System.Guid("5e9322ee-f5a7-4a86-a8dc-d6e8cb825f26"));
            _tablePks.Add("VXCFG", new System.Guid("a2d41985-4cfd-441a-9d41-cb0e308d8aea"));
            _tablePks.Add("VXCOLUMN", new System.Guid("8f9c0f4b-f413-41d5-9ee4-b5c3005bc010"));
            _tablePks.Add("VXCONSTRAINT", new System.Guid("ad8d9eb1-8ed5-47b4-8292-3ab4d663e446"));
            _tablePks.Add("VXDT", new System.Guid("9a80d6d4-a778-40ff-a7a2-89c6fe95ec8c"));
            _tablePks.Add("VXSQL", new System.Guid("c94be459-c925-41fb-847c-787fb6a447e0"));
            _tablePks.Add("VXTABLE", new System.Guid("1f58c9c3-b64f-4ce7-8a30-6374963fc283"));
            _tablePks.Add("VXVERSION", new System.Guid("fb563a5d-8b94-486c-9f41-f4fcc87cc487"));
            _tablePks.Add("WEBSPOOL", new System.Guid("b2abe87e-92b0-45da-9a37-c9b5d18a8fa7"));
            _tablePks.Add("WEBTOKEN", new System.Guid("d2c805bb-8375-4781-a63a-dc8ad83b9712"));
            // The next cluster starts here and runs through the GEO, JOB, NOD and SEC prefixes.
            // Within each prefix the keys are mostly in alphabetical order. Nothing in the code
            // depends on that order.
            _tablePks.Add("DOCU", new System.Guid("b461492f-5d0b-4bb0-a07d-a262a642a887"));
            _tablePks.Add("DOCUX", new System.Guid("0286ecf6-eed8-4ec4-ba9c-e1ffb48ef4fb"));
            _tablePks.Add("GEOAREA", new System.Guid("34b04b46-f311-4209-a517-355bbb227f8c"));
            _tablePks.Add("GEOAREAASSET", new System.Guid("2117dc36-c54f-40a3-b1a9-b612e2e19303"));
            _tablePks.Add("GEOOBJ", new System.Guid("97822492-741d-4b5b-abb9-1f6fdc49ea94"));
            _tablePks.Add("GEOOBJX", new System.Guid("4f51f6e6-bd7b-44b7-8774-2df8c69342be"));
            _tablePks.Add("INVPOSCOST", new System.Guid("54442dc6-96aa-4fa9-ab41-52648fa42fe5"));
            _tablePks.Add("JOB", new System.Guid("5cb09269-319c-4fd9-b225-b8749f0541e2"));
            _tablePks.Add("JOBGPX", new System.Guid("b628027d-ac15-4c71-91b5-840f227fb4b6"));
            _tablePks.Add("JOBHIST", new System.Guid("205c8b75-0abf-44e9-b705-880d91197a9c"));
            _tablePks.Add("JOBINVCOST", new System.Guid("a1c58931-af18-4b5a-9594-96e3a22e0956"));
            _tablePks.Add("JOBINVOICE", new System.Guid("fdb9a607-f978-407a-9e62-6ff6428e5e3a"));
            _tablePks.Add("JOBINVPOS", new System.Guid("e9a33a8a-e1e7-492c-9112-4d89ac224efc"));
            _tablePks.Add("JOBOBJX", new System.Guid("ecc5af08-4007-41d0-ac44-b7b75f33677f"));
            _tablePks.Add("JOBPOS", new System.Guid("a48ee67e-e973-4d18-acf8-54c1f9825e9c"));
            _tablePks.Add("JOBPOSATTR", new System.Guid("22732ffb-952c-459f-b99a-52d91d82c9db"));
            _tablePks.Add("JOBPOSCOST", new System.Guid("ff79dbde-474a-4876-9699-311a287138f6"));
            _tablePks.Add("JOBPOSEXT", new System.Guid("68edced6-951d-4496-8398-475fe4c70542"));
            _tablePks.Add("JOBPOSMM", new System.Guid("db6f3a4a-3137-4ee6-9251-222aa6e79dcd"));
            _tablePks.Add("JOBPOSSTAT", new System.Guid("2b4ee124-0ce4-4e6a-90ae-d0a4d9512d11"));
            _tablePks.Add("JOBPROX", new System.Guid("36fc6571-c608-4440-826c-a116b084a646"));
            _tablePks.Add("JOBPX", new System.Guid("1f7f1b75-c749-4f0c-a792-0361413ee643"));
            _tablePks.Add("JOBREPCOST", new System.Guid("2eb14c3a-523a-495f-8358-c902629f89ed"));
            _tablePks.Add("JOBREPORT", new System.Guid("0d959149-a255-46bd-96b3-47fd4730dbf3"));
            _tablePks.Add("JOBREPPOS", new System.Guid("40e7dba0-5312-4a6c-b77e-d5e38953ca15"));
            _tablePks.Add("JOBREPSTAT", new System.Guid("2626e57b-9cf0-4c64-8f08-f655772fe91a"));
            _tablePks.Add("JOBVAR", new System.Guid("502e7cc3-f7e6-42aa-a7d3-a5dce6131206"));
            _tablePks.Add("LOCATION", new System.Guid("0ddc09cd-1012-472c-aba9-bdf444b04914"));
            _tablePks.Add("NODATTR", new System.Guid("6fb6674c-aada-4a83-ae4c-40a249dfdd11"));
            _tablePks.Add("NODBLDG", new System.Guid("d12b7e0d-3f13-4fee-a7c2-86d701b26c26"));
            // NODE sits among the NOD-prefixed keys as a separate key with its own Guid. It is
            // distinct from the other NOD keys as a string, so adding it causes no clash.
            _tablePks.Add("NODE", new System.Guid("dcd22357-6358-4024-96b0-2ced3ed790db"));
            _tablePks.Add("NODENTRY", new System.Guid("5d18fc0b-7b86-43ab-9384-d6d1c794eb4e"));
            _tablePks.Add("NODHIST", new System.Guid("cc02faad-7550-4c53-8020-f1671a4880d8"));
            _tablePks.Add("NODINSP", new System.Guid("484d74ef-8253-441b-986d-482d227dc080"));
            _tablePks.Add("NODMES", new System.Guid("169ec07c-b3ab-49aa-975a-17cb225d7c19"));
            _tablePks.Add("NODMP", new System.Guid("f16dbdaf-9d27-4b6c-b040-899afdbaecd5"));
            _tablePks.Add("NODOBS", new System.Guid("0f55c029-66aa-4118-a64e-f247fdc5f469"));
            _tablePks.Add("NODOBSMM", new System.Guid("4b35b193-6e59-462a-a418-09f0ec05679f"));
            _tablePks.Add("NODPART", new System.Guid("6636caed-99c2-4e4b-9234-cb59f19b0f9b"));
            _tablePks.Add("NODPX", new System.Guid("d5900e20-77ae-4db0-8e46-24496d9aecdf"));
            _tablePks.Add("NODREP", new System.Guid("d07501ea-6ae8-4fb0-bd72-811bfcc2666e"));
            _tablePks.Add("NODSOC", new System.Guid("2197e2df-87af-4fc4-9a2f-286f3f17dbb8"));
            _tablePks.Add("NODSTAT", new System.Guid("080999a4-5fc6-4044-aee8-b86b134ac5f8"));
            _tablePks.Add("POINT", new System.Guid("7330168b-a9e1-4251-9cf3-717a0b59d88c"));
            _tablePks.Add("PROJECT", new System.Guid("05c88654-22b8-49e1-a63a-6e52c5f2833e"));
            _tablePks.Add("PROJECTPX", new System.Guid("93433f05-b1c5-48cf-b499-ac0d36ab02ae"));
            _tablePks.Add("PROJHIST", new System.Guid("d1b24fda-a79c-48b0-8be7-e33b08fb1d53"));
            _tablePks.Add("SECATTR", new System.Guid("734b9bd6-4f24-485a-8827-7b576a906da7"));
            _tablePks.Add("SECHIST", new System.Guid("f946da8f-e461-46c2-a064-e0f9e7482724"));
            _tablePks.Add("SECINSP", new System.Guid("9a02c9d3-d23d-4335-b0c9-745115b73d09"));
            _tablePks.Add("SECMES", new System.Guid("1b4699e6-b98e-4089-9bde-219616c9942d"));
            _tablePks.Add("SECMP", new System.Guid("e69496b7-d1ae-40aa-b2d6-e0b3549c60e4"));
            _tablePks.Add("SECOBS", new System.Guid("ecc78dff-9638-49f1-8793-6e3c9308082b"));
            _tablePks.Add("SECOBSMM", new System.Guid("254c3c87-6061-47bf-b8ef-d6bf9446998b"));
            _tablePks.Add("SECPX", new System.Guid("f65870ed-75ee-4cfb-ad6a-1f81ec44d1ff"));
            _tablePks.Add("SECREP", new System.Guid("09485659-6d8a-4b97-be89-04a261036adb"));
            _tablePks.Add("SECSOC", new System.Guid("004e682d-dd51-40c2-bc0b-ecff506d8b74"));
            _tablePks.Add("SECSTAT", new System.Guid("af89134e-6730-4588-8cb7-15ca89189543"));
            // SECTION is a separate key from the SEC-prefixed entries around it and has its own
            // Guid.
            _tablePks.Add("SECTION", new System.Guid("8524d730-9d96-4f03-9504-fba7c6861eeb"));
            _tablePks.Add("TAPX", new System.Guid("77f73c81-d3e5-4b96-9ce3-200d682092b1"));
            _tablePks.Add("TECHASST", new System.Guid("a30e33bf-ed7a-4cfb-9039-3db9b8f974e4"));
            // The USR-prefixed block ends the method, matching the SYS-prefixed block above suffix
            // for suffix.
            _tablePks.Add("USRCLASS", new System.Guid("b35083a2-fa70-4eba-b292-1667e8bdb495"));
            _tablePks.Add("USRCOL", new System.Guid("35240439-16e2-4763-a59c-0af16b04a53c"));
            _tablePks.Add("USRCOLCOND", new System.Guid("b80c1b8e-870d-4409-b35a-dad89c0b3ebf"));
            _tablePks.Add("USRCOLEXT", new System.Guid("d51185f5-efc6-4eb1-a989-8fa7d6796d51"));
            _tablePks.Add("USRLIST", new System.Guid("da4e8d34-d762-4299-8146-b83ecacc9856"));
            _tablePks.Add("USRLOG", new System.Guid("cc38eb7c-985a-464c-8b9f-ddb9f64574ae"));
            _tablePks.Add("USRSYMBOL", new System.Guid("e41460de-8ec3-488b-ae95-80561b81a8da"));
            _tablePks.Add("USRTPL", new System.Guid("745fcbee-9512-4558-bec8-fe77eb039022"));
            _tablePks.Add("USRTRASH", new System.Guid("c6123601-fa8d-40c2-bf22-9292d943798b"));
            _tablePks.Add("USRVAR", new System.Guid("fe37cf74-1e26-4333-8a26-1836c1dbc56f"));
            _tablePks.Add("USRVER", new System.Guid("8530cdbe-312c-42eb-b569-b3394676c1b2"));
        }
    }
}
