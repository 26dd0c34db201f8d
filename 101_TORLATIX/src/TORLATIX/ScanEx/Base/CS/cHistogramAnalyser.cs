/*
 * Finds round blob candidates in a clsBMP. Detection first calls Analyse, which turns the image's
 * normalized histogram into pixel counts and picks a binarization threshold; a threshold of 0 ends
 * detection. Otherwise the image is binarized and its chain codes are sorted with
 * cChaincodeAreaComparer. Only the last two are kept, and each with an area over 30 is tested on
 * aspect ratio, size and form factor. Survivors become cCandidate objects with a FormFactor
 * feature in candidates. Type 0 uses the morphology limits and any other type the diffusion
 * limits.
 */
using System;
using System.Collections;

namespace TORLATIX.ScanEx.Base.CS;

public partial class cHistogramAnalyser
{
    private int m_threshold;
    public int threshold => m_threshold;

    public ArrayList candidates => m_candidate;
    /// <summary>
    /// Accumulates across calls, since Detection never clears it.
    /// </summary>
    private ArrayList m_candidate = new ArrayList();
    private int m_firstValue;
    private int m_valleyValue;
    private int m_totalValue;
    private clsBMP m_image;
    /// <summary>
    /// Gates all console diagnostics in this class.
    /// </summary>
    private bool m_runningInDebug;

    public cHistogramAnalyser(clsBMP image)
    {
        m_image = image;
    }
    public void Detection(int type)
    {
        Analyse(type);
        if (m_threshold > 0)
        {
            m_image.BinarizeFilter(m_threshold);
            ArrayList chaincodeList = m_image.GetChaincode(255, 0);
            chaincodeList.Sort(new cChaincodeAreaComparer());
            // Removes entries from the front, so only the last two of the sorted order remain.
            while (chaincodeList.Count > 2)
            {
                chaincodeList.RemoveAt(0);
            }
            foreach (object o in chaincodeList)
            {
                sChaincode chaincode = (sChaincode)o;
                if (chaincode.area > 30)
                {
                    bool ok = true;
                    // Width plus Height serves as the size measure; a 20 by 18 region gives 38.
                    int diameter = chaincode.region.Height + chaincode.region.Width;
                    // Width divided by Height. A zero height gives 0, which fails the 0.5 lower
                    // bound, so such a region is rejected in both modes.
                    double aspectratio = chaincode.region.Height != 0 ? (float)chaincode.region.Width / (float)chaincode.region.Height : 0;
                    // 4πA/P² is 1 for a perfect circle and smaller for elongated or ragged shapes;
                    // area 314 with perimeter 62.8 gives about 1.0.
                    double formfactor = 4 * Math.PI * chaincode.area / ((double)chaincode.perimeter * chaincode.perimeter);


                    if (m_runningInDebug)
                    {
                        string imagetype = type == 0 ? "Morphology" : "Diffusion";
                        Console.WriteLine("\n\n**** New candidate ****");
                        Console.WriteLine("imagetype         : " + imagetype);
                        Console.WriteLine("position          : " + chaincode.region.ToString());
                        Console.WriteLine("aspectratio       : " + aspectratio.ToString());
                        Console.WriteLine("formfactor        : " + formfactor.ToString());
                        Console.WriteLine("area              : " + chaincode.area.ToString());
                    }

                    // Morphology limits: each side from 10 to 36, Width + Height from 15 to 72,
                    // and form factor at least 0.5. The first failing test decides and is logged.
                    if (type == 0) //morphology
                    {
                        // Ratios from 0.5 to 2 inclusive pass; 30 by 15 gives exactly 2 and
                        // passes.
                        if (aspectratio > 2 || aspectratio < 0.5)
                        {
                            if (m_runningInDebug) Console.WriteLine("Wrong circularity");
                            ok = false;
                        }
                        else if (diameter > 72 ||
                                 chaincode.region.Width > 36 ||
                                 chaincode.region.Height > 36 ||
                                 diameter < 15 ||
                                 chaincode.region.Width < 10 ||
                                 chaincode.region.Height < 10)
                        {
                            if (m_runningInDebug) Console.WriteLine("Wrong diameter");
                            ok = false;
                        }
                        else if (formfactor < 0.5)
                        {
                            if (m_runningInDebug) Console.WriteLine("Wrong formfactor");
                            ok = false;
                        }

                    }
                    else //diffusion
                    {
                        // The diffusion limits add a minimum area of 40, allow sides down to 8
                        // with Width + Height at least 16, and accept form factors down to 0.2.
                        if (chaincode.area < 40)
                        {
                            if (m_runningInDebug) Console.WriteLine("Wrong area");
                            ok = false;
                        }
                        else if (aspectratio > 2 || aspectratio < 0.5)
                        {
                            if (m_runningInDebug) Console.WriteLine("Wrong circularity");
                            ok = false;
                        }
                        else if (diameter > 72 ||
                                 chaincode.region.Width > 36 ||
                                 chaincode.region.Height > 36 ||
                                 diameter < 16 ||
                                 chaincode.region.Width < 8 ||
                                 chaincode.region.Height < 8)
                        {
                            if (m_runningInDebug) Console.WriteLine("Wrong diameter");
                            ok = false;
                        }
                        else if (formfactor < 0.2)
                        {
                            if (m_runningInDebug) Console.WriteLine("Wrong formfactor");
                            ok = false;
                        }
                    }

                    if (ok)
                    {
                        cCandidate cand = new cCandidate(chaincode.region);
                        cand.AddFeature("FormFactor", formfactor);
                        m_candidate.Add(cand);
                    }
                }
            }
        }
        else
        {
            if (m_runningInDebug) Console.WriteLine("Wrong threshold");
        }
    }

