using System.IO;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Stream extensions
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// Moves the position back to the start of the stream.
        /// </summary>
        public static void SeekToBegin(this Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// Copies the rest of the stream into a new memory stream, positioned at its start.
        /// </summary>
        public static MemoryStream CopyToMemory(this Stream stream)
        {
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            memory.SeekToBegin();
            return memory;
        }

        /// <summary>
        /// Gets the whole content of the stream, from its start.
        /// </summary>
        public static byte[] GetBytes(this Stream stream)
        {
            if (stream is MemoryStream memory)
            {
                return memory.ToArray();
            }
            if (stream.CanSeek)
            {
                stream.SeekToBegin();
            }
            return stream.CopyToMemory().ToArray();
        }
    }
}
