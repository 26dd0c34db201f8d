using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

using TORLATIX.Tech;

namespace TORLATIX.ScanEx.Base
{
  /// <summary>
  /// Builds the lookup table once, so unfolding each image needs only indexed reads and no
  /// trigonometry.
  /// </summary>
  public class clsUnfolder
  {
    /// <summary>
    /// pPos and the four corner offsets are byte offsets into a 3-byte-per-pixel source; the four
    /// weights of one sample add up to 1.
    /// </summary>
    public struct RingSample
    {
      public int MaxPos;
      public int Pos;

      public int pPos;    //Poswert um unfolded Bild in bitmap zu schreiben  
      public int pUL;     //Unfolded Bild upper left
      public int pUR;     //Unfolded Bild upper right
      public int pLL;     //Unfolded Bild lower left
      public int pLR;     //Unfolded Bild lower right
      public float wUL;     //faktor für Unfolded Bild upper left
      public float wUR;     //faktor für Unfolded Bild upper right
      public float wLL;     //faktor für Unfolded Bild lower left
      public float wLR;     //faktor für Unfolded Bild lower right
    }

    private int _srcWidth;
    private int _srcHeight;
    private float _viewRadiusX;
    private float _centerX;
    private float _centerY;
    private float _factorRY;

    private int _startAngleDEG;
    private float _startScanAngleDEG;

    private double _samplesPerMM;

    private float _polyX3;
    private float _polyX2;
    private float _polyX;
    private float _polyC;

    const double RAD2DEG = 180.0 / Math.PI;
    const double DEG2RAD = Math.PI / 180.0;

    private float _diameterMM;
    private float _cameraHeightMM;

    private int _unfoldDir;

    private int _sampleWidth;
    private int _sampleHeight;
    private int _sampleSize;
    private bool _sampleBilinear;

    private RingSample[] _ring;

    public int sampleWidth
    {
      get { return _sampleWidth; }
    }

    public int sampleHeight
    {
      get { return _sampleHeight; }
    }

    public double samplesPerMM
    {
      get { return _samplesPerMM; }
    }

    public clsUnfolder(int SrcWidth, int SrcHeight, int fvOffsetMM, float ViewRadiusX,
      float CenterX, float CenterY, float FactorRY, float DiameterMM, float CameraHeightMM, int StartAngleDEG, float StartScanAngleDEG,
      float PolyX3, float PolyX2, float PolyX, float PolyC, int UnfoldDir, bool SampleBilinear)
    {
      _srcWidth = SrcWidth;
      _srcHeight = SrcHeight;
      _viewRadiusX = ViewRadiusX;
      _centerX = CenterX;
      _centerY = CenterY;
      _factorRY = FactorRY;
      _diameterMM = DiameterMM;
      _cameraHeightMM = CameraHeightMM;
      _startAngleDEG = StartAngleDEG;
      _startScanAngleDEG = StartScanAngleDEG;
      _polyX3 = PolyX3;
      _polyX2 = PolyX2;
      _polyX = PolyX;
      _polyC = PolyC;
      _unfoldDir = UnfoldDir;
      _sampleBilinear = SampleBilinear;

      // Samples around the circumference divided by the circumference in mm, e.g. 1000 / (64 * pi)
      // gives about 4.97.
      _samplesPerMM = _sampleHeight / _diameterMM / Math.PI;        //ca 5

      double fvSampleOffset = fvOffsetMM * _samplesPerMM;
      // Rounded to the nearest sample, e.g. 100 mm * 5 = 500 columns.
      _sampleWidth = (int)(fvSampleOffset + 0.5);                   //ca 500-600
      _sampleSize = _sampleWidth * _sampleHeight;
      _ring = new RingSample[_sampleSize];

      SetRGBSampleLookupTables();
    }


