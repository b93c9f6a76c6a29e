// Stand-in for NGUI: Localization, the known languages and the one in use.
public static class Localization
{
    public static string[] knownLanguages = new string[] { "English", "Chinese" };

    public static string language = "English";
}
