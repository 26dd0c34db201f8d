/*
 * Mesh for the crawler marker. It keeps its placement transformation, an observation text, two
 * picture names, and the leader-and-text and image labels built from them. Setting Transformation
 * both stores the matrix and moves the mesh, and X, Y and Point read the position back from the
 * stored matrix.
 */
using System;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;
using System.Drawing;
using devDept.Eyeshot.Labels;
using TORLATIX.AlnoLor;
namespace TORLATIX.AlnoLor
{
    /// <summary>
    /// Crawler Object
    /// </summary>
    /// <remarks></remarks>
    internal class clsCrawler : Mesh
    {
        //Transformation
        private Transformation m_oTransformation;

        //Crawler lables
        internal LeaderAndText m_LabelObsText;
        internal ImageOnly m_LabelPic1;
        internal ImageOnly m_LabelPic2;

        internal string m_ObsText;
        internal string m_Pic1;
        internal string m_Pic2;

        //Label Height on screen
        internal int m_labelHeight;

        /// <summary>
        /// Starts with empty strings and a label height of zero, and uses byEntity coloring so the
        /// entity Color shows.
        /// </summary>
        internal clsCrawler()
            : base(meshNatureType.NotSmooth)
        {
            m_ObsText = "";
            m_Pic1 = "";
            m_Pic2 = "";
            m_labelHeight = 0;

            ColorMethod = colorMethodType.byEntity;
        }

        //Get and Set tranformation matrix here and correct labels
        internal Transformation Transformation
        {
            get
            {
                return m_oTransformation;
            }
            // TransformBy moves the existing vertices, so each assignment is applied on top of
            // earlier ones, while the field keeps only the latest matrix.
            set
            {
                m_oTransformation = value;
                TransformBy(value);
            }
        }

        internal double X
        {
            get
            {
                // Maps the zero vector through the stored matrix, so Transformation must have been
                // set before X or Y is read.
                return (m_oTransformation * new Vector3D(0, 0, 0)).X;
            }
        }

        internal double Y
        {
            get
            {
                return (m_oTransformation * new Vector3D(0, 0, 0)).Y;
            }
        }

        internal Point2D Point
        {
            get
            {
                return new Point2D(X, Y);
            }
        }
    }
}