    //Ring: Seitansicht hat alle Koordinaten des unfolded-Images (_sampleWidth, _sampleHeight), welche im folded-Image abzubilden sind
    public void SetRGBSampleLookupTables()
    {
      // Any value below 1 becomes -1, which reverses the angle step; values of 1 or more are kept
      // and scale the step.
      if (_unfoldDir < 1) _unfoldDir = -1;
      // One full turn is spread over _sampleHeight rows.
      double stepA = 2 * Math.PI / _sampleHeight * _unfoldDir;
      double rHeight = _diameterMM * 0.5f;      //Radius des Bechers
      double factorX = rHeight - _cameraHeightMM;       //radius- Kameraheight

      //précised version: Start im vorderen Zentrum
      double centerS = rHeight / Math.Tan(DEG2RAD * _startScanAngleDEG);        //factor der linie vom Startwinkel
      double scaleS = 1 / _samplesPerMM;

      //Berechnung der Scanwinkel mit der Funktion: 
      //x[mm] - x[mm] = Kameraabstandsberechung(posPixX) ist z.B. -1.16666090488434E-09 * pow(x, 3) + 9.04933745179026E-07 * pow(x, 2) - 0.000201399184784798 * hor + 77.3324819958579;
      //umgeformt nach x: x=func(scanwinkel)=2,5083 · y3 + -10,286 · y2 + 18,579 · y + -10,223
      //Parameter (z.B.):  PolyX3   2,50823E+000, PolyX2  -1,02862E+001, PolyX  1,85790E+001, PolyC   -1,02228E+001

      bool bOffsetCorrectionNeeded = false;
      float x, y;
      for (int s = 0; s < _sampleWidth; s++)      // von Scan Kreis-iteration:  0...512
      {
        // Every column restarts at the same start angle, so rows stay aligned across columns.
        double A = DEG2RAD * _startAngleDEG;
        for (int k = 0; k < _sampleHeight; k++) //iteriert für jeden Kreis über die breite 
        {
          //Vektoren der seitlichen Kameraposition
          double vToScannerY = Math.Cos(A) * rHeight;
          double vToScannerZ = Math.Sin(A) * rHeight + factorX;
          double vDistance = (Math.Sqrt(vToScannerY * vToScannerY + vToScannerZ * vToScannerZ + centerS * centerS));

          // Angle between the axis and the ray to this wall point; the cubic below turns it into a
          // radial image distance.
          double scanAngle = Math.Acos(centerS / vDistance);       // scanwinkel (Rad)

          double posA = Math.Atan2(vToScannerZ, vToScannerY);           // Winkel

          // result in mm: measured with 1:8 scaled dog: 
          double scanAngle2 = scanAngle * scanAngle;                    // square scanAngle 
          double scanAngle3 = scanAngle * scanAngle2;                   // cube of scanAngle

          float radius = (float)(_polyX3 * scanAngle3 + _polyX2 * scanAngle2  // adjusted to scanEX29: 
                                   + _polyX * scanAngle + _polyC);   //calc posX (radius) with values from xml (Kameraabstandsberechung)

          // then calc x-y-values from polar coordinates:
          x = radius * (float)Math.Cos(posA);
          y = radius * (float)Math.Sin(posA) * _factorRY;    //Skalierung um ca.Faktor 3 in Y

          x = x + _centerX;                         // calculate absolute x,y position in mm
          y = y + _centerY;

          // The source image has its y-axis pointing down, so y is mirrored.
          y = _srcHeight - y;              // zoom360lib uses downward y-axis

          //test, if already outside: use center-value (safety switch)
          if ((x - 0.5f < 0) || (x + 1 >= _srcWidth) || (y - 0.5f < 0) || (y + 1 >= _srcHeight))
          {
            x = _centerX; y = _srcHeight - _centerY;   //return middle of unfolded image
            bOffsetCorrectionNeeded = true; //fehler in sampling
          }

          //store pixelDataLookupTable-position
          int lutPos = s * _sampleHeight + k;
          _ring[lutPos].Pos = (int)y * _srcWidth + (int)x;  //Seitenansicht Ring.pos auf jeder lutPos/Kreis: set pos in rgb-image
          _ring[lutPos].pPos = ((int)y * _srcWidth + (int)x) * 3;   // pos for pos (r,g,b) = 3 * Ring.pos
          _ring[lutPos].pUL = ((int)(y + 1) * _srcWidth + (int)x) * 3;     // pos for upper left pixels
          _ring[lutPos].pUR = ((int)(y + 1) * _srcWidth + (int)(x + 1)) * 3;    // pos for upper right pixels
          _ring[lutPos].pLL = ((int)y * _srcWidth + (int)x) * 3;      // pos for lower left pixels
          _ring[lutPos].pLR = ((int)y * _srcWidth + (int)(x + 1)) * 3;      // pos for lower right pixels

          //Faktoren
          float xfactor = x - (float)Math.Floor(x);
          float yfactor = y - (float)Math.Floor(y);
          float xfactorInv = 1 - xfactor;
          float yfactorInv = 1 - yfactor;
          _ring[lutPos].wUR = xfactor * yfactor;
          _ring[lutPos].wLR = xfactor * yfactorInv;
          _ring[lutPos].wLL = xfactorInv * yfactorInv;
          _ring[lutPos].wUL = xfactorInv * yfactor;

          A = A + stepA;
        }

        centerS += scaleS;
      }

      // Only changes the field; the table just built still uses the old angle until
      // SetRGBSampleLookupTables runs again.
      if (bOffsetCorrectionNeeded)  //falls notwendig startscanwinkel um 2 Grad ins Innere verschieben
      { _startScanAngleDEG -= 2; }
    }

