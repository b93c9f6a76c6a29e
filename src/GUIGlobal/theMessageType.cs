namespace GUIGlobal
{
    // Kinds of message bar: a notice, a question with yes and no, a place in the login queue.
    public enum theMessageType
    {
        Notice,
        Ask,
        LineUp,
    }
}
