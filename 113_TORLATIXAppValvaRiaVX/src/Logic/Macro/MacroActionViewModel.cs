/*
 * One step of a macro: its position, its action id and its value text. Id is created on first read
 * when unset, giving each step a stable identity used for lookups.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
    public class MacroActionViewModel
    {
        private Guid m_Id;
        public Guid Id
        {
            get
            {
                if (m_Id == Guid.Empty)
                {
                    m_Id = Guid.NewGuid();
                }

                return m_Id;
            }
            set { m_Id = value; }
        }
        public int Number { get; set; }

        public int ActionId { get; set; }
        public String Value { get; set; }
    }
}
