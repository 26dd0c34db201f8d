/*
 * Plain holders for unchanged elements: the container keeps section, lateral and node lists, each
 * started empty so items can be added without null checks, and each item stores a Guid key, a name
 * and an integer activity type.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon
{
    public class IsyBauUnchangedElements
    {
        public List<IsyBauUnchangedElement> sections { get; set; } = new List<IsyBauUnchangedElement>();
        public List<IsyBauUnchangedElement> laterals { get; set; } = new List<IsyBauUnchangedElement>();
        public List<IsyBauUnchangedElement> nodes { get; set; } = new List<IsyBauUnchangedElement>();
    }
    
    public class IsyBauUnchangedElement
    {
        public Guid PK { get; set; }
        public string ElementName { get; set; }
        public int ActivityType { get; set; }
    }
}
