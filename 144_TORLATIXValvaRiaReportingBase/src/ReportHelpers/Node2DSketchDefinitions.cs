/*
 * Static lookup tables that describe how each node type (manholes, gullies, traps and so on) is
 * drawn as a 2D sketch from stacked parts, and which picture goes with each part.
 * Node2DSketchByType gives each listed node type a required first part, an optional last part and
 * a set of optional parts. NodePartList runs the other way: it ties each part type to a short code
 * and to the node types that can contain it. NodePartImage picks its picture from the project
 * resources by part type. All of these are plain field initializers with nothing linking them, so
 * each table has to be edited by hand.
 */
using System.Collections.Generic;
using System.Drawing;
using TORLATIX.ValvaRia.Reporting.Base.Properties;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
    /// <summary>
    /// Holds only static field-initialized data, built once when the class is first used; no code
    /// in this class reads or checks it.
    /// </summary>
    public static class Node2DSketchDefinitions
    {
        /// <summary>
        /// Membership is set by hand and is not derived from the sketch table below:
        /// PumpingStation, for example, has Taper among its optional parts there yet is absent
        /// here.
        /// </summary>
        public static List<NodeType> NodeTypesWithTaper = new List<NodeType>
        {
            NodeType.Manhole, NodeType.Catchpit, NodeType.Soakaway
        };

        /// <summary>
        /// Keyed by node type, so reading a type that is not listed here through the indexer throws
        /// KeyNotFoundException. Seven types start with the shared Cover part and end with their
        /// own chamber or body part. GreaseTrap and Interceptor use their own cover and
        /// adjusting-layer parts. The last six (the three traps, Inlet, Outlet, RoddingEye) set
        /// only First, which leaves Last null and Optional as the empty list from Node2DSketch's
        /// initializer.
        /// </summary>
        public static Dictionary<NodeType, Node2DSketch> Node2DSketchByType = new Dictionary<NodeType, Node2DSketch>{
            {
                NodeType.Manhole, new Node2DSketch
                {
                    First = NodePartType.Cover,
                    Last = NodePartType.ChamberMH,
                    Optional =new List<NodePartType>()
                    {
                        NodePartType.AdjustmentLayer,
                        NodePartType.Shaft ,
                        NodePartType.Taper ,
                        NodePartType.ReducingSlab ,
                        NodePartType.LandingSlab
                    }
                }
            },
            {
                NodeType.InspectionChamber, new Node2DSketch
                {
                    First = NodePartType.Cover,
                    Last = NodePartType.ChamberIC,
                    Optional =new List<NodePartType>{NodePartType.AdjustmentLayer}
                }
            },
            {
                NodeType.Lamphole, new Node2DSketch
                {
                    First = NodePartType.Cover,
                    Last = NodePartType.Lamphole,
                    Optional =new List<NodePartType>(){NodePartType.AdjustmentLayer}
                }
            },
            {
                NodeType.Gully, new Node2DSketch
                {
                    First = NodePartType.Cover,
                    Last = NodePartType.Gully,
                    Optional =new List<NodePartType>() {NodePartType.AdjustmentLayer}
                }
            },
            {
                NodeType.Catchpit, new Node2DSketch
                {
                    First = NodePartType.Cover,
                    Last = NodePartType.ChamberCP,
                    Optional =new List<NodePartType>()
                    {NodePartType.AdjustmentLayer,
                        NodePartType.Shaft ,
                        NodePartType.Taper ,
                        NodePartType.ReducingSlab ,
                        NodePartType.LandingSlab
                    }
                }
            },
            {
                NodeType.Soakaway, new Node2DSketch
                {
                    First = NodePartType.Cover,
                    Last = NodePartType.ChamberSK,
                    Optional =new List<NodePartType>()
                    {
                        NodePartType.AdjustmentLayer,
                        NodePartType.Shaft ,
                        NodePartType.Taper ,
                        NodePartType.ReducingSlab ,
                        NodePartType.LandingSlab
                    }
                }
            },
            {
                NodeType.PumpingStation, new Node2DSketch
                {
                    First = NodePartType.Cover,
                    Last = NodePartType.PumpingChamber,
                    Optional =new List<NodePartType>()
                    {
                        NodePartType.AdjustmentLayer,
                        NodePartType.Shaft ,
                        NodePartType.Taper ,
                        NodePartType.PipeIn
                    }
                }
            },
            {
                NodeType.Interceptor, new Node2DSketch
                {
                    First = NodePartType.InterceptorCover,
                    Last = NodePartType.Interceptor,
                    Optional =new List<NodePartType>()
                    {
                        NodePartType.InterceptorAdjustyingLayer,
                        NodePartType.InterceptorShaft
                    }
                }
            },
            {
                NodeType.GreaseTrap, new Node2DSketch
                {
                    First = NodePartType.GreaseTrapCover,
                    Last = NodePartType.GreaseTrap,
                    Optional =new List<NodePartType>{NodePartType.GreaseTrapAdjustingLayer}
                }
            },
            {
                NodeType.WinserTrap, new Node2DSketch
                {
                    First = NodePartType.WinserTrap
                }
            },
            {
                NodeType.BuchanTrap, new Node2DSketch
                {
                    First = NodePartType.BuchanTrap
                }
            },
            {
                NodeType.RunningTrap, new Node2DSketch
                {
                    First = NodePartType.RunningTrap
                }
            },
            {
                NodeType.Inlet, new Node2DSketch
                {
                    First = NodePartType.Inlet
                }
            },
            {
                NodeType.Outlet, new Node2DSketch
                {
                    First = NodePartType.Outlet
                }
            },
             {
                NodeType.RoddingEye, new Node2DSketch
                {
                    First = NodePartType.RoddingEye
                }
            },
        };

        /// <summary>
        /// No part type appears twice here. For the shared parts, the NodeTypes lists match the
        /// sketch table above: Shaft and Taper name the four types whose Optional lists hold them,
        /// and ReducingSlab and LandingSlab name the three without PumpingStation. The four chamber
        /// parts share the code CHA, covers COV, adjusting layers TOP and shafts SHA, so a code
        /// alone does not identify a part type. Entries that set no NodePartTypeString leave it
        /// null. PipeOut belongs to no sketch above and has an empty NodeTypes list.
        /// </summary>
        public static List<NodePartImage> NodePartList = new List<NodePartImage>
        {
            new NodePartImage
            {
                // Cover and AdjustmentLayer list the same seven node types, exactly those whose
                // sketches begin with Cover and allow AdjustmentLayer.
                NodePartType = NodePartType.Cover,
                NodePartTypeString = "COV",
                NodeTypes = new List<NodeType>{NodeType.Manhole, NodeType.InspectionChamber , NodeType.Lamphole, NodeType.Gully, NodeType.Catchpit, NodeType.Soakaway, NodeType.PumpingStation}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.AdjustmentLayer,
                NodePartTypeString = "TOP",
                NodeTypes = new List<NodeType>{NodeType.Manhole, NodeType.InspectionChamber , NodeType.Lamphole, NodeType.Gully, NodeType.Catchpit, NodeType.Soakaway, NodeType.PumpingStation}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.Shaft,
                NodePartTypeString = "SHA",
                NodeTypes = new List<NodeType>{NodeType.Manhole, NodeType.Catchpit, NodeType.Soakaway, NodeType.PumpingStation}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.Taper,
                NodePartTypeString = "TAP",
                NodeTypes = new List<NodeType>{NodeType.Manhole, NodeType.Catchpit, NodeType.Soakaway, NodeType.PumpingStation}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.ReducingSlab,
                NodePartTypeString = "RES",
                NodeTypes = new List<NodeType>{NodeType.Manhole, NodeType.Catchpit, NodeType.Soakaway}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.LandingSlab,
                NodePartTypeString = "LAN",
                NodeTypes = new List<NodeType>{NodeType.Manhole, NodeType.Catchpit, NodeType.Soakaway}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.ChamberMH,
                NodePartTypeString = "CHA",
                NodeTypes = new List<NodeType>{NodeType.Manhole}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.ChamberIC,
                NodePartTypeString = "CHA",
                NodeTypes = new List<NodeType>{NodeType.InspectionChamber }
            },
            new NodePartImage
            {
                NodePartType = NodePartType.ChamberCP,
                NodePartTypeString = "CHA",
                NodeTypes = new List<NodeType>{NodeType.Catchpit }
            },
            new NodePartImage
            {
                NodePartType = NodePartType.ChamberSK,
                NodePartTypeString = "CHA",
                NodeTypes = new List<NodeType>{NodeType.Soakaway }
            },
            new NodePartImage
            {
                NodePartType = NodePartType.Gully,
                NodeTypes = new List<NodeType>{NodeType.Gully }
            },
            new NodePartImage
            {
                NodePartType = NodePartType.Lamphole,
                NodeTypes = new List<NodeType>{NodeType.Lamphole }
            },
            new NodePartImage
            {
                NodePartType = NodePartType.PipeIn,
                NodeTypes = new List<NodeType>{NodeType.PumpingStation}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.PipeOut,
                NodeTypes = new List<NodeType>()
            },
            new NodePartImage
            {
                NodePartType = NodePartType.PumpingChamber,
                NodeTypes = new List<NodeType>{NodeType.PumpingStation}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.WinserTrap,
                NodeTypes = new List<NodeType>{NodeType.WinserTrap}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.BuchanTrap,
                NodeTypes = new List<NodeType>{NodeType.BuchanTrap}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.RunningTrap,
                NodeTypes = new List<NodeType>{NodeType.RunningTrap}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.Inlet,
                NodeTypes = new List<NodeType>{NodeType.Inlet}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.Outlet,
                NodeTypes = new List<NodeType>{NodeType.Outlet}
            },
                        new NodePartImage
            {
                NodePartType = NodePartType.RoddingEye,
                NodeTypes = new List<NodeType>{NodeType.RoddingEye}
            },

            new NodePartImage
            {
                NodePartType = NodePartType.GreaseTrapCover,
                NodePartTypeString = "COV",
                NodeTypes = new List<NodeType>{NodeType.GreaseTrap }
            },
            new NodePartImage
            {
                NodePartType = NodePartType.GreaseTrapAdjustingLayer,
                NodePartTypeString = "TOP",
                NodeTypes = new List<NodeType>{NodeType.GreaseTrap}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.GreaseTrap,
                NodeTypes = new List<NodeType>{NodeType.GreaseTrap }
            },
            new NodePartImage
            {
                NodePartType = NodePartType.InterceptorCover,
                NodePartTypeString = "COV",
                NodeTypes = new List<NodeType>{NodeType.Interceptor }
            },
            new NodePartImage
            {
                NodePartType = NodePartType.InterceptorAdjustyingLayer,
                NodePartTypeString = "TOP",
                NodeTypes = new List<NodeType>{NodeType.Interceptor}
            },
            new NodePartImage
            {
                NodePartType = NodePartType.InterceptorShaft,
                NodePartTypeString = "SHA",
                NodeTypes = new List<NodeType>{NodeType.Interceptor }
            },
            new NodePartImage
            {
                NodePartType = NodePartType.Interceptor,
                NodeTypes = new List<NodeType>{NodeType.Interceptor}
            },
        };
    }

    /// <summary>
    /// Shape of one node's sketch: a required First part, an optional Last part and any number of
    /// Optional parts.
    /// </summary>
    public class Node2DSketch
    {
        /// <summary>
        /// Not nullable, so an entry that never sets it holds the enum's default value rather than
        /// null.
        /// </summary>
        public NodePartType First;
        /// <summary>
        /// Nullable because single-part node types set only First and leave this null.
        /// </summary>
        public NodePartType? Last;
        /// <summary>
        /// Starts as an empty list, so sketches that never set Optional still hand callers a list
        /// to enumerate rather than null. An object initializer that sets Optional replaces this
        /// list instead of adding to it.
        /// </summary>
        public List<NodePartType> Optional = new List<NodePartType>();
    }

    /// <summary>
    /// Couples a part type with its short code, the node types that use it and its picture.
    /// </summary>
    public class NodePartImage
    {
        /// <summary>
        /// Short code such as COV, TOP, SHA or CHA, shared by several part types. It is null for
        /// entries that do not set it, such as Gully, the traps, Interceptor and PipeIn.
        /// </summary>
        public string NodePartTypeString;
        /// <summary>
        /// Drives the switch in Image. Each part type listed in NodePartList has a case there, so
        /// none of those entries reaches the null default.
        /// </summary>
        public NodePartType NodePartType;
        /// <summary>
        /// Has no initializer, so an instance created without it holds null. Every entry in
        /// NodePartList sets it, PipeOut with an empty list.
        /// </summary>
        public List<NodeType> NodeTypes;

        /// <summary>
        /// Worked out on each read from the current NodePartType, with nothing cached in this
        /// class, so changing NodePartType changes the picture returned.
        /// </summary>
        public Bitmap Image
        {
                get
                {
                    // Each case reads the named bitmap property of the project's generated
                    // Resources class.
                    switch (NodePartType)
                    {
                        case NodePartType.Cover: return Resources.Cover;
                        case NodePartType.AdjustmentLayer: return Resources.Adjustment_layer;
                        case NodePartType.Shaft: return Resources.Shaft;
                        case NodePartType.Taper: return Resources.Taper;
                        case NodePartType.ReducingSlab: return Resources.Reducing_Slab;
                        case NodePartType.LandingSlab: return Resources.Landing_Slab;
                        // The four chamber parts map to separate pictures even though NodePartList
                        // gives them the same CHA code.
                        case NodePartType.ChamberMH: return Resources.Chamber_MH;
                        case NodePartType.ChamberIC: return Resources.Chamber_IC;
                        case NodePartType.ChamberCP: return Resources.Chamber_CP;
                        case NodePartType.ChamberSK: return Resources.Chamber_SK;
                        case NodePartType.Gully: return Resources.Gully;
                        case NodePartType.Lamphole: return Resources.Lamphole;
                        case NodePartType.PipeIn: return Resources.Pipe_In;
                        case NodePartType.PipeOut: return Resources.Pipe_Out;
                        case NodePartType.PumpingChamber: return Resources.Pumping_Chamber;
                        case NodePartType.WinserTrap: return Resources.Winser_Trap;
                        case NodePartType.BuchanTrap: return Resources.Buchan_Trap;
                        case NodePartType.RunningTrap: return Resources.Running_Trap;
                        case NodePartType.Inlet: return Resources.Inlet;
                        case NodePartType.Outlet: return Resources.Outlet;
                        case NodePartType.RoddingEye: return Resources.Rodding_Eye;
                        case NodePartType.GreaseTrapCover: return Resources.Grease_Trap_Cover;
                        case NodePartType.GreaseTrapAdjustingLayer: return Resources.Grease_Trap_Adjusting_Layer;
                        case NodePartType.GreaseTrap: return Resources.Grease_Trap;
                        case NodePartType.InterceptorCover: return Resources.Interceptor_Cover;
                        case NodePartType.InterceptorAdjustyingLayer: return Resources.Interceptor_Adjusting_Layer;
                        case NodePartType.InterceptorShaft: return Resources.Interceptor_Shaft;
                        case NodePartType.Interceptor: return Resources.Interceptor;
                        // Any part type without a case above yields null, so callers that draw the
                        // picture must allow for a missing image.
                        default: return null;
                    }
                }
            
        }
    }
}
