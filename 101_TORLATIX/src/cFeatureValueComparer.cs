/*
 * Orders cCandidate objects by the value of one named feature, for sorts that use the non-generic
 * IComparer.
 */
using TORLATIX.Tech;

internal class cFeatureValueComparer: System.Collections.IComparer
    {
        private string m_featurename;
        public cFeatureValueComparer(string featurename) { m_featurename = featurename; }
        public int Compare(object obj1, object obj2) { return ((cCandidate)obj1).Features.GetValue(m_featurename).CompareTo(((cCandidate)obj2).Features.GetValue(m_featurename)); }
    }
