/*
 * States of a view's progress, with None at 0 as an unset field's default.
 */
using UnityEngine;

namespace ClientViewClasses
{
    public enum ViewControlMode
    {
        None = 0,
        Begin = 1,
        Pause = 2,
        End = 3, //走完结束
    }
}
