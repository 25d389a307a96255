/*
 * Round-trip tests for clsGzipCompression: several files packed into one archive and unpacked into
 * a folder, and a one-file archive unpacked into a stream. Each test runs inside its own
 * WorkFolder, so the bare file names are relative to it.
 */
using System.IO;
using melnolin;
using Xunit;

namespace WPFClass.Tests
{
    public class GzipCompressionTests
    {
        [Fact]
        public void PacksTwoFilesAndUnpacksThemIntoAFolder()
        {
            using( WorkFolder folder = new WorkFolder() ) {
                File.WriteAllText( "a.txt", "一つ目のファイル" );
                File.WriteAllBytes( "b.bin", new byte[] { 0, 1, 2, 255 } );
                // The output folder does not exist beforehand; Decompress receives it as the
                // target.
                string output = Path.Combine( folder.Path, "out" );
                // 他で読み込み中(書き込み不可)のファイルも、読むだけなので扱える
                using( File.OpenRead( "a.txt" ) ) {
                    // Given the name "pack", the archive is read back below as "pack.gzips".
                    new clsGzipCompression().Compress( "pack", new[] { Path.Combine( folder.Path, "a.txt" ), Path.Combine( folder.Path, "b.bin" ) } );
                }
                // The archive is held open for reading while it is unpacked, which shows that
                // Decompress only needs shared read access.
                using( File.OpenRead( "pack.gzips" ) ) {
                    new clsGzipCompression().Decompress( "pack.gzips", output );
                }
                Assert.Equal( File.ReadAllBytes( "a.txt" ), File.ReadAllBytes( Path.Combine( output, "a.txt" ) ) );
                // Bytes 0 and 255 must come back unchanged, so binary content is not altered.
                Assert.Equal( new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes( Path.Combine( output, "b.bin" ) ) );
            }
        }

        [Fact]
        public void UnpacksAOneFileArchiveIntoAStream()
        {
            using( new WorkFolder() ) {
                File.WriteAllText( "one.txt", "stream" );
                // This overload takes a single file path instead of an array.
                new clsGzipCompression().Compress( "one.gzips", "one.txt" );

                MemoryStream stream = new MemoryStream();
                new clsGzipCompression().DecompressStream( "one.gzips", stream );
                Assert.Equal( File.ReadAllBytes( "one.txt" ), stream.ToArray() );
            }
        }
    }
}
