/*
 * Loads a semicolon-separated feature file of lateral candidates, scores each candidate by
 * combining per-feature probability curves, and marks candidates selected against a percent
 * threshold. The constructor parses the header and rows into cSVMcandidate objects and per-feature
 * min/max. LoadProbPoints must then fill m_featureProbabilty from a model file in header feature
 * order; otherwise each default curve returns 1.0. Select(int) or SetSelectedbyProbability writes
 * Probability and Selected onto each candidate. WritePipeobjects emits joint rows from
 * laterals.csv and one lateral row per candidate, giving laterals near a joint a negative
 * probability.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using TORLATIX.Core;

namespace TORLATIX.ScanEx.Base.CS;

public class cFeatureAnalyser
{
    private ArrayList m_candidates;
    public ArrayList Candidates => m_candidates;

    private int m_NrOfFeatures;
    public int NrOfFeatures { get { return m_NrOfFeatures; } }

    private string[] m_featurename;
    public string[] Featurename => m_featurename;

    private double[] m_featureMax;
    public double[] FeatureMax => m_featureMax;

    private double[] m_featureMin;
    public double[] FeatureMin => m_featureMin;

    private int m_NrOfCorrectCand;
    public int NrOfCorrectCand => m_NrOfCorrectCand;

    private int m_refLat;
    public int RefLat => m_refLat;

    private double m_speed;
    public double Speed => m_speed;

    /// <summary>
    /// One flag per feature; only flagged features enter the weighted average. The constructor sets
    /// every flag to true.
    /// </summary>
    public bool[] m_SVMfeature;
    /// <summary>
    /// One curve per feature, index-aligned with m_featurename; LoadProbPoints replaces the default
    /// curves set by the constructor.
    /// </summary>
    public cFeatureProbability[] m_featureProbabilty;

    /// <summary>
    /// Read from the BESTTHRESHOLD row of the model file and used by Select(-1); stays 0 if no such
    /// row was loaded.
    /// </summary>
    private int m_bestThreshold;

    private string m_FeatureFile;
    private string m_tempLateralFile;

    public int GetNrOfSelectedFeatures()
    {
        int selected = 0;
        for (int i = 0; i < m_SVMfeature.Length; i++)
            if (m_SVMfeature[i])
                selected++;
        return selected;
    }

    /// <summary>
    /// A file counts as valid when its header line has more than 7 columns, that is the 7 fixed
    /// columns plus at least one feature column.
    /// </summary>
    public static bool FeaturefileValid(string featurefile)
    {
        bool valid = false;
        if (File.Exists(featurefile))
        {
            using (StreamReader sr2 = new StreamReader(featurefile))
            {
                if (sr2.ReadLine().Split(";".ToCharArray()).Length > 7)
                    valid = true;
            }
        }
        return valid;
    }

    public cFeatureAnalyser(string featurefile)
    {
        m_candidates = new ArrayList();
        Console.WriteLine("Featurefile" + featurefile);
        // If the file does not exist, every array stays null and Candidates stays empty, so the
        // other methods depend on an existing file.
        if (File.Exists(featurefile))
        {
            m_FeatureFile = featurefile;
            using StreamReader sr = new StreamReader(featurefile);
            // The header's first 7 columns are fixed and every column from index 7 on names a
            // feature, so a 10-column header gives 3 features.
            string[] split = sr.ReadLine().Split(";".ToCharArray());
            m_NrOfFeatures = split.Length - 7;

            m_featurename = new string[m_NrOfFeatures];
            m_SVMfeature = new bool[m_NrOfFeatures];
            m_featureProbabilty = new cFeatureProbability[m_NrOfFeatures];

            for (int i = 0; i < m_NrOfFeatures; i++)
            {
                m_featurename[i] = split[i + 7];
                m_SVMfeature[i] = true;
            }

            m_NrOfCorrectCand = 0;
            m_featureMax = new double[m_NrOfFeatures];
            m_featureMin = new double[m_NrOfFeatures];

            for (int i = 0; i < m_NrOfFeatures; i++)
            {
                // Min starts at MaxValue and Max at MinValue so that the first candidate row sets
                // both.
                m_featureMin[i] = Double.MaxValue;
                m_featureMax[i] = Double.MinValue;
                m_featureProbabilty[i] = new cFeatureProbability();
            }

            while (sr.Peek() >= 0)
            {
                split = sr.ReadLine().Split(";".ToCharArray());
                // REFLATERALS and SPEED rows carry one value in column 1. Any other row is a
                // candidate: type, X, Y, Width, Height, number, a correct flag (greater than 0
                // means true), then the feature values in header order.
                if (split[0] == "REFLATERALS")
                {
                    m_refLat = clsNum.ToInt(split[1]);
                }
                else if (split[0] == "SPEED")
                {
                    m_speed = clsNum.ToDbl(split[1]);
                }
                else
                {
                    string type = split[0];
                    Rectangle rect = new Rectangle(clsNum.ToInt(split[1]), clsNum.ToInt(split[2]), clsNum.ToInt(split[3]), clsNum.ToInt(split[4]));
                    int nr = clsNum.ToInt(split[5]);
                    bool correct = clsNum.ToInt(split[6]) > 0;
                    double[] features = new double[m_NrOfFeatures];
                    if (correct)
                    {
                        m_NrOfCorrectCand++;
                    }
                    for (int i = 0; i < m_NrOfFeatures; i++)
                    {
                        features[i] = clsNum.ToDbl(split[i + 7]);
                        if (features[i] < m_featureMin[i]) m_featureMin[i] = features[i];
                        if (features[i] > m_featureMax[i]) m_featureMax[i] = features[i];
                    }
                    m_candidates.Add(new cSVMcandidate(type, rect, m_featurename, features, correct, nr));
                }
            }
            sr.Close();

            // A feature with one value across all rows gets Max = Min + 1, so Max − Min is never
            // zero; all values 4 give Min 4 and Max 5.
            for (int i = 0; i < m_NrOfFeatures; i++)
            {
                if (m_featureMin[i] == m_featureMax[i])
                    m_featureMax[i] = m_featureMin[i] + 1;
            }
        }
    }

    /// <summary>
    /// Scores like Select(int), but also counts how many of the selected candidates are marked
    /// correct and how many are not, returning {correct, falsehit}.
    /// </summary>
    public int[] SetSelectedbyProbability(int threshold)
    {
        int correct = 0, falsehit = 0;

        for (int n = 0; n < m_candidates.Count; n++)
        {
            double probability = 0.0;
            int points = 0;

            for (int j = 0; j < m_NrOfFeatures; j++)
            {
                if (m_SVMfeature[j])
                {
                    // Weighted mean of the flagged features' probabilities. Weights 2 and 1 with
                    // probabilities 0.9 and 0.3 give (1.8 + 0.3) / 3 = 0.7, compared as 70 against
                    // the threshold.
                    probability = probability +
                      (m_featureProbabilty[j].Weight * m_featureProbabilty[j].GetProbability(((cSVMcandidate)m_candidates[n]).Features[j]));
                    points = points + m_featureProbabilty[j].Weight;
                }
            }

            // With no feature flagged, points is 0 and 0.0 / 0 is NaN; NaN * 100 < threshold is
            // false, so such a candidate is marked selected.
            probability = probability / points;
            ((cSVMcandidate)m_candidates[n]).Probability = probability;

            if ((probability * 100.0) < threshold)
            {
                ((cSVMcandidate)m_candidates[n]).Selected = false;
            }
            else
            {
                if (((cSVMcandidate)m_candidates[n]).Correct) correct++; else falsehit++;
                ((cSVMcandidate)m_candidates[n]).Selected = true;
            }
        }
        return new int[] { correct, falsehit };
    }

    public void LoadProbPoints(string modelfile)
    {
        if (File.Exists(modelfile))
        {
            using StreamReader sr = new StreamReader(modelfile);
            // n counts the non-BESTTHRESHOLD lines, so the k-th feature line fills curve k.
            // Feature lines must follow the header's feature order and number at most
            // NrOfFeatures.
            int n = 0;
            while (sr.Peek() >= 0)
            {
                string[] split = sr.ReadLine().Split(";".ToCharArray());
                if (split[0].Equals("BESTTHRESHOLD"))
                {
                    m_bestThreshold = clsNum.ToInt(split[1]);
                }
                else
                {
                    ArrayList points = new ArrayList();
                    // Column 1 is the weight and the pairs start at column 2. A 9-column line
                    // reads (2,3), (4,5) and (6,7), and the unpaired column 8 is dropped.
                    for (int i = 1; i < split.Length / 2; i++)
                    {
                        points.Add(new PointF(clsNum.ToSng(split[2 * i]), clsNum.ToSng(split[2 * i + 1])));
                    }
                    int weight = clsNum.ToInt(split[1]);
                    // A weight of 0 or below becomes 1, so each loaded curve adds at least 1 to
                    // points when its feature is flagged.
                    weight = weight > 0 ? weight : 1;
                    m_featureProbabilty[n] = new cFeatureProbability(points, weight);
                    n++;
                }
            }
            sr.Close();
        }
        else
        {
            Console.WriteLine(modelfile + " doesn't exist");
        }
    }

    /// <summary>
    /// Tries every threshold from 0 to 100 and keeps the one with the largest positive
    /// correct-minus-false count. A later threshold replaces an earlier one only when its count is
    /// strictly larger, and 50 stays if none is positive. The candidates keep the Selected state
    /// left by threshold 100.
    /// </summary>
    private int Select()
    {
        int maxDifference = 0, maxThreshold = 50;
        for (int threshold = 0; threshold <= 100; threshold++)
        {
            int[] temp = SetSelectedbyProbability(threshold);
            Console.WriteLine("selected at " + threshold.ToString() + ": " + (temp[0] + temp[1]).ToString());
            if (Math.Max(temp[0] - temp[1], 0) > maxDifference)
            {
                maxDifference = Math.Max(temp[0] - temp[1], 0);
                maxThreshold = threshold;
            }
        }
        Console.WriteLine("max diff between correct and false: " + maxDifference.ToString() + " at threshold " + maxThreshold.ToString());
        return maxThreshold;
    }

    public int Select(int threshold)
    {
        // -1 means use the BESTTHRESHOLD value read by LoadProbPoints.
        if (threshold == -1) threshold = m_bestThreshold;
        int selected = 0;

        for (int n = 0; n < m_candidates.Count; n++)
        {
            double probability = 0.0;
            int points = 0;

            for (int j = 0; j < m_NrOfFeatures; j++)
            {
                if (m_SVMfeature[j])
                {
                    probability = probability +
                      (m_featureProbabilty[j].Weight * m_featureProbabilty[j].GetProbability(((cSVMcandidate)m_candidates[n]).Features[j]));
                    points = points + m_featureProbabilty[j].Weight;
                }
            }
            probability = probability / points;
            ((cSVMcandidate)m_candidates[n]).Probability = probability;

            // The threshold is a percentage, so the probability is scaled by 100; a score exactly
            // at the threshold counts as selected.
            if ((probability * 100.0) < threshold)
            {
                ((cSVMcandidate)m_candidates[n]).Selected = false;
            }
            else
            {
                ((cSVMcandidate)m_candidates[n]).Selected = true;
                selected++;
            }
        }
        Console.WriteLine("selected: " + selected.ToString() + "/" + m_candidates.Count.ToString() + " laterals  at threshold " + threshold.ToString());
        return selected;
    }

    public void WritePipeobjects(DirectoryInfo sidescandirectory, StreamWriter pipeobjectfile, cPipeObject.PipeObjectType type)
    {
        // Joint positions collected here feed LateralNearJoint. The list stays empty when the
        // Joint flag is not set, and then no lateral is flagged.
        ArrayList jpos = new ArrayList();
        // Reads joints when the type flags include Joint; only "Joint" rows with at least three
        // columns count, and column 1 is the position.
        if ((type & cPipeObject.PipeObjectType.Joint) == cPipeObject.PipeObjectType.Joint)
        {
            m_tempLateralFile = sidescandirectory.FullName + "\\laterals.csv";
            StreamReader sr = new StreamReader(File.OpenRead(m_tempLateralFile));
            while (sr.Peek() >= 0)
            {
                string[] split = sr.ReadLine().Split(";".ToCharArray());
                if (!(split.Length < 3) && split[0].Equals("Joint"))
                {
                    jpos.Add(clsNum.ToInt(split[1]));
                    // Writes the joint row's columns 1 and 2 as integers.
                    pipeobjectfile.WriteLine("Joint;{0};{1}"
                      , clsNum.ToInt(split[1])
                      , clsNum.ToInt(split[2]));
                }
            }
            sr.Close();
        }
        if ((type & cPipeObject.PipeObjectType.Lateral) == cPipeObject.PipeObjectType.Lateral)
        {
            // Every candidate is written, whether it is selected or not.
            foreach (cSVMcandidate cand in m_candidates)
            {
                // The negation changes the candidate's stored Probability, so a second call flips
                // it back. A lateral near a joint is written as a negative percentage: 0.734
                // becomes -73 under format F0.
                if (LateralNearJoint(cand, jpos))
                    cand.Probability *= -1;
                pipeobjectfile.WriteLine("Lateral;{0};{1};{2};{3};{4:F0}"
                  , cand.Position.X
                  , cand.Position.Y
                  , cand.Position.Width
                  , cand.Position.Height
                  , cand.Probability * 100);
            }
        }
    }

    /// <summary>
    /// Tests whether the candidate's horizontal span from X to X + Width reaches into the open
    /// window of 50 on either side of any joint. With a joint at 200 the window is (150, 250). X =
    /// 240 puts the left edge inside, so the result is true. X = 100 with Width = 50 ends exactly
    /// at 150, and the strict comparisons make it false.
    /// </summary>
    private bool LateralNearJoint(cSVMcandidate cand, ArrayList joints)
    {
        if (joints.Count > 0)
        {
            int treshold = 50;
            int cLeft = cand.Position.X;
            int cRight = cand.Position.X + cand.Position.Width;
            foreach (int j in joints)
            {
                int jLeft = j - treshold;
                int jRight = j + treshold;
                // The third case catches a candidate wider than the window that covers it
                // entirely.
                if ((cLeft > jLeft && cLeft < jRight) || (cRight > jLeft && cRight < jRight) || (cLeft < jLeft && cRight > jRight))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// m_tempLateralFile is only set by WritePipeobjects when the Joint flag was given.
    /// </summary>
    public void DeleteTempFiles()
    {
        File.Delete(m_FeatureFile);
        File.Delete(m_tempLateralFile);
    }
}
