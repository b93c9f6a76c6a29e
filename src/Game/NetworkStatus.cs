namespace Game
{
    /// <summary>
    /// State of the game connection, stepped by GameNetwork.Update.
    /// </summary>
    public enum NetworkStatus
    {
        IsConnIdle = 0,
        IsConnected = 1,
        IsConnKeeping = 2,
        IsConnFailed = 3,
        IsConnAgainBegin = 4,
        IsConnAgainEnd = 5,
        IsConnAgainFailed = 6,
        IsDisconnected = 7,
        IsDisconnNoAround = 8,
        IsPlayRecord = 9,
        IsPlaySingleGame = 10,
    }
}
