/*
 * Declares an observation's key and sort order, with key, name and photo number for two pictures,
 * and a CLI key and name.
 */
using System;

namespace TORLATIX.ValvaRia.Reporting.Base.Interfaces
{
    public interface IPICx_Key_Field
    {
        Guid OBS_PK { get; set; }
        int? OBS_SortOrder { get; set; }
        string OBS_PIC1_Key { get; set; }
        string OBS_PIC1_Name { get; set; }
        int? OBS_PIC1_PhotoNumber { get; set; }
        string OBS_PIC2_Key { get; set; }
        string OBS_PIC2_Name { get; set; }
        int? OBS_PIC2_PhotoNumber { get; set; }
        string OBS_CLI_Key { get; set; }
        string OBS_CLI_Name { get; set; }
    }
}
