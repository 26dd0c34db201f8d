/*
 * Tour kinds where Intro = 0 and Project is implicitly 1.
 */
namespace Web.CommonModels.Models
{
    public enum GuidedTourType
    {
        Intro = 0,
        Project
    }
}
