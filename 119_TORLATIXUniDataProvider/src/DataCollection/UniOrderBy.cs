/*
 * Describes one sort member and direction, chained to further sort keys through ThenOrderBy.
 */
namespace TORLATIX.UniDataProvider.DataCollection
{
    public class UniOrderBy
    {
        public string Member { get; set; }
        public bool Descending { get; set; }

        public UniOrderBy ThenOrderBy { get; set; }
    }
}
