/*
 * Converts bytes to and from text in a 32-character alphabet, with five bits per character. The
 * typed overloads all go through byte arrays. __Encode takes the input five bytes at a time, packs
 * them into a ulong, and emits 8 characters per full group and fewer for the tail. __Decode reads
 * eight significant characters at a time through CreateIndexByOctetAndMovePosition, skips any
 * character outside the alphabet, and emits whole bytes from the collected bits. Numbers go
 * through BitConverter in host byte order, so encoding and decoding must run on machines with the
 * same byte order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BRIRONO.Shared.UtilityLib {
    public static class ZBase32Encoder {
        /// <summary>
        /// A character's position in this string is the 5-bit value it stands for.
        /// </summary>
        private const string EncodingTable = "YBNDRFG8EJKMCPQXOT1UWISZA345H769";
        private static readonly byte[] DecodingTable;

        static ZBase32Encoder() {
            // The table is indexed by character code below 128, and byte.MaxValue marks codes
            // outside the alphabet, which decoding skips. The lookup is case-sensitive, so any
            // lowercase letter is skipped.
            DecodingTable = new byte[128];

            for ( var i = 0; i < DecodingTable.Length; i++ ) DecodingTable[ i ] = byte.MaxValue;

            for ( var i = 0; i < EncodingTable.Length; i++ ) DecodingTable[ EncodingTable[ i ] ] = (byte)i;
        }

        private static String __Encode( byte[] data ) {
            if( data == null ) throw new ArgumentNullException( "data" );

            // The capacity equals the exact output length of ceil(bits / 5); for example, 16 bytes
            // give 26 characters.
            var sb = new StringBuilder( (int)Math.Ceiling( data.Length * 8.0 / 5.0 ) );

            for( var j = 0; j < data.Length; j += 5 ) {
                var octetCount = Math.Min( 5, data.Length - j );

                ulong oCore = 0;
                // Bytes are packed first-byte-highest, so the first byte ends up in the top bits
                // of the group.
                for( var m = 0; m < octetCount; ++m ) oCore = ( ( oCore << 8 ) | data[ j + m ] );

                // The loop walks the group's bits from the top in 5-bit steps, and fewer than 5
                // remaining bits are shifted left and padded with zeros. For example, one byte
                // 0xFF gives m=8 → value 31, then m=3 → (0xFF & 7) << 2 = 28, so two characters.
                for( var m = octetCount * 8; m > 0; m -= 5 ) {
                    var value = m >= 5 ? (int)( ( oCore >> ( m - 5 ) ) & 0x1F ) : (int)( ( (long)oCore & ( 0x1F >> 5 - m ) ) << 5 - m );
                    sb.Append( EncodingTable[ value ] );
                }
            }

            return sb.ToString();
        }

        private static byte[] __Decode( String data ) {
            // A string made only of skipped characters also yields an empty array, through the
            // loop.
            if( data == String.Empty ) return new byte[ 0 ];

            var result = new List<byte>( (int)Math.Ceiling( data.Length * 5.0 / 8.0 ) );
            var indices = new int[ 8 ];

            for( var j = 0; j < data.Length; ) {
                // This returns the position after the eighth significant character, or the end of
                // the string; slots past the end hold -1.
                j = CreateIndexByOctetAndMovePosition( ref data, j, ref indices );

                var availableOctetCount = 0;
                ulong core = 0;
                // The loop stops at the first -1, so a short final group packs only the characters
                // that are present.
                for( var m = 0; ( m < 8 ) && ( indices[ m ] != -1 ); ++m ) {
                    var tmp1 = core << 5;
                    var tmp2 = (ulong)( DecodingTable[ indices[ m ] ] & 0x1F );

                    core = ( tmp1 | tmp2 );
                    availableOctetCount++;
                }

                // Only whole bytes are emitted and leftover padding bits are dropped. Two
                // characters give 10 bits and one byte: for values 31 and 28 the core is 1020, and
                // 1020 >> 2 = 0xFF, which reverses the encode example.
                for( var m = availableOctetCount * 5; m >= 8; m -= 8 ) result.Add( (byte)( ( core >> ( m - 8 ) ) & 0xFF ) );
            }

            return result.ToArray();
        }

        /// <summary>
        /// Fills index with raw character codes, not alphabet values; the caller maps them through
        /// DecodingTable.
        /// </summary>
        private static int CreateIndexByOctetAndMovePosition( ref String data, int currentPosition, ref int[] index ) {
            for( var i = 0; i < 8; ) {
                if( currentPosition >= data.Length )
                    index[ i++ ] = -1;
                else if( IgnoredSymbol( data[ currentPosition ] ) )
                    currentPosition++;
                else {
                    index[ i ] = data[ currentPosition ];

                    i++;
                    currentPosition++;
                }
            }

            return currentPosition;
        }

        private static bool IgnoredSymbol( char checkedSymbol ) {
            // Codes of 128 and above lie outside the table, so they are tested first, before the
            // table lookup.
            return checkedSymbol >= DecodingTable.Length || DecodingTable[ checkedSymbol ] == byte.MaxValue;
        }

        public static String Encode( byte data ) {
            return __Encode( new[] { data } );
        }

        public static String Encode( byte[] data ) {
            return __Encode( data );
        }

        public static String Encode( Guid data ) {
            // Uses the byte order of Guid.ToByteArray, which the Guid constructor in DecodeGuid
            // reads back the same way.
            return __Encode( data.ToByteArray() );
        }

        public static String Encode( String data ) {
            return Encode( data, Encoding.UTF8 );
        }

        public static String Encode( String data, Encoding encoding ) {
            // A string is encoded as its bytes in the given encoding, so DecodeString must be
            // given the same encoding.
            return __Encode( encoding.GetBytes( data ) );
        }

        public static String Encode( Int16 data ) {
            return __Encode( BitConverter.GetBytes( data ) );
        }

        public static String Encode( UInt16 data ) {
            return __Encode( BitConverter.GetBytes( data ) );
        }

        public static String Encode( Int32 data ) {
            return __Encode( BitConverter.GetBytes( data ) );
        }

        public static String Encode( UInt32 data ) {
            return __Encode( BitConverter.GetBytes( data ) );
        }

        public static String Encode( Int64 data ) {
            return __Encode( BitConverter.GetBytes( data ) );
        }

        public static String Encode( UInt64 data ) {
            return __Encode( BitConverter.GetBytes( data ) );
        }

        public static String Encode( Single data ) {
            return __Encode( BitConverter.GetBytes( data ) );
        }

        public static String Encode( Double data ) {
            return __Encode( BitConverter.GetBytes( data ) );
        }

        public static byte DecodeByte( String data ) {
            // Returns the first decoded byte; input that decodes to no bytes makes the index throw
            // IndexOutOfRangeException.
            return __Decode( data )[ 0 ];
        }

        public static byte[] DecodeBytes( String data ) {
            return __Decode( data );
        }

        public static Guid DecodeGuid( String data ) {
            // The Guid constructor needs exactly 16 bytes, which the 26 characters from
            // Encode(Guid) decode back to.
            return new Guid( __Decode( data ) );
        }

        public static String DecodeString( String data ) {
            return DecodeString( data, Encoding.UTF8 );
        }

        public static String DecodeString( String data, Encoding encoding ) {
            return encoding.GetString( __Decode( data ) );
        }

        public static Int16 DecodeInt16( String data ) {
            return BitConverter.ToInt16( __Decode( data ), 0 );
        }

        public static UInt16 DecodeUInt16( String data ) {
            return BitConverter.ToUInt16( __Decode( data ), 0 );
        }

        public static Int32 DecodeInt32( String data ) {
            // BitConverter needs at least 4 bytes here. Encode(Int32) gives 7 characters, and
            // their 35 bits decode back to exactly 4 bytes.
            return BitConverter.ToInt32( __Decode( data ), 0 );
        }

        public static UInt32 DecodeUInt32( String data ) {
            return BitConverter.ToUInt32( __Decode( data ), 0 );
        }

        public static Int64 DecodeInt64( String data ) {
            return BitConverter.ToInt64( __Decode( data ), 0 );
        }

        public static UInt64 DecodeUInt64( String data ) {
            return BitConverter.ToUInt64( __Decode( data ), 0 );
        }

        public static Single DecodeSingle( String data ) {
            return BitConverter.ToSingle( __Decode( data ), 0 );
        }

        public static Double DecodeDouble( String data ) {
            return BitConverter.ToDouble( __Decode( data ), 0 );
        }
    }
}
