/*
 * Reads tagged Hessian values back out of a byte stream. HessianDearchivation owns a
 * HessianStreamReader, which layers a HessianStreamPeeker over the same stream; consuming reads
 * drain bytes already buffered by lookahead before pulling new ones, so peeked data is not lost.
 * DearchiveObject peeks the next tag and hands off to a typed reader, which then consumes that tag
 * and its value; lists and maps recurse into DearchiveObject for their elements. Typed maps go to
 * an IHessianDeserializer that reads through an ObjectDearchivation wrapper over this same
 * instance. Disposing closes the stream.
 */
using System;
using System.IO;

using Zalderex.Hessian.Client.Exception;


namespace Zalderex.Hessian.Client.Serialization
{
	public class HessianDearchivation : System.IDisposable
	{
		/// <summary>
		/// Protected so subclasses can inspect and consume tags directly alongside the typed
		/// readers.
		/// </summary>
		protected HessianStreamReader m_sourceReader;

		/// <summary>
		/// Makes Dispose(bool) act once, so the reader and its stream are disposed at most once.
		/// </summary>
		private bool m_isDisposed;
		

		public HessianDearchivation(Stream sourceStream)
		{
			m_sourceReader = new HessianStreamReader(sourceStream);
			Initialize();
		}

		private void Initialize()
		{
			m_isDisposed = false;
		}

		~HessianDearchivation(){Dispose(false);}
		

		public object DearchiveNull()
		{
			char nullTag = m_sourceReader.ReadChar();

			if(nullTag == ((char)(HessianConverter.HessianNull)))
				return null;

			throw new Exception.HessianException("14hData format is invalid.");
		}

		/// <summary>
		/// Accepts a null tag, which returns null, or any number of chunk-tagged segments followed
		/// by one final binary-tagged segment; each segment's bytes are appended in order. For
		/// example, a chunk of 3 bytes followed by a final segment of 2 yields a 5-byte array, and
		/// a lone final segment of length 0 yields an empty array.
		/// </summary>
		public byte[] DearchiveBinary()
		{
			char binaryTag = m_sourceReader.ReadChar();

			if(binaryTag == ((char)(HessianConverter.HessianNull)))
				return null;

			System.Collections.ArrayList buffer= new System.Collections.ArrayList();
			while(binaryTag == (char)(HessianConverter.HessianChunkBinary))
			{
				// The length is an unsigned 16-bit count, up to 0xffff.
				int chunkLength = (ushort)m_sourceReader.ReadShort();

				int i = 0;
				while(i < chunkLength)
				{
					buffer.Add(m_sourceReader.ReadByte());
					i = i + 1;
				}

				binaryTag = m_sourceReader.ReadChar();
			}

			if(binaryTag == (char)(HessianConverter.HessianBinary))
			{
				int chunkLength = (ushort)m_sourceReader.ReadShort();

				int i = 0;
				while(i < chunkLength)
				{
					buffer.Add(m_sourceReader.ReadByte());
					i = i + 1;
				}

				return (byte[])(buffer.ToArray(typeof(byte)));
			}

			throw new HessianException("13hData format is invalid.");
		}

		public bool DearchiveBoolean()
		{
			char booleanTag = m_sourceReader.ReadChar();

			if(booleanTag == ((char)(HessianConverter.HessianTrue)))
				return true;

			if(booleanTag == ((char)(HessianConverter.HessianFalse)))
				return false;

			throw new HessianException("12hData format is invalid.");
		}

		/// <summary>
		/// DearchiveList uses this to skip a list's declared length; the value after the tag is a
		/// big-endian 32-bit integer.
		/// </summary>
		public int DearchiveLength()
		{
			char lengthTag = m_sourceReader.ReadChar();

			if(lengthTag == ((char)(HessianConverter.HessianLength)))
				return m_sourceReader.ReadInteger();

			throw new Exception.HessianException("11hData format is invalid.");
		}

