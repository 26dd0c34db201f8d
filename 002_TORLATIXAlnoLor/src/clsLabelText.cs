/*
 * Pairs a scene entity with a leader-and-text label through plain get and set properties. Nothing
 * checks that both are set or that they belong together.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Labels;
using TORLATIX.AlnoLor;
namespace TORLATIX.AlnoLor
{
    internal class clsLabelText
    {
        private Entity m_Entity;
        private LeaderAndText m_Label;


        internal Entity Entity
        {
            get
            {
                return m_Entity;
            }
            set
            {
                m_Entity = value;
            }
        }

        internal LeaderAndText Label
        {
            get
            {
                return m_Label;
            }
            set
            {
                m_Label = value;
            }
        }
    }
}
