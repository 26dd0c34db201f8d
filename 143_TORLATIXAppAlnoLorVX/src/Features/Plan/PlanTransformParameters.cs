/*
 * Holds translate, scale and rotate values for binding, together with a saved snapshot that can be
 * restored. The public setters raise PropertyChanged only when a value actually changes.
 * SaveCurrent, RestorePrevious, ResetRotateScale and init write the fields directly, so they raise
 * at most one notification each. A new instance holds the identity transform in both the current
 * values and the snapshot.
 */
using System.ComponentModel;

namespace TORLATIX.App.AlnoLor.VX.Features.Plan
{
  public class PlanTransformParameters : INotifyPropertyChanged
  {
    private double m_translateX;
    private double m_translateY;
    private double m_translateZ;
    private double m_scaleX;
    private double m_scaleY;
    private double m_rotateZ;

    public double TranslateX
    {
      get => m_translateX;
      set
      {
        // Exact double comparison, so only a value that differs bit for bit raises a notification.
        if (value == m_translateX)
        {
          return;
        }

        m_translateX = value;
        NotifyPropertyChanged("TranslateX");
      }
    }

    public double TranslateY
    {
      get => m_translateY;
      set
      {
        if (value == m_translateY)
        {
          return;
        }

        m_translateY = value;
        NotifyPropertyChanged("TranslateY");
      }
    }

    public double TranslateZ
    {
      get => m_translateZ;
      set
      {
        if (value == m_translateZ)
        {
          return;
        }

        m_translateZ = value;
        NotifyPropertyChanged("TranslateZ");
      }
    }
    
    public double ScaleX
    {
      get => m_scaleX;
      set
      {
        if (value == m_scaleX)
        {
          return;
        }

        m_scaleX = value;
        NotifyPropertyChanged("ScaleX");
      }
    }
    
    public double ScaleY
    {
      get => m_scaleY;
      set
      {
        if (value == m_scaleY)
        {
          return;
        }

        m_scaleY = value;
        NotifyPropertyChanged("ScaleY");
      }
    }
    
    public double RotateZ
    {
      get => m_rotateZ;
      set
      {
        if (value == m_rotateZ)
        {
          return;
        }

        m_rotateZ = value;
        NotifyPropertyChanged("RotateZ");
      }
    }

    /// <summary>
    /// Snapshot written by SaveCurrent and init and read back by RestorePrevious.
    /// </summary>
    protected double TranslateXOrig { get; set; }

    protected double TranslateYOrig { get; set; }

    protected double TranslateZOrig { get; set; }
    
    protected double ScaleXOrig { get; set; }
    
    protected double ScaleYOrig { get; set; }
    
    protected double RotateZOrig { get; set; }

    public void SaveCurrent()
    {
      TranslateXOrig = m_translateX;
      TranslateYOrig = m_translateY;
      TranslateZOrig = m_translateZ;
      
      ScaleXOrig = m_scaleX;
      ScaleYOrig = m_scaleY;
      RotateZOrig = m_rotateZ;
    }

    /// <summary>
    /// Copies the snapshot back through the fields, raising a single notification named TranslateX.
    /// </summary>
    public void RestorePrevious()
    {
      m_translateX = TranslateXOrig;
      m_translateY = TranslateYOrig;
      m_translateZ = TranslateZOrig;

      m_scaleX = ScaleXOrig;
      m_scaleY = ScaleYOrig;
      m_rotateZ = RotateZOrig;
      
      NotifyPropertyChanged("TranslateX");
    }

    /// <summary>
    /// Sets the scales to 1 and the rotation to 0 without touching the translation, and raises one
    /// notification named RotateZ.
    /// </summary>
    public void ResetRotateScale()
    {
      m_scaleX = 1;
      m_scaleY = 1;
      m_rotateZ = 0;
      NotifyPropertyChanged("RotateZ");
    }
    
 

    public PlanTransformParameters()
    {
      init();
    }

    /// <summary>
    /// Sets both the current values and the snapshot, so a RestorePrevious that follows returns to
    /// these values. No notifications are raised. The defaults are the identity: translate 0, scale
    /// 1, rotate 0.
    /// </summary>
    public void init(double translateX = 0, double translateY = 0, double translateZ = 0, 
      double scaleX = 1, double scaleY = 1, double rotateZ = 0)
    {
      m_translateX = TranslateXOrig = translateX;
      m_translateY = TranslateYOrig = translateY;
      m_translateZ = TranslateZOrig = translateZ;

      m_scaleX = ScaleXOrig = scaleX;
      m_scaleY = ScaleYOrig = scaleY;
      m_rotateZ = RotateZOrig = rotateZ;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged(string info)
    {
      // No event is raised when nothing is subscribed.
      if (PropertyChanged == null)
      {
        return;
      }

      PropertyChanged(this, new PropertyChangedEventArgs(info));
    }
  }
}