		public double DearchiveDouble()
		{
			char doubleTag = m_sourceReader.ReadChar();

			if(doubleTag == ((char)(HessianConverter.HessianDouble)))
				return m_sourceReader.ReadDouble();

			throw new HessianException("10hData format is invalid.");
		}

		/// <summary>
		/// Unlike the other readers, this expects no tag: it reads two raw bytes as a signed
		/// big-endian value.
		/// </summary>
		public short DearchiveShort()
		{
			return m_sourceReader.ReadShort();
		}

		public int DearchiveInteger()
		{
			char intTag = m_sourceReader.ReadChar();

			if(intTag == ((char)(HessianConverter.HessianInteger)))
				return m_sourceReader.ReadInteger();

			throw new HessianException("9hData format is invalid.");
		}

		public long DearchiveLong()
		{
			char longTag = m_sourceReader.ReadChar();

			if(longTag == ((char)(HessianConverter.HessianLong)))
				return m_sourceReader.ReadLong();

			throw new HessianException("8hData format is invalid.");
		}

		/// <summary>
		/// A null tag yields string.Empty rather than null. Segment lengths count characters, not
		/// bytes, because each ReadChar decodes one UTF-8 sequence of one to three bytes; for
		/// example, a length of 2 over the bytes 0x41 0xC3 0xA9 gives "Aé".
		/// </summary>
		public string DearchiveString()
		{
			char stringTag = m_sourceReader.ReadChar();

			if(stringTag == ((char)(HessianConverter.HessianNull)))
				return string.Empty;

			System.Collections.ArrayList buffer= new System.Collections.ArrayList();
			while(stringTag == (char)(HessianConverter.HessianChunkString))
			{
				int chunkLength = (ushort)m_sourceReader.ReadShort();
			
				int i = 0;
				while(i < chunkLength)
				{
					buffer.Add(m_sourceReader.ReadChar());
					i = i + 1;
				}

				stringTag = m_sourceReader.ReadChar();
			}

			if(stringTag == (char)(HessianConverter.HessianString))
			{
				int chunkLength = (ushort)m_sourceReader.ReadShort();
			
				int i = 0;
				while(i < chunkLength)
				{
					buffer.Add(m_sourceReader.ReadChar());
					i = i + 1;
				}

				return new string((char[])buffer.ToArray(typeof(char)));
			}

			throw new Exception.HessianException("7hData format is invalid.");
		}

		/// <summary>
		/// A null tag returns a fixed DateTime value instead of throwing.
		/// </summary>
		public DateTime DearchiveTime()
		{
			char dateTag = m_sourceReader.ReadChar();

			if(dateTag == ((char)(HessianConverter.HessianNull)))
				return new DateTime(1800, 1, 1);

			if(dateTag == (char)(HessianConverter.HessianDate))
			{
				// The wire value is a millisecond count. The code adds a fixed millisecond offset,
				// scales the sum to ticks (10,000 per millisecond), builds a UTC DateTime and then
				// converts it to the machine's local time.
				long milliseconds = m_sourceReader.ReadLong();

				DateTime result = new DateTime((milliseconds + 62135596800000L) * TimeSpan.TicksPerMillisecond, DateTimeKind.Utc);
						result = result.ToLocalTime();

				return result;
			}

			
			throw new Exception.HessianException("6hData format is invalid.");
		}

		public Type DearchiveType()
		{
			char typeTag = m_sourceReader.ReadChar();

			if(typeTag == ((char)(HessianConverter.HessianType)))
			{
				// The length is read as a signed short, so a value of 0x8000 or more arrives
				// negative and the array allocation throws; each counted character is UTF-8
				// decoded.
				char[] buffer = new char[m_sourceReader.ReadShort()];

				short charIndex = 0;
				while(charIndex < buffer.Length)
				{
					buffer[charIndex] = m_sourceReader.ReadChar();
					charIndex++;
				}

				string typeName = new string(buffer);
				// ResolveType returns null for names it cannot map, so this method can return null
				// rather than throw.
				return ResolveType(typeName);
			}

			throw new Exception.HessianException("5hData format is invalid.");
		}