    // creates a color stripe from flat-field-view bmp origBmp (2880 pixels / 360deg -> 530 pixels/cylinder height)
    // and a ring look-up-table (main part of create operation);  Note: the number of columns is 
    // defined via the ring look-up-table size = sampleWidth (and not via origBmp.width) 
    // (see: SetRGBSampleLookupTables())
    // cylinder height is given by origBmp.height
    public unsafe clsBMP CreateSideScanStripeFromFrontView(ref Bitmap oBmpFV)
    {
      //here we use 24 bit per Pixel
      Bitmap bmp = new Bitmap(_sampleWidth, _sampleHeight, PixelFormat.Format24bppRgb);   //cut image from folded image (512 breit) 

      BitmapData destData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, bmp.PixelFormat);
      BitmapData srcData = oBmpFV.LockBits(new Rectangle(0, 0, oBmpFV.Width, oBmpFV.Height), ImageLockMode.ReadOnly, oBmpFV.PixelFormat);

      //get image/pixel data pointers
      byte* pSrc = (byte*)srcData.Scan0;
      byte* pDest = (byte*)destData.Scan0;

      {
        byte* dest;
        int offset,
            StepW = 1,
            StepH = 0;
        int Stride = destData.Stride;
        int wPitch = 3;

        if (_sampleBilinear)
        {
          // Output is written one column at a time: dest moves down by Stride per row and pDest
          // moves 3 bytes right per column.
          for (int w = 0; w < _sampleWidth; w++)
          {
            dest = pDest;
            offset = StepH;
            for (int h = 0; h < _sampleHeight; h++)
            {
              //get position weighting to compensate for sample pixel corner positions
              float wUL = _ring[offset].wUL;
              float wUR = _ring[offset].wUR;
              float wLL = _ring[offset].wLL;
              float wLR = _ring[offset].wLR;

              //Scanline pointers to use for sampling
              byte* pUL = pSrc + _ring[offset].pUL;
              byte* pUR = pSrc + _ring[offset].pUR;
              byte* pLL = pSrc + _ring[offset].pLL;
              byte* pLR = pSrc + _ring[offset].pLR;

              //sample pixels
              //-- blue
              byte ulb = *pUL;
              byte urb = *pUR;
              byte llb = *pLL;
              byte lrb = *pLR;

              pUL++; pUR++; pLL++; pLR++;
              float blue = ulb * wUL + urb * wUR + llb * wLL + lrb * wLR;

              // -- green
              byte ulg = *pUL;
              byte urg = *pUR;
              byte llg = *pLL;
              byte lrg = *pLR;

              pUL++; pUR++; pLL++; pLR++;
              float green = ulg * wUL + urg * wUR + llg * wLL + lrg * wLR;

              //--red
              byte ulr = *pUL;
              byte urr = *pUR;
              byte llr = *pLL;
              byte lrr = *pLR;

              float red = ulr * wUL + urr * wUR + llr * wLL + lrr * wLR;

              // The cast truncates; because the weights add up to 1, the sum never exceeds 255.
              dest[0] = (byte)blue;
              dest[1] = (byte)green;
              dest[2] = (byte)red;

              dest += Stride;
              offset += StepW;
            }
            pDest += wPitch;
            StepH += _sampleHeight;
          }
        }
        else
        {
          for (int w = 0; w < _sampleWidth; w++)
          {
            dest = pDest;
            offset = StepH;
            for (int h = 0; h < _sampleHeight; h++)
            {
              //get position weighting to compensate for sample pixel corner positions
              byte* orgPos = pSrc + _ring[offset].pPos;

              *dest = *orgPos;
              orgPos++;
              dest[1] = *orgPos;
              orgPos++;
              dest[2] = *orgPos;

              dest += Stride;
              offset += StepW;
            }
            pDest += wPitch;
            StepH += _sampleHeight;
          }
        }
      }
      // Both bitmaps are unlocked before the result is wrapped and returned.
      oBmpFV.UnlockBits(srcData);
      bmp.UnlockBits(destData);

      return new clsBMP(bmp);
    }
  }
}
