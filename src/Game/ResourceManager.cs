namespace Game
{
    /// <summary>
    /// Loads the battle resources.
    /// </summary>
    public class ResourceManager
    {
        public static ResourceManager sharedManager = new ResourceManager();

        public bool IsLoading;
    }
}