		/// <summary>
		/// The optional type and length headers are read and discarded; the list is built by
		/// reading objects until the end tag, which is then consumed.
		/// </summary>
		public System.Collections.IList DearchiveList()
		{
			char listTag = m_sourceReader.ReadChar();

			if(listTag == ((char)(HessianConverter.HessianList)))
			{
				System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

				// A non-forwarding peek resets the peek cursor to the first buffered byte, so the
				// next DearchiveObject sees this same tag again before consuming it.
				listTag = m_sourceReader.PeekChar(false);

				if(listTag == ((char)(HessianConverter.HessianType)))
				{
					DearchiveType();
					listTag = m_sourceReader.PeekChar(false);
				}

				if(listTag == ((char)(HessianConverter.HessianLength)))
				{
					DearchiveLength();
					listTag = m_sourceReader.PeekChar(false);
				}

				while(listTag != ((char)(HessianConverter.HessianEnd)))
				{
					object resultObject = DearchiveObject();
					arrayList.Add(resultObject);

					listTag = m_sourceReader.PeekChar(false);
				}

				m_sourceReader.ReadChar();
				return arrayList;
			}

			throw new Exception.HessianException("4hData format is invalid.");
		}

		public System.Collections.IDictionary DearchiveDictionary()
		{
			char mapTag = m_sourceReader.ReadChar();

			if(mapTag == ((char)(HessianConverter.HessianMap)))
			{
				mapTag = m_sourceReader.PeekChar(false);
				// Typed maps are rejected here because DearchiveObject sends them to
				// ConstructObject instead; only untyped maps reach this method through
				// DearchiveObject.
				if(mapTag == ((char)(HessianConverter.HessianType)))
					throw new Exception.HessianException("3hData format is invalid.");

				System.Collections.Hashtable mapTable = new System.Collections.Hashtable();

				while(mapTag != ((char)(HessianConverter.HessianEnd)))
				{
					object key = DearchiveObject();
					object val = DearchiveObject();

					// Hashtable.Add throws on a duplicate key and on a null key, so a map
					// containing either one fails the whole read.
					mapTable.Add(key, val);
					mapTag = m_sourceReader.PeekChar(false);
				}

				m_sourceReader.ReadChar();
				return mapTable;
			}

			throw new Exception.HessianException("2hData format is invalid.");
		}

		public object DearchiveObject()
		{
			// With an empty buffer, this forwarding peek buffers the tag byte and moves the cursor
			// past it; the chosen reader then consumes that same byte through ReadChar.
			char objectTag = m_sourceReader.PeekChar(true);

			if(objectTag == ((char)(HessianConverter.HessianNull)))
				return DearchiveNull();
			
			if(objectTag == ((char)(HessianConverter.HessianChunkBinary))
				|| objectTag == ((char)(HessianConverter.HessianBinary)))
				return DearchiveBinary();

			if(objectTag == ((char)(HessianConverter.HessianTrue))
				|| objectTag == ((char)(HessianConverter.HessianFalse)))
				return DearchiveBoolean();

			if(objectTag == ((char)(HessianConverter.HessianDouble)))
				return DearchiveDouble();

			if(objectTag == ((char)(HessianConverter.HessianInteger)))
				return DearchiveInteger();

			if(objectTag == ((char)(HessianConverter.HessianLong)))
				return DearchiveLong();

			if(objectTag == ((char)(HessianConverter.HessianChunkString))
				|| objectTag == ((char)(HessianConverter.HessianString)))
				return DearchiveString();

			if(objectTag == ((char)(HessianConverter.HessianDate)))
				return DearchiveTime();

			if(objectTag == (char)(HessianConverter.HessianType))
				return DearchiveType();

