/*
 * TyEvent uses cdecl so native code can call it; TyVector2Event carries a Vector2.
 */
using System.Runtime.InteropServices;
using UnityEngine;

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void TyEvent();
public delegate void TyVector2Event(Vector2 Value);
