/*
 * Holds a node's depth to invert, invert and cover level, and tracks whether any of those three
 * has changed since loading. Their setters raise HasChanges only when a different value arrives,
 * while NodePk and ShapeWkt never touch it; EndInit resets the flag, so values set before it count
 * as the loaded state.
 */
using System;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.LOGIC.CommonFeatures
{
    public class InvertLevelsNodeData : ISupportInitialize
    {
        private decimal? _depthToInvert;
        private decimal? _nodeInvert;
        private decimal? _coverLevel;

        public bool HasChanges { get; private set; } = false;

        public Guid NodePk { get; set; }

        public decimal? DepthToInvert
        {
            get
            {
                return _depthToInvert;
            }
            set
            {
                // Lifted decimal comparison treats null against null, or 2.0 against 2.00, as
                // equal and leaves HasChanges alone, while null against 0 marks a change.
                if (value != _depthToInvert)
                {
                    _depthToInvert = value;
                    HasChanges = true;
                }
            }
        }

        public string ShapeWkt { get; set; }

        public decimal? CoverLevel
        {
            get
            {
                return _coverLevel;
            }
            set
            {
                if (value != _coverLevel)
                {
                    _coverLevel = value;
                    HasChanges = true;
                }
            }
        }

        public decimal? NodeInvert
        {
            get
            {
                return _nodeInvert;
            }
            set
            {
                if (value != _nodeInvert)
                {
                    _nodeInvert = value;
                    HasChanges = true;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            HasChanges = false;
        }
    }
}