			if(objectTag == ((char)(HessianConverter.HessianList)))
				return DearchiveList();

			if(objectTag == ((char)(HessianConverter.HessianMap)))
			{
				// The second forwarding peek looks at the character after the map tag without
				// consuming either one.
				objectTag = m_sourceReader.PeekChar(true);

				if(objectTag == ((char)(HessianConverter.HessianType)))
				{
					// Consumes the map tag; DearchiveType then takes the type tag from the peek
					// buffer and the name from the stream.
					m_sourceReader.ReadChar();
					object value = ConstructObject(DearchiveType());
					// Consumes the one character left after the deserializer's last read;
					// ObjectDearchivation.Ends lets a deserializer stop just in front of the end
					// tag.
					m_sourceReader.ReadChar();
					return value;
				}

				return DearchiveDictionary();
			}

			throw new HessianException("1hData format is invalid.");
		}

		/// <summary>
		/// Drops any dotted prefix and looks up the bare name under System, then
		/// System.Collections, then System.IO, using Type.GetType without an assembly name. For
		/// example, "a.b.ArrayList" fails as System.ArrayList and resolves as
		/// System.Collections.ArrayList. Any other name returns null; subclasses can override this
		/// to map more names.
		/// </summary>
		protected virtual Type ResolveType(string typeName)
		{
			typeName = typeName.Substring(typeName.LastIndexOf('.') + 1);

			Type type = Type.GetType(string.Format("System.{0}", typeName));
			if(type != null)
				return type;

			type = Type.GetType(string.Format("System.Collections.{0}", typeName));
			if(type != null)
				return type;

			type = Type.GetType(string.Format("System.IO.{0}", typeName));
			if(type != null)
				return type;

			return null;
		}

