/*
 * Reads the metadata database into one DataSet named "WCMETA", with one DataTable per entity set,
 * for use in an export. GetDataFromMetaDatabase derives a metadata connection from the supplied
 * connection properties and opens a single MetaDatabase for the whole read. For each entity set it
 * runs a LINQ query, materializes the rows with ToList and converts them with
 * CopyEntityObjectToDataTable under the configured export context. Sets with a deleted marker keep
 * only rows where that marker is null, and the rest are taken whole. The finished dataset goes
 * through RemoveNotNecessaryColumns, whose result the caller receives.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Interface;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Data;
using System;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public partial class ReadDataFromDatabase : IReadDataFromDatabase
    {
        /// <summary>
        /// Builds one dataset from the metadata database. Rows whose deleted marker is set are left
        /// out. The tables that get no filter are copied in full.
        /// </summary>
        public DataSet GetDataFromMetaDatabase(DbConnectionProperties dbConnectionProperties, ConfigInfo configInfo)
        {
            // CreateDatabase is used here only to fill in the metadata connection info from the
            // supplied connection properties.
            CreateDatabase createDatabase = new CreateDatabase();
            // This empty instance is only the starting argument for the connector setup; the
            // variable is reassigned from the setup call's return value before it is used.
            ConnectionInfo connInfo = new ConnectionInfo();
            // The dataset name "WCMETA" matches the name given to the inner data connector below.
            DataSet dataSet = new DataSet() { DataSetName = "WCMETA" };
            // The connector below is built from whatever SetMetaDataConnectorInfo returns, so this
            // assignment must stay and must run before the using block opens the connection.
            connInfo = createDatabase.SetMetaDataConnectorInfo(connInfo, dbConnectionProperties);
            // The metadata database is read inside this using block, and each query is
            // materialised with ToList before the block ends. Every table is therefore filled
            // while the connection is still open.
            using (MetaDatabase metaDatabase = new MetaDatabase(new DataConnector(new DataConnector(connInfo), "WCMETA", true), false))
            {
                //Operator
                DataTable dataTable = null;
                // A record is exported only while its deleted marker is null. Any value in
                // OP_Deleted, whatever it is, excludes the row. The same rule applies to every
                // table below that has such a marker.
                dataTable = (from operat in metaDatabase.Entity.OPERATOR
                             where operat.OP_Deleted == null
                             select operat).ToList()
                    .CopyEntityObjectToDataTable("operator".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                // DataSet.Tables.Add throws if a table with the same name is already present. Each
                // name added here must therefore stay unique within this dataset.
                dataSet.Tables.Add(dataTable);

                //Equipment
                dataTable = (from equipment in metaDatabase.Entity.EQUIPMENT
                             where equipment.EQ_Deleted == null
                             select equipment).ToList()
                    .CopyEntityObjectToDataTable("equipment".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                // The table is named "EQUIPMENT" and keeps only rows whose EQ_Deleted is null.
                // ToUpperInvariant gives the same name under any culture, so the "i" never becomes
                // a culture-specific capital.
                dataSet.Tables.Add(dataTable);

                // Every export context gets all the tables below, in this fixed order (this
                // version's ExportContext has no text database transfer, which stopped here).
                {
                    //Tofp
                    dataTable = (from tofp in metaDatabase.Entity.TOFP
                                 where tofp.TP_Deleted == null
                                 select tofp).ToList()
                        .CopyEntityObjectToDataTable("tofp".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The single dataTable variable is reused for every table. This works because
                    // Add stores each reference in the dataset before the next query reassigns the
                    // variable. The TOFP table is filtered on TP_Deleted.
                    dataSet.Tables.Add(dataTable);

                    //Property
                    dataTable = (from property in metaDatabase.Entity.PROPERTY
                                 where property.PROP_Deleted == null
                                 select property).ToList()
                        .CopyEntityObjectToDataTable("property".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The PROPERTY table keeps rows whose PROP_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Participant
                    dataTable = (from participant in metaDatabase.Entity.PARTICIPANT
                                 where participant.P_Deleted == null
                                 select participant).ToList()
                        .CopyEntityObjectToDataTable("participant".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The PARTICIPANT table keeps rows whose P_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Propx
                    dataTable = metaDatabase.Entity.PROPX.Select(propx => propx).ToList()
                                .CopyEntityObjectToDataTable("propx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The identity Select applies no filter, so every PROPX row is copied into the
                    // "PROPX" table.
                    dataSet.Tables.Add(dataTable);

                    //Parthist
                    dataTable = (from parthist in metaDatabase.Entity.PARTHIST
                                 where parthist.H_Deleted == null
                                 select parthist).ToList()
                        .CopyEntityObjectToDataTable("parthist".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The PARTHIST table is filtered on H_Deleted, whose prefix does not follow
                    // the table name.
                    dataSet.Tables.Add(dataTable);

                    //Eqopx
                    dataTable = metaDatabase.Entity.EQOPX.Select(eqopx => eqopx).ToList()
                                .CopyEntityObjectToDataTable("eqopx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // All EQOPX rows are copied with no deleted filter.
                    dataSet.Tables.Add(dataTable);



                    //Eqsens   
                    dataTable = (from eqsens in metaDatabase.Entity.EQSENS
                                 where eqsens.ES_Deleted == null
                                 select eqsens).ToList()
                        .CopyEntityObjectToDataTable("eqsens".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The EQSENS table keeps rows whose ES_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Interface   
                    dataTable = (from interfa in metaDatabase.Entity.INTERFACE
                                 where interfa.INT_Deleted == null
                                 select interfa).ToList()
                        .CopyEntityObjectToDataTable("interfa".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The entity set is INTERFACE, but the table is added as "INTERFA". Any code
                    // that looks this table up by name in the dataset has to use "INTERFA".
                    dataSet.Tables.Add(dataTable);

                    //Pitstd
                    dataTable = (from pitstd in metaDatabase.Entity.PITSTD
                                 where pitstd.PS_Deleted == null
                                 select pitstd).ToList()
                        .CopyEntityObjectToDataTable("pitstd".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The PITSTD table keeps rows whose PS_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Eqintx
                    dataTable = metaDatabase.Entity.EQINTX.Select(eqintx => eqintx).ToList()
                                .CopyEntityObjectToDataTable("eqintx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // All EQINTX rows are copied unfiltered.
                    dataSet.Tables.Add(dataTable);


                    //Eqspsx
                    dataTable = metaDatabase.Entity.EQSPSX.Select(eqspsx => eqspsx).ToList()
                                .CopyEntityObjectToDataTable("eqspsx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // All EQSPSX rows are copied unfiltered.
                    dataSet.Tables.Add(dataTable);


                    //Packer
                    dataTable = (from packer in metaDatabase.Entity.PACKER
                                 where packer.PAC_Deleted == null
                                 select packer).ToList()
                        .CopyEntityObjectToDataTable("packer".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The PACKER table keeps rows whose PAC_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Directory
                    dataTable = (from directory in metaDatabase.Entity.DIRECTORY
                                 where directory.DIR_Deleted == null
                                 select directory).ToList()
                        .CopyEntityObjectToDataTable("directory".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The DIRECTORY table keeps rows whose DIR_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Methodgroup   
                    dataTable = (from methodgroup in metaDatabase.Entity.METHODGROUP
                                 where methodgroup.MG_Deleted == null
                                 select methodgroup).ToList()
                        .CopyEntityObjectToDataTable("methodgroup".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The METHODGROUP table keeps rows whose MG_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Mgmgx
                    dataTable = metaDatabase.Entity.MGMGX.Select(mgmgx => mgmgx).ToList()
                                .CopyEntityObjectToDataTable("mgmgx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // All MGMGX rows are copied unfiltered.
                    dataSet.Tables.Add(dataTable);

                    //Singlementhod   
                    dataTable = (from singlementhod in metaDatabase.Entity.SINGLEMETHOD
                                 where singlementhod.SM_Deleted == null
                                 select singlementhod).ToList()
                        .CopyEntityObjectToDataTable("singlementhod".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The rows come from the SINGLEMETHOD entity set, but the table is named
                    // "SINGLEMENTHOD". Lookups by table name must use that spelling.
                    dataSet.Tables.Add(dataTable);

                    //Mgsmx
                    dataTable = metaDatabase.Entity.MGSMX.Select(mgsmx => mgsmx).ToList()
                                .CopyEntityObjectToDataTable("mgsmx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // All MGSMX rows are copied unfiltered.
                    dataSet.Tables.Add(dataTable);

                    //Smdgx
                    dataTable = metaDatabase.Entity.SMDGX.Select(smdgx => smdgx).ToList()
                                .CopyEntityObjectToDataTable("smdgx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // All SMDGX rows are copied unfiltered.
                    dataSet.Tables.Add(dataTable);

                    //Costpos   
                    dataTable = (from costpos in metaDatabase.Entity.COSTPOS
                                 where costpos.CP_Deleted == null
                                 select costpos).ToList()
                        .CopyEntityObjectToDataTable("costpos".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The COSTPOS table keeps rows whose CP_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Smcpx
                    dataTable = metaDatabase.Entity.SMCPX.Select(smcpx => smcpx).ToList()
                                .CopyEntityObjectToDataTable("smcpx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // All SMCPX rows are copied unfiltered.
                    dataSet.Tables.Add(dataTable);

                    //Metacol   
                    dataTable = (from metacol in metaDatabase.Entity.METACOL
                                 where metacol.MC_Deleted == null
                                 select metacol).ToList()
                        .CopyEntityObjectToDataTable("metacol".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The METACOL table keeps rows whose MC_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Metaidx   
                    dataTable = (from metaidx in metaDatabase.Entity.METAIDX
                                 where metaidx.MI_Deleted == null
                                 select metaidx).ToList()
                        .CopyEntityObjectToDataTable("metaidx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The METAIDX table keeps rows whose MI_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Metaobj   
                    dataTable = (from metaobj in metaDatabase.Entity.METAOBJ
                                 where metaobj.OBJ_Deleted == null
                                 select metaobj).ToList()
                        .CopyEntityObjectToDataTable("metaobj".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The METAOBJ table keeps rows whose OBJ_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Metaclass   
                    dataTable = (from metaclass in metaDatabase.Entity.METACLASS
                                 where metaclass.CLASS_Deleted == null
                                 select metaclass).ToList()
                        .CopyEntityObjectToDataTable("metaclass".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The METACLASS table keeps rows whose CLASS_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Metaver
                    dataTable = metaDatabase.Entity.METAVER.Select(metaver => metaver).ToList()
                                .CopyEntityObjectToDataTable("metaver".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // Every METAVER row is copied, since no deleted filter is applied.
                    dataSet.Tables.Add(dataTable);

                    //Metalog   
                    dataTable = (from metalog in metaDatabase.Entity.METALOG
                                 where metalog.L_Deleted == null
                                 select metalog).ToList()
                        .CopyEntityObjectToDataTable("metalog".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The METALOG table keeps rows whose L_Deleted is null.
                    dataSet.Tables.Add(dataTable);

                    //Metatrash
                    dataTable = metaDatabase.Entity.METATRASH.Select(metatrash => metatrash).ToList()
                                .CopyEntityObjectToDataTable("metatrash".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // METATRASH is copied whole and is the last table added. Right after this the
                    // using block disposes the MetaDatabase and its connectors, so any further
                    // query against metaDatabase would have to be placed above this point.
                    dataSet.Tables.Add(dataTable);
                }
            }


            // Columns are trimmed only after every table has been added. The result of
            // RemoveNotNecessaryColumns is returned, not the dataset built here.
            return RemoveNotNecessaryColumns(dataSet);
        }
    }
}
