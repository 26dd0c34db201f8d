/*
 * Holds one catalog directory entry as plain fields. Initialize fills every field at once from the
 * text values a loader reads, converting the key and creation date, and records where the entry
 * came from in Control and Url.
 */
using System;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards
{
	public class CatalogDirectory : ICatalogDirectory
	{
		private Guid m_Key;
		private int m_Ordinal;
		private string m_Country;
		private string m_Language;
		private string m_ObjectType;
		private string m_BaseType;
		private string m_CustomType;
		private string m_Version;
		private DateTime m_Created;
		private string m_Description;
		private string m_Publisher;
		/// <summary>
		/// Origin marker set by Initialize; CatalogBrowser passes 1 for files and 2 for servers.
		/// </summary>
		private long m_Control;
		/// <summary>
		/// The source file path or the connection string, as passed to Initialize.
		/// </summary>
		private string m_Url;

		/// <summary>
		/// Text names of the Key and Description properties. Because these are non-readonly
		/// statics, reassigning one changes it for every user.
		/// </summary>
		public static string KEY_PROPERTY = "Key";
		public static string DESC_PROPERTY = "Description";

		public CatalogDirectory()
		{
		}

		public Guid Key
		{
			get{ return m_Key;}
			set {
				m_Key = value;
			}
		}

		public int Ordinal
		{
			get{ return m_Ordinal;}
            set{m_Ordinal = value;}
		}

		public string Country
		{
			get{ return m_Country;}
            set{m_Country = value;}
		}

		public string Language
		{
			get{ return m_Language;}
            set{m_Language = value;}
		}
		
		public string ObjectType
		{
			get{ return m_ObjectType;}
            set { m_ObjectType = value; }
		}

		public string BaseType
		{
			get{ return m_BaseType;}
            set { m_BaseType = value; }
		}

		public string CustomType
		{
			get{ return m_CustomType;}
            set { m_CustomType = value; }
		}

		public string Version
		{
			get{ return m_Version;}
            set { m_Version = value; }
		}
		
		public DateTime Created
		{
			get{ return m_Created;}
            set { m_Created = value; }
		}

		public string Description
		{
			get{ return m_Description;}
			set {
				m_Description = value;
			}
		}

		public string Publiher
		{
			get{ return m_Publisher;}
            set { m_Publisher = value; }
		}

        public long Control
		{
			get{ return m_Control;}
            set { m_Control = value; }
		}

		public string Url
		{
			get{ return m_Url;}
            set { m_Url = value; }
		}

        public void Initialize(string key,
                               string ordinal,
                               string country, 
                               string language, 
                               string objType, 
                               string baseType, 
                               string custType, 
                               string version,
                               string created,
                               string description,
                               string publisher,
                               long control,
                               string url)
        {
            // Throws FormatException unless key is Guid text, so a bad key stops the whole entry
            // before any field is set.
            m_Key = new Guid(key);
            m_Ordinal = (int)(CoreLib.ToInt(ordinal,0));
            m_Country = country;
            m_Language = language;
            m_ObjectType = objType;
            m_BaseType = baseType;
            m_CustomType = custType;
            m_Version = version;
            // Parses with the current culture and throws for empty or unrecognised text, so an
            // entry without a creation date cannot be initialised. Fields assigned above are kept
            // when this throws.
            m_Created = DateTime.Parse(created);
            m_Description = description;
            m_Publisher = publisher;
            m_Control = control;
            m_Url = url;
        }
	}
}
