/*
 * A TextWriter that collects characters in a buffer and empties it when the buffer reaches its
 * size, when a line is written, or on disposal; flushing only clears the buffer.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics; // Debug

namespace myTasks.Models
{
    public class DebugWriter : TextWriter
    {
        private const int DefaultBufferSize = 256;
        private StringBuilder _buffer = null;

        public DebugWriter()
        {
            this.BufferSize = DefaultBufferSize;
            this._buffer = new StringBuilder(BufferSize);
        }

        public int BufferSize { get; private set; }

        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }

        public override void Write(char value)
        {
            this._buffer.Append(value);
            // With the default size of 256, appending the 256th character triggers a flush.
            if (this._buffer.Length >= this.BufferSize) this.Flush();
        }

        public override void WriteLine(string value)
        {
            this.Flush();
            using (StringReader reader = new StringReader(value))
            {
                while (reader.ReadLine() != null) ;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the disposing path flushes; a call with disposing false does nothing.
            if (disposing) this.Flush();
        }

        public override void Flush()
        {
            if (this._buffer.Length > 0)
            {
                this._buffer.Clear();
            }
        }
    }
}
