/*
 * Compresses and restores data with gzip, either as whole files or as in-memory byte arrays. The
 * filename constructor stores a path that CompressData, getFileExtension, checkFileExtension and
 * DeCompressData read, so instances built without it must use only the methods that take their own
 * paths or buffers. CompressData writes the gzip output next to the source with ".tfzip" appended.
 * DeCompressData drops that last extension through fetchOriginalFileName to recreate the unpacked
 * file. The buffer methods catch every exception and return null instead.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections;



namespace Pelteza.Compress
{
    public class SECOMPRESS
    {
        /// <summary>
        /// Chunk limit for ReadAllBytesFromStream; each Read asks for at most this many bytes.
        /// </summary>
        private const int buffer_size = 100;
        string _filename;

        public SECOMPRESS(string filename)
        {

            _filename = filename;
        }


        public SECOMPRESS()
        {

        }

        /// <summary>
        /// Returns true when at least one list element, turned into a string, equals the extension
        /// exactly, so the match is case-sensitive. An empty list gives false.
        /// </summary>
        public bool isExtensionInTheList(string extension, ArrayList extensionList)
        {
            int matches = 0;
            for (int i = 0; i < extensionList.Count; i++)
            {
                if (extension == Convert.ToString(extensionList[i]))
                {
                    matches = matches + 1;
                }

            }
            if (matches == 0)
            {
                return false;
            }
            else
            {
                return true;
            }


        }




        /// <summary>
        /// Drops the text after the last dot and keeps the dots inside the name. For example
        /// "a.b.tfzip" splits into ["a","b","tfzip"], the loop joins indexes 0 and 1, and the
        /// result is "a.b". A name with no dot yields "".
        /// </summary>
        public string fetchOriginalFileName(string filename)
        {

            string originalFileName = "";
            string[] stringSeparators = new string[] { "." };
            string[] filenames = filename.Split(stringSeparators, StringSplitOptions.None);

            for (int i = 0; i < filenames.Length-1; i++)
            {
                if (i == filenames.Length - 2)
                {
                    originalFileName = originalFileName + filenames[i];
                }
                else
                {
                    originalFileName = originalFileName + filenames[i] + ".";
                }
            }


            return originalFileName;

        }

        
        public void CompressData()
        {
            FileStream sourceFile = File.OpenRead(_filename);

            FileStream destinationFile = File.Create(_filename + ".tfzip");

            
            // The buffer is sized to the whole file, so the entire source is held in memory and
            // read with one Read call.
            byte[] buffer = new byte[sourceFile.Length];
            sourceFile.Read(buffer, 0, buffer.Length);

            // Disposing the GZipStream writes the gzip footer and also closes destinationFile, so
            // the output is complete once this block ends.
            using (GZipStream output = new GZipStream(destinationFile,CompressionMode.Compress))
            {
                output.Write(buffer, 0, buffer.Length);
                
            }

            // Close the files.
            sourceFile.Close();
            destinationFile.Close();

        }

        /// <summary>
        /// Returns the gzip bytes of inbuffer, or null if anything throws, for example on a null
        /// input.
        /// </summary>
        public byte[] CompressBuffer(byte[] inbuffer)
        {
            try
            {
                MemoryStream output = new MemoryStream();
                using (GZipStream dstream = new GZipStream(output, CompressionMode.Compress))
                {
                    dstream.Write(inbuffer, 0, inbuffer.Length);


                }
                // ToArray is called only after the using block because the compressed data is not
                // complete until the GZipStream is disposed, and MemoryStream.ToArray still works
                // on the closed stream.
                return output.ToArray();
            }
            catch
            {

            }

            return null;

        }
        public void CompressFile(string srcFile, string ZipFile)
        {
            FileStream sourceFile = File.OpenRead(srcFile);
            FileStream destinationFile = File.Create(ZipFile);
            byte[] buffer = new byte[sourceFile.Length];
            sourceFile.Read(buffer, 0, buffer.Length);

            using (GZipStream output = new GZipStream(destinationFile, CompressionMode.Compress))
            {
                output.Write(buffer, 0, buffer.Length);
            }

            // Close the files.
            sourceFile.Close();
            destinationFile.Close();

        }

        /// <summary>
        /// Returns the text after the last dot of the stored filename, or the whole name if it has
        /// no dot.
        /// </summary>
        public string getFileExtension()
        {
            string[] stringSeparators = new string[] { "." };
            string[] filenames = _filename.Split(stringSeparators, StringSplitOptions.None);

            return filenames[filenames.Length - 1];

        }

        public bool checkFileExtension()
        {
            string fileextension = getFileExtension();

            // Exact, case-sensitive comparison with the suffix that CompressData appends.
            if (fileextension == "tfzip")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes at most sFileSize bytes of unpacked data, so the caller must pass at least the
        /// original size to get the whole file back.
        /// </summary>
        public void DeCompressData(int sFileSize)
        {
            // Decompress the destination file
            // and write it to the original file
            FileStream sourceFile = File.OpenRead(_filename);

            string originalFileName = fetchOriginalFileName(_filename);

            FileStream destinationFile = File.Create(originalFileName);
            int i;


            using (GZipStream input = new GZipStream(sourceFile, CompressionMode.Decompress, false))
            {
                byte[] buffer = new byte[sFileSize];
                i = 0;
                int read;
                // Keeps reading into the remaining part of the buffer until it is full or the gzip
                // stream ends. i ends up holding the number of bytes actually filled.
                while (i < buffer.Length && (read = input.Read(buffer, i, buffer.Length - i)) > 0)
                {
                    i += read;
                }

                destinationFile.Write(buffer, 0, i);
            }

            // Close the files.
            sourceFile.Close();
            destinationFile.Close();
        }

        /// <summary>
        /// Returns the unpacked bytes of a gzip array, or null if the data cannot be read as gzip
        /// or any other exception occurs.
        /// </summary>
        public byte[] DecompressBuffer(byte[] inbuffer)
        {
            try
            {
                using (GZipStream stream = new GZipStream(new MemoryStream(inbuffer), CompressionMode.Decompress))
                {

                    const int size = 4096;
                    byte[] buffer = new byte[size];
                    using (MemoryStream memory = new MemoryStream())
                    {
                        int count = 0;
                        do
                        {
                            // Reads up to 4096 bytes per pass and appends them, stopping when Read
                            // returns 0 at the end of the gzip data.
                            count = stream.Read(buffer, 0, size);
                            if (count > 0)
                            {
                                memory.Write(buffer, 0, count);
                            }
                        }
                        while (count > 0);
                        return memory.ToArray();
                    }
                }
            }
            catch
            {

            }
            return null;
        }
        /// <summary>
        /// Unlike DeCompressData, this needs no expected size, because it copies every chunk until
        /// the stream ends.
        /// </summary>
        public void UncompressFile(string ZipFile, string SrcFile)
        {
            // Decompress the destination file
            // and write it to the original file

            FileStream sourceFile = File.OpenRead(ZipFile);
            FileStream destinationFile = File.Create(SrcFile);

            // The buffer of five times the packed size is filled and written out again until the
            // stream ends, so output of any length is kept whole.
            byte[] buffer = new byte[sourceFile.Length * 5];
            using (GZipStream input = new GZipStream(sourceFile, CompressionMode.Decompress, false))
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    destinationFile.Write(buffer, 0, read);
                }
            }

            // Close the files.
            sourceFile.Close();
            destinationFile.Close();
        }


        /// <summary>
        /// Deletes the given path.
        /// </summary>
        public void deleteTempFile(string filename)
        {
            File.Delete(filename);

        }







        /// <summary>
        /// Reads data from a stream until the end is reached. The
        /// data is stored in the given buffer and the number of
        /// bytes read is returned. An IOException is
        /// thrown if any of the underlying IO calls fail.
        /// </summary>
        /// <param name="stream">The stream to read data from</param>
        /// <param name="buffer">The buffer that receives the data</param>
        private static int ReadAllBytesFromStream(Stream stream, byte[] buffer)
        {
            // offset and totalCount always rise together, so either one gives the number of bytes
            // stored.
            int offset = 0;
            int totalCount = 0;
            while (true)
            {
                // When the buffer is full, the requested count becomes 0, Read returns 0, and the
                // loop ends. Reading therefore stops at buffer capacity even if the stream has
                // more data.
                int bytesRead = stream.Read(buffer, offset, Math.Min(buffer_size, buffer.Length - offset));
                if (bytesRead == 0)
                {
                    break;
                }
                offset += bytesRead;
                totalCount += bytesRead;
            }

            return totalCount;

        }


    }
}
