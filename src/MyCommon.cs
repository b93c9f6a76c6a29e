using System;
using System.Runtime.InteropServices;

public static class MyCommon
{
    public static bool IntToBool(int value)
    {
        return value != 0;
    }

    // The struct's bytes as they go on the wire (sequential layout).
    public static byte[] StructToBytesArray(object structObj)
    {
        int size = Marshal.SizeOf(structObj);
        byte[] bytes = new byte[size];
        IntPtr ptr = Marshal.AllocHGlobal(size);
        try
        {
            Marshal.StructureToPtr(structObj, ptr, false);
            Marshal.Copy(ptr, bytes, 0, size);
        }
        finally
        {
            Marshal.FreeHGlobal(ptr);
        }
        return bytes;
    }

    // Reads a struct from the start of bytes; missing bytes read as zero.
    public static object BytesToStruct(byte[] bytes, Type type)
    {
        int size = Marshal.SizeOf(type);
        IntPtr ptr = Marshal.AllocHGlobal(size);
        try
        {
            byte[] data = new byte[size];
            Array.Copy(bytes, data, Math.Min(size, bytes.Length));
            Marshal.Copy(data, 0, ptr, size);
            return Marshal.PtrToStructure(ptr, type);
        }
        finally
        {
            Marshal.FreeHGlobal(ptr);
        }
    }
}