		/// <summary>
		/// Only types that implement IHessianDeserializer and have a parameterless constructor can
		/// be built. The new instance reads its own fields from this same stream through an
		/// ObjectDearchivation wrapper.
		/// </summary>
		protected  virtual object ConstructObject(Type objectType)
		{
			if(objectType == null || !typeof(IHessianDeserializer).IsAssignableFrom(objectType))
				throw new HessianException("Data format is invalid.");

			IHessianDeserializer deserializer = (IHessianDeserializer)
				Activator.CreateInstance(objectType);

			return deserializer.Deserialize(new ObjectDearchivation(this));

		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private void Dispose(bool isDisposing)
		{

			if (!m_isDisposed)
			{
				// Disposing the reader closes the source stream, so this object owns the stream
				// passed to its constructor.
				m_sourceReader.Dispose();

				m_isDisposed = true;
			}
		}


		/// <summary>
		/// Does the consuming reads. Bytes already buffered by lookahead come from the peeker
		/// first, so each byte is consumed exactly once and in stream order.
		/// </summary>
		protected class HessianStreamReader
		{
			private Stream				 m_sourceStream;
			private HessianStreamPeeker  m_sourcePeeker;

			private bool				 m_isDisposed;


			public HessianStreamReader(Stream sourceStream)
			{
				m_sourceStream = sourceStream;
				Initialize();
			}

			private void Initialize()
			{
				m_sourcePeeker = new HessianStreamPeeker(m_sourceStream);
				m_isDisposed = false;
			}

			~HessianStreamReader(){Dispose(false);}
		

			public Stream Stream{get{return m_sourceStream;}}

			public byte ReadByte()
			{
				byte b;

				// Depeek removes the oldest buffered byte and moves the peek cursor back by one,
				// so the cursor stays on the same remaining byte.
				if(m_sourcePeeker.Count > 0)
					b = m_sourcePeeker.Depeek();
				else
				{
					int num = m_sourceStream.ReadByte();
					if (num == -1)
						throw new Exception.HessianException("End of the buffer is reached.");

					b = (byte)num;
				}
				return b;
			}

			/// <summary>
			/// Decodes one UTF-8 sequence of up to three bytes; for example, 0xC3 0xA9 gives (0x03
			/// &lt;&lt; 6) + 0x29 = 0xE9. Four-byte lead bytes and stray continuation bytes fall
			/// through to the exception.
			/// </summary>
			public char ReadChar()
			{
				int b = this.ReadByte();

				if(b < 0x80)
					return(char)b;
					
				if((b & 0xe0) == 0xc0)
				{
					b = ((b & 0x1f) << 6) + (this.ReadByte() & 0x3f);
					return (char)b;
				}
					
				if((b & 0xf0) == 0xe0)
				{
					b = ((b & 0x0f) << 12) +
						((this.ReadByte() & 0x3f) << 6) +
						(this.ReadByte() & 0x3f);
					return (char)b;
				}
					
				throw new Exception.HessianException("16hData format is invalid.");		
			}

			/// <summary>
			/// Big-endian, and the result wraps: 0xFF 0xFE gives -2, which DearchiveBinary and
			/// DearchiveString cast back to ushort as 65534.
			/// </summary>
			public short ReadShort()
			{
				short b8 = this.ReadByte();
				short b16 = this.ReadByte();

				return  (short)((b8 << 8) + b16);
			}

			/// <summary>
			/// Big-endian two's complement: 0xFF 0xFF 0xFF 0xFF sums to -1, because 0xFF shifted
			/// left by 24 is already negative as an int.
			/// </summary>
			public int ReadInteger()
			{
				int b8  = this.ReadByte();
				int b16 = this.ReadByte();
				int b24 = this.ReadByte();
				int b32 = this.ReadByte();

				return (b8 << 24) + (b16 << 16) + (b24 << 8) + b32;
			}

			public long ReadLong()
			{
				long b8  = this.ReadByte();
				long b16 = this.ReadByte();
				long b24 = this.ReadByte();
				long b32 = this.ReadByte();
				long b40 = this.ReadByte();
				long b48 = this.ReadByte();
				long b56 = this.ReadByte();
				long b64 = this.ReadByte();

				return (b8 << 56) + (b16 << 48) + (b24 << 40) + (b32 << 32) + (b40 << 24) + (b48 << 16) + (b56 << 8) + b64;
			}

			public double ReadDouble()
			{
				byte[] b8 = BitConverter.GetBytes(this.ReadLong());
				return BitConverter.ToDouble(b8, 0);
			}


			public byte PeekByte(bool isForwarding)
			{
				return m_sourcePeeker.PeekByte(isForwarding);
			}

			public char PeekChar(bool isForwarding)
			{
				return m_sourcePeeker.PeekChar(isForwarding);
			}

			public short PeekShort(bool isForwarding)
			{
				return m_sourcePeeker.PeekShort(isForwarding);
			}

			public int PeekInteger(bool isForwarding)
			{
				return m_sourcePeeker.PeekInteger(isForwarding);
			}

			public long PeekLong(bool isForwarding)
			{
				return m_sourcePeeker.PeekLong(isForwarding);
			}

			public double PeekDouble(bool isForwarding)
			{
				return m_sourcePeeker.PeekDouble(isForwarding);
			}


			public void Dispose()
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
			}

			private void Dispose(bool isDisposing)
			{

				if (!m_isDisposed)
				{
					m_sourceStream.Dispose();

					m_isDisposed = true;
				}
			}
		}


		/// <summary>
		/// The lookahead buffer over the stream. m_peekBuffer holds bytes read from the stream but
		/// not yet consumed, and m_nextPosition is the index the next forwarding peek returns,
		/// which lets callers look several bytes ahead. Consuming reads remove bytes from the front
		/// through Depeek.
		/// </summary>
		protected class HessianStreamPeeker
		{
			private Stream				 m_sourceStream;
			private System.Collections.ArrayList	 m_peekBuffer;
			private int					 m_nextPosition;


