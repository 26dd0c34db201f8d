/*
 * Holds the entries that make up a report's content table: each ContentPageItem records a type,
 * indent level, title, start page and an ID, and ContentPage pairs a PROJECT with a list of such
 * items. Both types are plain data holders filled through their setters or constructors, with no
 * validation.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;


namespace TORLATIX.ValvaRia.Reporting
{
  public class ContentPage
  {
    private PROJECT m_proj;
    private List<ContentPageItem> m_contentItemList;

    public PROJECT Proj
    {
      set { m_proj = value; }
      get { return m_proj; }
    }

    public List<ContentPageItem> ContentItemList
    {
      set { m_contentItemList = value; }
      get { return m_contentItemList; }
    }

    /// <summary>
    /// Both constructors create an empty list, so ContentItemList is never null unless a caller
    /// assigns null.
    /// </summary>
    public ContentPage()
    {
      m_contentItemList = new List<ContentPageItem>();
    }

    public ContentPage(PROJECT proj)
    {
      m_contentItemList = new List<ContentPageItem>();
      this.Proj = proj;
    }

  }

  public class ContentPageItem
  {
    private int m_contentType;
    private int m_indentLevel;
    private string m_title;
    private int m_startPage;
    private Guid m_objectInspID;

    public int ContentType
    {
      set { m_contentType = value; }
      get { return m_contentType; }
    }

    public int IndentLevel
    {
      set { m_indentLevel = value; }
      get { return m_indentLevel; }
    }

    public string Title
    {
      set { m_title = value; }
      get { return m_title; }
    }

    public int StartPage
    {
      set { m_startPage = value; }
      get { return m_startPage; }
    }

    public Guid ObjectInspID
    {
      set { m_objectInspID = value; }
      get { return m_objectInspID; }
    }

    public ContentPageItem()
    {
     InitializeClass();
    }

    /// <summary>
    /// Sets every field from the arguments, so InitializeClass is not needed on this path.
    /// </summary>
    public ContentPageItem(int type, int indent, string title, int page, Guid inspID)
    {
      this.ContentType = type;
      this.IndentLevel = indent;
      this.Title = title;
      this.StartPage = page;
      this.ObjectInspID = inspID;
    }

    /// <summary>
    /// Defaults are zero for the numbers, an empty title and Guid.Empty, because new Guid() yields
    /// the all-zero value.
    /// </summary>
    private void InitializeClass()
    {
      m_contentType = 0;
      m_indentLevel = 0;
      m_title = "";
      m_startPage = 0;
      m_objectInspID = new Guid();
    }
  }

}
