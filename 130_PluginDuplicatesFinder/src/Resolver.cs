/*
 * Merges duplicate sections, laterals and nodes of a user database, either in bulk or one group at
 * a time, and renames single records. The bulk path, ResolveAllBySql, loads candidate rows through
 * the filter or the entity set and sorts them by key and OBJ_SysData. It then marks later
 * duplicates deleted with raw SQL and repoints their child rows to the kept record, and finally
 * renumbers inspections and sort orders. Sections are treated before nodes, and the node pass
 * returns a map of removed to kept node keys that the section renumbering pass needs. ResolveNode
 * and ResolveSection instead work on one GroupData through entity objects, and IsCancel is polled
 * after each bulk item so a caller can stop a running pass.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Extensions;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using PluginDuplicatesFinder.Models;
using PluginDuplicatesFinder.Views;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace PluginDuplicatesFinder
{
   public class Resolver
   {
      /// <summary>
      /// Source of the optional active filters for sections, laterals and nodes; when a filter is
      /// inactive or null, the loaders fall back to every undeleted row of that kind.
      /// </summary>
      private readonly IVxFilter m_vxFilter;

      /// <summary>
      /// Set to true by each public resolve and rename method, even when it ends up changing
      /// nothing.
      /// </summary>
      public bool WasLaunched { get; set; }
      public UserDatabase UserDatabase { get; }
      /// <summary>
      /// Polled after each processed item in the bulk passes; once true, the current pass returns
      /// and ResolveAllBySql stops before the commit.
      /// </summary>
      public bool IsCancel { get; set; }

      public Resolver ( UserDatabase userDb, IVxFilter vxFilter )
      {
         m_vxFilter = vxFilter;
         UserDatabase = userDb;
         WasLaunched = false;
         IsCancel = false;
      }

      /// <summary>
      /// reportProgress receives the current step and the total and returns the next step number,
      /// which is threaded through all four passes. The key selectors decide what counts as a
      /// duplicate; records listed in selectedSectionsPk and selectedNodesPk are never removed,
      /// even when they share a key.
      /// </summary>
      public void ResolveAllBySql ( Func<int, int, int> reportProgress, FindDuplicatesStrategy findDuplicatesStrategy, List<Guid> selectedSectionsPk, List<Guid> selectedNodesPk, bool considerAssetType, Func<SECTION, string> sectionKeySelector, Func<NODE, string> nodeKeySelector )
      {
         var sections = GetSectionListToProceed ( findDuplicatesStrategy, sectionKeySelector );
         var nodes = GetNodeListToProceed ( findDuplicatesStrategy, nodeKeySelector );

         // The entity connection is opened if needed, while the raw SQL below runs on a second
         // DataConnector built from the same connection information.
         if ( UserDatabase.Connector.Connector.Connection.State != ConnectionState.Open )
         {
            UserDatabase.Connector.Connector.Connection.Open ();
         }
         using ( var connector = new DataConnector ( UserDatabase.Connector.Connector.InformationEx ) )
         {
            connector.Open ();

            WasLaunched = true;

            // Steps are numbered from 1, and the counter is passed by ref so each pass continues
            // where the previous one stopped.
            var current = 1;
            var cmd = connector.Connection.CreateCommand ();

            // Each section is reported once in TreatSections and once in UpdateSectionInspections,
            // and each node once in TreatNodes and once in UpdateNodeInspections; for example 3
            // sections and 2 nodes give 2*3 + 2*2 = 10 steps.
            int allItemsCount = ( 2 * sections.Count ) + ( 2 * nodes.Count );
            // One timestamp becomes OBJ_Deleted for every record removed in this run, formatted
            // with the invariant culture so the SQL literal does not depend on the machine's
            // locale.
            string dateTime = DateTime.Now.ToString ( "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture );

            TreatSections ( reportProgress, selectedSectionsPk, sections, ref current, cmd, allItemsCount, dateTime, considerAssetType, sectionKeySelector );
            // Returning here leaves the using block and skips UserDatabase.Commit; updates already
            // executed through cmd are not undone by this method.
            if ( IsCancel )
            {
               return;
            }

            // Must run after TreatSections and before UpdateSectionInspections, because the
            // returned map from removed node key to kept node key is used there to repoint the
            // loaded section objects.
            var newNodeRef = TreatNodes ( reportProgress, selectedNodesPk, nodes, ref current, cmd, allItemsCount, dateTime, considerAssetType, nodeKeySelector );
            if ( IsCancel )
            {
               return;
            }

            UpdateSectionInspections ( reportProgress, sections, ref current, cmd, allItemsCount, newNodeRef );
            if ( IsCancel )
            {
               return;
            }

            UpdateNodeInspections ( reportProgress, nodes, ref current, cmd, allItemsCount );
            if ( IsCancel )
            {
               return;
            }
         }

         // Reached only when no pass was cancelled.
         UserDatabase.Commit ();
      }

      /// <summary>
      /// Numbers the nodes 1..n in the order of the sorted list and, for each node with more than
      /// one inspection, renumbers those inspections by INS_SysData starting from zero.
      /// </summary>
      private void UpdateNodeInspections ( Func<int, int, int> reportProgress, List<NODE> nodeList, ref int currentCount, IDbCommand cmd, int allItemsCount )
      {
         var num = 1;

         foreach ( var node in nodeList )
         {
            node.OBJ_SortOrder = num;
            ++num;
            var coll = UserDatabase.Entity.NODINSP.Where ( o => o.INS_Node_FK == node.OBJ_PK ).Select ( o => new
            {
               o.INS_PK,
               o.INS_SysData
            } ).OrderBy ( o => o.INS_SysData ).ToList ();

            // A node with a single inspection keeps its existing key and sort order. With three
            // inspections ordered by INS_SysData, they get ins_key '0', '1', '2' and sort orders
            // 0, 1, 2.
            if ( coll.Count > 1 )
            {
               for ( int i = 0; i < coll.Count; i++ )
               {
                  cmd.CommandText = "update nodinsp set ins_key = '" + i.ToString () + "', ins_sortorder = " + i.ToString () + " where ins_pk = '" + coll[ i ].INS_PK.ToString () + "'";
                  cmd.ExecuteNonQuery ();
               }
            }

            currentCount = reportProgress.Invoke ( currentCount, allItemsCount );
            if ( IsCancel )
            {
               return;
            }
         }
      }

      /// <summary>
      /// Works like UpdateNodeInspections but for sections, and also moves the in-memory from and
      /// to node references of each section to the kept node.
      /// </summary>
      private void UpdateSectionInspections ( Func<int, int, int> reportProgress, List<SECTION> sectionList, ref int currentCount, IDbCommand cmd, int allItemsCount, Dictionary<Guid, Guid> newNodeRef )
      {
         var num = 1;
         foreach ( var section in sectionList )
         {
            section.OBJ_SortOrder = num;

            // The SECTION objects were loaded before TreatNodes ran its SQL, so they may still
            // hold the key of a node marked deleted; newNodeRef maps it to the kept node, and
            // references not in the map stay as they are.
            if ( section.OBJ_FromNode_REF.HasValue )
            {
               if ( newNodeRef.ContainsKey ( section.OBJ_FromNode_REF.Value ) )
               {
                  section.OBJ_FromNode_REF = newNodeRef[ section.OBJ_FromNode_REF.Value ];
               }
            }

            if ( section.OBJ_ToNode_REF.HasValue )
            {
               if ( newNodeRef.ContainsKey ( section.OBJ_ToNode_REF.Value ) )
               {
                  section.OBJ_ToNode_REF = newNodeRef[ section.OBJ_ToNode_REF.Value ];
               }
            }

            ++num;
            var collection = UserDatabase.Entity.SECINSP.Where ( o => o.INS_Section_FK == section.OBJ_PK ).Select ( o => new
            {
               o.INS_PK,
               o.INS_SysData
            } ).OrderBy ( o => o.INS_SysData ).ToList ();

            if ( collection.Count > 1 )
            {
               for ( int i = 0; i < collection.Count; i++ )
               {
                  cmd.CommandText = "update secinsp set ins_key = '" + i.ToString () + "', ins_sortorder = " + i.ToString () + " where ins_pk = '" + collection[ i ].INS_PK.ToString () + "'";
                  cmd.ExecuteNonQuery ();
               }
            }

            currentCount = reportProgress.Invoke ( currentCount, allItemsCount );
            if ( IsCancel )
            {
               return;
            }
         }
      }

      /// <summary>
      /// Deduplicates nodes by key. Selected nodes enter the dictionary first, so each of them is
      /// kept. Among the others, the first node with a given key in the sorted list is kept, unless
      /// a selected node already holds that key, and later ones merge into the holder.
      /// </summary>
      private Dictionary<Guid, Guid> TreatNodes ( Func<int, int, int> reportProgress, List<Guid> selectedNodesPk, List<NODE> nodeList, ref int currentCount, IDbCommand cmd, int allItemsCount, string dateTime, bool considerAssetType, Func<NODE, string> keySelector )
      {
         var uniqueNodes = new Dictionary<string, NODE>();
         var newNodeRef = new Dictionary<Guid, Guid>();

         var selectedNodes = nodeList.Where ( o => selectedNodesPk.Contains ( o.OBJ_PK ) ).ToList ();
         var unselectedNodes = nodeList.Where ( o => !selectedNodesPk.Contains ( o.OBJ_PK ) ).ToList ();

         // key generator function
         Func<NODE, string> generateKey = node =>
         {
            // if considerAssetType => prepend type to unique key
            string keyAssetTypePart = considerAssetType ? "???" + node.OBJ_Type + "???" : "";
            // With considerAssetType, a node of type X with key ab12 gives ???X???AB12; the whole
            // string is uppercased, so keys differing only in case match.
            return ( keyAssetTypePart + keySelector ( node ) ).ToUpper () ?? string.Empty;
         };

         // Treat subset of nodes WITHOUT policy of duplicates (selected one)
         foreach ( var node in selectedNodes )
         {
            // Add throws ArgumentException if two selected nodes produce the same key.
            uniqueNodes.Add ( generateKey ( node ), node );
            currentCount = reportProgress.Invoke ( currentCount, allItemsCount );
         }

         // Separtely treat subset of nodes WITH policy of duplicates given (not(selected)))
         foreach ( var node in unselectedNodes )
         {
            // (2) Generate unique key based on node assetType and id
            var key = generateKey ( node );

            // If NOT having an as-seen-for-first-time key (aka 'non-duplicate')
            if ( !uniqueNodes.ContainsKey ( key ) )
            {
               uniqueNodes.Add ( key, node );
            }
            else // There are duplicates => key already exists in dictionary
            {
               // The inspections, entries, parts, section end references and observation entry
               // references of the removed node are all repointed to the kept node.
               string oldPk = node.OBJ_PK.ToString ();
               string uniquePk = uniqueNodes[ key ].OBJ_PK.ToString ();

               cmd.CommandText = "update node set OBJ_Deleted = '" + dateTime + "' where OBJ_PK = '" + oldPk + "'";
               // ExecuteNonQuery returns the number of affected rows, so the statistics grow by
               // the rows actually updated.
               Statistics.RemovedNodes += cmd.ExecuteNonQuery ();

               cmd.CommandText = "update nodinsp set ins_node_fk = '" + uniquePk + "' where ins_node_fk = '" + oldPk + "'";
               Statistics.MergedNodeInspections += cmd.ExecuteNonQuery ();

               cmd.CommandText = "update nodentry set noe_node_fk = '" + uniquePk + "' where noe_node_fk = '" + oldPk + "'";
               cmd.ExecuteNonQuery ();

               cmd.CommandText = "update nodpart set nop_node_fk = '" + uniquePk + "' where nop_node_fk = '" + oldPk + "'";
               cmd.ExecuteNonQuery ();

               cmd.CommandText = "update section set OBJ_FromNode_REF = '" + uniquePk + "' where OBJ_FromNode_REF = '" + oldPk + "'";
               cmd.ExecuteNonQuery ();

               cmd.CommandText = "update section set OBJ_ToNode_REF = '" + uniquePk + "' where OBJ_ToNode_REF = '" + oldPk + "'";
               cmd.ExecuteNonQuery ();

               cmd.CommandText = "update secobs set OBS_Entry_REF = '" + uniquePk + "' where OBS_Entry_REF = '" + oldPk + "'";
               cmd.ExecuteNonQuery ();

               // Records removed to kept, so UpdateSectionInspections can fix section objects
               // already in memory; the guard skips a node key that is already recorded.
               if ( !newNodeRef.ContainsKey ( node.OBJ_PK ) )
               {
                  newNodeRef.Add ( node.OBJ_PK, uniqueNodes[ key ].OBJ_PK );
               }
            }

            currentCount = reportProgress.Invoke ( currentCount, allItemsCount );
            if ( IsCancel )
            {
               return newNodeRef;
            }
         }

         return newNodeRef;
      }

      /// <summary>
      /// Same scheme as TreatNodes for sections and laterals, but only the inspections of a removed
      /// section are moved and no map is returned. Without considerAssetType, records of different
      /// types that share a key, such as a lateral and a section, count as duplicates.
      /// </summary>
      private void TreatSections ( Func<int, int, int> reportProgress, List<Guid> selectedSectionsPk, List<SECTION> sectionList, ref int currentCount, IDbCommand cmd, int allItemsCount, string dateTime, bool considerAssetType, Func<SECTION, string> keySelector )
      {
         var uniqueSections = new Dictionary<string, SECTION>();

         var selectedSections = sectionList.Where ( o => selectedSectionsPk.Contains ( o.OBJ_PK ) ).ToList ();
         var unselectedSections = sectionList.Where ( o => !selectedSectionsPk.Contains ( o.OBJ_PK ) ).ToList ();

         // Treat subset of sections WITHOUT policy of duplicates (selected one)
         foreach ( var section in selectedSections )
         {
            // Only the selector's result is uppercased here, not the type part, and Add throws
            // ArgumentException if two selected sections produce the same key.
            uniqueSections.Add ( ( considerAssetType ? "???" + section.OBJ_Type + "???" : "" ) + keySelector ( section ).ToUpper (), section );
            currentCount = reportProgress.Invoke ( currentCount, allItemsCount );
         }

         // Separtely treat subset of sections WITH policy of duplicates given (not(selected))
         foreach ( var section in unselectedSections )
         {
            // (2) Generate unique key based on section name or id
            string key = ( considerAssetType ? "???" + section.OBJ_Type + "???" : "" ) + ( keySelector ( section )?.ToUpper () ?? string.Empty );

            // If NOT having an as-seen-for-first-time key (aka 'non-duplicate')
            if ( !uniqueSections.ContainsKey ( key ) )
            {
               uniqueSections.Add ( key, section );
            }
            else // There are duplicates => key already exists in dictionary
                 // if (considerAssetType) => there is need to check assetType as well (for sections it is redundant but for nodes it is not)
                 // Current section being investigated has either the same assetType as alreadyAdded, OR we don't care about it => => => => execute queries
            if ( !considerAssetType || ( section.OBJ_Type == uniqueSections[ key ].OBJ_Type ) )
            {
               cmd.CommandText = "update section set OBJ_Deleted = '" + dateTime + "' where OBJ_PK='" + section.OBJ_PK.ToString () + "'";
               Statistics.RemovedSections += cmd.ExecuteNonQuery ();

               cmd.CommandText = "update secinsp set ins_section_fk = '" + uniqueSections[ key ].OBJ_PK.ToString () + "' where ins_section_fk = '" + section.OBJ_PK.ToString () + "'";
               Statistics.MergedSectionInspections += cmd.ExecuteNonQuery ();
            }

            currentCount = reportProgress.Invoke ( currentCount, allItemsCount );
            if ( IsCancel )
            {
               return;
            }
         }
      }

      /// <summary>
      /// Returns an empty list when the strategy lacks the Sections flag. Otherwise rows of types
      /// SEC and SUR, and rows of type LAT, are loaded separately, each through its own active
      /// filter when one is set, and always excluding rows with OBJ_Deleted set.
      /// </summary>
      private List<SECTION> GetSectionListToProceed ( FindDuplicatesStrategy findDuplicatesStrategy, Func<SECTION, string> keySelector )
      {
         List<SECTION> sections = new List<SECTION> ();

         if ( findDuplicatesStrategy.HasFlag ( FindDuplicatesStrategy.Sections ) )
         {
            if ( m_vxFilter.IsSectionFilterActive && m_vxFilter.SectionActiveFilter != null )
            {
               var query = m_vxFilter
                  .PrepareQuery<SECTION> ( nameof ( SECTION ), m_vxFilter.SectionActiveFilter )
                  .AppendQuery ( t => t.Where ( x => x.OBJ_Deleted == null && ( x.OBJ_Type == "SEC" || x.OBJ_Type == "SUR" ) ) );

               sections.AddRange ( query.ExecuteQuery ().ToList () );
            }
            else
            {
               sections.AddRange ( UserDatabase.Entity.SECTION.Where ( s => s.OBJ_Deleted == null && ( s.OBJ_Type == "SEC" || s.OBJ_Type == "SUR" ) ).ToList () );
            }

            if ( m_vxFilter.IsLateralFilterActive && m_vxFilter.LateralActiveFilter != null )
            {
               var query = m_vxFilter
                  .PrepareQuery<SECTION> ( nameof ( SECTION ), m_vxFilter.LateralActiveFilter )
                  .AppendQuery ( t => t.Where ( x => x.OBJ_Deleted == null && x.OBJ_Type == "LAT" ) );

               sections.AddRange ( query.ExecuteQuery ().ToList () );
            }
            else
            {
               sections.AddRange ( UserDatabase.Entity.SECTION.Where ( s => s.OBJ_Deleted == null && s.OBJ_Type == "LAT" ).ToList () );
            }
         }

         // Sorting by key (in upper case, as the keys are compared) and then by OBJ_SysData makes
         // the earliest record of each key reach the dictionary first. That record becomes the
         // kept one, and later ones merge into it.
         return sections.OrderBy ( o => keySelector ( o )?.ToUpper () ).ThenBy ( o => o.OBJ_SysData ).ToList ();
      }

      /// <summary>
      /// Returns an empty list when the strategy lacks the Nodes flag; otherwise it loads undeleted
      /// nodes through the active node filter or from the whole entity set.
      /// </summary>
      private List<NODE> GetNodeListToProceed ( FindDuplicatesStrategy findDuplicatesStrategy, Func<NODE, string> keySelector )
      {
         IEnumerable<NODE> nodes = new List<NODE> ();

         if ( findDuplicatesStrategy.HasFlag ( FindDuplicatesStrategy.Nodes ) )
         {
            if ( m_vxFilter.IsNodeFilterActive && m_vxFilter.NodeActiveFilter != null )
            {
               nodes = m_vxFilter
                  .PrepareQuery<NODE> ( nameof ( NODE ), m_vxFilter.NodeActiveFilter )
                  .AppendQuery ( t => t.Where ( x => x.OBJ_Deleted == null ) )
                  .ExecuteQuery ()
                  .ToList ();
            }
            else
            {
               // Without a filter this stays a deferred query; because nodes is typed IEnumerable,
               // the OrderBy below runs in memory over every undeleted node.
               nodes = UserDatabase.Entity.NODE.Where ( s => s.OBJ_Deleted == null );
            }
         }

         // Same ordering as for sections, so the earliest node of each key is the one kept by
         // TreatNodes.
         return nodes.OrderBy ( o => keySelector ( o )?.ToUpper () ).ThenBy ( o => o.OBJ_SysData ).ToList ();
      }

      /// <summary>
      /// Merges one group of duplicate nodes. The first checked duplicate is kept and every
      /// unchecked one is removed, while further checked duplicates are neither removed nor merged.
      /// Returns false when resolveCheckedOnly is set and nothing is checked.
      /// </summary>
      public bool ResolveNode ( GroupData groupData, bool resolveCheckedOnly = false )
      {
         WasLaunched = true;

         List<IDuplicateData> toRemoveList = new List<IDuplicateData> ();

         var main = groupData.GetDuplicates ().FirstOrDefault ( d => d.Checked );

         // No duplicates were checked in the (resolveCheckedOnly == true) scenario
         if ( main == null & resolveCheckedOnly )
         {
            return false;
         }

         // With nothing checked, the duplicate at Position 1 is kept and every later position is
         // removed; First throws InvalidOperationException if no duplicate has Position 1.
         if ( main == null )
         {
            main = groupData.GetDuplicates ().First ( d => d.Position == 1 );
            toRemoveList = groupData.GetDuplicates ().Where ( d => d.Position > 1 ).ToList ();
         }
         else
         {
            toRemoveList = groupData.GetDuplicates ().Where ( d => !d.Checked ).ToList ();
         }
         // result ends up as the outcome of the last Delete only, and stays false when there is
         // nothing to remove.
         bool result = false;
         foreach ( var duplicateData in toRemoveList )
         {
            // Inspections, section end references and observation entries are repointed in memory
            // before the node is deleted, and UpdateData is called after each removal.
            foreach ( var nodinsp in UserDatabase.NODINSPS ().ToList ().Where ( insp => insp.INS_Node_FK == duplicateData.PK ) )
            {
               nodinsp.INS_Node_FK = main.PK;

               Statistics.MergedNodeInspections++;
            }
            var node = UserDatabase.FindNodeByPK ( duplicateData.PK );
            var sections = UserDatabase.SECTIONS ().ToList ().Where ( s => s.OBJ_FromNode_REF == duplicateData.PK || s.OBJ_ToNode_REF == duplicateData.PK ).ToList ();
            var observations = UserDatabase.SECOBSS ().ToList ().Where ( obs => obs.OBS_Entry_REF == duplicateData.PK ).ToList ();
            ChangeNodeReferenceInSections ( sections, observations, duplicateData.PK, main.PK );

            result = UserDatabase.Delete ( node, 1 );
            UserDatabase.UpdateData ();
            if ( result )
            {
               Statistics.RemovedNodes++;
            }
         }

         return result;
      }

      /// <summary>
      /// Same scheme as ResolveNode for sections and laterals; the Type of each removed duplicate
      /// decides whether section or lateral statistics are counted.
      /// </summary>
      public bool ResolveSection ( GroupData groupData, bool resolveCheckedOnly = false )
      {
         WasLaunched = true;

         var toRemoveList = new List<IDuplicateData> ();

         var main = groupData.GetDuplicates ().FirstOrDefault ( d => d.Checked );

         // No duplicates were checked in the (resolveCheckedOnly == true) scenario
         if ( main == null & resolveCheckedOnly )
         {
            return false;
         }

         if ( main == null )
         {
            main = groupData.GetDuplicates ().First ( d => d.Position == 1 );
            toRemoveList = groupData.GetDuplicates ().Where ( d => d.Position > 1 ).ToList ();
         }
         else
         {
            toRemoveList = groupData.GetDuplicates ().Where ( d => !d.Checked ).ToList ();
         }
         bool result = false;
         foreach ( var duplicateData in toRemoveList )
         {
            foreach ( var secinsp in UserDatabase.SECINSPS ().ToList ().Where ( insp => insp.INS_Section_FK == duplicateData.PK ) )
            {
               secinsp.INS_Section_FK = main.PK;
               if ( duplicateData.Type == SewerItemType.Section )
               {
                  Statistics.MergedSectionInspections++;
               }
               else
               {
                  Statistics.MergedLateralInspections++;
               }
            }
            // Sections whose OBJ_Section_REF points at the removed record are repointed to the
            // kept one before it is deleted.
            foreach ( var section in UserDatabase.SECTIONS ().ToList ().Where ( p => p.OBJ_Section_REF == duplicateData.PK ) )
            {
               section.OBJ_Section_REF = main.PK;
            }
            var dbObj = UserDatabase.FindSectionByPK ( duplicateData.PK );
            result = UserDatabase.Delete ( dbObj, 1 );
            if ( result )
            {
               if ( duplicateData.Type == SewerItemType.Section )
               {
                  Statistics.RemovedSections++;
               }
               else
               {
                  Statistics.RemovedLaterals++;
               }
            }
            UserDatabase.UpdateData ();
         }
         return result;
      }

      /// <summary>
      /// Sets OBJ_Key of the matching section, lateral or node and saves. For any other type
      /// nothing is changed, but SaveChanges is still called. First throws if no record has the
      /// given key, and the method returns true whenever ExecuteAction returns.
      /// </summary>
      public bool Rename ( Guid pk, SewerItemType type, string newName )
      {
         WasLaunched = true;

         UserDatabase.ExecuteAction ( ( context ) =>
         {
            switch ( type )
            {
               case SewerItemType.Section:
               case SewerItemType.Lateral:
                  context.SECTION.First ( x => x.OBJ_PK == pk ).OBJ_Key = newName;
                  break;

               case SewerItemType.Node:
                  context.NODE.First ( x => x.OBJ_PK == pk ).OBJ_Key = newName;
                  break;
               default:
                  break;
            }
            context.SaveChanges ( false );
         } );
         return true;
      }

      /// <summary>
      /// Changes only the passed objects in memory: each from or to node reference and each
      /// observation entry reference equal to oldPk becomes newPk, and saving them is left to the
      /// caller.
      /// </summary>
      private void ChangeNodeReferenceInSections ( ICollection<SECTION> sections, ICollection<SECOBS> observations, Guid oldPk, Guid newPk )
      {
         sections.Where ( t => t.OBJ_FromNode_REF == oldPk ).ForEach ( t => t.OBJ_FromNode_REF = newPk );
         sections.Where ( t => t.OBJ_ToNode_REF == oldPk ).ForEach ( t => t.OBJ_ToNode_REF = newPk );
         observations.Where ( t => t.OBS_Entry_REF == oldPk ).ForEach ( t => t.OBS_Entry_REF = newPk );
      }
   }
}
