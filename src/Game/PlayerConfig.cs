/*
 * Holds one process-wide setting, TextureQuality. It starts at High because High is the enum's
 * zero value and nothing here assigns it.
 */
namespace Game
{
    /// <summary>
    /// The player's settings.
    /// </summary>
    public static class PlayerConfig
    {
        public enum ThreeQualityLevel
        {
            High = 0,
            Middle = 1,
            Low = 2,
        }

        public static ThreeQualityLevel TextureQuality;
    }
}
