/*
 * Declares OnNotifyEvent, a handler type that takes no arguments and returns nothing.
 */
namespace MyNetwork
{
    public delegate void OnNotifyEvent();
}
