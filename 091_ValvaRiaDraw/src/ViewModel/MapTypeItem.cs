using System;

using GMap.NET.MapProviders;

using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ValvaRia.Draw.ViewModel
{
    public class MapTypeItem
    {
        public string Name { get; }
        public ImageSource Preview { get; }
        public GMapProvider Provider { get; }

        public MapTypeItem(string name, Uri image, GMapProvider provider)
        {
            Name = name;
            Preview = new BitmapImage(image);
            Provider = provider;
        }

        /// <summary>
        /// Equality and the hash both use only the name.
        /// </summary>
        public override bool Equals(object obj)
        {
            return   obj is MapTypeItem item
                  && Name.Equals(item.Name);
        }

        /// <summary>
        /// Items with equal names share a hash code, so hashed collections stay consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
