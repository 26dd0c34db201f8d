/*
 * Holds a section's key, its from and to node keys, and the depth and invert at each end, tracking
 * whether any of the four decimal values has changed. Each decimal setter stores a differing value
 * and sets HasChanges, while the Guid properties never do. EndInit clears the flag, so values
 * assigned before it form the unchanged baseline; BeginInit does nothing.
 */
using System;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.LOGIC.CommonFeatures
{
    public class InvertLevelsSectionData : ISupportInitialize
    {
        private decimal? _fromNodeDepth;
        private decimal? _fromNodeInvert;
        private decimal? _toNodeDepth;
        private decimal? _toNodeInvert;

        /// <summary>
        /// Only the four decimal setters set this true and only EndInit sets it false, so it stays
        /// true even when a value is put back to its loaded amount.
        /// </summary>
        public bool HasChanges { get; private set; } = false;

        public Guid SectionPk { get; set; }

        public Guid? FromNode { get; set; }

        public Guid? ToNode { get; set; }

        public decimal? FromNodeDepth
        {
            get
            {
                return _fromNodeDepth;
            }
            set
            {
                if (value != _fromNodeDepth)
                {
                    _fromNodeDepth = value;
                    HasChanges = true;
                }
            }
        }

        public decimal? FromNodeInvert
        {
            get
            {
                return _fromNodeInvert;
            }
            set
            {
                if (value != _fromNodeInvert)
                {
                    _fromNodeInvert = value;
                    HasChanges = true;
                }
            }
        }

        public decimal? ToNodeDepth
        {
            get
            {
                return _toNodeDepth;
            }
            set
            {
                if (value != _toNodeDepth)
                {
                    _toNodeDepth = value;
                    HasChanges = true;
                }
            }
        }

        public decimal? ToNodeInvert
        {
            get
            {
                return _toNodeInvert;
            }
            set
            {
                if (value != _toNodeInvert)
                {
                    _toNodeInvert = value;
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
