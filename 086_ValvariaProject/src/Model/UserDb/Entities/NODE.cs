/*
 * Partial entity whose four columns, OBJ_PK included, are all strings rather than Guids.
 */
namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class NODE
    {
        public string OBJ_PK { get; set; }
        public string OBJ_Key { get; set; }
        public string OBJ_Type { get; set; }
        public string OBJ_Deleted { get; set; }
    }
}
