/*
 * Builds an in-memory DataSet with three address tables that share the same sixteen columns, plus
 * one adapter for each table that fills it from the Access table of the same name. A caller
 * creates the DataSet, sets an adapter's Connection and calls Fill with the matching table.
 */
using System.Data;
using System.Data.OleDb;

namespace TORLATIX.App.ValvaRia.Converter
{
    /// <summary>
    /// The address tables of a V8 project database (Access) that ConvertAddress copies into the
    /// meta database's participants: Client, Contractor and Manager, each with the same columns.
    /// </summary>
    public class ConvertAddressDS : DataSet
    {
        /// <summary>
        /// ID is the only integer column; the other fifteen are strings.
        /// </summary>
        private static readonly string[] Columns = { "ID", "Title", "Name", "Responsible", "Reference", "Department", "POBox", "Street",
            "Location", "LogoFilename", "Remark", "Phone", "Fax", "Mobile", "Email", "Homepage" };

        public ConvertAddressDS()
        {
            DataSetName = "ConvertAddressDS";
            Client = AddressTable("Client");
            Contractor = AddressTable("Contractor");
            Manager = AddressTable("Manager");
        }

        public DataTable Client { get; }

        public DataTable Contractor { get; }

        public DataTable Manager { get; }

        private DataTable AddressTable(string name)
        {
            // Adds the table to this DataSet under the given name.
            DataTable table = Tables.Add(name);
            foreach (string column in Columns)
                table.Columns.Add(column, column == "ID" ? typeof(int) : typeof(string));
            return table;
        }
    }
}

namespace TORLATIX.App.ValvaRia.Converter.ConvertAddressDSTableAdapters
{
    /// <summary>Fills one address table of ConvertAddressDS from the V8 database's table of that name.</summary>
    public abstract class AddressTableAdapter
    {
        /// <summary>
        /// Name of the source table, fixed by each subclass.
        /// </summary>
        private readonly string m_table;

        protected AddressTableAdapter(string table)
        {
            m_table = table;
        }

        /// <summary>
        /// Must be set before Fill. The data adapter opens a closed connection and closes it again
        /// afterwards.
        /// </summary>
        public OleDbConnection Connection { get; set; }

        public int Fill(DataTable dataTable)
        {
            using (var adapter = new OleDbDataAdapter("SELECT * FROM [" + m_table + "]", Connection))
            {
                // Source columns that are not among the predefined ones are dropped instead of
                // being added to the table.
                adapter.MissingSchemaAction = MissingSchemaAction.Ignore;
                // Returns the number of rows added to the table.
                return adapter.Fill(dataTable);
            }
        }
    }

    public class ClientTableAdapter : AddressTableAdapter
    {
        public ClientTableAdapter() : base("Client") { }
    }

    public class ContractorTableAdapter : AddressTableAdapter
    {
        public ContractorTableAdapter() : base("Contractor") { }
    }

    public class ManagerTableAdapter : AddressTableAdapter
    {
        public ManagerTableAdapter() : base("Manager") { }
    }
}
