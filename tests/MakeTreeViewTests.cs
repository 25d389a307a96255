/*
 * Checks that clsMakeTreeView builds nodes from tab depth, reads a Shift_JIS file, and rejects a
 * jump of more than one level.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using melnolin;
using Xunit;

namespace WPFClass.Tests
{
    public class MakeTreeViewTests
    {
        [Fact]
        public void LoadsShiftJisFileWithLevelsAndLineIndexTags()
        {
            using( new WorkFolder() ) {
                // Code page 932 is Shift_JIS. Its lines have depths 0, 1, 2, 1 and 0.
                File.WriteAllText( "t.nettree", "ルート\n\t子\n\t\t孫\n\t子2\n別\n", Encoding.GetEncoding( 932 ) );
                TreeView tree = new TreeView();
                new clsMakeTreeView( tree ).LoadFromFile( "t.nettree" );

                Assert.Equal( new[] { "ルート", "別" }, new[] { tree.Nodes[0].Text, tree.Nodes[1].Text } );
                Assert.Equal( "孫", tree.Nodes[0].Nodes[0].Nodes[0].Text );
                Assert.Equal( "子2", tree.Nodes[0].Nodes[1].Text );
                // Tags are zero-based line indexes: ルート 0, 子 1, 孫 2, 子2 3, 別 4.
                Assert.Equal( 4, tree.Nodes[1].Tag );
            }
        }

        [Fact]
        public void JumpOfMoreThanOneLevelThrows()
        {
            TreeView tree = new TreeView();
            // "a" is at depth 0 and "\t\tb" at depth 2, skipping depth 1, so a plain Exception is
            // expected.
            Assert.Throws<Exception>( () => new clsMakeTreeView( tree ).LoadFromStringArray( new[] { "a", "\t\tb" } ) );
        }
    }
}
