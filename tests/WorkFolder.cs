/*
 * Gives each test a fresh temporary folder as the current directory and restores the old directory
 * on Dispose. The current directory is shared by the whole process, which is why the assembly
 * attribute turns off parallel test runs.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace WPFClass.Tests
{
    // テストごとの作業フォルダ(カレントディレクトリ)
    class WorkFolder : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the directory is captured
        /// before it is changed.
        /// </summary>
        private string FOldDirectory = Environment.CurrentDirectory;

        public WorkFolder()
        {
            // A random name under the temp path keeps runs from sharing a folder.
            Path = System.IO.Path.Combine( System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() );
            Directory.CreateDirectory( Path );
            Environment.CurrentDirectory = Path;
        }

        public string Path { get; private set; }

        public void Dispose()
        {
            // The old directory is restored before the recursive delete, so the folder is no
            // longer the current directory.
            Environment.CurrentDirectory = FOldDirectory;
            Directory.Delete( Path, true );
        }
    }
}
