using System;
using System.IO;

namespace BRIRONO.Shared.UtilityLib
{
    /// <summary>
    /// A fixed length, non-expandable view into an underlying Stream.
    /// </summary>
    public class StreamView : Stream
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the
        /// <see cref="UnderlyingStream"/> should be owned
        /// by (and closed by) this view.
        /// </summary>
        /// <value>By default, a StreamView does not own its
        /// underlying Stream (<c>false</c>).</value>
        public bool StreamOwner
        {
            // Defaults to false, so closing or disposing the view leaves the underlying stream
            // open.
            get;
            set;
        }

        /// <summary>
        /// Gets the start position of this view in the
        /// <see cref="UnderlyingStream"/>.
        /// </summary>
        private long ViewStartPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the length of this view.
        /// </summary>
        private long ViewLength
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the underlying Stream for this view.
        /// </summary>
        public Stream UnderlyingStream
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the last known internal position of the underlying
        /// stream, which is used to detect unexpected changes to
        /// the stream position by things other than the view.
        /// </summary>
        private long UnderlyingPosition
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamView"/> class.
        /// </summary>
        /// <param name="stream">The underlying Stream.</param>
        /// <param name="streamOwner">Determine whether or
        /// not this view owns the underlying Stream.</param>
        public StreamView(Stream stream, bool streamOwner = false)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            this.UnderlyingStream = stream;
            // The view spans from the current position to the end of the stream as it is now. If
            // the stream grows later, Length stays capped at this size.
            this.ViewStartPosition = stream.Position;
            this.ViewLength = stream.Length - stream.Position;
            this.UnderlyingPosition = stream.Position;
            this.StreamOwner = streamOwner;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamView"/> class.
        /// </summary>
        /// <param name="stream">The underlying Stream.</param>
        /// <param name="length">The maximum length of this view.</param>
        /// <param name="streamOwner">Determine whether or
        /// not this view owns the underlying Stream.</param>
        public StreamView(Stream stream, long length, bool streamOwner = false)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (length < 0)
            {
                throw new ArgumentException("Length must be greater than 0.", "length");
            }

            this.UnderlyingStream = stream;
            this.ViewStartPosition = stream.Position;
            // The length may exceed the data left in the stream. Length then reports only what
            // exists, while writes may still extend the stream up to this length.
            this.ViewLength = length;
            this.UnderlyingPosition = stream.Position;
            this.StreamOwner = streamOwner;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamView"/> class.
        /// </summary>
        /// <param name="stream">The underlying Stream.</param>
        /// <param name="position">The start position of this view within
        /// the underlying Stream.</param>
        /// <param name="length">The maximum length of this view.</param>
        /// <param name="streamOwner">Determine whether or
        /// not this view owns the underlying Stream.</param>
        public StreamView(Stream stream, long position, long length, bool streamOwner = false)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (position < 0)
            {
                throw new ArgumentException("Position must be greater than 0.", "position");
            }

            if (length < 0)
            {
                throw new ArgumentException("Length must be greater than 0.", "length");
            }

            // The start must lie on existing data, so a view cannot begin at or beyond the end,
            // and an empty stream is rejected.
            if (position >= stream.Length)
            {
                throw new ArgumentException("Position is greater than the length of the underlying stream.", "position");
            }

            // Without seeking there is no way back to an earlier byte.
            if (position < stream.Position && !stream.CanSeek)
            {
                throw new ArgumentException("The underlying stream position is currently greater than the desired view start, and the underlying stream is not seekable.", "position");
            }

            if (position != stream.Position)
            {
                if (stream.CanSeek)
                {
                    stream.Position = position;
                }
                else
                {
                    // Forward-only streams are skipped by reading and discarding chunks of at most
                    // 4096 bytes. For a start of 10000 from position 0 the chunks are 4096, 4096
                    // and 1808. Any read that returns fewer bytes than asked ends the skip with an
                    // exception.
                    byte[] b = new byte[4096];

                    while (stream.Position < position)
                    {
                        long c = position - stream.Position;

                        if (c > 4096)
                        {
                            c = 4096;
                        }

                        if (c != stream.Read(b, 0, (int)c))
                        {
                            throw new ArgumentException("Could not seek to the specified position.", "position");
                        }
                    }
                }
            }

