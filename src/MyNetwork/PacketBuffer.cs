/*
 * Builds and reads a fixed-capacity byte buffer used as a network packet. The Add methods append
 * at a write cursor and return false without writing when the data would not fit. The Get methods
 * read at absolute offsets and ignore the cursor. The cursor, exposed as Length, is the only state
 * the writers share: Reset rewinds it, and RemoveBytes shifts the remaining bytes to the front so
 * a buffer can serve as a queue. Multi-byte values go through BitConverter, so they use the
 * machine's byte order, and XORMessage and DoMyEncrypt leave the first four bytes, read as size
 * and ID, untouched.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace MyNetwork
{
	public class PacketBuffer
	{
		/// <summary>
		/// Public so callers can copy or send the raw storage directly; only the first Length bytes
		/// hold written data.
		/// </summary>
		public byte[] mBuffer;

		/// <summary>
		/// Capacity fixed at construction; every Add check uses a strict less-than, so at most
		/// Volume - 1 bytes are ever held.
		/// </summary>
		private ushort mVolume;
		private int mCurIndex;
		/// <summary>
		/// Source encoding used only by GetDelphiString.
		/// </summary>
		private Encoding gbk;
		
		public PacketBuffer (ushort Volume)
		{
			mVolume = Volume;
			mBuffer = new byte[mVolume];
			mCurIndex = 0;
			gbk = CodePagesEncodingProvider.Instance.GetEncoding (936);
		}
		
		public int Volume {
			get {
				return mVolume;
			}
		}
		
		public int Length {
			get {
				return mCurIndex;
			}
		}
		
		public void Reset ()
		{
			mCurIndex = 0;
		}
		
		/// <summary>
		/// 添加一个Byte到包结构中
		/// </summary>
		public bool AddByte (byte Value)
		{
			// Strict comparison: with Volume 16 and 15 bytes written, 15 + 1 < 16 fails, so the
			// final slot stays unused.
			if (mCurIndex + 1 < mVolume) {
				mBuffer [mCurIndex] = Value;
				mCurIndex += 1;
				return true;
			} else {
				return false;
			}
		}
		
		/// <summary>
		/// 添加一个Bytes到包结构中
		/// </summary>
		public bool AddBytes (byte[] Value)
		{
			// All or nothing: an array that is too long writes none of its bytes.
			if (mCurIndex + Value.Length < mVolume) {
				for (int i = 0; i < Value.Length; i++) {
					mBuffer [mCurIndex + i] = Value [i];
				}
				mCurIndex += Value.Length;
				return true;
			} else {
				return false;
			}
		}
		
		/// <summary>
		/// Writes exactly length bytes: Value is cut when longer and zero-padded when shorter, e.g.
		/// 3 bytes with length 5 give b0 b1 b2 0 0.
		/// </summary>
		public bool AddBytes (byte[] Value, int length)
		{
			if (mCurIndex + length < mVolume) {
				for (int i = 0; i < length; i++) {
					if ( i < Value.Length )
					{
						mBuffer [mCurIndex + i] = Value [i];
					}
					else
					{
						mBuffer [mCurIndex + i] = 0;
					}
				}
				mCurIndex += length;
				return true;
			} else {
				return false;
			}
		}
		
		public bool AddString (string Value)
		{
	
			// Encodes with the default encoding and converts to UTF-8 unless the default already
			// is UTF-8, so the buffer always receives UTF-8 with no length prefix.
			byte[] bytes = Encoding.Default.GetBytes (Value);
			if (Encoding.Default != Encoding.UTF8) {
				byte[] target = Encoding.Convert (Encoding.Default, Encoding.UTF8, bytes);
				return AddBytes( target , target.Length );
			}
			else {
				return AddBytes (bytes);
			}
		}
		
		public bool AddString (string Value, byte Length)
		{
			// Checked before encoding so an oversized field writes nothing; the field is then
			// padded or cut to exactly Length bytes.
			if (mCurIndex + Length < mVolume) {
			
				byte[] bytes = Encoding.Default.GetBytes (Value);
				if (Encoding.Default != Encoding.UTF8) {
					byte[] target = Encoding.Convert (Encoding.Default, Encoding.UTF8, bytes);
					return AddBytes (target, Length);
				}
				else {
					return AddBytes (bytes, Length);
				}
			} else {
				return false;
			}
		}
	
		/// <summary>
		/// Appends only the 16-byte MD5 digest of the default-encoded text, never the text itself.
		/// </summary>
		public bool AddMD5String (string Value)
		{
			MD5 md5 = MD5.Create ();
			byte[] bytes = Encoding.Default.GetBytes (Value);
			bytes = md5.ComputeHash (bytes);
			return AddBytes (bytes);
		}
	
		/// <summary>
		/// One count byte followed by the bytes; the cast wraps counts over 255, and if the body
		/// does not fit, the count byte stays written.
		/// </summary>
		public bool AddDelphiString (string Value)
		{
			byte[] bytes = Encoding.Default.GetBytes (Value);
			return AddByte ((byte)bytes.Length) && AddBytes (bytes);
		}
	
		/// <summary>
		/// The prefix is the character count, and each char is cast to a byte, so only its low byte
		/// is kept.
		/// </summary>
		public bool AddDelphiString (string Value, byte Length)
		{
			if (mCurIndex + Length < mVolume) {
				mBuffer [mCurIndex] = (byte)Value.Length;
				mCurIndex += 1;
				for (int i = 0; i < Length; i++) {
					if (Value.Length > i) {
						mBuffer [mCurIndex + i] = (byte)Value [i];
					} else {
						mBuffer [mCurIndex + i] = 0;
					}
				}
				mCurIndex += Length;
				return true;
			} else {
				return false;
			}
		}
	
		/// <summary>
		/// 添加一个Delphi的字符串（UTF8的字符结构指定长度）
		/// </summary>
		public bool AddDelphiStringByUTF8 (string Value, byte Length)
		{
			// The prefix holds the real UTF-8 byte count while the body is padded or cut to Length
			// bytes, so a reader can tell the text from the padding.
			byte[] rawBytes = Encoding.Default.GetBytes (Value);
			if (Encoding.Default == Encoding.UTF8) {
				AddByte ((byte)rawBytes.Length);
				return AddBytes (rawBytes, Length);
			} else {
				byte[] newBytes = Encoding.Convert (Encoding.Default, Encoding.UTF8, rawBytes);
				AddByte ((byte)newBytes.Length);
				return AddBytes (newBytes, Length);	
			}
		}
	
		/// <summary>
		/// Copies the other buffer's first Length bytes; SendThread uses this to queue whole
		/// packets.
		/// </summary>
		public bool AddBuffer (PacketBuffer buffer)
		{
			if (mCurIndex + buffer.Length < mVolume) {
				for (int i = 0; i < buffer.Length; i++) {
						mBuffer [mCurIndex + i] = buffer.mBuffer [i];
				}
				mCurIndex += buffer.Length;
				return true;
			} else {
				return false;
			}
		}
	
		/// <summary>
		/// Copies up to len bytes from the front without consuming them; callers pair it with
		/// RemoveBytes, and an empty buffer gives 0.
		/// </summary>
		public int FillToBytes (byte[] buffer, int len)
		{
			int fillLen = Math.Min (Length, len);
			if (fillLen == 0) {
				return 0;
			}
			if (fillLen < mVolume ) {
				for (int i = 0; i < fillLen; i++) {
					buffer [i] = mBuffer [i];
				}
				return fillLen;
			} else {
				return 0;
			}
		}
	
		/// <summary>
		/// Drops the first Length bytes: with 10 bytes held, RemoveBytes(4) moves bytes 4..9 to
		/// 0..5 and leaves Length at 6, while removing as many as held or more just empties it.
		/// </summary>
		public void RemoveBytes (int Length)
		{
			if (Length < mCurIndex) {
				for (int i = 0; i < mCurIndex - Length; i++) {
					mBuffer [i] = mBuffer [Length + i];
				}
				mCurIndex -= Length;
			
			} else {
				mCurIndex = 0;
			}
			

		}
	
		/// <summary>
		/// Reads at absolute positions regardless of Length, so the caller must know the layout.
		/// </summary>
		public byte[] GetBytes (int StartIndex, int Length)
		{
			byte[] Result = new byte[Length];
			for (int i = 0; i < Length; ++i) {
				Result [i] = mBuffer [StartIndex + i];
			}
			return Result;
		}

		public byte GetInt8 (int StartIndex)
		{
			return mBuffer [StartIndex];
		}
	
		public Int16 GetInt16 (int StartIndex)
		{
			return BitConverter.ToInt16 (mBuffer, StartIndex);
		}
	
		public Int32 GetInt32 (int StartIndex)
		{
			return BitConverter.ToInt32 (mBuffer, StartIndex);
		}
	
		public Int64 GetInt64 (int StartIndex)
		{
			return BitConverter.ToInt64 (mBuffer, StartIndex);
		}

		public float GetSingle(int StartIndex)
		{
			return BitConverter.ToSingle(mBuffer, StartIndex);
		}

		public double GetDouble(int StartIndex)
		{
			return BitConverter.ToDouble(mBuffer, StartIndex);
		}

		/// <summary>
		/// Treats the bytes as UTF-8 and converts them to the default encoding before decoding, the
		/// reverse of AddString.
		/// </summary>
		public string GetString (int StartIndex, int Length)
		{
			byte[] Result = GetBytes (StartIndex, Length);
			if (Encoding.Default == Encoding.UTF8) {
				return Encoding.Default.GetString (Result);
			} else {
				byte[] target = Encoding.Convert (Encoding.UTF8, Encoding.Default, Result);
				return Encoding.Default.GetString (target);
			}
		}
	
		/// <summary>
		/// The byte at StartIndex gives the count and the text follows it, read as gbk; e.g. a
		/// prefix of 5 at index 9 reads bytes 10 to 14.
		/// </summary>
		public string GetDelphiString (int StartIndex)
		{
			byte[] Result = GetBytes (StartIndex + 1, mBuffer [StartIndex]);
			if (Encoding.Default == gbk) {
				return Encoding.Default.GetString (Result);
			} else {
				byte[] target = Encoding.Convert (gbk, Encoding.Default, Result);
				return Encoding.Default.GetString (target);
			}
		}
	
		/// <summary>
		/// 获取 Delphi字符（UTF8）
		/// </summary>
		public string GetDelphiStringByUTF8 (int StartIndex)
		{
			byte[] Result = GetBytes (StartIndex + 1, mBuffer [StartIndex]);
			if (Encoding.Default == Encoding.UTF8) {
				return Encoding.Default.GetString (Result);
			} else {
				byte[] target = Encoding.Convert (Encoding.UTF8, Encoding.Default, Result);
				return Encoding.Default.GetString (target);
			}	
		}
	
		/// <summary>
		/// 获取包的长度
		/// </summary>
		public ushort msgSize ()
		{
			// Cast from a signed read, so sizes above 32767 still come back intact as ushort.
			return (ushort)BitConverter.ToInt16 (mBuffer, 0);
		}
	
		/// <summary>
		/// 获取包ID
		/// </summary>
		public ushort msgID ()
		{
			return (ushort)BitConverter.ToInt16 (mBuffer, 2);
		}
	
		/// <summary>
		/// 服务器返回的消息包，第五个字节开始的数据需要与0xff 异或。
		/// </summary>
		public void XORMessage()
		{
			// Inverts every byte from index 4 up to Length - 1; calling it twice restores the
			// data.
			for (int i = 4; i < Length; i++)
			{
				mBuffer[i] = (byte)(mBuffer[i] ^ 0xff);
			}
		}
	
		/// <summary>
		/// 加密
		/// </summary>
		public void DoMyEncrypt( uint Key )
		{
			// Splits Key into bytes, most significant first.
			byte[] keyByte = new byte[4];
			keyByte[0] = (byte)(Key >> 24);
			keyByte[1] = (byte)((Key >> 16) & 0xff);
			keyByte[2] = (byte)((Key >> 8) & 0xff);
			keyByte[3] = (byte)(Key & 0xff);
			
			// From index 4 the key bytes are applied in the repeating order 1, 3, 2, 0. The three
			// inner increments plus the loop's own advance four bytes per pass, and each break
			// stops at Length. A second call with the same key undoes it.
			for (int i = 4; i < Length; i++)
			{
				mBuffer[i] = (byte)(mBuffer[i] ^ keyByte[1]);
				if (++i >= Length) break;
				mBuffer[i] = (byte)(mBuffer[i] ^ keyByte[3]);
				if (++i >= Length) break;
				mBuffer[i] = (byte)(mBuffer[i] ^ keyByte[2]);
				if (++i >= Length) break;
				mBuffer[i] = (byte)(mBuffer[i] ^ keyByte[0]);
			}
		}
	}
}
