/*
 * Builds a multipart/form-data POST body from form fields and file parts, sends it with
 * HttpWebRequest and returns the response as bytes, as a string or copied into a stream.
 * HttpPostHelper keeps form parts and file parts in two lists. Post gives each part one shared
 * boundary through GenerateHeaderFooterData, which builds that part's header bytes and returns its
 * size, and the sizes sum to the Content-Length. It then writes each part's header, data and CRLF,
 * and finally the closing boundary. ServerCertificateValidationScope adds a process-wide
 * certificate callback that applies to one request, and disposing the helper disposes every part,
 * which closes the streams the parts own.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace BRIRONO.Shared.UtilityLib.HttpPostHelper
{
	#region "Inner-classes"
	#region MimePart
	/// <summary>
	/// Base of every body part: the headers to emit, the header bytes generated from them, the
	/// payload stream and whether disposing the part also disposes that stream.
	/// </summary>
	internal abstract class MimePart : IDisposable
	{
		protected NameValueCollection _headers = new NameValueCollection();
		protected byte[] _header;
		
		public NameValueCollection Headers { get { return _headers; } }
		public byte[] Header { get { return _header; } }
		
		/// <summary>
		/// Must run before Header is read, since it fills _header. The result counts header bytes,
		/// the whole data stream and 2 for the CRLF that Post writes after the data. Example on
		/// Windows, where AppendLine writes CRLF: boundary "b" and header "A: x" give 5 + 6 + 2 =
		/// 13 header bytes, so 10 data bytes make 25.
		/// </summary>
		public virtual long GenerateHeaderFooterData(string boundary)
		{
			StringBuilder sb = new StringBuilder();
			
			sb.Append("--");
			sb.Append(boundary);
			sb.AppendLine();
			
			foreach (string key in _headers.AllKeys)
			{
				sb.Append(key);
				sb.Append(": ");
				sb.AppendLine(_headers[key]);
			}
			
			// The empty line ends the header block; the data follows it directly.
			sb.AppendLine();
			
			this._header = Encoding.UTF8.GetBytes(sb.ToString());
			// Reading Length needs a seekable stream, which is why HttpPostFile rejects streams
			// that cannot seek.
			return _header.Length + this.DataStream.Length + 2;
		}
		
		public Stream DataStream { get; protected set; }
		public bool IsStreamOwner { get; protected set; }
		
		#region IDisposable Support
		// To detect redundant calls
		private bool disposedValue = false;
		~MimePart()
		{
			Dispose(false);
		}
		
		public void Dispose()
		{
			Dispose(true);
		}
		
		// IDisposable
		protected virtual void Dispose(bool disposing)
		{
			// The flag turns repeated calls into no-ops. Both Dispose and the finalizer come
			// through here, and only owned streams are closed.
			if (!this.disposedValue)
			{
				this.disposedValue = true;
				
				if (this.IsStreamOwner && DataStream != null)
				{
					DataStream.Dispose();
					DataStream = null;
				}
			}
		}
		#endregion
	}
	#endregion
	
	#region StringMimePart
	internal class StringMimePart : MimePart
	{
		public StringMimePart(string data)
		{
			this.DataStream = new MemoryStream();
			this.IsStreamOwner = true;
			
			// A null or empty string leaves an empty stream, so the part sends only its header and
			// the trailing CRLF.
			if (data == null || data.Length < 1)
				return;
			
			byte[] buffer = new byte[8 * 1024]; // 8k stream buffer
			int writeSize = 0;
			int strDataSize = 0;
			// Encodes in slices of at most 1024 chars. At 3 UTF-8 bytes per char or fewer, a slice
			// fits in the 8 KB buffer. For example, 2500 chars are written as 1024 + 1024 + 452.
			for (var iStr = 0; iStr < data.Length; iStr += strDataSize)
			{
				strDataSize = (data.Length - iStr);
				if (strDataSize > 1024)
				{
					strDataSize = 1024;
					// A slice that ends on a high surrogate is cut short by one char, so the
					// surrogate pair is encoded together in the next slice.
					if (char.IsHighSurrogate(data[iStr + strDataSize - 1])) strDataSize--;
				}
				
				writeSize = System.Text.Encoding.UTF8.GetBytes(data, iStr, strDataSize, buffer, 0);
				
				this.DataStream.Write(buffer, 0, writeSize);
			}
			this.DataStream.Flush();
		}
	}
	#endregion
	
	#region FormDataMimePart
	internal class FormDataMimePart : StringMimePart
	{
		public string Name { get; protected set; }
		
		public FormDataMimePart(string name, string value) : base(value)
		{
			Name = name;
			// The payload is already written by the base constructor; only the header that names
			// the field is added here.
			Headers["Content-Disposition"] = "form-data; name=\"" + name + "\"";
		}
	}
	#endregion
	
	#region HttpPostFile
	internal class HttpPostFile : MimePart
	{
		/// <summary>
		/// Static counter shared by all file parts; Interlocked keeps the generated names distinct
		/// across threads.
		/// </summary>
		protected static long fileNameIdx = 0;
		public string   FieldName      { get; internal set; }
		public string   FileName       { get; protected set; }
		public string   ContentType    { get; protected set; }
		
		public HttpPostFile(string fieldName, string fileName, string contentType, Stream data, bool isDataOwner)
		{
			FieldName = fieldName;
			FileName = fileName;
			ContentType = contentType;
			DataStream = data;
			IsStreamOwner = isDataOwner;
			
			if (data == null)
				throw new ArgumentNullException("data");
			
			if (!data.CanRead)
				throw new ArgumentException(@"DataStream stream must be readable.", "data");
			
			// Post rewinds each stream to position 0 and reads Length, so both readability and
			// seeking are required.
			if (!data.CanSeek)
				throw new ArgumentException(@"DataStream stream must be seekable.", "data");
		}
		
		public override long GenerateHeaderFooterData(string boundary)
		{
			// Unnamed file fields become "file1", "file2" and so on. The name is stored, so
			// posting again reuses it.
			if (string.IsNullOrEmpty(FieldName))
				FieldName = "file" + Interlocked.Increment(ref fileNameIdx);
			
			Headers["Content-Disposition"] = "form-data; name=\"" + FieldName + "\"; filename=\"" + FileName + "\"";
			// When no content type is given, the part is sent as generic binary.
			Headers["Content-Type"] = (string.IsNullOrEmpty(ContentType) ? "application/octet-stream" : ContentType);
			
			return base.GenerateHeaderFooterData(boundary);
		}
	}
	#endregion
	#endregion
	
	public class HttpPostHelper : IDisposable
	{
		private string _url;
		/// <summary>
		/// Post always writes every form field before any file part, whatever order they were added
		/// in.
		/// </summary>
		List<FormDataMimePart> _formFields;
		List<HttpPostFile>     _fileFields;
		
		public System.Net.Security.RemoteCertificateValidationCallback ServerCertificateValidationCallback { get; set; }
		public DecompressionMethods AutomaticDecompression { get; set; }
		public X509Certificate2Collection ClientCertificates { get; protected set; }
		
		public HttpPostHelper(string url)
		{
			_url = url;
			ServerCertificateValidationCallback = null;
			AutomaticDecompression = DecompressionMethods.None;
			ClientCertificates = new X509Certificate2Collection();
			
			_formFields = new List<FormDataMimePart>();
			_fileFields = new List<HttpPostFile>();
		}
		
		#region IDisposable Support
		// To detect redundant calls
		private bool disposedValue = false;
		~HttpPostHelper()
		{
			Dispose(false);
		}
		
		public void Dispose()
		{
			Dispose(true);
		}
		
		// IDisposable
		protected void Dispose(bool disposing)
		{
			if (!this.disposedValue)
			{
				this.disposedValue = true;
				
				ClearAllData();
			}
		}
		#endregion
		
		/// <summary>
		/// Disposes each part before clearing the list, so owned streams are closed.
		/// </summary>
		public void ClearFormData()
		{
			foreach (MimePart part in _formFields)
			{
				part.Dispose();
			}
			_formFields.Clear();
		}
		
		public void ClearFileData()
		{
			foreach (MimePart part in _fileFields)
			{
				part.Dispose();
			}
			_fileFields.Clear();
		}
		
		public void ClearAllData()
		{
			ClearFormData();
			ClearFileData();
		}
		
		#region AddMultipartData
		public void AddFormField(string name, string value)
		{
			var part = new FormDataMimePart(name, value);
			_formFields.Add(part);
		}
		
		public void AddFile(string fieldName, string data)
		{
			var part = new TextHttpPostFile(fieldName, data);
			_fileFields.Add(part);
		}
		
		public void AddFile(string fieldName, string fileName, string data)
		{
			var part = new TextHttpPostFile(fieldName, fileName, data);
			_fileFields.Add(part);
		}
		
		public void AddFile(string fieldName, string fileName, string contentType, byte[] data)
		{
			// The bytes are copied into a stream the part owns. Its position is left at the end,
			// but Post rewinds it before sending.
			var ms = new MemoryStream();
			if (data != null && data.Length > 0)
				ms.Write(data, 0, data.Length);
			
			AddFile(fieldName, fileName, contentType, ms, true);
		}
		
		/// <summary>
		/// With isStreamOwner false, the caller keeps the stream, and the helper never disposes it.
		/// </summary>
		public void AddFile(string fieldName, string fileName, string contentType, Stream dataStream, bool isStreamOwner)
		{
			var part = new HttpPostFile(fieldName, fileName, contentType, dataStream, isStreamOwner);
			_fileFields.Add(part);
		}
		#endregion
		
		#region Responses
		/// <summary>
		/// Buffers the whole response body in memory.
		/// </summary>
		public byte[] GetResponseBytes()
		{
			using (var ms = new MemoryStream())
			{
				WriteResponseToStream(ms);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// Uses the charset from the response and falls back to UTF-8. An unknown charset name
		/// makes Encoding.GetEncoding throw.
		/// </summary>
		public string GetResponseString()
		{
			using (var httpResponse = Post())
			using (var stream = new StreamReader(httpResponse.GetResponseStream(),
			                                     string.IsNullOrEmpty(httpResponse.CharacterSet)
			                                         ? Encoding.UTF8
			                                         : Encoding.GetEncoding(httpResponse.CharacterSet)))
			{
				return stream.ReadToEnd();
			}
		}
		
		public string GetResponseString(Encoding encoding)
		{
			if (encoding == null) throw new ArgumentNullException("encoding");
			
			using (var httpResponse = Post())
			using (var stream = new StreamReader(httpResponse.GetResponseStream(), encoding))
			{
				return stream.ReadToEnd();
			}
		}
		
		/// <summary>
		/// Each response method runs its own Post, so calling two of them sends the request twice.
		/// </summary>
		public void WriteResponseToStream(Stream outstream)
		{
			if (outstream == null) throw new ArgumentNullException("outstream");
			if (!outstream.CanWrite) throw new ArgumentException("Output stream must be writable.", "outstream");
			
			var buff = new byte[4096];
			int read;
			
			using (var httpResponse = Post())
			using (var stream = httpResponse.GetResponseStream())
			{
				while ((read = stream.Read(buff, 0, buff.Length)) > 0)
				{
					outstream.Write(buff, 0, read);
				}
			}
		}
		#endregion
		
		private HttpWebResponse Post()
		{
			// WebRequest.Create returns a different request type for non-HTTP schemes, so the cast
			// yields null.
			var webRequest = WebRequest.Create(_url) as HttpWebRequest;
			if (webRequest == null)
				throw new InvalidOperationException("The specified URL does not use the HTTP or HTTPS protocol.");
			
			webRequest.AutomaticDecompression = AutomaticDecompression;
			
			// The scope stays open until GetResponse returns, so the callback covers the TLS
			// handshake in GetRequestStream and GetResponse.
			using (var scope = new ServerCertificateValidationScope(webRequest, ServerCertificateValidationCallback))
			{
				if (ClientCertificates != null && (ClientCertificates.Count > 0))
					webRequest.ClientCertificates.AddRange(ClientCertificates);
				
				long head_n_foot_length = 0;
				// The boundary comes from the current tick count in hexadecimal, so requests made
				// at different moments use different boundaries.
				string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
				
				var mimeParts = new List<MimePart>();
				
				foreach (FormDataMimePart mimepart in _formFields)
				{
					mimeParts.Add(mimepart);
					head_n_foot_length += mimepart.GenerateHeaderFooterData(boundary);
				}
				
				foreach (HttpPostFile mimepart in _fileFields)
				{
					mimeParts.Add(mimepart);
					head_n_foot_length += mimepart.GenerateHeaderFooterData(boundary);
				}
				
				var boundaryBytes = Encoding.UTF8.GetBytes("--" + boundary + "--\r\n");
				
				webRequest.ContentType = "multipart/form-data;charset=utf-8" + ";boundary=" + boundary;
				webRequest.Method = "POST";
				// Must equal the exact number of bytes written below: each part's counted size
				// plus the closing delimiter.
				webRequest.ContentLength = head_n_foot_length + boundaryBytes.Length;
				
				var buffer = new byte[4096];
				var brk = Encoding.UTF8.GetBytes("\r\n");
				int read;
				
				using (var rs = webRequest.GetRequestStream())
				{
					foreach (MimePart part in mimeParts)
					{
						rs.Write(part.Header, 0, part.Header.Length);
						
						// Rewinding sends the whole stream, which matches the Length counted
						// earlier, even if the part was read before.
						part.DataStream.Seek(0, SeekOrigin.Begin);
						while ((read = part.DataStream.Read(buffer, 0, buffer.Length)) > 0)
						{
							rs.Write(buffer, 0, read);
						}
						
						// This CRLF is the 2 bytes added in GenerateHeaderFooterData.
						rs.Write(brk, 0, brk.Length);
					}
					
					rs.Write(boundaryBytes, 0, boundaryBytes.Length);
				}
				
				// GetResponse throws WebException for HTTP error statuses. Callers dispose the
				// returned response.
				return (HttpWebResponse) webRequest.GetResponse();
			}
		}
	}
	
	/// <summary>
	/// Combines an existing <see cref="System.Net.Security.RemoteCertificateValidationCallback">callback</see> with a new callback and registers it in the <see cref="ServicePointManager" />.
	/// </summary>
	/// <remarks>
	/// This scope is ensures that the <see cref="ServicePointManager.ServerCertificateValidationCallback">serverCertificateValidationCallback</see> used in its constructor
	/// will only apply to the specified request.
	/// </remarks>
	public class ServerCertificateValidationScope : IDisposable
	{
		private readonly System.Net.Security.RemoteCertificateValidationCallback _callback;
		private bool _disposed;
		
		public ServerCertificateValidationScope(HttpWebRequest request, System.Net.Security.RemoteCertificateValidationCallback callback)
		{
			// With no callback, the scope registers nothing and Dispose does nothing.
			if (callback == null)
			{
				_disposed = true;
				return;
			}
			
			var previous = ServicePointManager.ServerCertificateValidationCallback;
			
			// Because += adds to the existing delegate chain, all registered callbacks run and the
			// last one's return value wins. So the wrapper repeats the previous decision for other
			// requests, or accepts only when there are no policy errors, and applies the given
			// callback only to this request.
			_callback = (sender, certificate, chain, errors) =>
			{
				return (sender == request)
					? callback(sender, certificate, chain, errors)
					: (previous == null
					   ? errors == System.Net.Security.SslPolicyErrors.None
					   : previous(sender, certificate, chain, errors));
			};
			
			ServicePointManager.ServerCertificateValidationCallback += _callback;
		}
		
		~ServerCertificateValidationScope()
		{
			Dispose();
		}
		
		#region IDisposable implementation
		public void Dispose()
		{
			if (_disposed) return;
			_disposed = true;
			// Removes just this wrapper, leaving any callbacks registered since then in place.
			ServicePointManager.ServerCertificateValidationCallback -= _callback;
		}
		#endregion
	}
	
	#region HttpPostFile extensions
	#region TextHttpPostFile
	/// <summary>
	/// A text/plain file part backed by a MemoryStream it owns, filled with UTF-8 in the same
	/// surrogate-aware slices as StringMimePart.
	/// </summary>
	internal class TextHttpPostFile : HttpPostFile
	{
		/// <summary>
		/// The file name defaults to the field name.
		/// </summary>
		public TextHttpPostFile(string fieldName, string data) : this(fieldName, fieldName, data) { }
		public TextHttpPostFile(string fieldName, string fileName, string data) : base(fieldName, fileName, "text/plain", new MemoryStream(), true)
		{
			if (data == null || data.Length < 1)
				return;
			
			byte[] buffer = new byte[8 * 1024]; // 8k stream buffer
			int writeSize = 0;
			int strDataSize = 0;
			for (var iStr = 0; iStr < data.Length; iStr += strDataSize)
			{
				strDataSize = (data.Length - iStr);
				if (strDataSize > 1024)
				{
					strDataSize = 1024;
					if (char.IsHighSurrogate(data[iStr + strDataSize - 1])) strDataSize--;
				}
				
				writeSize = System.Text.Encoding.UTF8.GetBytes(data, iStr, strDataSize, buffer, 0);
				
				DataStream.Write(buffer, 0, writeSize);
			}
			DataStream.Flush();
		}
	}
	#endregion
	#endregion
} // ns: HttpPostHelper