    private void Analyse(int type)
    {
        // 3 is the morphology default, kept when no bin from 1 to 3 holds 40 pixels or fewer.
        m_threshold = 3;
        m_firstValue = 0;
        m_valleyValue = 0;
        m_totalValue = 0;
        int imagesize = m_image.height * m_image.width;
        float[] histoValues;

        if (type == 0)
        {
            histoValues = new float[5];
            for (int n = 0; n < histoValues.Length; n++)
                histoValues[n] = m_image.histogramm[0, n];
            // Histogram entries are fractions of the image, so multiplying by width × height gives
            // pixel counts.
            m_firstValue = (int)(histoValues[0] * imagesize);
            m_totalValue = m_firstValue;

            // Bin 0 must hold 3 to 964 pixels; otherwise threshold 0 makes Detection skip the
            // image.
            if (m_firstValue > 964 || m_firstValue < 3)
            {
                m_threshold = 0;
                if (m_runningInDebug) Console.WriteLine("wrong firstValueMax or firstValueMin");
            }
            else
            {
                // Scans bins 1 to 3 while the running total stays under 1200, and the last bin
                // holding 40 pixels or fewer becomes the threshold. Counts 500, 300, 20 and 100
                // give totals 800, 820 and 920, with threshold 2 and valley 20.
                for (int n = 1; n < histoValues.Length - 1 && m_totalValue < 1200; n++)
                {
                    m_totalValue = m_totalValue + (int)(histoValues[n] * imagesize);
                    if ((int)(histoValues[n] * imagesize) <= 40)
                    {
                        m_threshold = n;
                        m_valleyValue = (int)(histoValues[n] * imagesize);
                    }
                }
            }
        }
        else
        {
            histoValues = new float[15];
            for (int n = 0; n < histoValues.Length; n++)
                histoValues[n] = m_image.histogramm[0, n];
            m_firstValue = (int)(histoValues[0] * imagesize);
            m_totalValue = m_firstValue;
            int maxValue = 0;
            // Adds bins from 1 upward until the running total reaches 700, and the last bin added
            // becomes the threshold. Counts 400, 200 and 150 stop at bin 2 with a total of 750. If
            // bin 0 alone reaches 700, no bin is added and the threshold is 0.
            for (int n = 1; n < histoValues.Length && m_totalValue < 700; n++)
            {
                m_totalValue = m_totalValue + (int)(histoValues[n] * imagesize);
                maxValue = n;
            }
            m_threshold = maxValue;
        }

        if (m_runningInDebug)
        {
            Console.Write("Histovalues:");
            // Prints 15 bins for either type.
            for (int n = 0; n < 15; n++)
                Console.Write(", " + ((int)(m_image.histogramm[0, n] * imagesize)).ToString());
            Console.WriteLine();
            Console.WriteLine("firstValue: " + m_firstValue.ToString() + ", valleyValue: " + m_valleyValue.ToString() + ", totalValue: " + m_totalValue.ToString() + ", threshold: " + m_threshold.ToString());
            for (int n = 0; n < m_threshold; n++)
                Console.Write((histoValues[n] * imagesize).ToString() + ", ");
            Console.WriteLine();
        }
    }

    //internal classes
    private partial class cChaincodeAreaComparer : IComparer
    {
    }
}
