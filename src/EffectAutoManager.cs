/*
 * Holds only NormalEvent, a nested delegate type taking no arguments and returning void.
 */
using UnityEngine;

public class EffectAutoManager
{
    public delegate void NormalEvent();
}
