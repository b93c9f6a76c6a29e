namespace Game
{
    /// <summary>
    /// Release area of the client. 0, the default, is an area without real-name registration.
    /// </summary>
    public enum TheAreaVersion
    {
        REAL = 1,       // registration asks for the real name and ID card number
    }
}
