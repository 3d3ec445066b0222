/*
 * Turns packet objects into bytes and back by reflection, with no field names or type tags on the
 * wire, so reader and writer must use the same types in the same field order. Serialize and
 * Deserialize wrap a writer or reader around a memory buffer and hand off to WriteObject or
 * ReadObject. Those walk the field list from GetFields and call WriteValue or ReadValue for each
 * field. WriteValue and ReadValue recurse through enums, collections and nested objects. The field
 * cache is static and shared by every thread under a lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace MNS
{
	/// <summary>
	/// The wire form of a packet: its public instance fields in declaration order (a base class's
	/// fields first), little-endian. bool, byte, sbyte: 1 byte; char, short, ushort: 2; int, uint,
	/// float: 4; long, ulong, double: 8; an enum as its underlying type; DateTime as its ticks
	/// (long); string as an int byte count and UTF-8 bytes; List, array and Dictionary as an int
	/// count and the items (a Dictionary's as key, value); any other class or struct as its own
	/// fields. A null string, list or object goes out empty, and nothing read back is null.
	/// </summary>
	public static class PacketCodec
	{
		/// <summary>
		/// Cap on the array, list and dictionary counts read from the wire, so a corrupt count
		/// throws before a huge allocation; writing is not checked against it.
		/// </summary>
		const int MaxCount = 1000000;

		/// <summary>
		/// Field lists per type, filled lazily by GetFields and kept for the life of the process.
		/// </summary>
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		public static byte[] Serialize( object packet )
		{
			using( MemoryStream stream = new MemoryStream() )
			{
				using( BinaryWriter writer = new BinaryWriter( stream, Encoding.UTF8 ) )
				{
					// Uses the runtime type, so a packet passed as object still writes its own
					// fields; a null packet throws here.
					WriteObject( writer, packet.GetType(), packet );
				}
				return stream.ToArray();
			}
		}

		public static object Deserialize( Type type, byte[] data, int offset, int count )
		{
			// The stream covers only this slice of data, so the string check in ReadValue measures
			// against the slice, and bytes left after the last field are ignored.
			using( MemoryStream stream = new MemoryStream( data, offset, count, false ) )
			{
				using( BinaryReader reader = new BinaryReader( stream, Encoding.UTF8 ) )
				{
					return ReadObject( reader, type );
				}
			}
		}

		public static void WriteValue( BinaryWriter writer, Type type, object value )
		{
			if( type.IsEnum )
			{
				Type underlying = Enum.GetUnderlyingType( type );
				// ChangeType boxes the value as its underlying integer so the matching cast below
				// succeeds; a byte-backed enum, for example, writes one byte.
				WriteValue( writer, underlying, Convert.ChangeType( value, underlying ) );
			}
			else if( type == typeof(bool) )		writer.Write( (bool)value );
			else if( type == typeof(byte) )		writer.Write( (byte)value );
			else if( type == typeof(sbyte) )	writer.Write( (sbyte)value );
			else if( type == typeof(char) )		writer.Write( (ushort)(char)value );
			else if( type == typeof(short) )	writer.Write( (short)value );
			else if( type == typeof(ushort) )	writer.Write( (ushort)value );
			else if( type == typeof(int) )		writer.Write( (int)value );
			else if( type == typeof(uint) )		writer.Write( (uint)value );
			else if( type == typeof(long) )		writer.Write( (long)value );
			else if( type == typeof(ulong) )	writer.Write( (ulong)value );
			else if( type == typeof(float) )	writer.Write( (float)value );
			else if( type == typeof(double) )	writer.Write( (double)value );
			else if( type == typeof(DateTime) )	writer.Write( ((DateTime)value).Ticks );
			else if( type == typeof(string) )
			{
				byte[] bytes = Encoding.UTF8.GetBytes( (string)value ?? string.Empty );
				// The prefix counts bytes, not characters: "é" writes 2 and then its 2 UTF-8
				// bytes.
				writer.Write( bytes.Length );
				writer.Write( bytes );
			}
			else if( type.IsArray )
			{
				Type element = type.GetElementType();
				Array array = (Array)value;
				int count = (array == null) ? 0 : array.Length;
				writer.Write( count );
				for( int i = 0; i < count; ++i )
				{
					WriteValue( writer, element, array.GetValue( i ) );
				}
			}
			else if( IsGeneric( type, typeof(List<>) ) )
			{
				Type element = type.GetGenericArguments()[0];
				IList list = (IList)value;
				int count = (list == null) ? 0 : list.Count;
				writer.Write( count );
				for( int i = 0; i < count; ++i )
				{
					WriteValue( writer, element, list[i] );
				}
			}
			else if( IsGeneric( type, typeof(Dictionary<,>) ) )
			{
				Type[] args = type.GetGenericArguments();
				IDictionary dictionary = (IDictionary)value;
				writer.Write( (dictionary == null) ? 0 : dictionary.Count );
				if( dictionary != null )
				{
					foreach( DictionaryEntry entry in dictionary )
					{
						WriteValue( writer, args[0], entry.Key );
						WriteValue( writer, args[1], entry.Value );
					}
				}
			}
			else
			{
				// A type that derives from List or Dictionary is not matched above, so it lands
				// here and is written as its public fields only.
				WriteObject( writer, type, value );
			}
		}

		public static object ReadValue( BinaryReader reader, Type type )
		{
			if( type.IsEnum )
			{
				return Enum.ToObject( type, ReadValue( reader, Enum.GetUnderlyingType( type ) ) );
			}
			if( type == typeof(bool) )		return reader.ReadBoolean();
			if( type == typeof(byte) )		return reader.ReadByte();
			if( type == typeof(sbyte) )		return reader.ReadSByte();
			if( type == typeof(char) )		return (char)reader.ReadUInt16();
			if( type == typeof(short) )		return reader.ReadInt16();
			if( type == typeof(ushort) )	return reader.ReadUInt16();
			if( type == typeof(int) )		return reader.ReadInt32();
			if( type == typeof(uint) )		return reader.ReadUInt32();
			if( type == typeof(long) )		return reader.ReadInt64();
			if( type == typeof(ulong) )		return reader.ReadUInt64();
			if( type == typeof(float) )		return reader.ReadSingle();
			if( type == typeof(double) )	return reader.ReadDouble();
			if( type == typeof(DateTime) )	return new DateTime( reader.ReadInt64() );
			if( type == typeof(string) )
			{
				int length = reader.ReadInt32();
				// Checked against the bytes left in the stream, so a corrupt prefix throws instead
				// of ReadBytes quietly returning fewer bytes.
				if( length < 0 || length > reader.BaseStream.Length - reader.BaseStream.Position )
				{
					throw new InvalidDataException( "Bad string length " + length );
				}
				return Encoding.UTF8.GetString( reader.ReadBytes( length ) );
			}
			if( type.IsArray )
			{
				Type element = type.GetElementType();
				int count = ReadCount( reader );
				// ReadCount has already rejected negative counts and counts over MaxCount.
				Array array = Array.CreateInstance( element, count );
				for( int i = 0; i < count; ++i )
				{
					array.SetValue( ReadValue( reader, element ), i );
				}
				return array;
			}
			if( IsGeneric( type, typeof(List<>) ) )
			{
				Type element = type.GetGenericArguments()[0];
				int count = ReadCount( reader );
				IList list = (IList)Activator.CreateInstance( type );
				for( int i = 0; i < count; ++i )
				{
					list.Add( ReadValue( reader, element ) );
				}
				return list;
			}
			if( IsGeneric( type, typeof(Dictionary<,>) ) )
			{
				Type[] args = type.GetGenericArguments();
				int count = ReadCount( reader );
				IDictionary dictionary = (IDictionary)Activator.CreateInstance( type );
				for( int i = 0; i < count; ++i )
				{
					object key = ReadValue( reader, args[0] );
					// The indexer rather than Add, so a key repeated on the wire keeps its last
					// value instead of throwing.
					dictionary[key] = ReadValue( reader, args[1] );
				}
				return dictionary;
			}
			return ReadObject( reader, type );
		}

		static void WriteObject( BinaryWriter writer, Type type, object value )
		{
			if( value == null )
			{
				// Needs a public parameterless constructor for a class; otherwise CreateInstance
				// throws.
				value = Activator.CreateInstance( type );
			}
			FieldInfo[] fields = GetFields( type );
			for( int i = 0; i < fields.Length; ++i )
			{
				WriteValue( writer, fields[i].FieldType, fields[i].GetValue( value ) );
			}
		}

		static object ReadObject( BinaryReader reader, Type type )
		{
			// A struct is boxed once here, so SetValue updates the boxed copy that is returned.
			object value = Activator.CreateInstance( type );
			FieldInfo[] fields = GetFields( type );
			for( int i = 0; i < fields.Length; ++i )
			{
				fields[i].SetValue( value, ReadValue( reader, fields[i].FieldType ) );
			}
			return value;
		}

		static int ReadCount( BinaryReader reader )
		{
			int count = reader.ReadInt32();
			// Bytes FF FF FF FF read as -1 and are rejected here as well.
			if( count < 0 || count > MaxCount )
			{
				throw new InvalidDataException( "Bad count " + count );
			}
			return count;
		}

		static bool IsGeneric( Type type, Type definition )
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == definition;
		}

		static FieldInfo[] GetFields( Type type )
		{
			lock( s_Fields )
			{
				FieldInfo[] fields;
				if( s_Fields.TryGetValue( type, out fields ) )
				{
					return fields;
				}

				List<Type> chain = new List<Type>();
				// Stops before object or ValueType and inserts at the front, so the base comes
				// first: for C deriving from B the chain is [B, C].
				for( Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType )
				{
					chain.Insert( 0, t );
				}

				List<FieldInfo> list = new List<FieldInfo>();
				foreach( Type t in chain )
				{
					// DeclaredOnly keeps an inherited field from being listed again for each
					// subclass.
					FieldInfo[] declared = t.GetFields( BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly );
					// Reflection promises no field order, so sorting by metadata token gives one
					// fixed order on both ends.
					Array.Sort( declared, ( a, b ) => a.MetadataToken.CompareTo( b.MetadataToken ) );
					list.AddRange( declared );
				}

				fields = list.ToArray();
				// Built and added under the same lock as the lookup, so two threads asking for a
				// new type cannot both add it.
				s_Fields.Add( type, fields );
				return fields;
			}
		}
	}
}
