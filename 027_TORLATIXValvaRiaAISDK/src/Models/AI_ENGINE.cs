/*
 * Names two engine choices, VALVARIA and VAPAR, with default ordinals.
 */
namespace TORLATIX.ValvaRia.AI.SDK.Models
{
    public enum AI_ENGINE
    {
        VALVARIA,
        VAPAR
    }
}
