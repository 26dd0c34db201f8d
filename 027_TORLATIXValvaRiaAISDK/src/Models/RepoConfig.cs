/*
 * Holds one value, the space a repository already uses.
 */
namespace TORLATIX.ValvaRia.AI.SDK.Models { 
    public class RepoConfig
    {
        public long UsedSpace {get; set;}
    }
}
