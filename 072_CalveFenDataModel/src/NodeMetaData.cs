/*
 * A metadata record whose ModelTypeAttachedTo reports Node as its owner.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model
{
    public class NodeMetaData : MetaDataModel
    {
        public override Type ModelTypeAttachedTo => typeof(Node);
    }
}
