using System;

namespace TileCacheBuilder
{
    public class GoogleCopyright
    {
        /// <summary>
        /// GoogleCopyright Copyright属性。
        /// </summary>
        public string copyright { get; set; }

        /// <summary>
        /// GoogleCopyright maxZoomRects属性。
        /// </summary>
        public Maxzoomrect[] maxZoomRects { get; set; }
    }

    /// <summary>
    /// GetLocationByQuery joins these properties in declaration order, Street first and OtherPlace
    /// last, skipping any that are null or empty. Reordering the properties changes the query text
    /// that is sent.
    /// </summary>
    public class Address
    {
        /// <summary>
        /// 地址 街道名。
        /// </summary>
        public String Street { get; set; }

        /// <summary>
        /// 地址 门牌号。
        /// </summary>
        public String HouseNumber { get; set; }

        /// <summary>
        /// 地址 邮政号。
        /// </summary>
        public String ZipCode { get; set; }

        /// <summary>
        /// 地址 城镇名。
        /// </summary>
        public String Town { get; set; }

        /// <summary>
        /// 其他
        /// </summary>
        public String OtherPlace { get; set; }
    }
}
