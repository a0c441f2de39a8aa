/*
 * Gzip-compresses files to a stream, a sibling file or a byte array, and expands a gzip byte array
 * back to a file. The three copy loops share one pattern: read up to 4096 bytes and write however
 * many were read, until Read returns 0.
 */
using System.IO;
using System.IO.Compression;

namespace OutlookAddInForTB.Utils
{
    class FileCompressor
    {
        /// <summary>
        /// Opens an existing file with Truncate, so its contents are wiped and a missing file
        /// throws. The caller owns the returned stream and must dispose it to write the gzip footer
        /// and close the file.
        /// </summary>
        public static Stream Compress(string path)
        {

            Stream outStream = System.IO.File.Open(path, FileMode.Truncate, FileAccess.ReadWrite);
            return new GZipStream(outStream, CompressionMode.Compress);
        }
        /// <summary>
        /// The output path is the source path plus zipExtension, so "a.txt" with ".gz" becomes
        /// "a.txt.gz". An existing file at that path is overwritten.
        /// </summary>
        public static void CompressToFile(FileInfo fi,string zipExtension)
        {
            // Get the stream of the source file.
            using (FileStream inFile = fi.OpenRead())
            {
                // Create the compressed file.
                using (FileStream outFile = File.Create(fi.FullName + zipExtension))
                {
                    Compress(inFile, outFile);
                }
            }
        }

        /// <summary>
        /// Disposing the GZipStream flushes the compressed tail and also closes outStream, since it
        /// is created without leaveOpen.
        /// </summary>
        private static void Compress(Stream inStream, Stream outStream)
        {
            // Copy the source file into 
            // the compression stream.
            using (Stream compressionStream = new GZipStream(outStream,
                        CompressionMode.Compress))
            {
                var bytesRead = 0;
                var bufferSize = 1024 * 4;
                var buffer = new byte[bufferSize];

                while ((bytesRead = inStream.Read(buffer, 0, buffer.Length)) != 0)
                {

                    compressionStream.Write(buffer, 0, bytesRead);

                }

            }
        }

        public static byte[] Compress(FileInfo fi)
        {
            byte[] compressedBytes;
            // Get the stream of the source file.
            using (FileStream inFile = fi.OpenRead())
            {
                // The initial capacity equals the uncompressed size, so the buffer usually does
                // not need to grow.
                using (MemoryStream outFile = new MemoryStream((int)fi.Length))
                {
                    using (GZipStream compressionStream = new GZipStream(outFile, CompressionMode.Compress))
                    {
                        var bytesRead = 0;
                        var bufferSize = 1024 * 4;
                        var buffer = new byte[bufferSize];

                        while ((bytesRead = inFile.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            compressionStream.Write(buffer, 0, bytesRead);

                        }

                    }
                    // ToArray is called only after the GZipStream is disposed, because the final
                    // compressed block and footer are written on dispose. A closed MemoryStream
                    // still supports ToArray.
                    compressedBytes = outFile.ToArray();
                }
                return compressedBytes;

            }
        }

        /// <summary>
        /// File.Create replaces any existing file at fileAddress. Data that is not valid gzip
        /// throws while reading, which can leave a partly written file behind.
        /// </summary>
        public static void Decompress(byte[] data, string fileAddress)
        {
            using (MemoryStream compressedStream = new MemoryStream(data))
            {
                using (FileStream destinationFile = File.Create(fileAddress))
                {
                    using (GZipStream decompressionStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                    {
                        var bytesRead = 0;
                        var bufferSize = 1024 * 4;
                        var buffer = new byte[bufferSize];

                        while ((bytesRead = decompressionStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            destinationFile.Write(buffer, 0, bytesRead);

                        }
                    }
                }
            }
        }
    }
}
