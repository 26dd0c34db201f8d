/*
 * Synchronizes the system database's section types (TYP_Type "S", TYP_Deleted null) with the list
 * returned by GetSectionTypes, matching rows only by TYP_PK. Types missing from the database are
 * added, and database rows absent from the list are deleted. A single SaveChanges then commits
 * both. Nothing happens when no project is open.
 */
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using ValvaRia.Core.Models.WCSYS_TYPE;
using ValvaRia.WCSYS_TYPE;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm : Form, IMainForm
    {
        private void Types_Load()
        {
            if (WCProject.CurrentProject == null) return;

            var sysDb = wcSystem.SystemDatabase;

            // AsEnumerable moves the string building into memory; rows present in both lists are
            // left untouched, so name or code changes are not written.
            var existingTypes = (from t in sysDb.Entity.TYPE
                where t.TYP_Type == "S" && t.TYP_Deleted == null
                select new
                {
                    t.TYP_PK,
                    t.TYP_Name,
                    t.TYP_Code
                }).AsEnumerable()
                .Select(t => new
                {
                    t.TYP_PK,
                    TYPinfo = "[" + t.TYP_Name + "].[" + t.TYP_Code + "]"
                }).ToList();

            var newTypes = (from t in wcSystem.ValvaRiaSystem.GetSectionTypes()
                select new
                {
                    t.TYP_PK,
                    TYPinfo = "[" + t.TYP_Name + "].[" + t.TYP_Code + "]",
                    Tuple = t
                }).ToList();

            // add new types
            foreach (var t in newTypes.Where(t => !existingTypes.Any(tt => tt.TYP_PK == t.TYP_PK)))
            {
                // Each new entry is converted with AsNewTYPE before being added to the context.
                sysDb.Entity.AddToTYPE(t.Tuple.AsNewTYPE());
            }

            // delete removed types
            var deletePks = (from t in existingTypes
                where !newTypes.Any(tt => tt.TYP_PK == t.TYP_PK)
                select t.TYP_PK).ToList();
            // The PKs come only from the filtered existing list, and DeleteObject removes the rows
            // rather than setting TYP_Deleted.
            sysDb.Entity.TYPE.Where(tt => deletePks.Contains(tt.TYP_PK)).ForEach(t => sysDb.Entity.TYPE.DeleteObject(t));

            // One save commits the additions and deletions together.
            sysDb.Entity.SaveChanges();
        }
    }
}
