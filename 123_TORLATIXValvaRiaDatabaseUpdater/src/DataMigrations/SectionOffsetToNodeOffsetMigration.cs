using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DatabaseUpdater.DataMigrations
{
    public class SectionOffsetToNodeOffsetMigration : IDataMigration
    {
        private const int Downstream = 1;
        private const int Upstream = 2;

        public void Run(UserDatabase database)
        {
            database.ExecuteAction(context =>
            {
                var sectionsToSave = context.SECTION
                    .Where(x => x.OBJ_Deleted == null && x.OBJ_Offset > 0)
                    .Join(context.SECINSP,
                    x => x.OBJ_PK,
                    x => x.INS_Section_FK,
                    (x, y) => new { SectionPK = x.OBJ_PK, Offset = x.OBJ_Offset, InspDir = y.INS_InspectionDir }).AsEnumerable();

                int i = 0;
                foreach (var sectionWithOffset in sectionsToSave)
                {
                    var section = context.SECTION.FirstOrDefault(x => x.OBJ_PK == sectionWithOffset.SectionPK);

                    if (section != null)
                    {
                        if (sectionWithOffset.InspDir == Downstream)
                        {
                            section.OBJ_FromHorizontalOffset = sectionWithOffset.Offset;
                        }
                        else
                        {
                            section.OBJ_ToHorizontalOffset = sectionWithOffset.Offset;
                        }
                    }

                    i++;
                    if(i % 500 == 0)
                    {
                        context.SaveChanges(false);
                        context.Clear();
                    }
                }

                context.SaveChanges(false);
            }
            );

            
        }

        public bool ShouldRun(Version dbVersion)
        {
            return dbVersion.CompareTo(new Version("2023.16.0.0")) < 0;
        }
    }
}
