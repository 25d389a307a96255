/*
 * Checks clsHistoryList order, capacity, blank handling, the ComboBox fill and the newline-joined
 * form.
 */
using System.Windows.Forms;
using Global;
using Xunit;

namespace WPFClass.Tests
{
    public class HistoryListTests
    {
        [Fact]
        public void AddKeepsNewestFirstWithinCapacityAndRefreshFillsTheComboBox()
        {
            ComboBox combo = new ComboBox();
            clsHistoryList list = new clsHistoryList( combo, 3 );
            list.Add( "a" );
            list.Add( "b" );
            list.Add( "c" );
            // With capacity 3, adding a, b and c gives c,b,a; adding "a" again moves it to the
            // front as a,c,b.
            list.Add( "a" );
            // An empty string is expected to be ignored.
            list.Add( "" );
            // d goes in front and b, the oldest, drops out, giving d,a,c.
            list.Add( "d" );
            Assert.Equal( new[] { "d", "a", "c" }, list );

            list.Refresh();
            Assert.Equal( new object[] { "d", "a", "c" }, new object[] { combo.Items[0], combo.Items[1], combo.Items[2] } );
            Assert.Equal( 3, combo.Items.Count );

            // Entries are joined with "\n" in list order, and GetSplitString gives the same list
            // back.
            Assert.Equal( "d\na\nc", list.GetNewLineSeparatedString() );
            Assert.Equal( new[] { "d", "a", "c" }, list.GetSplitString( list.GetNewLineSeparatedString() ) );
        }
    }
}
