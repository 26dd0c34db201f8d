/*
 * Builds a tree of feature datasets and feature classes for the geodatabase named in a GIS config
 * file. GetelementsRecursively resolves the database path from the file's second line and opens
 * the geodatabase into m_database. It then walks down from the root, and GetChildrenForDataset
 * reads that shared field, so it only works while that call holds the database open. The returned
 * list holds the top-level feature datasets; nested datasets and their feature classes hang below
 * them. GeoNodFeatureClass is the node type.
 */
using TORLATIX.ValvaRia.Database;
using Esri.FileGDB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    /// <summary>
    /// Feature Dataset
    /// Feature Class
    /// </summary>
    public class GeoNodeFeatureLoader
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DbToXml.GeoNodeFeatureLoader";
        private const string FeatureClass = "Feature Class";
        private const string FeatureDataSet = "Feature Dataset";

        /// <summary>
        /// Shared between the public walk and the recursion. It is assigned by the using statement
        /// and disposed when that walk ends.
        /// </summary>
        private Geodatabase m_database;
        /// <summary>
        /// Провери дали конекцията е успешна преди да викнеш 
        /// метода
        /// Empty list -  if there is no child dataset or feature class.
        /// </summary>
        public List<GeoNodFeatureClass> GetelementsRecursively(string database)
        {
            // The argument is the GIS config file path, not the geodatabase path itself.
            string geodatabasePath = database;
            TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCityWorks_FeatureClass");
            string databasePath = GetDatabasePathFromFile(geodatabasePath);
            List<GeoNodFeatureClass> result = new List<GeoNodFeatureClass>();
            // Assigning the field inside the using lets GetChildrenForDataset reach the open
            // database without a parameter.
            using (m_database = Geodatabase.Open(databasePath))
            {
                // The root path is "\\". Only feature datasets are gathered at this level, and
                // each top-level node gets "" as its parent.
                foreach (string ds in m_database.GetChildDatasets(@"\", FeatureDataSet))
                {
                    GeoNodFeatureClass datasetNode = new GeoNodFeatureClass("", ds, FeatureElementType.FeatureDataSet);
                    result.Add(datasetNode);
                    // Fills the node's whole subtree before the loop moves to the next top-level
                    // dataset.
                    GetChildrenForDataset(datasetNode);
                }
                m_database.Close();
            }
            return result;
        }
        private void GetChildrenForDataset(GeoNodFeatureClass node)
        {
            // Names returned by GetChildDatasets are passed on as the next parent path. Recursion
            // ends at datasets with no child datasets, whose ChildDataSets is then an empty list.
            node.ChildDataSets = m_database.GetChildDatasets(node.Name, FeatureDataSet).Select(
                                             x => new GeoNodFeatureClass(node.Name, x, FeatureElementType.FeatureDataSet)).ToList();
            node.FeatureClasses = m_database.GetChildDatasets(node.Name, FeatureClass).Select(
                                             x => new GeoNodFeatureClass(node.Name, x, FeatureElementType.FeatureClass)).ToList();
            foreach (var childNode in node.ChildDataSets)
            {
                GetChildrenForDataset(childNode);
            }

        }
        /// <summary>
        /// Same parsing as GeoDatabaseLoader: the second line's text after the first '=' is the
        /// path, and a blank line throws.
        /// </summary>
        private string GetDatabasePathFromFile(string configPath)
        {
            string databasePath = string.Empty;
            try
            {
                using (StreamReader file = new StreamReader(configPath))
                {
                    file.ReadLine();
                    databasePath = file.ReadLine();
                }
                if (string.IsNullOrWhiteSpace(databasePath))
                {
                    throw new Exception("Wrong GIS config file");
                }
                return databasePath.Substring(databasePath.IndexOf("=") + 1);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
    /// <summary>
    /// One tree node. Parent, name and element type are fixed at construction; both child lists are
    /// filled in after construction.
    /// </summary>
    public class GeoNodFeatureClass
    {
        private string m_parentDataset;
        private string m_currentDataset;
        private List<GeoNodFeatureClass> m_childDataSets;
        private List<GeoNodFeatureClass> m_featureClasses;
        private FeatureElementType m_elementType;
        public FeatureElementType ElementType
        {
            get
            {
                return m_elementType;
            }
        }
        public GeoNodFeatureClass(string parentDataset, string currentDataset, FeatureElementType elementType)
        {
            m_parentDataset = parentDataset;
            m_currentDataset = currentDataset;
            m_elementType = elementType;
        }
        public string ParentDataset
        {
            get
            {
                return m_parentDataset;
            }
        }
        public string Name
        {
            get
            {
                return m_currentDataset;
            }
        }
        /// <summary>
        /// The getter creates an empty list on first read, even after null was assigned, so callers
        /// never receive null.
        /// </summary>
        public List<GeoNodFeatureClass> ChildDataSets
        {
            get
            {
                if (m_childDataSets == null)
                {
                    m_childDataSets = new List<GeoNodFeatureClass>();
                }
                return m_childDataSets;
            }
            set
            {
                m_childDataSets = value;
            }
        }
        /// <summary>
        /// Same lazy rule as ChildDataSets: it always returns a list and never null.
        /// </summary>
        public List<GeoNodFeatureClass> FeatureClasses
        {
            get
            {
                if (m_featureClasses == null)
                {
                    m_featureClasses = new List<GeoNodFeatureClass>();
                }
                return m_featureClasses;
            }
            set
            {
                m_featureClasses = value;
            }
        }
    }
}
