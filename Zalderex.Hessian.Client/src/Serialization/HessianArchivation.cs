/*
 * Encodes .NET values into the Hessian binary format in an in-memory buffer. Each Archive method
 * writes a one-byte type tag and then a big-endian payload produced by the nested
 * HessianStreamWriter. ArchiveObject picks the method from the value's runtime type and recurses
 * for lists, dictionaries and custom types. Custom types implementing IHessianSerializer write
 * their own members through ObjectArchivation, which forwards to the same instance and therefore
 * the same buffer. Disposing the archivation disposes the writer and its stream.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

using Zalderex.Hessian.Client.Exception;

namespace Zalderex.Hessian.Client.Serialization
{
	public class HessianArchivation : IDisposable
	{
		protected HessianStreamWriter m_targetWriter;
		protected bool m_isDisposed;

		public HessianArchivation() 
		{
			Initialize();
		}
		
		private void Initialize()
		{
			// Output collects in a growable memory buffer that starts at 2048 bytes. Result
			// exposes that stream, so it must be read before Dispose, which disposes it through
			// the writer.
			m_targetWriter = new HessianStreamWriter(new MemoryStream(2048));
			m_isDisposed = false;
		}

		~HessianArchivation()
		{
			Dispose(false); 
		}
		
		public Stream Result
		{
			get { return m_targetWriter.Stream; }
		}

		public void ArchiveNull()
		{
		    m_targetWriter.WriteChar('N');
		}

		/// <summary>
		/// Data longer than 0x7fff bytes is split into 'b' chunks of 32767 bytes, and the remainder
		/// goes in one final 'B' chunk. For example, 40000 bytes gives a 'b' chunk of 32767 and
		/// then 'B' with 7233. An empty array writes 'B' 00 00. After the loop the if always holds,
		/// so the final chunk is always written.
		/// </summary>
		public void ArchiveBinary(byte[] sourceBytes)
		{
		    int bytesLeft = sourceBytes.Length;
		    while (bytesLeft > 0x7fff)
		    {
		        m_targetWriter.WriteChar('b');
		        m_targetWriter.WriteShort(0x7fff);
		        int index = sourceBytes.Length - bytesLeft;
		        for (short i = 0; i < 0x7fff; i++)
		            m_targetWriter.WriteByte(sourceBytes[index + i]);
		        bytesLeft -= 0x7fff;
		    }
		    if (bytesLeft <= 0x7fff)
		    {
		        m_targetWriter.WriteChar('B');
		        m_targetWriter.WriteShort((short)bytesLeft);
		        int index = sourceBytes.Length - bytesLeft;
		        for (int i = 0; i < bytesLeft; i++)
		            m_targetWriter.WriteByte(sourceBytes[index + i]);
		    }
		}

		public void ArchiveBoolean(bool sourceBoolean)
		{
			if (sourceBoolean)
				m_targetWriter.WriteChar('T');
			else
				m_targetWriter.WriteChar('F');
		}

		public void ArchiveDouble(double sourceDouble)
		{
			m_targetWriter.WriteChar('D');
			m_targetWriter.WriteDouble(sourceDouble);
		}

		/// <summary>
		/// Writes only two big-endian bytes with no type tag. ArchiveObject does not use this and
		/// sends short values through ArchiveInteger as a tagged 'I' value.
		/// </summary>
		public void ArchiveShort(short sourceShort)
		{
			m_targetWriter.WriteShort(sourceShort);
		}

		public void ArchiveInteger(int sourceInteger)
		{
			m_targetWriter.WriteChar('I');
			m_targetWriter.WriteInteger(sourceInteger);
		}

		public void ArchiveLong(long sourceLong)
		{
			m_targetWriter.WriteChar('L');
			m_targetWriter.WriteLong(sourceLong);
		}
		
		/// <summary>
		/// Uses the same chunking as ArchiveBinary, but lengths count UTF-16 chars, and WriteChar
		/// writes each char as 1 to 3 bytes. A null string is written the same as an empty one: 'S'
		/// 00 00.
		/// </summary>
		public void ArchiveString(string sourceString)
		{
		    int stringLength = (sourceString == null) ? 0 : sourceString.Length;
		    while (stringLength > 0x7fff)
		    {
		        m_targetWriter.WriteChar('s');
		        m_targetWriter.WriteShort(0x7fff);
		        int index = sourceString.Length - stringLength;
		        for (short i = 0; i < 0x7fff; i++)
		            m_targetWriter.WriteChar(sourceString[index + i]);
		        stringLength -= 0x7fff;
		    }
		    if (stringLength <= 0x7fff)
		    {
		        m_targetWriter.WriteChar('S');
		        m_targetWriter.WriteShort((short)stringLength);
		        int index = (sourceString == null) ? 0 : sourceString.Length - stringLength;
		        for (int i = 0; i < stringLength; i++)
		            m_targetWriter.WriteChar(sourceString[index + i]);
		    }
		}
		
		public void ArchiveTime(DateTime sourceTime)
		{
			// Ticks since DateTime's year-1 origin in UTC are converted to milliseconds at 10,000
			// ticks each. The fixed offset is subtracted, and the result is written as eight
			// big-endian bytes after 'd'.
			long sourceTimeMilliseconds = sourceTime.ToUniversalTime().Ticks / TimeSpan.TicksPerMillisecond;
			sourceTimeMilliseconds = sourceTimeMilliseconds - 62135596800000;
			m_targetWriter.WriteChar('d');
			m_targetWriter.WriteLong(sourceTimeMilliseconds);
		}

		public void ArchiveType(Type sourceType)
		{
			// Only the short Name is sent, without its namespace. The length field counts chars
			// while the body is UTF-8 bytes, so the two match only for names made of ASCII
			// characters.
			char[] sourceTypeName = sourceType.Name.ToCharArray();
			m_targetWriter.WriteChar('t');
			m_targetWriter.WriteShort((short)sourceTypeName.Length);
			byte[] utf8TypeName = System.Text.Encoding.UTF8.GetBytes(sourceTypeName, 0, sourceTypeName.Length);
			foreach (byte b in utf8TypeName)
				m_targetWriter.WriteByte(b);
		}
		
		public void ArchiveList(IList sourceList)
		{
			// Elements recurse through ArchiveObject, so lists nest to any depth. 'z' closes the
			// list, and an empty list is just 'V' 'z'.
			m_targetWriter.WriteChar('V');
			foreach (object sourceObject in sourceList)
				ArchiveObject(sourceObject);
			m_targetWriter.WriteChar('z');
		}
		
		public void ArchiveDictionary(IDictionary sourceDictionary)
		{
			// Keys and values alternate, each recursing through ArchiveObject, and 'z' ends the
			// map.
			m_targetWriter.WriteChar('M');
			foreach (DictionaryEntry sourceEntry in sourceDictionary)
			{
				ArchiveObject(sourceEntry.Key);
				ArchiveObject(sourceEntry.Value);
			}
			m_targetWriter.WriteChar('z');
		}
		
		public void ArchiveObject(object sourceObject)
		{
			// The primitive cases use exact type equality, so derived types reach only the
			// interface checks below. IList is tested before IDictionary, and both before
			// IHessianSerializer. Anything unmatched throws HessianException.
			if (sourceObject == null)
				ArchiveNull();
			else if (sourceObject.GetType() == typeof(byte[]))
				ArchiveBinary((byte[])sourceObject);
			else if (sourceObject.GetType() == typeof(bool))
				ArchiveBoolean((bool)sourceObject);
			else if (sourceObject.GetType() == typeof(double))
				ArchiveDouble((double)sourceObject);
			else if (sourceObject.GetType() == typeof(short))
				ArchiveInteger((short)sourceObject);
			else if (sourceObject.GetType() == typeof(int))
				ArchiveInteger((int)sourceObject);
			else if (sourceObject.GetType() == typeof(long))
				ArchiveLong((long)sourceObject);
			else if (sourceObject.GetType() == typeof(string))
				ArchiveString((string)sourceObject);
			else if (sourceObject.GetType() == typeof(DateTime))
				ArchiveTime((DateTime)sourceObject);
			else if (sourceObject.GetType() == typeof(Type))
				ArchiveType((Type)sourceObject);
			else if (sourceObject is IList)
				ArchiveList((IList)sourceObject);
			else if (sourceObject is IDictionary)
				ArchiveDictionary((IDictionary)sourceObject);
			else if (sourceObject is IHessianSerializer)
			{
				// A custom object is written as a map: 'M', then its type name, then whatever
				// Serialize writes through the wrapper into this same buffer, then 'z'.
				m_targetWriter.WriteChar('M');
				ArchiveType(sourceObject.GetType());
				IHessianSerializer serializableObject = (IHessianSerializer)sourceObject;
				serializableObject.Serialize(new ObjectArchivation(this));
				m_targetWriter.WriteChar('z');
		    }
			else
				throw new HessianException("Object is not archivable.");
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool isDisposing)
		{
			// The flag makes a second call do nothing. The writer, and with it the memory stream,
			// is disposed on both the Dispose and the finalizer paths.
			if (!m_isDisposed)
			{
				if (isDisposing)
				{
				}

				m_targetWriter.Dispose();
				m_isDisposed = true;
			}
		}
		
		/// <summary>
		/// Writes primitives into the given stream in big-endian order. It owns that stream and
		/// disposes it when it is itself disposed.
		/// </summary>
		protected class HessianStreamWriter : IDisposable
		{
			private Stream m_targetStream;
			private bool m_isDisposed;

			public HessianStreamWriter(Stream targetStream) 
			{
				m_targetStream = targetStream;
				Initialize();
			}
		
			private void Initialize()
			{
				m_isDisposed = false;
			}

			~HessianStreamWriter()
			{
				Dispose(false); 
			}
			
			public Stream Stream
			{
				get { return m_targetStream; }
			}

			public void WriteByte(byte sourceByte)
			{
				m_targetStream.WriteByte(sourceByte);		
			}
			
			public void WriteChar(char sourceChar)
			{
				// Encodes one UTF-16 char as UTF-8 in 1, 2 or 3 bytes. For example, 'é' (0xE9)
				// becomes 0xC3 0xA9: 0xE9>>6 is 3, added to 0xC0, then 0xE9&0x3f is 0x29, added to
				// 0x80. Surrogate halves are each encoded separately as three bytes.
				if (sourceChar <= 0x7f)
				{
					WriteByte((byte)sourceChar); 
				}
				else if (sourceChar < 0x800)
				{
					WriteByte((byte)(0xc0 + ((sourceChar >> 6) & 0x1f)));
					WriteByte((byte)(0x80 + (sourceChar & 0x3f)));
				}
				else
				{
					WriteByte((byte)(0xe0 + ((sourceChar >> 12) & 0xf)));
					WriteByte((byte)(0x80 + ((sourceChar >> 6) & 0x3f)));
					WriteByte((byte)(0x80 + (sourceChar & 0x3f)));
				}
			}		   
			
			public void WriteShort(short sourceShort)
			{
				// High byte first, so 0x7fff is written as 7F FF.
				WriteByte((byte)(sourceShort >> 8));
				WriteByte((byte)(sourceShort));
			}
		
			public void WriteInteger(int sourceInteger)
			{
				// Writes the four bytes from most to least significant, so 1 is written as 00 00
				// 00 01.
				WriteByte((byte)(sourceInteger >> 24));
				WriteByte((byte)(sourceInteger >> 16));
				WriteByte((byte)(sourceInteger >> 8));
				WriteByte((byte)(sourceInteger));
			}
			
			public void WriteLong(long sourceLong)
			{
				WriteByte((byte)(sourceLong >> 56));
				WriteByte((byte)(sourceLong >> 48));
				WriteByte((byte)(sourceLong >> 40));
				WriteByte((byte)(sourceLong >> 32));
				WriteByte((byte)(sourceLong >> 24));
				WriteByte((byte)(sourceLong >> 16));
				WriteByte((byte)(sourceLong >> 8));
				WriteByte((byte)(sourceLong));
			}
			
			public void WriteDouble(double sourceDouble)
			{
				// Converting to bytes and back on the same machine yields the raw IEEE 754 bit
				// pattern whatever the byte order. WriteLong then emits it big-endian, so 1.0
				// becomes 3F F0 00 00 00 00 00 00.
				byte[] doubleBytes = BitConverter.GetBytes(sourceDouble);
				WriteLong(BitConverter.ToInt64(doubleBytes, 0));
			}
		
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			private void Dispose(bool isDisposing)
			{
				if (!m_isDisposed)
				{
					if (isDisposing)
					{
					}

					m_targetStream.Dispose();
					m_isDisposed = true;
				}
			}
		}
		
		/// <summary>
		/// Passed to IHessianSerializer.Serialize so custom types can write their members. Each
		/// call forwards to the owning HessianArchivation and appends to its buffer. It offers no
		/// ArchiveShort.
		/// </summary>
		protected class ObjectArchivation : IObjectArchivation
		{
			private HessianArchivation m_underlyingArchivation;
			
			public ObjectArchivation(HessianArchivation hessianArchivation) 
			{
				m_underlyingArchivation = hessianArchivation;
			}
			
			public void ArchiveNull()
			{
				m_underlyingArchivation.ArchiveNull();
			}
		
			public void ArchiveBinary(byte[] sourceBytes)
			{
				m_underlyingArchivation.ArchiveBinary(sourceBytes);
			}
		
			public void ArchiveBoolean(bool sourceBoolean)
			{
				m_underlyingArchivation.ArchiveBoolean(sourceBoolean);
			}
		
			public void ArchiveDouble(double sourceDouble)
			{
				m_underlyingArchivation.ArchiveDouble(sourceDouble);
			}
		
			public void ArchiveInteger(int sourceInteger)
			{
				m_underlyingArchivation.ArchiveInteger(sourceInteger);
			}
		
			public void ArchiveLong(long sourceLong)
			{
				m_underlyingArchivation.ArchiveLong(sourceLong);
			}
		
			public void ArchiveString(string sourceString)
			{
				m_underlyingArchivation.ArchiveString(sourceString);
			}
			
			public void ArchiveTime(DateTime sourceTime)
			{
				m_underlyingArchivation.ArchiveTime(sourceTime);
			}
			
			public void ArchiveType(Type sourceType)
			{
				m_underlyingArchivation.ArchiveType(sourceType);
			}
			
			public void ArchiveList(IList sourceList)
			{
				m_underlyingArchivation.ArchiveList(sourceList);
			}
			
			public void ArchiveDictionary(IDictionary sourceDictionary)
			{
				m_underlyingArchivation.ArchiveDictionary(sourceDictionary);
			}
			
			public void ArchiveObject(object sourceObject)
			{
				m_underlyingArchivation.ArchiveObject(sourceObject);
			}
		}
	}
}