			public HessianStreamPeeker(Stream sourceStream)
			{
				m_sourceStream = sourceStream;
				Initialize();
			}

			private void Initialize()
			{
				m_peekBuffer = new System.Collections.ArrayList();
				m_nextPosition = 0;
			}

			public int Count
			{
				get
				{
					return m_peekBuffer.Count;
				}
			}

			public byte this[int positionIndex]
			{
				get
				{
					return (byte)m_peekBuffer[positionIndex];
				}
			}

			/// <summary>
			/// Forwarding peeks walk the cursor through the buffer and read a new byte from the
			/// stream only when the cursor has reached the buffer's end; for example, two
			/// forwarding peeks on an empty buffer read two bytes and leave the cursor at 2.
			/// </summary>
			public byte PeekByte(bool isForwarding)
			{
				if (isForwarding)
				{
					if (m_peekBuffer.Count == 0)
					{
						int num = m_sourceStream.ReadByte();

						if (num == -1)
							throw new Exception.HessianException("Stream end is reached.");

						byte b = (byte)num;

						m_peekBuffer.Add(b);
						m_nextPosition = 1;

						return b;
					
					}
					else if (m_peekBuffer.Count == m_nextPosition)
					{
						int num = m_sourceStream.ReadByte();

						if (num == -1)
							throw new Exception.HessianException("Stream end is reached.");

						byte b =(byte)num;

						m_peekBuffer.Add(b);
						m_nextPosition = m_nextPosition + 1;

						return b;
					}
					else if (m_peekBuffer.Count > m_nextPosition)
					{
						byte b =(byte)m_peekBuffer[m_nextPosition];

						m_nextPosition = m_nextPosition + 1;

						return b;
					}
					else
						throw new Exception.HessianException("Index is out of range.");

				}

				// A non-forwarding peek returns the first buffered byte, reading one if the buffer
				// is empty, and resets the cursor to 0 so the next forwarding peek starts from
				// that byte again.
				if (m_peekBuffer.Count == 0)
				{
					int num = m_sourceStream.ReadByte();

					if (num == -1)
						throw new Exception.HessianException("Stream end is reached.");

					byte b =(byte)num;

					m_peekBuffer.Add(b);
				}

				m_nextPosition = 0;
					
				return (byte)m_peekBuffer[m_nextPosition];
			}

			public char PeekChar(bool isForwarding)
			{
				// With isForwarding false, every PeekByte call returns the same first buffered
				// byte, so non-forwarding character peeks need a single-byte character.
				int b = this.PeekByte(isForwarding);
				
				if(b < 0x80)
					return(char)b;
				
				if((b & 0xe0) == 0xc0)
				{
					b = ((b & 0x1f) << 6) + (this.PeekByte(isForwarding) & 0x3f);
					return (char)b;
				}
				
				if((b & 0xf0) == 0xe0)
				{
					b = ((b & 0x0f) << 12) +
						((this.PeekByte(isForwarding) & 0x3f) << 6) +
						(this.PeekByte(isForwarding) & 0x3f);
					return (char)b;
				}
				
	
				throw new Exception.HessianException("15hData format is invalid.");		
			}

			public short PeekShort(bool isForwarding)
			{
				short b8 = this.PeekByte(isForwarding);
				short b16 = this.PeekByte(isForwarding);

				return  (short)((b8 << 8) + b16);
			}

			public int PeekInteger(bool isForwarding)
			{
				int b8  = this.PeekByte(isForwarding);
				int b16 = this.PeekByte(isForwarding);
				int b24 = this.PeekByte(isForwarding);
				int b32 = this.PeekByte(isForwarding);

				return (b8 << 24) + (b16 << 16) + (b24 << 8) + b32;
			}

