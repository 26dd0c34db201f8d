namespace TORLATIX.ValvaRia.AI.UI.Helpers
{
    /// <summary>The length unit the AI tool shows its values in (set by WpfAITool.Init); the SDK reports metres.</summary>
    public static class UnitHelper
    {
        public enum ContextUnitType
        {
            METER,
            FEET
        }

        private static ContextUnitType _unit = ContextUnitType.METER;

        public static void SetUnit(ContextUnitType unit)
        {
            _unit = unit;
        }

        public static ContextUnitType GetUnit()
        {
            return _unit;
        }

        public static float ConvertMToMM(float meters)
        {
            return meters * 1000f;
        }

        public static float ConvertMToInch(float meters)
        {
            return meters / 0.0254f;
        }
    }
}
