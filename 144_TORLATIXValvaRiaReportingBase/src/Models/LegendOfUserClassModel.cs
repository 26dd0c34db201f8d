/*
 * Holds one legend entry for a user class: a decimal range, two texts, a text colour and an
 * optional catalog entry name, with PropertyChanged raised from the explicit setters. XML
 * serialization skips the identifying fields and the Color itself, and writes the colour as an
 * ARGB integer instead. The two catalog flags are computed from the catalog entry name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Reporting.Base.Models
{
    public class LegendOfUserClassModel : INotifyPropertyChanged 
    {
        private Color m_textColor;
        
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is subscribed; Id, SortOrder, ClassKey and Description
        /// never call it.
        /// </summary>
        public void FirePropertyChanged(string name) {
            if (PropertyChanged != null)
	            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        private string m_textA;
        private string m_textB;
        private decimal m_rangeFrom;
        private decimal m_rangeTo;
        private string m_catalogEntryName;

        [XmlIgnore]        
        public Guid Id { get; set; }

        [XmlIgnore]
        public int SortOrder { get; set; }

        [XmlIgnore]
        public string ClassKey { get; set; }

        [XmlIgnore]
        public string Description { get; set; }

        [XmlIgnore]
        public Color TextColor
        {
            get { return m_textColor; }
            set 
            {
                m_textColor = value;
                FirePropertyChanged("TextColor");
            }
        }

        /// <summary>
        /// Round-trips the colour through Color.ToArgb and Color.FromArgb, so Color.Red is stored
        /// as -65536. The setter writes the field directly and raises no change notification.
        /// </summary>
        [XmlElement("TextColor")]
        public int TextColorInt
        {
            get { return m_textColor.ToArgb(); }
            set { m_textColor = Color.FromArgb(value); }
        }

        public decimal RangeFrom
        {
         	get { return m_rangeFrom; }
            set 
            { 
                m_rangeFrom = value;
                FirePropertyChanged("RangeFrom");
            }
        }

        public decimal RangeTo
        {
         	get { return m_rangeTo; }
            set 
            { 
                m_rangeTo = value;
                FirePropertyChanged("RangeTo");
            }
        }

        public string TextA
        {
            get { return m_textA; }
            set 
            { 
                m_textA = value;
                FirePropertyChanged("TextA");
            }
        }

        public string TextB
        {
            get { return m_textB; }
            set 
            { 
                m_textB = value;
                FirePropertyChanged("TextB");

            }
        }

        /// <summary>
        /// The two flags have no backing fields and read this field, so their notifications are
        /// raised here too.
        /// </summary>
        public string CatalogEntryName
        {
            get { return m_catalogEntryName; }
            set 
            { 
                m_catalogEntryName = value;
                FirePropertyChanged("CatalogEntryName");
                FirePropertyChanged("IsCatalogEntry");
                FirePropertyChanged("IsNotCatalogEntry");
            }
        }

        /// <summary>
        /// Null and empty both count as no catalog entry, so this flag is always the negation of
        /// IsCatalogEntry.
        /// </summary>
        public bool IsNotCatalogEntry
        {
            get { return string.IsNullOrEmpty(this.m_catalogEntryName); }
        }
        public bool IsCatalogEntry
        {
            get { return !string.IsNullOrEmpty(this.m_catalogEntryName); }
        }
    }
}
