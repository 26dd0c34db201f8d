/*
 * Fills the media columns of an observation export table with the names of each observation's clip
 * and pictures. LoadMediaNamesForObservations stores its arguments in fields. Only when the
 * requested columns include a media field does it build a lookup of non-deleted media rows per
 * observation, copy the table and write the names into every row of the copy. The private steps
 * read those fields, so they work only after that public call has set them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    internal class MediaNamesChanger
    {
        List<string> m_columns;
        DataSet m_data;
        string m_observationTableName;
        /// <summary>
        /// Maps an observation's primary key to the media names built from its non-deleted media
        /// rows. It is rebuilt on every LoadMediaNames call.
        /// </summary>
        Dictionary<Guid, MediaName> m_mediaList;
        /// <summary>
        /// The seven media columns, one clip and six pictures. A request needs just one of them to
        /// trigger the rewrite.
        /// </summary>
        readonly List<string> m_picturesFields = new() { "V_OBS_Clip", "V_OBS_Picture1", "V_OBS_Picture2", "V_OBS_Picture3", "V_OBS_Picture4", "V_OBS_Picture5", "V_OBS_Picture6" };
        private const string SECTION_OBSERVATION_NAME = "SECOBS";
        private const string SECTION_MEDIA_TABLE_NAME = "SECOBSMM";
        private const string NODE_OBSERVATION_NAME = "NODEOBS";
        private const string NODE_MEDIA_TABLE_NAME = "NODOBSMM";

        public DataTable LoadMediaNamesForObservations(List<string> columns, string observationTableName, DataSet data, DataTable tableToChange)
        {
            m_data = data;
            m_observationTableName = observationTableName;
            m_columns = columns;

            // When no requested column is a media field, the same table instance is returned and
            // the media table is never read.
            if (!m_columns.Intersect(m_picturesFields).Any())
            {
                return tableToChange;
            }
            else
            {
                return LoadMediaNames(tableToChange);
            }
        }

        private DataTable LoadMediaNames(DataTable tableToChange)
        {
            LoadMediaDictionary();
            // Names are written into a copy, so the caller's table keeps its original values.
            DataTable newTable = CreateCopyOfDatatable(tableToChange);

            foreach (DataRow row in newTable.Rows)
            {
                AssignNamesForRow(row);
            }

            return newTable;
        }

        private void AssignNamesForRow(DataRow row)
        {
            // The copy's columns are all string typed, so OBS_PK is read as text and parsed. A
            // value that is not a valid Guid throws FormatException.
            var linkID = new Guid(row.Field<string>("OBS_PK"));

            // Observations without live media get empty strings in all seven columns, which clears
            // any names already in the row. The table must contain all seven columns, or the
            // assignment throws.
            if (!m_mediaList.ContainsKey(linkID))
            {
                row["V_OBS_Clip"] = string.Empty;
                row["V_OBS_Picture1"] = string.Empty;
                row["V_OBS_Picture2"] = string.Empty;
                row["V_OBS_Picture3"] = string.Empty;
                row["V_OBS_Picture4"] = string.Empty;
                row["V_OBS_Picture5"] = string.Empty;
                row["V_OBS_Picture6"] = string.Empty;
            }
            else
            {
                MediaName mediaName = m_mediaList[linkID];
                row["V_OBS_Clip"] = mediaName.Clip;
                row["V_OBS_Picture1"] = mediaName.Picture1;
                row["V_OBS_Picture2"] = mediaName.Picture2;
                row["V_OBS_Picture3"] = mediaName.Picture3;
                row["V_OBS_Picture4"] = mediaName.Picture4;
                row["V_OBS_Picture5"] = mediaName.Picture5;
                row["V_OBS_Picture6"] = mediaName.Picture6;
            }
        }

        private void LoadMediaDictionary()
        {
            // Any observation table name other than SECOBS maps to the node media table NODOBSMM.
            var tableName = m_observationTableName == SECTION_OBSERVATION_NAME ? SECTION_MEDIA_TABLE_NAME : NODE_MEDIA_TABLE_NAME;
            // Rows with an OMM_Deleted date are dropped before grouping, so an observation whose
            // media are all deleted gets no entry and ends up with empty names.
            var mediaList = m_data.Tables[tableName].AsEnumerable()
                 .Where(m => !m.Field<DateTime?>("OMM_Deleted").HasValue)
                 .GroupBy(m => m.Field<Guid>("OMM_Observation_FK"))
                 .Select(medias => new { OBS_PK = medias.Key, Media = medias.ToList() });

            m_mediaList = mediaList.ToDictionary(x => x.OBS_PK, y => new MediaName(y.Media.AsEnumerable()));
        }

        /// <summary>
        /// Workaround because ImportRow(row) does not work on DataTables with identical names in tabellenspalten.columnname AND tabellenspalten.caption
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        private DataTable CreateCopyOfDatatable(DataTable dataTable)
        {
            // Columns are rebuilt from name and caption only, so each one takes the default string
            // type and none of the source's constraints. This is what lets OBS_PK be read with
            // Field<string> later.
            DataTable copy = new DataTable();

            copy.Clear();
            foreach (DataColumn column in dataTable.Columns)
            {
                copy.Columns.Add(new DataColumn { ColumnName = column.ColumnName, Caption = column.Caption });
            }
            dataTable.AsEnumerable().ToList().ForEach(copy.ImportRow);

            return copy;
        }
    }
}
