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
        /// Equality uses only the name, while the hash uses the provider id.
        /// </summary>
        public override bool Equals(object obj)
        {
            return   obj is MapTypeItem item
                  && Name.Equals(item.Name);
        }

        /// <summary>
        /// Items with equal names must share a provider id, otherwise hashed collections misbehave.
        /// </summary>
        public override int GetHashCode()
        {
            return Provider.DbId;
        }
    }
}
