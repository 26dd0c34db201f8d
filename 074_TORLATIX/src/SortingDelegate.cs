/// <summary>
/// Delegate used for sorting integer arrays.
/// </summary>
internal delegate int SortingDelegate(int[] p);
