/*
 * Holds a network node's identity, levels and flags. Equality is by value. Equals and GetHashCode
 * use the same eight properties: PK, Key, IsConnectorNode, IsVirtualNode, HasShape, Size1, CoverZ
 * and ChamberZ. InvertLevel, Type and Shape therefore never affect equality.
 */
using System;
using System.Collections.Generic;

namespace ValvaRia.Measurement3D.Models {
   public class Node {
      public Guid PK { get; set; }
      public string Key { get; set; }
      public string Shape { get; set; }
      public bool IsConnectorNode { get; set; }
      public bool HasShape { get; set; }
      public double? Size1 { get; set; }
      public double? CoverZ { get; set; }
      public double? ChamberZ { get; set; }
      public double? InvertLevel { get; set; }
      public bool IsVirtualNode { get; set; }
      public string Type { get; set; }

      /// <summary>
      /// Copies every compared property plus InvertLevel and Type, so a fresh clone always equals
      /// its source.
      /// </summary>
      public Node Clone() {
         return new Node {
            PK = this.PK,
            Key = this.Key,
            IsConnectorNode = this.IsConnectorNode,
            HasShape = this.HasShape,
            Size1 = this.Size1,
            CoverZ = this.CoverZ,
            ChamberZ = this.ChamberZ,
            InvertLevel = this.InvertLevel,
            IsVirtualNode = this.IsVirtualNode,
            Type = Type
         };
      }

      public override bool Equals(object obj) {
         if (!(obj is Node node)) {
            return false;
         }

         return node.PK == this.PK &&
                node.IsConnectorNode == this.IsConnectorNode &&
                node.HasShape == this.HasShape &&
                node.Key == this.Key &&
                node.Size1 == this.Size1 &&
                node.IsVirtualNode == this.IsVirtualNode &&
                node.CoverZ == this.CoverZ &&
                node.ChamberZ == this.ChamberZ;
      }

      /// <summary>
      /// Combines the same properties that Equals compares, so nodes that compare equal always hash
      /// alike; the hash changes if any of those settable properties changes.
      /// </summary>
      public override int GetHashCode() {
         var hashCode = -529375312;
         hashCode = hashCode * -1521134295 + PK.GetHashCode();
         hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Key);
         hashCode = hashCode * -1521134295 + IsConnectorNode.GetHashCode();
         hashCode = hashCode * -1521134295 + IsVirtualNode.GetHashCode();
         hashCode = hashCode * -1521134295 + HasShape.GetHashCode();
         hashCode = hashCode * -1521134295 + Size1.GetHashCode();
         hashCode = hashCode * -1521134295 + CoverZ.GetHashCode();
         hashCode = hashCode * -1521134295 + ChamberZ.GetHashCode();
         return hashCode;
      }
   }
}
