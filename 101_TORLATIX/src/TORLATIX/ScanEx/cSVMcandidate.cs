using System.IO;
using System.Drawing;
using TORLATIX.Tech;

namespace TORLATIX.ScanEx
{
    /// <summary>
    /// General support vector machine (SVM) candidate class
    /// Class contains all data of one support vector machine candidate
    /// </summary>
    public class cSVMcandidate
    {
        /// <summary>
        /// Stores the caller's arrays without copying, so later changes to featurename or features
        /// show through this candidate; Selected always starts false.
        /// </summary>
        public cSVMcandidate(string filename, Rectangle position, string[] featurename, double[] features, bool correct, int candidateNr)
        {
            m_filename = filename;
            m_position = position;
            m_featurename = featurename;
            m_features = features;
            m_correct = correct;
            m_CandidateNr = candidateNr;
            // SupportVector, SVMresult and Probability are not set here and stay false, false and
            // 0 until assigned.
            m_selected = false;
        }
        /// <summary>
        /// Returns file name of image containing this candidate
        /// </summary>
        public string Filename { get { return m_filename; } }
        /// <summary>
        /// X-,Y- position and size of candidate as rectangle
        /// </summary>
        public Rectangle Position { get { return m_position; } }
        /// <summary>
        /// Names of features of this candidate
        /// </summary>
        public string[] Featurename { get { return m_featurename; } }
        /// <summary>
        /// Features of this candidate used in SVM
        /// </summary>
        public double[] Features { get { return m_features; } }
        /// <summary>
        /// Returns or sets if candidate is classified to correct or false
        /// </summary>
        public bool Correct { set { m_correct = value; } get { return m_correct; } }
        /// <summary>
        /// Running number of this candidate
        /// </summary>
        public int CandidateNr { get { return m_CandidateNr; } }
        /// <summary>
        /// Returns or sets if candidate is currently selected in display
        /// </summary>
        public bool Selected { set { m_selected = value; } get { return m_selected; } }
        /// <summary>
        /// Is this candidate an supporting vector
        /// </summary>
        public bool SupportVector { set { m_SupportVector = value; } get { return m_SupportVector; } }
        /// <summary>
        /// SVM-result: is this candidate classified as correct
        /// </summary>
        public bool SVMresult { set { m_SVMresult = value; } get { return m_SVMresult; } }
        /// <summary>
        /// Probability (2-class) of this candidate beeing classified as correct (or false)
        /// </summary>
        public double Probability { set { m_probability = value; } get { return m_probability; } }
        /// <summary>
        /// Returns a string presentation of all features of this candidate
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str += "Scan: " +m_filename +"\n";
            str += "Nr: " + m_CandidateNr.ToString();
            // Loops over the feature values, so featurename must be at least as long as features
            // or this throws IndexOutOfRangeException; extra names are ignored.
            for (int i = 0; i < m_features.Length; i++)
            {
                // Each value is printed with two decimals, e.g. 3.14159 becomes "3.14" (decimal
                // mark follows the current culture).
                str += "\n" + m_featurename[i] + ": " + m_features[i].ToString("F2");
            }
            // Probability is taken as a fraction and shown as a rounded percent, e.g. 0.876 gives
            // "88%"; before it is set this prints "0%".
            str += "\nProbability: " + (100 * m_probability).ToString("F0")+ "%";
            return str;
        }
        /// <summary>
        /// File name containing candidate
        /// </summary>
        private string m_filename;
        /// <summary>
        /// Rectangle of candidate
        /// </summary>
        private Rectangle m_position;
        /// <summary>
        /// Names of features
        /// </summary>
        private string[] m_featurename;
        /// <summary>
        /// Features of candidate
        /// </summary>
        private double[] m_features;
        /// <summary>
        /// Classified as correct
        /// </summary>
        private bool m_correct;
        /// <summary>
        /// Running number of candidate
        /// </summary>
        private int m_CandidateNr;
        /// <summary>
        /// Currently selected
        /// </summary>
        private bool m_selected;
        /// <summary>
        /// Is a support vector
        /// </summary>
        private bool m_SupportVector;
        /// <summary>
        /// SVM-predicted true/false
        /// </summary>
        private bool m_SVMresult;
        /// <summary>
        /// Probability of beeing in one class
        /// </summary>
        private double m_probability;
    }
}
