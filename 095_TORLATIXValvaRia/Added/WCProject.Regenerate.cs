using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// New automatic keys for sections of the open project (the misc tools' "auto fix keys" of the
    /// duplicates finder hands over the sections; none given means all).
    /// </summary>
    public partial class WCProject
    {
        public void RegenerateAutonamingSectionKeys(List<Guid> sectionIds)
        {
            m_UserDatabase.ExecuteAction(context => RegenerateAutonamingKeys_Section(context, new AutoNamingService(), sectionIds));
        }
    }
}