            this.UnderlyingStream = stream;
            this.ViewStartPosition = position;
            this.ViewLength = length;
            // Taken after any skip, so the first state check sees the stream where this
            // constructor left it.
            this.UnderlyingPosition = stream.Position;
            this.StreamOwner = streamOwner;
        }

        #endregion

        #region Common Methods & Members

        /// <summary>
        /// Gets a value indicating whether both the underlying stream and
        /// this view support reading.
        /// </summary>
        public override bool CanRead
        {
            get
            {
                return this.UnderlyingStream.CanRead;
            }
        }

        /// <summary>
        /// Gets a value indicating whether both the underlying stream and
        /// this view support seeking.
        /// </summary>
        public override bool CanSeek
        {
            get
            {
                return this.UnderlyingStream.CanSeek;
            }
        }

        /// <summary>
        /// Gets a value indicating whether both the underlying stream and
        /// this view can time-out.
        /// </summary>
        public override bool CanTimeout
        {
            get
            {
                return this.UnderlyingStream.CanTimeout;
            }
        }

        /// <summary>
        /// Gets a value indicating whether both the underlying stream and
        /// this view support writing.
        /// </summary>
        public override bool CanWrite
        {
            get
            {
                return this.UnderlyingStream.CanWrite;
            }
        }

        /// <summary>
        /// Gets the Length (in bytes) of this view.
        /// </summary>
        public override long Length
        {
            get
            {
                // This is the smaller of the data present after the start and the view size. For
                // example, start 100, ViewLength 50 and an underlying length of 120 give 20.
                long l = this.UnderlyingStream.Length - this.ViewStartPosition;

                if (l > this.ViewLength)
                {
                    l = this.ViewLength;
                }

                return l;
            }
        }

        /// <summary>
        /// Gets or sets the current position of this stream view
        /// within the underlying stream.
        /// </summary>
        public override long Position
        {
            get
            {
                this.CheckStreamState();
                return this.UnderlyingStream.Position - this.ViewStartPosition;
            }
            set
            {
                this.CheckStreamState();

                // Only offsets up to ViewLength are accepted, so the position can be placed
                // at most exactly at the end of the view.
                if (value > this.ViewLength)
                {
                    throw new NotSupportedException("Seeking past the end of the view is not supported.");
                }

                // The tracked position is updated together with the stream so that later state
                // checks do not report a desync.
                this.UnderlyingPosition = this.UnderlyingStream.Position = value + this.ViewStartPosition;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines how
        /// long the underlying stream will attempt to read before timing out.
        /// </summary>
        public override int ReadTimeout
        {
            get
            {
                return this.UnderlyingStream.ReadTimeout;
            }
            set
            {
                this.UnderlyingStream.ReadTimeout = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines how long
        /// the underlying stream will attempt to write before timing out.
        /// </summary>
        public override int WriteTimeout
        {
            get
            {
                return this.UnderlyingStream.WriteTimeout;
            }
            set
            {
                this.UnderlyingStream.WriteTimeout = value;
            }
        }

        /// <summary>
        /// Validate that the position of the underlying stream has not
        /// been changed by anything other than this view.
        /// </summary>
        private void CheckStreamState()
        {
            // Any move of the underlying stream that is not made through this view, such as
            // another reader or a direct seek, makes every later positioned operation throw.
            if (this.UnderlyingPosition != this.UnderlyingStream.Position)
            {
                throw new InvalidOperationException("The underlying stream is out of sync with the current state.");
            }
        }

        /// <summary>
        /// Verifies that the position of the underlying stream has not
        /// been changed by anything other than this view, and then
        /// truncates the given read <paramref name="count"/> if it would
        /// exceed the end of the view.
        /// </summary>
        private void PrepareRead(ref int count)
        {
            this.CheckStreamState();

            // Reads are limited by Length, which counts only bytes that exist. At Position 40 with
            // Length 50, a request for 100 bytes becomes 10, and at the end of the view it becomes
            // 0.
            long l = this.Length - this.Position;

            if (count > l)
            {
                count = (int)l;
            }
        }

        /// <summary>
        /// Verifies that the position of the underlying stream has not
        /// been changed by anything other than this view, and then
        /// truncates the given write <paramref name="count"/> if it would
        /// exceed the end of the view.
        /// </summary>
        private void PrepareWrite(ref int count)
        {
            this.CheckStreamState();

            // Writes are limited by ViewLength rather than Length, so they may extend the
            // underlying stream up to the view size but never past it.
            long l = this.ViewLength - this.Position;

            if (count > l)
            {
                count = (int)l;
            }
        }

        /// <summary>
        /// Begins an asynchronous read operation after verifying the
        /// state of the underlying stream.
        /// </summary>
        public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            this.CheckStreamState();
            // The transfer completes later, so the tracked position is refreshed in EndRead rather
            // than here.
            return base.BeginRead(buffer, offset, count, callback, state);
        }

        /// <summary>
        /// Begins an asynchronous write operation after verifying the
        /// state of the underlying stream.
        /// </summary>
        public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            this.CheckStreamState();
            // Likewise, the tracked position is refreshed in EndWrite.
            return base.BeginWrite(buffer, offset, count, callback, state);
        }

        /// <summary>
        /// Close this view, and close the underlying stream if this view
        /// has ownership of it (see <see cref="StreamOwner"/>).
        /// </summary>
        public override void Close()
        {
            // The underlying stream is closed only when this view owns it; otherwise it stays open
            // for the caller.
            if (this.StreamOwner && this.UnderlyingStream != null)
            {
                this.UnderlyingStream.Close();
            }

            base.Close();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the
        /// <see cref="System.IO.Stream"/> and optionally releases the
        /// managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and
        /// unmanaged resources; <c>false</c> to release only unmanaged
        /// resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Repeat calls return at once, so an owned stream is disposed through this method at
            // most once.
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;

            if (!disposing)
            {
                return;
            }

            if (this.StreamOwner && this.UnderlyingStream != null)
            {
                this.UnderlyingStream.Dispose();
            }

            base.Dispose(disposing);
        }

        bool disposed = false;

        /// <summary>
        /// Waits for the pending asynchronous read to complete.
        /// </summary>
        public override int EndRead(IAsyncResult asyncResult)
        {
            int r = base.EndRead(asyncResult);
            this.UnderlyingPosition = this.UnderlyingStream.Position;
            return r;
        }

        /// <summary>
        /// Ends an asynchronous write operation.
        /// </summary>
        public override void EndWrite(IAsyncResult asyncResult)
        {
            base.EndWrite(asyncResult);
            this.UnderlyingPosition = this.UnderlyingStream.Position;
        }

        /// <summary>
        /// Flushes data from the underlying stream.
        /// </summary>
        public override void Flush()
        {
            this.UnderlyingStream.Flush();
        }

        /// <summary>
        /// Reads a block of bytes from the underlying stream and
        /// uses the data to fill the stream view.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int readCount = count;

            this.PrepareRead(ref readCount);

            readCount = this.UnderlyingStream.Read(buffer, offset, readCount);
            // Record where the underlying stream ended up so the next check accepts it. A short
            // read simply returns fewer bytes.
            this.UnderlyingPosition = this.UnderlyingStream.Position;

            return readCount;
        }

        /// <summary>
        /// Reads a byte from the stream and advances the position within
        /// the stream by one byte, or returns -1 if at the end of the stream.
        /// </summary>
        public override int ReadByte()
        {
            int i = 1;
            this.PrepareRead(ref i);
            // At the end of the view the count is trimmed to 0, and -1 is returned without
            // touching the underlying stream.
            if (i < 1)
            {
                return -1;
            }

            i = this.UnderlyingStream.ReadByte();
            this.UnderlyingPosition = this.UnderlyingStream.Position;
            return i;
        }

        /// <summary>
        /// Sets the position within the underlying stream.
        /// </summary>
        /// <param name="offset">A byte offset relative to the
        /// <paramref name="origin"/> parameter.</param>
        /// <param name="origin">A value of type <see cref="SeekOrigin"/> indicating
        /// the reference point used to obtain the new position.</param>
        public override long Seek(long offset, SeekOrigin origin)
        {
            this.CheckStreamState();

            long l = 0;

            switch (origin)
            {
                case SeekOrigin.Begin:
                    l = offset;
                    break;
                case SeekOrigin.Current:
                    l = this.Position + offset;
                    break;
                case SeekOrigin.End:
                    // The offset is relative to Length, which is capped by the data present. With
                    // Length 50, an offset of -1 gives 49.
                    l = this.Length + offset;
                    break;
            }

            if (l < 0)
            {
                throw new IOException("Cannot seek before the beginning of the stream.");
            }

            // This is the same limit as the Position setter: the last valid offset is ViewLength,
            // the end of the view.
            if (l > this.ViewLength)
            {
                throw new NotSupportedException("Seeking past the end of the view is not supported.");
            }

            return this.Position = l;
        }

        /// <summary>
        /// Resizing this stream view is not supported.
        /// </summary>
        /// <param name="value">The desired length of the current stream.</param>
        public override void SetLength(long value)
        {
            throw new NotSupportedException("Resizing is not supported.");
        }

        /// <summary>
        /// Writes a block of bytes to the underlying stream.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            int writeCount = count;

            this.PrepareWrite(ref writeCount);

            this.UnderlyingStream.Write(buffer, offset, writeCount);
            this.UnderlyingPosition = this.UnderlyingStream.Position;
        }

        /// <summary>
        /// Writes a byte to the underlying stream.
        /// </summary>
        public override void WriteByte(byte value)
        {
            int count = 1;

            this.PrepareWrite(ref count);

            // Unlike Write, which trims silently, a single byte that does not fit throws.
            if (count < 1)
            {
                throw new NotSupportedException();
            }

            this.UnderlyingStream.WriteByte(value);
            this.UnderlyingPosition = this.UnderlyingStream.Position;
        }

        #endregion
    }
}
