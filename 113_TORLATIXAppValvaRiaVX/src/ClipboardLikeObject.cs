/*
 * Holds content chosen for a cut or copy, with a fresh Guid, its creation time and a type-keyed
 * dictionary of related objects. The two factory methods build one, set its content and append it
 * to the shared static list; the public constructor does not add to that list.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX
{
  public class ClipboardLikeObject
  {
    #region enum Action

    public enum Action
    {
      Unknown,
      Cut,
      Copy
    }

    #endregion enum Action

    #region public static properties

    /// <summary>
    /// Each object made by CreateCutObject or CreateCopyObject is appended here, and nothing in
    /// this class removes entries.
    /// </summary>
    public static List<ClipboardLikeObject> Objects = new List<ClipboardLikeObject>();  

    #endregion

    #region private

    private Guid m_Id = Guid.NewGuid();
    /// <summary>
    /// Set at construction in local time, so TimeStamp reflects when the object was built, not when
    /// Content was assigned.
    /// </summary>
    private DateTime m_TimeStamp = DateTime.Now;
    private Action m_Action;

    private Dictionary<Type,object> m_References = new Dictionary<Type, object>();

    #endregion private

    #region constructor
    
    public ClipboardLikeObject(Action action)
    {
      m_Action = action;
    }

    public static ClipboardLikeObject CreateCutObject(object content)
    {
      ClipboardLikeObject clo = new ClipboardLikeObject(Action.Cut);
      clo.Content = content;
      Objects.Add(clo);
      return clo;
    }
    public static ClipboardLikeObject CreateCopyObject(object content)
    {
      ClipboardLikeObject clo = new ClipboardLikeObject(Action.Copy);
      clo.Content = content;
      Objects.Add(clo);
      return clo;
    }

    #endregion constructor

    #region public properties

    public Guid Id 
    {
      get { return m_Id; }
    }

    public object Content { get; set; }
    
    public Type ContentType 
    {
      get 
      { 
        // Gives null while Content is null.
        Type t = null;
        if (Content != null)
        {
          t = Content.GetType();
        }
        return t;
      }
    }

    public DateTime TimeStamp
    {
      get { return m_TimeStamp; }
    }

    public string Title { get; set; }

    public string Information { get; set; }

    public Dictionary<Type, object> References { get { return m_References; } }

    /// <summary>
    /// True only for Action.Cut; Copy and Unknown both give false.
    /// </summary>
    public bool Cut 
    {
      get { return m_Action == Action.Cut; }
    }
    #endregion public properties
  }
}
