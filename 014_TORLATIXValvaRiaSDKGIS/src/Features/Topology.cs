using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features
{
  /// <summary>
  /// Constructs a visual network based on objects topology.
  /// </summary>
  internal class Topology
  {
    /// <summary>
    /// Gets or sets collection of modified entities.
    /// </summary>
    public List<MQEntity> ModifiedEntities { get; set; } = new List<MQEntity>();

    private GisData _gisData;

    /// <summary>
    /// Gets built topologies.
    /// </summary>
    public Dictionary<Guid, List<TopologyElement>> Network { get => _topologies; }

    private List<Node> _notArranged = new List<Node>();
    private Dictionary<Guid, List<TopologyElement>> _topologies = new Dictionary<Guid, List<TopologyElement>>();
    private Point3D _nextTopologyStartPoint = new Point3D(0, 0, 0);

    private Func<Section, TopologyElement, bool> NotConnectedWithParent = (pipe, parent) =>
    {
      return pipe.ToNodeReference != parent?.Node.Id &&
             pipe.FromNodeReference != parent?.Node.Id;
    };

    private Func<Section, TopologyElement, bool> IsParentConnection = (pipe, parent) =>
    {
      return pipe.ToNodeReference == parent?.Node.Id ||
             pipe.FromNodeReference == parent?.Node.Id;
    };

    /// <summary>
    /// Initializes a new instance of <see cref="Topology"/>
    /// </summary>
    /// <param name="gisData">Instance that contains network elements that will shape a visual topology.</param>
    /// <param name="ignoreConnections">Specifies if connections should be excluded from topology creation.</param>
    public Topology(GisData gisData, bool ignoreConnections = false)
    {
      _gisData = gisData;
      var gisNodes = (IEnumerable<Node>)_gisData.GetGisObjects(EntityType.Node);
      if (ignoreConnections)
      {
        // Nodes of type CON are dropped from layout but still count in SetTopologyStartPoint,
        // which reads every node.
        gisNodes = gisNodes.Where(x => x.Type != "CON");
      }
      _notArranged.AddRange(gisNodes);
      SetTopologyStartPoint();
    }

    #region GraphPositioning

    /// <summary>
    /// Sets the start point for the next network.
    /// </summary>
    private void SetTopologyStartPoint()
    {
      double maxX = double.MinValue;
      Node maxXNode = null;
      // Finds the rightmost node among those that have a shape, so new layouts start 20
      // units to its right and do not overlap existing drawings. Signed values are compared, so
      // a node at x = 30 wins over one at x = -50.
      foreach (IGisObject obs in _gisData.GetGisObjects(EntityType.Node))
      {
        var node = obs as Node;

        if (node.Shape != null)
        {
          // Assumes ChamberAtCoverLevelDirty has a value whenever Shape is set.
          var observationX = node.ChamberAtCoverLevelDirty.Value.X;

          if (observationX > maxX)
          {
            maxX = observationX;
            maxXNode = node;
          }
        }
      }
      if (maxXNode == null)
      {
        // Reset for other network
        _nextTopologyStartPoint = new Point3D(0, 0, 0);
      }
      else
      {
        _nextTopologyStartPoint = maxXNode.ChamberAtCoverLevelDirty.Value + new Vector3D(20, 0, 0);
      }
    }

    /// <summary>
    /// Positions all loose sections.
    /// </summary>
    public void PlaceLooseSections()
    {
      // Get all sections where from and to nodes are empty, and the sections length is greater than 0.
      var looseSections = _gisData.GetGisObjects(EntityType.Section)
        .Where(sec => ((Section)sec).FromNodeReference == Guid.Empty && ((Section)sec).ToNodeReference == Guid.Empty && ((Section)sec).Length > 0);
      foreach (Section currentSection in looseSections)
      {
        // Laterals that have a connection observation are left out; they are expected to be drawn
        // from that connection instead.
        bool isNotConnectedLateral = currentSection.IsLateralType && _gisData.GetLateralConnectionObservation(currentSection) != null;

        if (!isNotConnectedLateral)
        {
          // Every call advances the shared start point by 20 on x, so loose sections and new tree
          // roots line up side by side.
          Point3D startPoint = GetStartPoint();
          // Each loose section is drawn straight along +y from its own start point, so a 35-unit
          // pipe runs from (x,0,0) to (x,35,0).
          Point3D endPoint = startPoint + new Vector3D(0, 1, 0) * currentSection.Length;

          currentSection.ShapeDirty = LineStringShape.Create(new List<Point3D>
            {
              startPoint,
              endPoint
            });
          currentSection.ShapeWKT = currentSection.ShapeDirty.ToWKTString(MeasurementType.Unknown);
          var section = DTOFactory.PrepareEntity(EntityType.Section) as WCSection;
          section.m_id = currentSection.Id;
          section.OBJ_Shape_WKT = currentSection.ShapeWKT;
          section.OBJ_Type = currentSection.Type;
          ModifiedEntities.Add(section);
        }
      }
    }

    /// <summary>
    /// Steps through all nodes and present their topology.
    /// </summary>
    /// <returns>Collection of built topologies.</returns>
    public Dictionary<Guid, List<TopologyElement>> Arrange()
    {
      int index = 0;
      // A node is taken as a root only when no section starts from it, that is a downstream end.
      // After any root is handled the scan restarts at 0 because the list has shrunk. Nodes in a
      // cycle with no such end are never picked and stay unarranged.
      while (TopologyIsNotArranged(index))
      {
        var node = _notArranged[index];

        /// Get all sections that the node features in.
        var currentNodeSections = _gisData.GetNodeSections(node.Id);
        var hasNoSection = NodeIsNotConnected(currentNodeSections.Count());

        if (hasNoSection)
        {
          CreateTopologyRoot(node);
          _notArranged.Remove(node);

          // There is no need calculate the topology position.
          // If elements are connected with sections they are probably already placed.

          index = 0;
          continue;
        }

        var isNotBottomNode = IsNotBottomNode(node, currentNodeSections);
        if (isNotBottomNode)
        {
          index++;
          continue;
        }

        CreateTopologyRoot(node);
        ArrangeTopologyFromRootNode(_topologies[node.Id]);
        _notArranged.Remove(node);
        index = 0;
      }
      return _topologies;
    }

    private bool TopologyIsNotArranged(int index)
    {
      return _notArranged.Count > 0 && index < _notArranged.Count;
    }

    private bool IsNotBottomNode(Node node, IEnumerable<Section> sections)
    {
      return sections.Any(sec => sec.FromNodeReference == node.Id);
    }

    private bool NodeIsNotConnected(int sectionsCount)
    {
      return sectionsCount == 0;
    }

    private void CreateTopologyRoot(Node node)
    {
      TopologyElement topologyElement = new TopologyElement
      {
        Node = node,
        Parent = null
      };
      _topologies.Add(node.Id, new List<TopologyElement> { topologyElement });
    }

    /// <summary>
    /// Steps through all sections connected with the current node. 
    /// Depending on the sections direction, the target node is saved into the topology.
    /// </summary>
    /// <param name="topology">Topology structure.</param>
    private void ArrangeTopologyFromRootNode(List<TopologyElement> topology)
    {
      // topology grows inside the loop, so the tree is filled breadth-first until no new nodes
      // turn up.
      for (int i = 0; i < topology.Count; i++)
      {
        var currentElement = topology[i];
        var connectedSections = _gisData.GetNodeSections(currentElement.Node.Id)
                                        .Where(section => NotConnectedWithParent(section, currentElement.Parent));

        foreach (var section in connectedSections)
        {
          // At this point sections shapes may not be valid anymore. They will be recalculated later.
          section.RecalculationNeeded = true;

          _gisData.GetPipeNodes(section, out Node fromNode, out Node toNode);

          // The node type depends if we are searching down or up stream.
          var childNode = fromNode == currentElement.Node ? toNode : fromNode;

          // Prevents loops: a node reached through a second pipe stays under the parent that found
          // it first.
          if (topology.Any(element => element.Node == childNode))
            continue;

          TopologyElement childElement = new TopologyElement
          {
            Parent = currentElement,
            Node = childNode
          };
          topology.Add(childElement);
          currentElement.Children.Add(childElement);
          // Nodes claimed by this tree are taken out so they never become roots of another tree.
          _notArranged.Remove(childNode);
        }
      }
    }

    /// <summary>
    /// Determines proper calculation from the topologies.
    /// </summary>
    public void Position()
    {
      foreach (var topology in _topologies.Values)
      {
        if (topology.Count == 0)
          continue;

        // An index of 0 means the root itself has a position, which CalculateFromTopologyRoot
        // already handles; only a positioned element deeper in the tree needs the walk back up to
        // the root.
        if (AtLeastOneNodeHasPosition(topology, out int positionIndex) && positionIndex > 0)
        {
          CalculateFromIndex(topology, positionIndex);
        }
        else
        {
          CalculateFromTopologyRoot(topology);
        }
      }
    }

    private bool AtLeastOneNodeHasPosition(List<TopologyElement> topology, out int nodeIndex)
    {
      for (int i = 0; i < topology.Count; i++)
      {
        if (topology[i].HasPosition)
        {
          nodeIndex = i;
          return true;
        }
      }
      nodeIndex = -1;
      return false;
    }

    private void CalculateFromIndex(List<TopologyElement> topology, int startIndex)
    {
      TopologyElement currentElement = topology[startIndex];
      TopologyElement parent = currentElement.Parent;
      // Walks from the positioned element up to the root, placing each parent relative to its
      // already placed child, then spreading that parent's other children and their subtrees.
      while (parent != null)
      {
        var childDirection = GetDirectionToParent(parent, currentElement);
        var connectingSection = _gisData.GetNodeSections(currentElement.Node.Id)
                                    .Where(section => IsParentConnection(section, parent))                           
                                    .FirstOrDefault();

        CalculateNodePosition(currentElement.Node, parent.Node, childDirection, connectingSection);

        SetChildrenPosition(parent);

        // Calculate position for all siblings
        var siblingsToProcess = parent.Children.Where(child => child != currentElement).ToList();
        ProcessSiblingsSubTree(siblingsToProcess);

        currentElement = parent;
        parent = currentElement.Parent;
      }

      // Calculate children from the deepest element with position
      for (int i = startIndex; i < topology.Count; i++)
      {
        var element = topology[i];
        SetChildrenPosition(element);
      }
    }

    private void ProcessSiblingsSubTree(List<TopologyElement> elementsToProcess)
    {
      // The list grows while it is iterated, so every descendant of the given siblings is visited
      // in breadth-first order.
      for (int i = 0; i < elementsToProcess.Count; i++)
      {
        var child = elementsToProcess[i];
        SetChildrenPosition(child);
        elementsToProcess.AddRange(child.Children);
      }
    }

    /// <summary>
    /// Determines if the first element has position and calculates all children.
    /// </summary>
    private void CalculateFromTopologyRoot(List<TopologyElement> topology)
    {
      if (!topology.First().HasPosition)
      {
        SetRootElement(topology.First());
      }

      foreach (var element in topology)
      {
        SetChildrenPosition(element);
      }
    }

    /// <summary>
    /// Sets all children position depending on a parent position.
    /// </summary>
    private void SetChildrenPosition(TopologyElement element)
    {
      Matrix3D rotationBetweenChildren = GetRotationBetweenChildElements(element.Children.Count);
      var childrenDirection = rotationBetweenChildren.Transform(new Vector3D(1, 0, 0));
      childrenDirection.Normalize();

      var connectedSections = _gisData.GetNodeSections(element.Node.Id)
                                      .Where(section => NotConnectedWithParent(section, element.Parent));

      for (int i = 0; i < element.Children.Count; i++)
      {
        var child = element.Children[i];

        if (!child.HasPosition)
        {
          var connectingSection = GetPipeConnectingWithChild(element.Node, child.Node, connectedSections);
          CalculateNodePosition(element.Node, child.Node, childrenDirection, connectingSection);
        }
        // The direction is rotated for every child, positioned or not, so each child keeps its own
        // angular slot no matter which siblings already had a shape.
        childrenDirection = rotationBetweenChildren.Transform(childrenDirection);
      }
    }

    /// <summary>
    /// Calculates node position depending if the connection is a pipe or connection knuckle.
    /// </summary>
    /// <param name="nodeWithPosition">Parent node.</param>
    /// <param name="calculatedNode">Child node.</param>
    /// <param name="direction">Position direction.</param>
    /// <param name="connectingPipe">Connecting pipe.</param>
    private void CalculateNodePosition(Node nodeWithPosition, Node calculatedNode, Vector3D direction, Section connectingPipe)
    {
      // A valid pipe shape wins over any length: the child is snapped to the pipe's own end point
      // instead of being laid out by angle.
      var pipeEndPoint = connectingPipe.Shape?.ShapeState == ShapeState.Valid
                                ? ShapeGenerator.GetNodePositionFromPipe(connectingPipe, calculatedNode)
                                : null;

      ShapeWKT newShape = null;
      if (pipeEndPoint.HasValue)
      {
        newShape = NodeShapePointHelper.Chamber.CreateNewShape(pipeEndPoint.Value, calculatedNode.Height);
      }
      else
      {
        var pipeLength = GetPipeLength(connectingPipe);
        newShape = nodeWithPosition.ShapeDirty.DeepCopy();
        // When no length can be derived the child is placed 10 units away, so nodes never stack on
        // the parent's point.
        newShape.Move(direction * (pipeLength != 0 ? pipeLength : 10));
      }

      calculatedNode.ShapeDirty = newShape;
      calculatedNode.ShapeWKT = newShape?.ToWKTString(MeasurementType.Unknown);

      var node = DTOFactory.PrepareEntity(EntityType.Node) as WCNode;
      node.m_id = calculatedNode.Id;
      node.OBJ_Shape_WKT = calculatedNode.ShapeWKT;
      node.OBJ_Type = calculatedNode.Type;
      ModifiedEntities.Add(node);
    }

    private static Matrix3D GetRotationBetweenChildElements(int childCount)
    {
      // The childDirection normalized vector x - axis will be changed for each children.
      double space = 180 / (childCount + 1);
      Matrix3D rotateChildren = new Matrix3D();
      rotateChildren.Rotate(new Quaternion(new Vector3D(0.0, 0.0, 1.0), space));
      return rotateChildren;
    }

    private static Vector3D GetDirectionToParent(TopologyElement parent, TopologyElement child)
    {
      int childOrderIndex = parent.Children.Count;
      int order = 1;
      for (int i = 0; i < parent.Children.Count; i++)
      {
        if (parent.Children[i] == child)
        {
          order = i + 1;
          break;
        }
      }

      // Same integer division as the sibling spread, so for 3 children the second child sits at
      // 180 / 4 * 2 = 90 degrees from the negative x axis. Starting from (-1,0,0) points from the
      // child back toward the parent, mirroring the direction SetChildrenPosition used from the
      // parent side.
      double angle = 180 / (childOrderIndex + 1) * order;
      Matrix3D rotateChild = new Matrix3D();
      rotateChild.Rotate(new Quaternion(new Vector3D(0, 0, 1), angle));

      return rotateChild.Transform(new Vector3D(-1, 0, 0));
    }

    /// <summary>
    /// Gets the section that is connecting the two nodes in any orientation.
    /// </summary>
    /// <param name="node">The parent node.</param>
    /// <param name="childNode">The child node.</param>
    /// <param name="sections">List of sections to search for connecting pipe.</param>
    private static Section GetPipeConnectingWithChild(Node node, Node childNode, IEnumerable<Section> sections)
    {
      return sections.Where(section => (section.ToNodeReference == node.Id && section.FromNodeReference == childNode.Id) ||
                                       (section.FromNodeReference == node.Id && section.ToNodeReference == childNode.Id)).FirstOrDefault();
    }

    private double GetPipeLength(Section pipe)
    {
      // Length falls back from the recorded pipe length to the inspected length, then to the
      // furthest observation distance, and finally to 0.
      if (pipe.Length > 0)
        return pipe.Length;

      if (pipe.LatestInspection?.InspectedLength > 0)
      {
        return pipe.LatestInspection.InspectedLength;
      }

      if (pipe.LatestInspection == null)
        return 0;

      var observations = _gisData.GetObservations(pipe.LatestInspection.Id);
      if (observations.Count > 0)
      {
        return observations.Max(obs => obs.Distance);
      }
      return 0;
    }

    private void SetRootElement(TopologyElement root)
    {
      var startPoint = GetStartPoint();

      if (root.Node?.Shape != null)
      {
        // A root that already has a shape object gets the start point appended to it; only a
        // missing shape gets a new cover shape.
        root.Node.Shape.AddPoint(startPoint);
      }
      else
      {
        root.Node.Shape = NodeShapePointHelper.Cover.CreateNewShape(startPoint, root.Node.Height);
      }
      root.Node.ShapeWKT = root.Node.ShapeDirty.ToWKTString(MeasurementType.Unknown);

      var node = DTOFactory.PrepareEntity(EntityType.Node) as WCNode;
      node.m_id = root.Node.Id;
      node.OBJ_Shape_WKT = root.Node.ShapeWKT;
      node.OBJ_Type = root.Node.Type;
      ModifiedEntities.Add(node);
    }

    private Point3D GetStartPoint()
    {
      // The returned point is the one before the shift: with a start of (0,0,0), callers get
      // (0,0,0), (20,0,0), (40,0,0) in turn.
      Point3D startPoint = _nextTopologyStartPoint;
      _nextTopologyStartPoint += new Vector3D(20, 0, 0); // Setup position for next topology
      return startPoint;
    }

    #endregion GraphPositioning

    #region GetChildrenOf

    internal List<IGisObject> GetEntitiesConnectedWith(IGisObject gisObject, Boolean connectedUpstream)
    {
      // The starting object is always the first entry of the result.
      var connectedEntities = new List<IGisObject> { gisObject };

      List<Node> nodesToProcess = PrepareSearchScope(gisObject, connectedUpstream, connectedEntities);

      // Step through nodes from a collection created in previous loop
      // in order to end up with other connected parts of a network
      // recognize collection as it is growing by the next iteration
      for (int index = 0; index < nodesToProcess.Count; index++)
      {
        var node = nodesToProcess[index];
        if (node == null || nodesToProcess.IndexOf(node) < index)
          continue;
        if (!connectedEntities.Contains(node))
          connectedEntities.Add(node);
        // Sections already collected are skipped, which stops the search from turning back along
        // the pipe it came from and from looping in cycles.
        var pipeSections = _gisData.GetNodeSections(node.Id).Where(section => !connectedEntities.Contains(section)).ToList();
        connectedEntities.AddRange(pipeSections);
        foreach (Section section in pipeSections)
        {
          connectedEntities.AddRange(GetEntitiesFromLaterals(section));

          _gisData.GetPipeNodes(section, out Node fromNode, out Node toNode);
          // Nodes may be queued more than once; repeated visits are skipped at the top of the
          // loop, and a node already listed (a lateral's end) is not listed again.
          nodesToProcess.Add(node == fromNode ? toNode : fromNode);

        }
      }

      return connectedEntities;
    }

    private List<Node> PrepareSearchScope(IGisObject gisObject, Boolean connectedUpstream, List<IGisObject> connectedEntities)
    {
      var nodesToProcess = new List<Node>();

      var nodeToStartWith = gisObject as Node;
      if (nodeToStartWith != null)
      {
        var pipeSections = _gisData
                          .GetNodeSections(nodeToStartWith.Id)
                          .Where(section => connectedUpstream ? section.ToNodeReference == nodeToStartWith.Id : section.FromNodeReference == nodeToStartWith.Id);

        connectedEntities.AddRange(pipeSections);

        foreach (var section in pipeSections)
        {
          connectedEntities.AddRange(GetEntitiesFromLaterals(section));

          Node node = _gisData.GetGisObject(connectedUpstream ? section.FromNodeReference : section.ToNodeReference, EntityType.Node) as Node;
          nodesToProcess.Add(node);
        }
      }
      else
      {
        var sectionToStartWith = gisObject as Section;
        if (sectionToStartWith != null)
        {
          connectedEntities.AddRange(GetEntitiesFromLaterals(sectionToStartWith));

          _gisData.GetPipeNodes(sectionToStartWith, out Node fromNode, out Node toNode);
          // From a section, upstream continues at its from node and downstream at its to node.
          nodesToProcess.Add(connectedUpstream ? fromNode : toNode);
        }
      }

      return nodesToProcess;
    }

    /// <summary>
    /// Finds connected sections - laterals.
    /// </summary>
    private List<IGisObject> GetEntitiesFromLaterals(Section section)
    {
      var connectedEntities = new List<IGisObject>();

      var laterals = _gisData.GetSectionLaterals(section.Id);
      connectedEntities.AddRange(laterals);

      foreach (var lateral in laterals)
      {
        _gisData.GetPipeNodes(lateral, out Node fromNode, out Node toNode);
        // A lateral may lack one or both end nodes; only the ends that exist are added.
        if (fromNode != null)
          connectedEntities.Add(fromNode);

        if (toNode != null)
          connectedEntities.Add(toNode);
      }

      return connectedEntities;
    }
    #endregion GetChildrenOf
  }

  /// <summary>
  /// Represents an element of the ValvaRia.GIS network.
  /// </summary>
  internal class TopologyElement
  {
    /// <summary>
    /// Gets or sets the parent element.
    /// </summary>
    public TopologyElement Parent { get; set; }

    /// <summary>
    /// Gets or sets the node.
    /// </summary>
    public Node Node { get; set; }

    /// <summary>
    /// Gets if the node has position.
    /// </summary>
    public bool HasPosition => Node.ShapeDirty?.Points?.Count() > 0;

    /// <summary>
    /// Gets or sets child elements.
    /// </summary>
    public List<TopologyElement> Children { get; set; } = new List<TopologyElement>();
  }
}
