using System;
using System.Collections.Generic;
using System.Text;
using CS;

namespace Client.Tests
{
    // A server message as the server writes it: size and id, then little-endian fields.
    public class Msg
    {
        private List<byte> bytes = new List<byte>();

        public Msg(CSMessageType id) : this((ushort)id)
        {
        }

        public Msg(ushort id)
        {
            Word(0);
            Word(id);
        }

        public Msg Byte(int value)
        {
            bytes.Add((byte)value);
            return this;
        }

        public Msg Word(int value)
        {
            bytes.AddRange(BitConverter.GetBytes((ushort)value));
            return this;
        }

        public Msg Int(int value)
        {
            bytes.AddRange(BitConverter.GetBytes(value));
            return this;
        }

        public Msg Float(float value)
        {
            bytes.AddRange(BitConverter.GetBytes(value));
            return this;
        }

        // A UTF-8 Delphi string: its length, then a zero-padded field (a name is 18 wide, 19 bytes in all).
        public Msg Name(string value, int width = 18)
        {
            byte[] text = Encoding.UTF8.GetBytes(value);
            bytes.Add((byte)text.Length);
            for (int i = 0; i < width; i++)
                bytes.Add(i < text.Length ? text[i] : (byte)0);
            return this;
        }

        // Free UTF-8 text to the end of the message.
        public Msg Text(string value)
        {
            bytes.AddRange(Encoding.UTF8.GetBytes(value));
            return this;
        }

        public byte[] ToArray()
        {
            byte[] result = bytes.ToArray();
            BitConverter.GetBytes((ushort)result.Length).CopyTo(result, 0);
            return result;
        }
    }
}
