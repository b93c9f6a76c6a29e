/*
 * Declares a handler type with no parameters and no return value, shaped like Action.
 */
namespace TyBase
{
    public delegate void NormalEvent();
}
