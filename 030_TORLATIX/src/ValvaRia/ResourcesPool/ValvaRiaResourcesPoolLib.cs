/*
 * Declares a public class with only an empty constructor, holding no state.
 */
namespace TORLATIX.ValvaRia.ResourcesPool
{
	public class ValvaRiaResourcesPoolLib
	{
		public ValvaRiaResourcesPoolLib()
		{
		}
	}
}
