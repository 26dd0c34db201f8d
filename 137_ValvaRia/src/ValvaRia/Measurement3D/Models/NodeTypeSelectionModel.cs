/*
 * Holds a chosen node type and connection type, plus an optional change from an old node key to a
 * new one.
 */
namespace ValvaRia.Measurement3D.Models {
    public class NodeTypeSelectionModel {
       public string SelectedNodeType { get; set; }
       public string SelectedConnectionType { get; set; }
       public bool UpdateNodeKey { get; set; }
       public string NewNodeKey { get; set; }
       public string OldNodeKey { get; set; }
   }
}