			public long PeekLong(bool isForwarding)
			{
				long b8  = this.PeekByte(isForwarding);
				long b16 = this.PeekByte(isForwarding);
				long b24 = this.PeekByte(isForwarding);
				long b32 = this.PeekByte(isForwarding);
				long b40 = this.PeekByte(isForwarding);
				long b48 = this.PeekByte(isForwarding);
				long b56 = this.PeekByte(isForwarding);
				long b64 = this.PeekByte(isForwarding);

				return (b8 << 56) + (b16 << 48) + (b24 << 40) + (b32 << 32) + (b40 << 24) + (b48 << 16) + (b56 << 8) + b64;
			}

			public double PeekDouble(bool isForwarding)
			{
				byte[] b8 = BitConverter.GetBytes(this.PeekLong(isForwarding));
				return BitConverter.ToDouble(b8, 0);
			}



			public byte Depeek()
			{
				if (m_peekBuffer.Count > 0)
				{
					byte b =(byte)m_peekBuffer[0];

					m_peekBuffer.RemoveAt(0);
					// Example: buffer [A, B] with cursor 2 becomes [B] with cursor 1, which
					// Reposition then clamps to 0, the last valid index.
					Reposition(m_nextPosition = m_nextPosition - 1);

					return b;
				}
				else
					throw new Exception.HessianException("Buffer is empty.");
			}

			/// <summary>
			/// Keeps the cursor within 0 to Count - 1, or at 0 when the buffer is empty.
			/// </summary>
			private void Reposition(int nextPosition)
			{
				if (m_peekBuffer.Count == 0)
				{
					m_nextPosition = 0;
					return;
				}

				if (nextPosition < 0)
				{
					m_nextPosition = 0;
					return;
				}

				if (nextPosition >= m_peekBuffer.Count)
				{
					m_nextPosition = m_peekBuffer.Count - 1;
					return;
				}
					
				m_nextPosition = nextPosition;
			}
		}


		/// <summary>
		/// The adapter handed to IHessianDeserializer implementations. Each method forwards to the
		/// owning HessianDearchivation, so a deserializer reads from the same stream position as
		/// its caller.
		/// </summary>
		protected class ObjectDearchivation : IObjectDearchivation
		{
			private HessianDearchivation m_underlyingDearchivation;

			public ObjectDearchivation(HessianDearchivation hessianDearchivation)
			{
				m_underlyingDearchivation = hessianDearchivation;
			}
			
			public object DearchiveNull()
			{
				return m_underlyingDearchivation.DearchiveNull();
			}

			public byte[] DearchiveBinary()
			{
				return m_underlyingDearchivation.DearchiveBinary();
			}

			public bool DearchiveBoolean()
			{
				return m_underlyingDearchivation.DearchiveBoolean();
			}

			public double DearchiveDouble()
			{
				return m_underlyingDearchivation.DearchiveDouble();
			}

			public int DearchiveInteger()
			{
				return m_underlyingDearchivation.DearchiveInteger();
			}

			public long DearchiveLong()
			{
				return m_underlyingDearchivation.DearchiveLong();
			}

			public string DearchiveString()
			{
				return m_underlyingDearchivation.DearchiveString();
			}

			public DateTime DearchiveTime()
			{
				return m_underlyingDearchivation.DearchiveTime();
			}

			public Type DearchiveType()
			{
				return m_underlyingDearchivation.DearchiveType();
			}

			public System.Collections.IList DearchiveList()
			{
				return m_underlyingDearchivation.DearchiveList();
			}

			public System.Collections.IDictionary DearchiveDictionary()
			{
				return m_underlyingDearchivation.DearchiveDictionary();
			}

			public object DearchiveObject()
			{
				return m_underlyingDearchivation.DearchiveObject();
			}

			public bool Ends()
			{
				// A non-forwarding peek for the end tag lets a deserializer stop reading fields
				// without consuming the tag.
				if (m_underlyingDearchivation.m_sourceReader.PeekChar(false) == (char)(HessianConverter.HessianEnd))
					return true;
				
				return false;
			}
		}
	}
}
