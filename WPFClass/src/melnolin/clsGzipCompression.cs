/*
 * Packs one or more files into a single archive and unpacks it, compressing each file separately
 * with GZipStream. The archive starts with KEYWORD, VERSION and the entry count as 32-bit
 * integers; from byte 32 each entry holds the bare file name as a length-prefixed code page 932
 * string, the original length, the compressed length and the compressed bytes. Decompress writes
 * every entry into a folder, while DecompressStream expects exactly one entry and writes it into a
 * caller's stream. The problems these methods check for are reported in message boxes, and the
 * method then returns without throwing.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace melnolin
{
    // compress and de-compress using GZipStream(.NETFramework3.5)
    // to ensure suitability for E-manuwl viewer, deflate compression is not be used 
    //
    // Note) You access to form in your development, import  System.Windows.Forms  lib 

    class clsGzipCompression
    {
        const int KEYWORD = 0x70697a67; // "gzip"
        const int VERSION = 0x100;      // 0x100 = 1.0
        const int OFFSET = 0x20;
        const string EXTENSION = ".gzips";

        public clsGzipCompression()
        {
        }

        public void Compress( string fileName, string filePath )
        {
            // Wraps the single path in an array so both overloads share one format.
            string[] filePathA = new string[1];
            filePathA[0] = filePath;

            Compress( fileName, filePathA );
        }

        /// <summary>Compress File(s)</summary>
        /// <param name="fileName">barrier .gzips file name</param>
        /// <param name="filePaths">file name array to compress (with path)</param>
        public void Compress( string fileName, string[] filePaths )
        {
            int num = filePaths.Length;
            string[] fileNames = new string[num];
            for( int i=0; i < num; i++) {
                // Only the name part is stored, so inputs with the same name from different
                // folders give entries that overwrite each other on Decompress.
                fileNames[i] = Path.GetFileName(filePaths[i]);
            }

            // An extension is added only when none is given: backup becomes backup.gzips, while
            // backup.dat is kept.
            if( string.IsNullOrEmpty( Path.GetExtension( fileName ) ) ) {
                fileName += EXTENSION;
            }

            FileStream fsOut = new FileStream( fileName, FileMode.Create );
            BinaryWriter bwOut = new BinaryWriter( fsOut, System.Text.Encoding.GetEncoding( 932 ) );// "shift-jis"

            bwOut.Write( KEYWORD );
            bwOut.Write( VERSION );
            bwOut.Write( num );
            // Jumps to OFFSET so entries always begin at byte 32, past the three header integers.
            bwOut.Seek( OFFSET, SeekOrigin.Begin );

            FileStream fsIn;
            MemoryStream zipMs;
            int fileLen;
            for( int i = 0; i < num; i++) {
                fsIn = new FileStream( filePaths[i], FileMode.Open, FileAccess.Read );
                // The whole file is read into memory and its length cast to int, so each input
                // must stay below 2 GB.
                fileLen = (int)fsIn.Length;
                Byte[] bytefileIn = new Byte[fileLen];
                int readSize = fsIn.Read( bytefileIn, 0, fileLen );
                fsIn.Close();

                // On a short read, the archive is closed as written so far and the method returns.
                if( readSize != fileLen ) {
                    bwOut.Close();
                    fsOut.Close();
                    MessageBox.Show("読み込みに失敗しました");
                    return;
                }

                zipMs = new MemoryStream( fileLen );
                // leaveOpen is true so that closing compStream, which flushes the final gzip data,
                // still leaves zipMs open for its length and bytes below.
                GZipStream compStream = new GZipStream( zipMs, CompressionMode.Compress, true );

                compStream.Write( bytefileIn, 0, fileLen );
                compStream.Close();

                // The field order here must match the reads in Decompress and DecompressStream.
                bwOut.Write( fileNames[i] );
                bwOut.Write( fileLen );
                bwOut.Write( (int)zipMs.Length );
                bwOut.Write( zipMs.ToArray() );
                zipMs.Close();
            }

            bwOut.Close();
            fsOut.Close();
        }

        public void Decompress( string gzipsFileName )
        {
            string path = Directory.GetCurrentDirectory();

            Decompress( gzipsFileName, path );
        }

        /// <summary>Decompress File(s)</summary>
        /// <param name="gzipsFileName">decompression target file name.</param>
        /// <param name="path">Unzipped file is placed the path directory.</param>
        public void Decompress( string gzipsFileName, string path )
        {
            if( !File.Exists(gzipsFileName)) {
                MessageBox.Show("指定の圧縮ファイルは存在しません");
                return;
            }

            string newPath;
            // Strips one trailing backslash, so C:\out\ becomes C:\out and the separator added
            // below is not doubled.
            if( path.EndsWith("\\") ) {
                newPath = path.Substring( 0, path.Length-1);
            } else {
                newPath = path;
            }
            if( !Directory.Exists(newPath)) {
                // A missing folder is created only when the path is longer than 3 characters;
                // shorter ones such as D: are refused with a message.
                if( newPath.Length > 3 ) {
                    Directory.CreateDirectory( newPath );
                } else {
                    MessageBox.Show("指定のディレクトリを作成できません");
                    return;
                }
            }

            FileStream fsIn = new FileStream( gzipsFileName, FileMode.Open, FileAccess.Read );
            BinaryReader bwIn = new BinaryReader( fsIn, System.Text.Encoding.GetEncoding( 932 ) );

            int keyword = bwIn.ReadInt32();

            if( keyword != KEYWORD ) {
                bwIn.Close();
                fsIn.Close();
                MessageBox.Show("指定のファイルは .gzips ファイルではありません");
                return;
            }

            int version = bwIn.ReadInt32();
            int num = bwIn.ReadInt32();

            // Skips the rest of the header to reach the first entry at OFFSET.
            bwIn.BaseStream.Seek( OFFSET, SeekOrigin.Begin );

            // The trailing separator keeps a sibling such as C:\outx from matching the prefix
            // C:\out\.
            string baseDir = Path.GetFullPath( newPath + "\\" );

            int ch;
            for( int i=0; i<num; i++ ) {
                string fileName = newPath + "\\" + bwIn.ReadString();
                if( !Path.GetFullPath( fileName ).StartsWith( baseDir, StringComparison.OrdinalIgnoreCase ) ) {
                    bwIn.Close();
                    fsIn.Close();
                    MessageBox.Show("圧縮ファイルに展開先の外を指すファイル名が含まれています");
                    return;
                }
                int fileLen = bwIn.ReadInt32();
                int zipFileLen = bwIn.ReadInt32();
                Byte[] bytefileIn = bwIn.ReadBytes( zipFileLen );

                MemoryStream zipMs = new MemoryStream(bytefileIn);
                FileStream fsOut = new FileStream( fileName, FileMode.Create );
                GZipStream decompStream = new GZipStream( zipMs, CompressionMode.Decompress );
                
                // Copies the decompressed data one byte at a time until ReadByte returns -1;
                // FileMode.Create above replaces an existing file of the same name.
                while( true ) {
                    ch = decompStream.ReadByte();
                    if( ch == -1 )  break;    // end of file
                    fsOut.WriteByte((byte)ch);
                }
                decompStream.Close();
                fsOut.Close();
            }

            bwIn.Close();
            fsIn.Close();
        }

        public void DecompressStream( string gzipsFileName, Stream outStream )
        {
            // The wait cursor is set back to Default before each return below.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if( !File.Exists(gzipsFileName)) {
                MessageBox.Show("指定の圧縮ファイルは存在しません");
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }

            FileStream fsIn = new FileStream( gzipsFileName, FileMode.Open, FileAccess.Read );
            BinaryReader bwIn = new BinaryReader( fsIn, System.Text.Encoding.GetEncoding( 932 ) );

            int keyword = bwIn.ReadInt32();

            if( keyword != KEYWORD ) {
                bwIn.Close();
                fsIn.Close();
                MessageBox.Show("指定のファイルは所定の圧縮ファイルではありません");
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }

            bwIn.ReadInt32();
            int num = bwIn.ReadInt32();
            // Only single-entry archives are accepted, since all the bytes go into the one output
            // stream.
            if( num != 1 ) {
                bwIn.Close();
                fsIn.Close();
                MessageBox.Show("ファイル数は 1 つだけです");
                outStream = null;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }

            bwIn.BaseStream.Seek( OFFSET, SeekOrigin.Begin );

            int ch;
            // The name and original length are read only to advance to the compressed bytes.
            string fileName = bwIn.ReadString();
            int fileLen = bwIn.ReadInt32();
            int zipFileLen = bwIn.ReadInt32();
            Byte[] bytefileIn = bwIn.ReadBytes( zipFileLen );

            MemoryStream zipMs = new MemoryStream(bytefileIn);
            GZipStream decompStream = new GZipStream( zipMs, CompressionMode.Decompress );
            
            while( true ) {
                ch = decompStream.ReadByte();
                if( ch == -1 )  break;    // end of file
                // Bytes go to outStream at its current position, and the stream is neither rewound
                // nor closed, so the caller resets Position before reading it back.
                outStream.WriteByte((byte)ch);
            }
            decompStream.Close();
            bwIn.Close();
            fsIn.Close();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
    }
}
