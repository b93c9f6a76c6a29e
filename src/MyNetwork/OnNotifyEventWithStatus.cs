/*
 * Declares a handler type taking one bool, isViewMsg, and returning nothing.
 */
namespace MyNetwork
{
    public delegate void OnNotifyEventWithStatus(bool isViewMsg);
}
