/*
 * Keeps settings in an XML document whose root holds section elements, each holding key elements.
 * Sections and keys are matched by their name attribute, and a key's value is its inner text. The
 * constructor loads the file, or starts a bare root when the file is missing. Every write or
 * delete saves the whole document at once. Form bounds go through the same calls as one
 * "x,y,width,height" string.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;

namespace melnolin
{
    // XML ファイルにセクションとキーで設定値を保存するクラスです
    // 書き込みのたびにファイルへ保存します
    class clsXmlIni
    {
        /// <summary>
        /// Path given to the constructor; every Save writes to this path.
        /// </summary>
        private string FFileName;
        /// <summary>
        /// In-memory copy read once at construction, so an instance does not see changes another
        /// instance writes later.
        /// </summary>
        private XmlDocument FDocument;

        public clsXmlIni( string fileName )
        {
            FFileName = fileName;
            FDocument = new XmlDocument();
            if( File.Exists( fileName ) ) {
                FDocument.Load( fileName );
            } else {
                // This root is not written to disk until the first WriteValue.
                FDocument.AppendChild( FDocument.CreateElement( "ini" ) );
            }
        }

        // 名前の一致する子要素を探す(無ければ null)
        private XmlElement FindElement( XmlElement parent, string name )
        {
            if( parent == null ) {
                return null;
            }
            // Compares the name attribute, not the element name; when names repeat, the first
            // match in document order wins.
            foreach( XmlElement element in parent.ChildNodes ) {
                if( element.GetAttribute( "name" ) == name ) {
                    return element;
                }
            }
            return null;
        }

        public bool SectionExists( string section )
        {
            return FindElement( FDocument.DocumentElement, section ) != null;
        }

        public List<string> ReadKeys( string section )
        {
            List<string> keys = new List<string>();
            XmlElement sec = FindElement( FDocument.DocumentElement, section );
            if( sec != null ) {
                foreach( XmlElement element in sec.ChildNodes ) {
                    // Keys come back in document order, which is the order they were first
                    // written; rewriting a key keeps its place.
                    keys.Add( element.GetAttribute( "name" ) );
                }
            }
            return keys;
        }

        public object ReadValue( string section, string key, object defaultValue )
        {
            // A missing section gives null, and the outer FindElement returns null for a null
            // parent, so a missing section and a missing key both fall through to the default.
            XmlElement element = FindElement( FindElement( FDocument.DocumentElement, section ), key );
            if( element == null ) {
                return defaultValue;
            }
            // The value comes back as stored text, not its original type; for example, writing the
            // int 3 reads back as "3".
            return element.InnerText;
        }

        public void WriteValue( string section, string key, object value )
        {
            XmlElement sec = FindElement( FDocument.DocumentElement, section );
            if( sec == null ) {
                sec = FDocument.CreateElement( "section" );
                sec.SetAttribute( "name", section );
                FDocument.DocumentElement.AppendChild( sec );
            }
            XmlElement element = FindElement( sec, key );
            if( element == null ) {
                element = FDocument.CreateElement( "key" );
                element.SetAttribute( "name", key );
                sec.AppendChild( element );
            }
            // The value is stored as its ToString text.
            element.InnerText = value.ToString();
            // Saving on every write means a later instance built on the same file sees the value.
            FDocument.Save( FFileName );
        }

        public void DeleteSection( string section )
        {
            XmlElement sec = FindElement( FDocument.DocumentElement, section );
            if( sec != null ) {
                FDocument.DocumentElement.RemoveChild( sec );
                FDocument.Save( FFileName );
            }
        }

        // 保存された位置と大きさ(無ければ指定の値)でフォームを配置する
        public void SetFormPositionAndSize( Form form, string section, string key, int x, int y, int width, int height )
        {
            // The fallback is built in the same format that is stored, for example
            // "10,20,300,200", so both cases split into four parts and are parsed as ints.
            string[] bounds = ( (string)ReadValue( section, key, x + "," + y + "," + width + "," + height ) ).Split( ',' );
            // Manual start position keeps the form's own StartPosition from moving it away from
            // the bounds set here.
            form.StartPosition = FormStartPosition.Manual;
            form.SetBounds( int.Parse( bounds[0] ), int.Parse( bounds[1] ), int.Parse( bounds[2] ), int.Parse( bounds[3] ) );
        }

        public void WriteFormPositionAndSize( Form form, string section, string key )
        {
            // When the form is maximized or minimized, RestoreBounds is used, so the normal-state
            // bounds are stored.
            System.Drawing.Rectangle r = ( form.WindowState == FormWindowState.Normal ) ? form.Bounds : form.RestoreBounds;
            WriteValue( section, key, r.X + "," + r.Y + "," + r.Width + "," + r.Height );
        }
    }
}
