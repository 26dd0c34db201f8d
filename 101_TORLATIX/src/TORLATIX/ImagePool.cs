/*
 * Holds bitmap images for an analysis pass in three ways. cImages keeps one process-wide static
 * slot per stage: original, input, X/Y/XY outputs and X/Y edges. Each of its create methods
 * replaces a slot with a new clsBMP constructed from the argument. cImgCacheAnalyser keeps a small
 * key-sorted cache of images loaded from a file name or a clsIPF stream index, and evicts by key
 * order when full. cImageObject bundles one set of stage images with the pixel scale and
 * millimetre range they belong to.
 */
using System.Drawing;
using TORLATIX.Tech.Multimedia.ScanExplorer;
namespace TORLATIX
{
    public class cImages
    {
        public static clsBMP m_originalImage;
        public static clsBMP m_inputImage;
        public static clsBMP m_outputXImage;
        public static clsBMP m_outputYImage;
        public static clsBMP m_outputXYImage;
        public static clsBMP m_edgeXImage;
        public static clsBMP m_edgeYImage;

        /// <summary>
        /// Every caller shares these static slots, so a later create call overwrites the earlier
        /// image for that stage.
        /// </summary>
        public static void createOriginalImage(clsBMP image)
        {
            m_originalImage = new clsBMP(image);
        }

        /// <summary>
        /// region selects the part of cbmp handed to the clsBMP constructor; the overload below
        /// takes the whole image.
        /// </summary>
        public static void createInputImage(clsBMP cbmp, Rectangle region)
        {
            m_inputImage = new clsBMP(cbmp, region);
        }

        public static void createInputImage(clsBMP cbmp)
        {
            m_inputImage = new clsBMP(cbmp);
        }

        public static void createEdgeXImage(clsBMP cbmp)
        {
            m_edgeXImage = new clsBMP(cbmp);
        }

        public static void createEdgeYImage(clsBMP cbmp)
        {
            m_edgeYImage = new clsBMP(cbmp);
        }

        public static void createOutputXImage(clsBMP cbmp)
        {
            m_outputXImage = new clsBMP(cbmp);
        }

        public static void createOutputYImage(clsBMP cbmp)
        {
            m_outputYImage = new clsBMP(cbmp);
        }

        public static void createOutputXYImage(clsBMP cbmp)
        {
            m_outputXYImage = new clsBMP(cbmp);
        }
    }

    public class cImgCacheAnalyser
    {
        /// <summary>
        /// Upper bound on entries: a miss while Count equals this value evicts one entry before
        /// adding.
        /// </summary>
        private int MAXIMG;
        /// <summary>
        /// SortedList orders entries by key, so index 0 holds the smallest key, not the oldest one.
        /// </summary>
        private System.Collections.SortedList m_imglist;
        private readonly object listLock = new();

        public cImgCacheAnalyser()
        {
            MAXIMG = 3;
            m_imglist = new System.Collections.SortedList(MAXIMG);
        }

        public cImgCacheAnalyser(int maximage)
        {
            MAXIMG = maximage;
            m_imglist = new System.Collections.SortedList(MAXIMG);
        }

        public clsBMP GetImg(string fullname)
        {
            // The lock keeps the contains check, the eviction and the Add together; without it,
            // two threads missing on the same name could both Add, and the second Add would throw
            // on the duplicate key.
            lock (listLock)
            {
                //ist der Name bereits vorhanden ?
                {
                    if (m_imglist.ContainsKey(fullname) == false)
                    {
                        // RemoveAt(0) drops the lowest key. With MAXIMG 3 and keys 5, 9 and 12, a
                        // request for 7 removes 5 and stores 7.
                        if (m_imglist.Count == MAXIMG)
                        {
                            //kick out first element
                            m_imglist.RemoveAt(0);
                        }
                        m_imglist.Add(fullname, new clsBMP(fullname));
                    }
                    // Callers receive a new clsBMP constructed from the cached entry rather than
                    // the cached instance itself.
                    return new clsBMP((clsBMP)m_imglist.GetByIndex(m_imglist.IndexOfKey(fullname)));
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="ipf">clsIPF</param>
        /// <param name="index">int</param>
        /// <returns></returns>
        public clsBMP GetImg(clsIPF ipf, int index)
        {
            lock (listLock)
            {
                if (m_imglist.ContainsKey(index) == false)
                {
                    if (m_imglist.Count == MAXIMG)
                    {
                        //kick out first element
                        m_imglist.RemoveAt(0);
                    }
                    // The cast throws InvalidCastException when ipf is not a clsAVI. The frame is
                    // stored under index, so later requests for that index reuse it.
                    m_imglist.Add(index, new clsBMP((Bitmap)((clsAVI)ipf).GetStreamImage(2, index)));
                }
                return new clsBMP((clsBMP)m_imglist.GetByIndex(m_imglist.IndexOfKey(index)));
            }
        }
    }

    public class cImageObject
    {
        public clsBMP m_originalImage;
        public clsBMP m_inputImage;
        public clsBMP m_outputXImage;
        public clsBMP m_outputYImage;
        public clsBMP m_outputXYImage;
        public clsBMP m_edgeXImage;
        public clsBMP m_edgeYImage;
        /// <summary>
        /// Scale and millimetre range that travel with the images; this class only stores them.
        /// </summary>
        public double m_pixelPerMM;
        public double m_distMMbegin;
        public double m_distMMend;
        public int m_borderarea;

        /// <summary>
        /// m_outputXYImage is not a parameter, so it stays null after this constructor.
        /// </summary>
        public cImageObject(clsBMP originalImage, clsBMP inputImage, clsBMP outputXImage, clsBMP outputYImage, clsBMP edgeXImage, clsBMP edgeYImage, double pixelPerMM, double distMMbegin, double distMMend, int borderarea)
        {
            m_originalImage = originalImage;
            m_inputImage = inputImage;
            m_outputXImage = outputXImage;
            m_outputYImage = outputYImage;
            m_edgeXImage = edgeXImage;
            m_edgeYImage = edgeYImage;
            m_pixelPerMM = pixelPerMM;
            m_distMMbegin = distMMbegin;
            m_distMMend = distMMend;
            m_borderarea = borderarea;
        }

        /// <summary>
        /// Copies references only, so both objects share the same clsBMP instances afterwards.
        /// </summary>
        public cImageObject(cImageObject imageobject)
        {
            m_originalImage = imageobject.m_originalImage;
            m_inputImage = imageobject.m_inputImage;
            m_outputXImage = imageobject.m_outputXImage;
            m_outputYImage = imageobject.m_outputYImage;
            m_outputXYImage = imageobject.m_outputXYImage;
            m_edgeXImage = imageobject.m_edgeXImage;
            m_edgeYImage = imageobject.m_edgeYImage;
            m_pixelPerMM = imageobject.m_pixelPerMM;
            m_distMMbegin = imageobject.m_distMMbegin;
            m_distMMend = imageobject.m_distMMend;
            m_borderarea = imageobject.m_borderarea;
        }
    }
}
