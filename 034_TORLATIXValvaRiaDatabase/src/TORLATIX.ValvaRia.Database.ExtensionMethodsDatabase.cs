/*
 * Extension methods for Guid-keyed dictionaries that accept nullable keys. AddInspectionKeyNode
 * builds an index from each node key to the section inspections touching that node, and
 * ConnectsToNode reads that index back, giving an empty list for a null or unknown node.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Database
{
    public static class ExtensionMethodsDatabase
    {
        #region dictionaries
        public static bool ContainsKeyNullable<T>(this Dictionary<Guid, T> dict, Guid? key)
        {
            return key != null && dict.ContainsKey(key.Value);
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so a caller that changes it changes the
        /// index.
        /// </summary>
        public static IEnumerable<T> ConnectsToNode<T>(this Dictionary<Guid, List<T>> secInspListDict_Key_Node, Guid? node_pk) where T : UserDatabase.DC_SectionInspBase
        {
            if (node_pk == null)
            {
                return new List<T>();
            }

            if (secInspListDict_Key_Node.TryGetValue(node_pk.Value, out List<T> sectionInspList))
            {
                return sectionInspList;
            }
            return new List<T>();
        }

        /// <summary>
        /// A null node key adds nothing. The first inspection for a key creates its list, and later
        /// ones are appended without a duplicate check.
        /// </summary>
        public static void AddInspectionKeyNode<T>(this Dictionary<Guid, List<T>> secInspListDict_Key_Node, T sectionInsp, Guid? node_pk) where T: UserDatabase.DC_SectionInspBase
        {
            if (node_pk != null)
            {
                Guid pk = node_pk.Value; 
                if (!secInspListDict_Key_Node.TryGetValue(pk, out List<T> list))
                {
                    list = new List<T>();
                    secInspListDict_Key_Node[pk] = list;
                }

                list.Add(sectionInsp);
            }
        }

        /// <summary>
        /// The inspection is listed under both its from and to node; when both keys are equal it
        /// appears twice in that one list.
        /// </summary>
        public static void AddInspectionKeyNode<T>(this Dictionary<Guid, List<T>> secInspListDict_Key_Node, T sectionInsp) where T: UserDatabase.DC_SectionInspBase
        {
            AddInspectionKeyNode(secInspListDict_Key_Node, sectionInsp, sectionInsp.FROMNODE_OBJ_PK);
            AddInspectionKeyNode(secInspListDict_Key_Node, sectionInsp, sectionInsp.TONODE_OBJ_PK);
        }
        #endregion dictionaries
    }
}
