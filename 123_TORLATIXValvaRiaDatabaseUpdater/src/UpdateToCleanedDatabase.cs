/*
 * Removes obsolete constraints, tables and columns that are listed in per-schema "_Cleaning.csv"
 * files. Update turns each CSV row into a DROP statement quoted for the target database and
 * collects the statements, without duplicates, into three lists. It runs constraint drops first,
 * then whole-table drops, then single-column drops over the given connector, and writes unexpected
 * failures to a protocol file. UpdateSystemDatabase reads the same files and deletes the matching
 * metadata records (constraints, columns, table entries) from a SystemDatabase, committing each
 * deletion on its own. IsOmittedError decides which error messages count as harmless for column
 * drops. Both methods keep going after a failure and return false if any step failed.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.IO;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
    public class UpdateToCleanedDatabase
    {
        /// <summary>
        /// Returns true when every executed drop either succeeded or failed with a message treated
        /// as harmless. It also returns true without doing anything for SQLite, for schemas other
        /// than WCCAT and WCSYS, when the CSV is missing, or when the connector does not open. Each
        /// CSV row is split on commas without quote handling: field 1 is the row kind, 2 the table,
        /// 3 a whole-table flag for Field rows, 4 the constraint kind and 5 the object name.
        /// </summary>
        public static bool Update(string updatePath, WCSchemaType schemaType, DatabaseType dbType, DataConnector connector, string protocolPath)
        {
            bool result = true;
            if (dbType != DatabaseType.dbSQLite)
            {
                // Stays null for other schema types; File.Exists(null) returns false, so those
                // schemas skip all cleaning.
                string fileName = null;
                if (schemaType == WCSchemaType.WCCAT || schemaType == WCSchemaType.WCSYS)
                {
                    fileName = Path.Combine(updatePath, $"{schemaType.ToModelName()}_Cleaning.csv");
                }

                if (File.Exists(fileName))
                {
                    string startIdentifier;
                    string endIdentifier;
                    // Access gets double-quoted identifiers; every other non-SQLite type gets
                    // square brackets.
                    if (dbType == DatabaseType.dbAccess)
                    {
                        startIdentifier = "\"";
                        endIdentifier = "\"";
                    }
                    else
                    {
                        startIdentifier = "[";
                        endIdentifier = "]";
                    }

                    // Separate lists fix the execution order: all constraint drops run before
                    // table drops, and those run before column drops. The Contains checks below
                    // keep each distinct statement only once.
                    List<string> constraintList = new List<string>();
                    List<string> tableList = new List<string>();
                    List<string> fieldList = new List<string>();
                    string[] cleaningList = File.ReadAllLines(fileName);
                    foreach (string cleaningItem in cleaningList)
                    {
                        string[] tokens = cleaningItem.Split(',');
                        if (tokens[0].Equals("Constraint", StringComparison.OrdinalIgnoreCase))
                        {
                            string command;
                            // Index removal syntax differs by database. For table ORDERS and index
                            // IX1 this yields DROP INDEX "IX1" on Access, DROP INDEX
                            // [ORDERS].[IX1] on FireBird and DROP INDEX [IX1] ON [ORDERS]
                            // otherwise.
                            if (tokens[3].Equals("INDEX", StringComparison.OrdinalIgnoreCase))
                            {
                                if (dbType == DatabaseType.dbAccess)
                                {
                                    command = $"DROP INDEX {startIdentifier}{tokens[4]}{endIdentifier}";
                                }
                                else if (dbType == DatabaseType.FireBird)
                                {
                                    command = $"DROP INDEX {startIdentifier}{tokens[1]}{endIdentifier}.{startIdentifier}{tokens[4]}{endIdentifier}";
                                }
                                else
                                {
                                    command = $"DROP INDEX {startIdentifier}{tokens[4]}{endIdentifier} ON {startIdentifier}{tokens[1]}{endIdentifier}";
                                }
                            }
                            else
                            {
                                // Any constraint kind other than INDEX is dropped through ALTER
                                // TABLE on its table.
                                command = $"ALTER TABLE {startIdentifier}{tokens[1]}{endIdentifier} DROP CONSTRAINT {startIdentifier}{tokens[4]}{endIdentifier}";
                            }

                            if (!constraintList.Contains(command))
                            {
                                constraintList.Add(command);
                            }
                        }
                        else if (tokens[0].Equals("Field", StringComparison.OrdinalIgnoreCase) && tokens[2].ToBool())
                        {
                            // A Field row whose third field converts to true drops the whole table
                            // instead of a column. Several such rows for the same table collapse
                            // into one DROP TABLE statement.
                            string command = $"DROP TABLE {startIdentifier}{tokens[1]}{endIdentifier}";
                            if (!tableList.Contains(command))
                            {
                                tableList.Add(command);
                            }
                        }
                        else if (tokens[0].Equals("Field", StringComparison.OrdinalIgnoreCase))
                        {
                            // Field rows without that flag drop only the named column.
                            string command = $"ALTER TABLE {startIdentifier}{tokens[1]}{endIdentifier} DROP COLUMN {startIdentifier}{tokens[4]}{endIdentifier}";
                            if (!fieldList.Contains(command))
                            {
                                fieldList.Add(command);
                            }
                        }
                    }

                    // If the connection cannot be opened, no statement runs and the result stays
                    // true.
                    if (connector.Open())
                    {
                        // The protocol file is named after the database. It is created, replacing
                        // any existing file, even when no error gets logged.
                        using (StreamWriter protocolWriter = File.CreateText(Path.Combine(protocolPath, $"{connector.InformationEx.DatabaseName}_cleaning.txt")))
                        {
                            foreach (string command in constraintList)
                            {
                                Exception ex = null;
                                // A non-zero return is treated as failure, with the exception in
                                // ex. Messages containing NOT EXIST or COULD NOT DROP, in any
                                // case, are neither logged nor counted, so objects that are
                                // already gone do not fail the run.
                                if (connector.ExecuteCommand(command, out ex) != 0)
                                {
                                    if (!ex.Message.ContainsCaseLess("NOT EXIST") && !ex.Message.ContainsCaseLess("COULD NOT DROP"))
                                    {
                                        protocolWriter.WriteLine("===================================================================================================");
                                        protocolWriter.WriteLine(command);
                                        protocolWriter.WriteLine(ex.Message);
                                        protocolWriter.WriteLine("===================================================================================================");
                                        result = false;
                                    }
                                }
                            }

                            // Table drops ignore the same two messages as constraint drops.
                            foreach (string command in tableList)
                            {
                                Exception ex = null;
                                if (connector.ExecuteCommand(command, out ex) != 0)
                                {
                                    if (!ex.Message.ContainsCaseLess("NOT EXIST") && !ex.Message.ContainsCaseLess("COULD NOT DROP"))
                                    {
                                        protocolWriter.WriteLine("===================================================================================================");
                                        protocolWriter.WriteLine(command);
                                        protocolWriter.WriteLine(ex.Message);
                                        protocolWriter.WriteLine("===================================================================================================");
                                        result = false;
                                    }
                                }
                            }

                            foreach (string command in fieldList)
                            {
                                Exception ex = null;
                                if (connector.ExecuteCommand(command, out ex) != 0)
                                {
                                    // Column drops go through IsOmittedError, which additionally
                                    // ignores messages starting with Invalid column ID.
                                    if (!IsOmittedError(ex.Message))
                                    {
                                        protocolWriter.WriteLine("===================================================================================================");
                                        protocolWriter.WriteLine(command);
                                        protocolWriter.WriteLine(ex.Message);
                                        protocolWriter.WriteLine("===================================================================================================");
                                        result = false;
                                    }
                                }
                            }
                        }

                        // Reached only on the path where Open succeeded.
                        connector.Close();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true for messages that contain NOT EXIST or COULD NOT DROP in any case, or that
        /// start with Invalid column ID. The StartsWith check uses the default comparison, so its
        /// letter case must match exactly.
        /// </summary>
        public static bool IsOmittedError(string error)
        {
            if (error.ContainsCaseLess("NOT EXIST") || error.ContainsCaseLess("COULD NOT DROP"))
            {
                return true;
            }
            else if (error.StartsWith("Invalid column ID"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the same cleaning CSVs to the metadata held in a SystemDatabase instead of a
        /// live schema. Unlike Update, it checks four schema names and runs for any database type.
        /// Rows are processed in file order. Lookups that find no valid object are skipped, so
        /// items that were already removed do not count as failures. Returns false if any commit
        /// did not execute.
        /// </summary>
        public static bool UpdateSystemDatabase(string updatePath, SystemDatabase systemDatabase, string protocolPath)
        {
            bool result = true;
            string[] names = new string[] { "WCUSER", "WCMETA", "WCCAT", "WCSYS" };
            foreach (string name in names)
            {
                string fileName = Path.Combine(updatePath, $"{name}_Cleaning.csv");
                if (File.Exists(fileName))
                {
                    List<string> tableList = new List<string>();
                    string[] cleaningList = File.ReadAllLines(fileName);
                    foreach (string cleaningItem in cleaningList)
                    {
                        string[] tokens = cleaningItem.Split(',');
                        if (tokens[0].Equals("Constraint", StringComparison.OrdinalIgnoreCase))
                        {
                            // Constraints are looked up by name only, taken from the fifth field,
                            // not by table.
                            VxConstraint constraint = systemDatabase.FindVxConstraintByName(tokens[4]);
                            if (constraint.IsValid())
                            {
                                // Each deletion is committed on its own. A failed commit is rolled
                                // back and recorded in result, and processing continues with the
                                // next row.
                                systemDatabase.Delete(constraint, 2);
                                systemDatabase.Commit(true, false);
                                if (!systemDatabase.CurrentState.Executed)
                                {
                                    systemDatabase.Rollback(null);
                                    result = false;
                                }
                            }
                        }
                        else if (tokens[0].Equals("Field", StringComparison.OrdinalIgnoreCase) && tokens[2].ToBool())
                        {
                            // Tables flagged for removal are only collected here and deleted after
                            // all rows, so the column lookup below removes their column records
                            // first.
                            if (!tableList.Contains(tokens[1]))
                            {
                                tableList.Add(tokens[1]);
                            }

                            TableDir tableDir = systemDatabase.FindTableDirByKey(tokens[1]);
                            if (tableDir.IsValid())
                            {
                                // Columns are found through the table entry's PrimaryKey and the
                                // column name in the fifth field.
                                VxColumn column = systemDatabase.FindVxColumnByTableAndColumnName(tableDir.PrimaryKey, tokens[4]);
                                if (column.IsValid())
                                {
                                    systemDatabase.Delete(column, 2);
                                    systemDatabase.Commit(true, false);
                                    if (!systemDatabase.CurrentState.Executed)
                                    {
                                        systemDatabase.Rollback(null);
                                        result = false;
                                    }
                                }
                            }
                        }
                        else if (tokens[0].Equals("Field", StringComparison.OrdinalIgnoreCase))
                        {
                            // Unflagged Field rows remove just the column record, like the flagged
                            // branch but without queuing the table.
                            TableDir tableDir = systemDatabase.FindTableDirByKey(tokens[1]);
                            if (tableDir.IsValid())
                            {
                                VxColumn column = systemDatabase.FindVxColumnByTableAndColumnName(tableDir.PrimaryKey, tokens[4]);
                                if (column.IsValid())
                                {
                                    systemDatabase.Delete(column, 2);
                                    systemDatabase.Commit(true, false);
                                    if (!systemDatabase.CurrentState.Executed)
                                    {
                                        systemDatabase.Rollback(null);
                                        result = false;
                                    }
                                }
                            }
                        }
                    }

                    // Runs once per CSV file, after all of its rows, and deletes each collected
                    // table entry that still resolves.
                    foreach (string item in tableList)
                    {
                        TableDir tableDir = systemDatabase.FindTableDirByKey(item);
                        if (tableDir.IsValid())
                        {
                            systemDatabase.Delete(tableDir, 2);
                            systemDatabase.Commit(true, false);
                            if (!systemDatabase.CurrentState.Executed)
                            {
                                systemDatabase.Rollback(null);
                                result = false;
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
