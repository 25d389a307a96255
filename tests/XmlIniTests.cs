/*
 * Checks that clsXmlIni keeps values, key order and deletions across instances, and that form
 * bounds use the given defaults until a saved value exists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using melnolin;
using Xunit;

namespace WPFClass.Tests
{
    public class XmlIniTests
    {
        [Fact]
        public void KeepsValuesKeysInOrderAndDeletedSectionAcrossInstances()
        {
            using( new WorkFolder() ) {
                clsXmlIni ini = new clsXmlIni( "test.xmlini" );
                Assert.False( ini.SectionExists( "S" ) );
                // Before anything is written, the default passed in comes back unchanged.
                Assert.Equal( "none", ini.ReadValue( "S", "b", "none" ) );
                ini.WriteValue( "S", "b", 2 );
                ini.WriteValue( "S", "a", "x" );
                // Rewriting b keeps its first place, so the keys stay b,a and b's text becomes
                // "3".
                ini.WriteValue( "S", "b", 3 );
                ini.WriteValue( "T", "c", "y" );
                // T is created and then deleted, so it must be gone after reloading.
                ini.DeleteSection( "T" );

                // A new instance reads the saved file, which shows each write was saved.
                ini = new clsXmlIni( "test.xmlini" );
                Assert.Equal( new List<string> { "b", "a" }, ini.ReadKeys( "S" ) );
                Assert.Equal( "3", ini.ReadValue( "S", "b", "" ) );
                Assert.False( ini.SectionExists( "T" ) );
            }
        }

        [Fact]
        public void KeepsFormBoundsElseUsesTheGivenOnes()
        {
            using( new WorkFolder() ) {
                Form form = new Form();
                // No value is saved under F/K yet, so the given 10,20,300,200 is applied.
                new clsXmlIni( "test.xmlini" ).SetFormPositionAndSize( form, "F", "K", 10, 20, 300, 200 );
                Assert.Equal( new Rectangle( 10, 20, 300, 200 ), form.Bounds );
                form.SetBounds( 40, 50, 350, 250 );
                new clsXmlIni( "test.xmlini" ).WriteFormPositionAndSize( form, "F", "K" );

                Form other = new Form();
                new clsXmlIni( "test.xmlini" ).SetFormPositionAndSize( other, "F", "K", 10, 20, 300, 200 );
                // The new form gets the saved 40,50,350,250 instead of the defaults.
                Assert.Equal( new Rectangle( 40, 50, 350, 250 ), other.Bounds );
            }
        }
    }
}
