/*
 * Lists the numeric command codes used for map interaction, grouped by hundreds. The groups cover
 * drawing; selecting, blinking and positioning sections, observations and manholes; view
 * navigation and themes; data updates; position setting; filtering; GPS and map positions; and
 * ping or theme sending. Every member has an explicit value, so the number, not the member's place
 * in the list, identifies a command.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;



namespace TORLATIX.Core.COMMAND
{
    #region Map Interaction

    /// <summary>
    ///     Messages for PeldeVex in order to communaction directly with PeldeVex
    /// </summary>
    public enum MapInteractionCommands
    {
        DrawNetwork = 1301,

        #region _ZoomAndBlink

        /// <summary>
        /// Within each block the last digit follows one pattern: 1 is select, 2 blink, 3 blink and
        /// select, and 4 set position. The same pattern repeats at 1411 for ids, 1421 for
        /// observations and 1441 for manholes.
        /// </summary>
        SelectSectionsByName = 1401,
        BlinkSectionsByName = 1402,
        BlinkAndSelectSectionsByName = 1403,
        SetSectionPositionByName = 1404,

        SelectSectionsById = 1411,
        BlinkSectionsById = 1412,
        BlinkAndSelectSectionsById = 1413,
        SetSectionPositionById = 1414,
        DeleteSectionPosition = 1414,

        SelectObservations = 1421,
        BlinkObservations = 1422,
        BlinkAndSelectObservations = 1423,
        SetObservationPosition = 1424,
        DeleteObservation = 1425,
        ChangeObservation = 1426,
        NewObservation = 1427,

        FindFirstSectionByName = 1431,
        FindFirstManholeByName = 1432,

        SelectManholes = 1441,
        BlinkManholes = 1442,
        BlinkAndSelectManholes = 1443,
        SetManholePosition = 1444,
        #endregion


        DoEvents = 1800,
        #region _ZoomAndNavigation
        ZoomIn = 1801,
        ZoomOut = 1802,
        Up = 1083,
        Down = 1804,
        Left = 1805,
        Right = 1806,

        FullExtent = 1807,

        SelectedExtent = 1808,

        ApplyTheme = 1809,

        SetCoordsys = 1810,

        ShowInstance = 1811,

        #endregion

        #region _DataEntry/Model

        UpdateSection = 2201,
        UpdateObservation = 2202,
        UpdateManhole = 2203,
        UpdateInspection = 2204,
        NewSection = 2302,
        NewManhole = 2303,

        SetPositionSection = 2401,
        SetPositionObservation = 2402,
        SetPositionManhole = 2403,


        FilterBySections = 2411,
        FilterByObservations = 2412,
        FilterByManholes = 2413,


        GpsPosition = 2501,
        MapPosition = 2502,


        Ping = 2800,
        SendTheme = 2801

        #endregion
    }


    #endregion
}
