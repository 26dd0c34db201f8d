/*
 * Holds the data for one observation label: its distance and position, display and observation
 * texts, color, and optional photo paths. clsBase.AddMeAndChildren reads m_distFromBend to place
 * the label along its pipe piece and writes the chosen screen height back into m_labelHeight.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;
using System.Drawing;
using devDept.Eyeshot.Labels;
using TORLATIX.AlnoLor;
namespace TORLATIX.AlnoLor
{
    /// <summary>
    /// Obs-Labels
    /// </summary>
    /// <remarks></remarks>
    internal class clsLabel
    {
        private double m_distM;
        private double m_posM;
        private string m_text;
        private string m_obsText;
        private string m_photo1;
        private string m_photo2;
        internal double m_distFromBend;
        internal Color m_color;
        internal int m_labelHeight;

        /// <summary>
        /// Each photo name is joined to clsW3D.valvariaPicturePath with a backslash and kept only
        /// when that file exists; otherwise Photo1 or Photo2 stays null. m_distFromBend is not set
        /// here.
        /// </summary>
        internal clsLabel(double dist, double pos, string text, string obsText, Color color, string photo1, string photo2)
        {
            m_distM = dist;
            m_posM = pos;
            m_text = text;
            m_obsText = obsText;
            m_color = color;

            if (System.IO.File.Exists(TORLATIX.AlnoLor.clsW3D.valvariaPicturePath + "\\" + photo1) == true)
                m_photo1 = TORLATIX.AlnoLor.clsW3D.valvariaPicturePath + "\\" + photo1;
            if (System.IO.File.Exists(TORLATIX.AlnoLor.clsW3D.valvariaPicturePath + "\\" + photo2) == true)
                m_photo2 = TORLATIX.AlnoLor.clsW3D.valvariaPicturePath + "\\" + photo2;
        }

        internal double Dist
        {
            get
            {
                return m_distM;
            }
        }

        internal double PosM
        {
            get
            {
                return m_posM;
            }
        }

        internal string Text
        {
            get
            {
                return m_text;
            }
        }

        internal string obsText
        {
            get
            {
                return m_obsText;
            }
        }

        internal string Photo1
        {
            get
            {
                return m_photo1;
            }
        }

        internal string Photo2
        {
            get
            {
                return m_photo2;
            }
        }
    }
}
