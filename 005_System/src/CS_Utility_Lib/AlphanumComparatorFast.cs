using System;
using System.Collections;
using System.Numerics;
using Microsoft.VisualBasic;

namespace CS_Utility_Lib {
    public class AlphanumComparatorFast : IComparer {
        public static readonly AlphanumComparatorFast Default =
            new AlphanumComparatorFast();

        public int Compare(object x, object y)
        {
            var s1 = x as string;
            var s2 = y as string;

            // Nulls sort before any string, and empty strings sort before non-empty ones.
            if (s1 == null && s2 == null) return 0;
            if (s1 == null) return -1;
            if (s2 == null) return 1;

            if (s1.Length == 0 && s2.Length == 0) return 0;
            if (s1.Length == 0) return -1;
            if (s2.Length == 0) return 1;

            int len1 = s1.Length;

            int len2 = s2.Length;

            int marker1 = 0;

            int marker2 = 0;

            // Walk through two the strings with two markers.

            while (marker1 < len1 && marker2 < len2) {
                // Each pass consumes one chunk from each string. A chunk is a run of digits or a
                // run of non-digits, and its kind is set by its first character.
                var ch1 = s1[marker1];

                var ch2 = s2[marker2];

                // Some buffers we can build up characters in for each chunk.

                var space1 = new char[len1];

                var loc1 = 0;

                var space2 = new char[len2];

                var loc2 = 0;

                // Walk through all following characters that are digits or

                // characters in BOTH strings starting at the appropriate marker.

                // Collect char arrays.

                do {
                    space1[loc1++] = ch1;

                    marker1++;

                    if (marker1 >= len1) break;

                    ch1 = s1[marker1];
                } while (char.IsDigit(ch1) == char.IsDigit(space1[0]));

                do {
                    space2[loc2++] = ch2;

                    marker2++;

                    if (marker2 >= len2) break;

                    ch2 = s2[marker2];
                } while (char.IsDigit(ch2) == char.IsDigit(space2[0]));

                // If we have collected numbers, compare them numerically.

                // Otherwise, if we have strings, compare them alphabetically.

                var str1 = new string(space1);

                var str2 = new string(space2);

                int result;

                // Both chunks are digit runs, so they compare by value and "9" sorts before "10".
                if (char.IsDigit(space1[0])
                    && char.IsDigit(space2[0])) {
                    var thisNumericChunk = BigInteger.Parse(str1);

                    var thatNumericChunk = BigInteger.Parse(str2);

                    result = thisNumericChunk.CompareTo(thatNumericChunk);
                }
                else {
                    // A digit chunk against a text chunk, or two text chunks, use
                    // culture-sensitive string comparison.
                    result = str1.CompareTo(str2);
                }

                if (result != 0) return result;
            }
            // When every compared chunk is equal, the longer string sorts after the shorter one.
            return len1 - len2;
        }
    }
}
