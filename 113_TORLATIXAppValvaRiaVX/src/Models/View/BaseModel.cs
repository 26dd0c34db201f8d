/*
 * Base for view models; IsLoading starts as true.
 */
namespace TORLATIX.App.ValvaRia.VX.Models.View
{
    public abstract class BaseModel
    {
        protected BaseModel()
        {
        }

        public bool IsLoading { get; set; } = true;
    }
}
