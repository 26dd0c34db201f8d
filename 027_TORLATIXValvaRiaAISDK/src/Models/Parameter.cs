/*
 * Lists parameter kinds and an interface that pairs a kind with an untyped value returned by
 * Value().
 */
using System;

namespace TORLATIX.ValvaRia.AI.SDK.Models
{
    public enum PARAMETER_TYPE
    {
        LEVEL,
        DIAMETER,
        AREALOSS,
        CLOCK,
        CLOCK_FROM,
        CLOCK_TO,
        CONTINUOUS_START_ID,
        CONTINUOUS_TYPE,
        BEND_ANGLE,
        BEND_CLOCK,
        DEFORMATION_PERCENTAGE
    }

    public interface IParameter
    {
        Object Value();

        PARAMETER_TYPE Type { get; set; }
    }

}
