/*
 * Turns a resource stream into plain bytes as a flag byte at its start directs: the payload may be
 * DES-decrypted, then Deflate-decompressed, or returned as is. Both stages write into shared
 * static MemoryStream buffers, so ReadProtectedStream runs the work under a lock, and
 * ReadWithFallback runs it without the lock if that call throws HostProtectionException.
 * GetPublicKeyToken supplies the IV when the stream's IV is all zero.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Reflection;

namespace App.Holders
{
	internal sealed class EncryptedResourceReader
	{
		private static readonly object syncLock = new object();
		private static readonly MemoryStream _resultant_stream = null;
		private static readonly MemoryStream _unpacked = null;

		static EncryptedResourceReader()
		{
			_resultant_stream = new MemoryStream(0);
			_unpacked = new MemoryStream(0);
		}
#region RESTORATION
		/// <summary>
		/// Parses the 16 hex digits after "PublicKeyToken=" in the assembly's full name into 8
		/// bytes in written order. It returns null when the token is absent, reads "null", or fails
		/// to parse.
		/// </summary>
		private static byte[] GetPublicKeyToken(Assembly o)
		{
			try
			{
				string assemblyName = o.FullName;
				int position = assemblyName.IndexOf("PublicKeyToken=");
				if (position < 0)
				{
					position = assemblyName.IndexOf("publickeytoken=");
				}
				if (position < 0)
				{
					return null;
				}

				// Moves past the 15 characters of "PublicKeyToken=" to the first hex digit.
				position += 15;
				if (assemblyName[position] == 'n' || assemblyName[position] == 'N')
				{
					return null;
				}
				string publicKeyToken = assemblyName.Substring(position, 16);
				long key = long.Parse(publicKeyToken, NumberStyles.HexNumber);
				byte[] pkt = BitConverter.GetBytes(key);

				Array.Reverse(pkt); 

				return pkt;
			}
			catch {}
			return null;
		}
		internal static byte[] ReadProtectedStream(Stream e)
		{
			lock (syncLock)
			{ 
				return ReadEncryptedPayload(97, e);
			}
		}
		internal static byte[] ReadWithFallback(long browserRequestHandler, Stream e)
		{
			try
			{
				return ReadProtectedStream(e);
			}
			catch (System.Security.HostProtectionException)
			{ 
				return ReadEncryptedPayload(97, e);
			}
		}
		internal static byte[] ReadEncryptedPayload(long browserRequestHandler, Stream o)
		{
			Stream stream = o;
			MemoryStream result = null;
			// The first byte is stored inverted. After complementing it, bit 0x02 selects DES
			// decryption and bit 0x08 selects decompression. The next three header bytes are read
			// and discarded.
			ushort flags = (ushort)o.ReadByte();
			flags = (ushort)~flags;
			for (int i = 1; i < 4; i++)
			{
				int val = o.ReadByte();
			}
			if ((flags & 0x02) != 0)
			{
				DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

				byte[] Key = new byte[8];
				// Key and IV are the next 8 bytes each, read straight from the stream.
				o.Read(Key, 0, 8);
				DES.Key = Key;

				byte[] IV = new byte[8];
				int readIV = o.Read(IV, 0, 8);
				bool ivisnull = true;
				foreach (byte b in IV)
				{
					if (0 != b)
					{
						ivisnull = false;
						break;
					}
				}
				if (ivisnull)
				{
					IV = GetPublicKeyToken(Assembly.GetExecutingAssembly());
				}
				DES.IV = IV;

				_resultant_stream.Position = 0;

				ICryptoTransform decryptor = DES.CreateDecryptor(); 
				int BLOCK_DATASIZE = decryptor.InputBlockSize; 
				byte[] o_data = new byte[decryptor.OutputBlockSize]; 
				byte[] toDecrypt = new byte[decryptor.InputBlockSize]; 
				int Sum = (int)o.Position; 
				// Whole blocks are decrypted only while more than one block remains, which leaves
				// 1 to 8 bytes for TransformFinalBlock. For example, with position 20 and length
				// 44, blocks at 20 and 28 run, Sum reaches 36, and the final 8 bytes are finished
				// below.
				while ((Sum + BLOCK_DATASIZE) < o.Length)
				{
					int readTrip = o.Read(toDecrypt, 0, BLOCK_DATASIZE); 
					int countWritten = decryptor.TransformBlock(toDecrypt, 0, BLOCK_DATASIZE, o_data, 0); 
					_resultant_stream.Write(o_data, 0, countWritten); 
					Sum += BLOCK_DATASIZE; 
				}
				int lastRead = o.Read(toDecrypt, 0, (int)(o.Length - Sum)); 
				byte[] trailerToDecrypt = decryptor.TransformFinalBlock(toDecrypt, 0, (int)(o.Length - Sum)); 
				_resultant_stream.Write(trailerToDecrypt, 0, trailerToDecrypt.Length); 
				stream = _resultant_stream; 
				stream.Position = 0; 
				result = _resultant_stream; 
			} 

			// When decryption also ran, this reads from the decrypted buffer; otherwise it reads
			// the input stream after the header.
			if ((flags & 0x08) != 0)
			{
				_unpacked.Position = 0;
				DeflateStream gunzip = new DeflateStream(stream, CompressionMode.Decompress);
				int sz = 1000; 
				byte[] raw = new byte[sz];
				int readn;
				do
				{ 
					readn = gunzip.Read(raw, 0, sz); 
					if (readn > 0)
					{
						_unpacked.Write(raw, 0, readn);
					}
				} while (readn >= sz); 
				result = _unpacked;
			}
			if (result != null)
			{
				return result.ToArray();
			}
			// With neither bit set, everything after the 4-byte header is returned unchanged.
			byte[] toDeliver = new byte[(o.Length - o.Position)];
			int readCount = o.Read(toDeliver, 0, toDeliver.Length);
			return toDeliver;
		} 
		#endregion
	}
}
