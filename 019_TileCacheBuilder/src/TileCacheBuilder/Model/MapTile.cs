/*
 * Column/row value pair; the constructor takes x as the column and y as the row.
 */
namespace TileCacheBuilder.Model
{
    public struct MapTile
    {
        public int col;
        public int row;

        public MapTile(int x, int y)
        {
            col = x;
            row = y;
        }
    }
}
