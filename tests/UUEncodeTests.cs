/*
 * Checks that UUEncode.Decode reverses Encode, padding short input with blanks, and fixes the
 * results of UUEncode.c for three encoded inputs.
 */
using System;
using Xunit;

namespace WPFClass.Tests
{
    public class UUEncodeTests
    {
        [Fact]
        public void DecodeGivesEncodedTextBackPaddedWithBlanks()
        {
            string encoded = UUEncode.Encode( "2024/01/02,7" );
            Assert.NotEqual( "2024/01/02,7", encoded );
            // Four characters come back with two trailing blanks, so callers must allow for the
            // padding.
            Assert.Equal( "abcd  ", UUEncode.Decode( UUEncode.Encode( "abcd" ) ) );
            Assert.Equal( "2024/01/02,7", UUEncode.Decode( encoded ) );
        }

        [Fact]
        public void CAllowsTodayOrTheLastOneAndRefusesAnOldDateOverTheLimit()
        {
            string today = DateTime.Now.ToString( "yyyy/MM/dd" );
            // Expected results of c: true for today's date, false and then true for the two inputs
            // with the older date.
            Assert.True( UUEncode.c( UUEncode.Encode( today + ",99,0,0,0" ) ) );
            Assert.False( UUEncode.c( UUEncode.Encode( "2000/01/01,60,0,0,0" ) ) );
            Assert.True( UUEncode.c( UUEncode.Encode( "2000/01/01,60,1,0,1" ) ) );
        }
    }
}
