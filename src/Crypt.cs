using System;
using System.Text;

// The handshake key and the locally kept login fields are XORed with a fixed key; XOR undoes itself,
// so Decrypt also encrypts.
public class Crypt
{
    private static readonly byte[] Key = { 0x5A, 0x3C, 0x96, 0xE1, 0x27 };

    public byte[] Decrypt(byte[] data)
    {
        byte[] result = new byte[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            result[i] = (byte)(data[i] ^ Key[i % Key.Length]);
        }
        return result;
    }

    public string EncryptLocalString(string text)
    {
        return Convert.ToBase64String(Decrypt(Encoding.UTF8.GetBytes(text)));
    }

    public string DecryptLocalString(string encrypted)
    {
        return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(encrypted)));
    }
}
