/*
 * Case-insensitive caption store for one object type, built from a WCValueList by lowercasing the
 * object type and every key. Add, TryGet and the indexer lowercase keys too, so "Depth" and
 * "depth" reach the same entry. The indexer getter throws on a missing key, while TryGet returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.ValvaRia.MQ.Helpers
{
    public class TemplateCaption : WCEntity
    {
        public const string SECTION = "section";
        public const string SECINSP = "secinsp";
        public const string SECOBS = "secobs";
        private Dictionary<string,string> captions = new Dictionary<string, string>();
        public TemplateCaption(WCValueList valuelist)
        {
            ObjectType = valuelist.objectType.ToLower();
            // Keys that differ only in case, such as "A" and "a", collide after lowercasing, and
            // ToDictionary then throws.
            captions = valuelist.valueList.ToDictionary(x => x.Key.ToLower(), x => x.Value);
        }

        public string ObjectType { get; }
        public void Add(string key, string value)
        {
            captions[key.ToLower()] = value;
        }

        public bool TryGet(string key, out string value)
        {
            return captions.TryGetValue(key.ToLower(), out value);
        }

        public string this[string key] {
            get { return captions[key.ToLower()]; }
            set { captions[key.ToLower()] = value; }
        }
    }

}
