/*
 * Declares OnDisconnected, a handler type taking one bool, showAround, and returning nothing.
 */
namespace MyNetwork
{
    public delegate void OnDisconnected(bool showAround);
}
