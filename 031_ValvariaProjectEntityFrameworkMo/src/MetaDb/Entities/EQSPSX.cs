/*
 * Joins one EQSENS sensor to one PITSTD record, both keys required, and carries its own object
 * type and test type. EPX_Active is a nullable flag, so null, true and false are three distinct
 * states.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class EQSPSX
    {
        public Guid EPX_PK { get; set; }
        public Guid EPX_Sensor_FK { get; set; }
        public Guid EPX_Standard_FK { get; set; }
        public string EPX_ObjectType { get; set; }
        public string EPX_TestType { get; set; }
        public bool? EPX_Active { get; set; }
        public DateTime? EPX_TimeStamp { get; set; }

        public virtual EQSENS EPX_Sensor_FKNavigation { get; set; }
        public virtual PITSTD EPX_Standard_FKNavigation { get; set; }
    }
}
