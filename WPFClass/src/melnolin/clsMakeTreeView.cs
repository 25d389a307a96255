/*
 * Builds nodes in a given TreeView from tab-indented text, one node per line, with the count of
 * leading tabs as the depth. LoadFromFile and LoadFromStream only gather the lines, read as code
 * page 932, and LoadFromStringArray makes the nodes. Nodes are added after any already in the
 * view, and each node's Tag holds the index of its source line.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

namespace melnolin {
    class clsMakeTreeView {
        private TreeView FTreeView;

        public clsMakeTreeView( TreeView treeView )
        {
            FTreeView = treeView;
        }

        // ファイルから
        public void LoadFromFile( string fileName ) 
        {
            FileStream fs = new FileStream( fileName, FileMode.Open, FileAccess.Read );
            LoadFromStream( fs );
            fs.Close();
        }

        // ストリームから
        public void LoadFromStream( Stream stream ) 
        {
            StreamReader sr = new StreamReader( stream, Encoding.GetEncoding( 932 ) );// "shift-jis"
            int sz = 0;
            List<string> list = new List<string>();
            while( sr.Peek() > -1 ) {
                list.Add( sr.ReadLine() );
                sz++;
            }
            // Closing the reader also closes the passed stream.
            sr.Close();

            string[] lines = new string[sz];
            list.CopyTo( lines );

            LoadFromStringArray( lines );
        }

        // 文字列配列から
        public void LoadFromStringArray( string[] array ) 
        {
            TreeNode curNode = null;
            TreeNode tmpNode = null;

            FTreeView.BeginUpdate();

            int lvl;
            string txt;
            for( int i = 0; i < array.Length; i++ ) {
                // Trim removes surrounding spaces and tabs, while the loop below counts only
                // leading tabs, so leading spaces add no depth and a blank line becomes a
                // top-level node with empty text.
                txt = array[i].Trim();
                lvl = 0;
                for( int j = 0; j < array[i].Length; j++ ) {
                    if( array[i][j] == '\t' )
                        lvl++;
                    else
                        break;
                }

                // The first line always becomes a top-level node, whatever its tabs; a later line
                // more than one tab deeper than the previous node matches no branch and throws.
                if( curNode == null ) {
                    curNode = FTreeView.Nodes.Add( txt );

                } else if( curNode.Level == lvl ) {
                    if( curNode.Parent == null ) {
                        curNode = FTreeView.Nodes.Add( txt );
                    } else {
                        curNode = curNode.Parent.Nodes.Add( txt );
                    }

                } else if( curNode.Level == lvl - 1 ) {
                    curNode = curNode.Nodes.Add( txt );

                } else if( curNode.Level > lvl ) {
                    // Example with lines A, tab B, two tabs C, tab D, E: C goes under B, D climbs
                    // to B and is added to A beside B, and E climbs to A and becomes a top-level
                    // node.
                    tmpNode = curNode.Parent;
                    // The line's depth is never negative, so the climb stops at a top-level node
                    // at the latest.
                    while( tmpNode.Level > lvl ) {
                        tmpNode = tmpNode.Parent;
                    }
                    if( tmpNode.Parent == null ) {
                        curNode = FTreeView.Nodes.Add( txt );
                    } else {
                        curNode = tmpNode.Parent.Nodes.Add( txt ); // 親に対して Node を追加することでレベルを調整
                    }

                } else 
                    throw new Exception( "ツリー構造の構築に失敗しました" );

                curNode.Tag = i;
            }

            FTreeView.EndUpdate();
        }
    }
}
