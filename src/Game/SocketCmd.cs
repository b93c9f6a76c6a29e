namespace Game
{
    /// <summary>
    /// Client to server message ids sent through this enum.
    /// </summary>
    public enum SocketCmd
    {
        PLAYER_USETITLE = 160,          // PktByte: title id
        PLAYER_READYGLOBAL = 1200,      // ready: the fight is loaded, or again after a reconnect in battle
    }
}
