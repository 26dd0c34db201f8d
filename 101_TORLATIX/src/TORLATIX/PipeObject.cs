/*
 * Base type for detected pipe features, whose virtual members report a millimetre position and
 * draw the feature. The base versions return an empty string or 0 and draw nothing, so subclasses
 * supply the behaviour. cPipeObjectCollection is a Hashtable that adds an Add overload typed to
 * cPipeObject.
 */
using System.Collections;
using System.Drawing;

namespace TORLATIX
{
    public class cPipeObject
    {
        public cPipeObject.PipeObjectType m_pipeobjecttype;
        public double m_PixelPerMM;

        // Each type has its own bit, so a request can name several types at once.
        [System.Flags]
        public enum PipeObjectType
        {
            /// <summary>
            /// Example: Joint | Crack gives 5, which contains no Lateral bit.
            /// </summary>
            Joint = 1,
            Lateral = 2,
            Crack = 4
        }

        public virtual string GetMMpos(int imagewidth, int imageheight, double reductionfactor, int analyzeimageheight)
        {
            return "";
        }
        public virtual void Draw(Graphics g, int imagewidth, int imageheight, double distMMbegin)
        {
        }
        public virtual void DrawInOriginalImage(Graphics g, int imagewidth, int imageheight, double reductionfactor, int analyzeimageheight, double distMMbegin)
        {
        }
        public virtual int GetAbsMMPos()
        {
            return 0;
        }
    }

    public class cPipeObjectCollection : Hashtable
    {
        public cPipeObjectCollection()
        {
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException when the key is already present.
        /// </summary>
        public void Add(object key, cPipeObject pipeobject)
        {
            base.Add(key, pipeobject);
        }

        public override void Clear()
        {
            base.Clear();
        }
    }
}
