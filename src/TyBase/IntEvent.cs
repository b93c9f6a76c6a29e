/*
 * Declares a handler type that receives one int and returns nothing.
 */
namespace TyBase
{
    public delegate void IntEvent(int value);
}
