using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Threading;

namespace KW_ConfigTools.Net
{
	/// <summary>
	/// Post Files to a web server
	/// </summary>
	internal class HttpPostFiles
	{
        /// <summary>
        /// Quoted value is sent as the Accept header verbatim, quote marks included.
        /// </summary>
        private const string _AcceptTypes = "\"*/*\"";
        /// <summary>
        /// Must not occur inside any file's text, or the server will split that part early.
        /// </summary>
        private const string BoundaryText = "---------------------------5f2deadbeef742";
        /// <summary>
        /// Completed by appending BoundaryText in BuildRequest; the charset covers the UTF-8 body
        /// encoding.
        /// </summary>
        private const string _ContentType = "multipart/form-data; charset=utf-8; boundary=";
        private const int BUFFER_SIZE = 1024;

        public delegate void PostAsyncFinishedDel(HttpPostFiles sender, PostAsyncFinishedEventArgs e);
        public delegate void PostAsyncErrorDel(HttpPostFiles sender, PostAsyncErrorEventArgs e);

        public event PostAsyncFinishedDel PostAsyncFinished;

        public event PostAsyncErrorDel PostAsyncError;

        /// <summary>
        /// Set when an async read chain ends or fails; nothing shown waits on it, and it is never
        /// reset.
        /// </summary>
        ManualResetEvent allDone = new ManualResetEvent(false);


        private ArrayList FileArray;
        private X509CertificateCollection _clientcerts;
        private string URL;

		/// <summary>
		/// Constructor -- takes the URL to the page to post to
		/// </summary>
		/// <param name="PostURL">URL to post to</param>
		public HttpPostFiles(string PostURL)
		{
			URL=PostURL;
			FileArray=new ArrayList();
            _clientcerts = new X509CertificateCollection();
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~HttpPostFiles()
		{
			// Clears the list and fields from the finalizer; Post or BuildRequest running after
			// this point would hit a null FileArray.
			FileArray.Clear();
			FileArray=null;
			URL=null;
		}

		/// <summary>
		/// Get the PostFile Object at the given offset
		/// </summary>
        public PostFile this[int index]
        {
            get { return (PostFile)FileArray[index]; }
            set
            {
                // Lookup is case-insensitive, so replacing with a different name that differs only
                // in case from another entry throws; a name not present is accepted.
                int existing = this.IndexOf(value.FileName);
                if (existing != -1 && existing != index)
                {
                    throw new Exception("Another file with the specified name already exists.");
                }

                FileArray[index] = value;
            }
        }
		/// <summary>
		/// Get the PostFile Object by filename
		/// </summary>
		public PostFile this[string filename]
		{
            // An unknown name gives index -1, which makes the ArrayList indexer throw
            // ArgumentOutOfRangeException.
            get { return this[this.IndexOf(filename)]; }
            set { this[this.IndexOf(filename)] = value; }
		}

        public X509CertificateCollection ClientCertificates
        {
            get { return _clientcerts; }
            set { _clientcerts = value; }
        }
		/// <summary>
		/// Returns how many PostFile objects are stored internally
		/// </summary>
		public int Count
		{
			get { return FileArray.Count; }
		}

		/// <summary>
		/// Returns the index of the given file object in the internal array of files to post
		/// </summary>
		public int IndexOf(string filename)
		{
			// Ignores case, so "A.txt" and "a.txt" count as the same file.
			for(int i=0; i<FileArray.Count; i++)
				if(String.Compare(filename, ((PostFile)FileArray[i]).FileName, true)==0) return i;
			return -1;
		}

		/// <summary>
		/// Adds the given file to the internal array of files to post
		/// </summary>
		/// <param name="FileToAdd">File to add</param>
		public int Add(PostFile FileToAdd)
		{
			// Make sure the name isn't already there!
			if (this.IndexOf(FileToAdd.FileName) != -1)
				throw new Exception("Another file with the specified name already exists.");
			// Returns the new entry's position, usable with the int indexer.
			return FileArray.Add(FileToAdd);
		}

        public bool TryPost(ref string ResponseText)
        {
            // Default timeout is 30000 ms, the same as Post().
            return TryPost(30000, ref ResponseText);
        }

        public bool TryPost(int Timeout, ref string ResponseText)
        {
            try
            {
                ResponseText = Post(Timeout);
                return true;
            }
            catch (Exception ex)
            {
                // On failure the out text carries the full exception, stack trace included, not a
                // server response.
                ResponseText = ex.ToString();
                return false;
            }
        }
		/// <summary>
		/// Does the actual posting to the server
		/// </summary>
		/// <returns>Text of response</returns>
        public string Post()
        {
            return Post(30000);
        }

        public void PostAsync(int Timeout)
        {
            try
            {
                // BuildRequest already writes the whole body, so the upload itself runs
                // synchronously here; only the response is awaited asynchronously.
                HttpWebRequest request = BuildRequest(Timeout);

                RequestState myRequestState = new RequestState();
                myRequestState.request = request;

                // Start the asynchronous request.
                IAsyncResult result = request.BeginGetResponse(new AsyncCallback(RespCallback), myRequestState);
                // here, we start the timeout callback
                ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, new WaitOrTimerCallback(TimeoutCallback), request, Timeout, true);
            }
            catch (Exception ex)
            {
                PostAsyncErrorEventArgs e = new PostAsyncErrorEventArgs(ex);
               if (PostAsyncError != null)
                   PostAsyncError.Invoke(this,e);
                // Handlers set Handled to suppress the rethrow; rethrowing with "throw ex" resets
                // the stack trace.
                if (!e.Handled)
                {
                    throw ex;
                }
            }

        }

        public string Post(int Timeout)
		{
            HttpWebRequest request=null;
            HttpWebResponse response=null;
            StreamReader reader = null;

            string _postResp = string.Empty;

            request=BuildRequest(Timeout);
            // Request.Timeout governs this call; a timeout surfaces as WebException.
            response=(HttpWebResponse)request.GetResponse();
            reader=new StreamReader(response.GetResponseStream());

            _postResp=reader.ReadToEnd();
            // Only the reader is closed; it also closes the response stream underneath it.
            reader.Close();
            reader=null;
            return _postResp;
		}

        private HttpWebRequest BuildRequest(int Timeout)
        {
            string _contentType = _ContentType + BoundaryText;
            byte[] _postdata = null;
            // Preallocates about 10 million chars (about 20 MB) per call regardless of payload
            // size.
            StringBuilder body = new StringBuilder(10240000);

            string tmpvalue = null;
            string tmpname = null;

            HttpWebRequest request = null;

            for (int i = 0; i < FileArray.Count; i++)
            {
                body.Append("--");
                body.Append(BoundaryText);

                tmpname = ((PostFile)FileArray[i]).FileName;

                // Name is inserted unescaped, so a quote or CRLF in a file name breaks the part
                // headers.
                body.Append("\r\nContent-Disposition: form-data; name=\"" + tmpname + "\"; filename=\"" + tmpname + "\"\r\n");
                body.Append("Content-Type: text/plain\r\n\r\n");
                tmpvalue = ((PostFile)FileArray[i]).FileData;

                // Empty or null data is replaced by the literal text "Empty File", so the server
                // never sees a zero-length part.
                if (tmpvalue == null || tmpvalue.Length == 0)
                {
                    tmpvalue = "Empty File";
                }

                // When DoUrlEncode is set, spaces become '+' and non-ASCII becomes %XX; the server
                // must decode it.
                body.Append(((PostFile)FileArray[i]).DoUrlEncode ? HttpUtility.UrlEncode(tmpvalue) : tmpvalue);

                body.Append("\r\n\r\n");
                tmpvalue = null;
            }
            // add closure for body.                
            body.Append("--");
            body.Append(BoundaryText);
            // Closing delimiter is "--" + boundary + "--"; omitting the trailing dashes leaves the
            // form unterminated.
            body.Append("--\r\n");

            // convert to byte array
            _postdata = Encoding.UTF8.GetBytes(body.ToString());

            // attach the request to our HttpWebRequest instance
            request = (HttpWebRequest)HttpWebRequest.Create(URL);

            // attach our certificates
            if (_clientcerts != null && _clientcerts.Count > 0)
            {
                // Certificates are copied per request, so changes after BuildRequest do not affect
                // a request already built.
                foreach (X509Certificate _cert in _clientcerts)
                {
                    request.ClientCertificates.Add(_cert);
                }
            }

            // populate information on the web request including length and type,
            request.ContentLength = _postdata.Length;
            // ContentLength must equal the UTF-8 byte count, not the char count, since non-ASCII
            // chars take several bytes.
            request.ContentType = _contentType;
            request.Accept = _AcceptTypes;

            // type of method        
            request.Method = "POST";

            // and the timeout,
            request.Timeout = Timeout;

            // The request stream is never closed here; the Write must finish before
            // GetResponse/BeginGetResponse.
            request.GetRequestStream().Write(_postdata, 0, _postdata.Length);
            _postdata = null;

            return request;
        }

        private void TimeoutCallback(Object state, bool timedOut)
        {
            try
            {
                if (timedOut)
                {

                    HttpWebRequest request = state as HttpWebRequest;
                    if (request != null)
                    {
                        // Abort makes the pending EndGetResponse throw a WebException, which
                        // reaches RespCallback's error path.
                        request.Abort();
                    }
                }
            }
            catch (Exception ex)
            {
                // On this thread-pool thread an error no handler takes is not rethrown: that would
                // end the process.
                PostAsyncErrorEventArgs e = new PostAsyncErrorEventArgs(ex);
                PostAsyncErrorDel handler = PostAsyncError;
                if (handler != null)
                    handler.Invoke(this, e);
            }
        }

        private void RespCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                // fish out the state object
                RequestState myRequestState = (RequestState)asynchronousResult.AsyncState;
                HttpWebRequest myHttpWebRequest = myRequestState.request;
                myRequestState.response = (HttpWebResponse)myHttpWebRequest.EndGetResponse(asynchronousResult);
                // Read the response into a Stream object.
                Stream responseStream = myRequestState.response.GetResponseStream();
                myRequestState.streamResponse = responseStream;

                // Reading continues in ReadCallBack; returning skips allDone.Set until the read
                // chain finishes.
                IAsyncResult readResult = responseStream.BeginRead(myRequestState.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallBack), myRequestState);
                return;
            }
            catch (Exception ex)
            {
                // Not rethrown on this thread-pool thread, as in TimeoutCallback.
                PostAsyncErrorEventArgs e = new PostAsyncErrorEventArgs(ex);
                PostAsyncErrorDel handler = PostAsyncError;
                if (handler != null)
                    handler.Invoke(this, e);
            }

            allDone.Set();
        }


        private void ReadCallBack(IAsyncResult asyncResult)
        {
            try
            {
                RequestState myRequestState = (RequestState)asyncResult.AsyncState;
                Stream responseStream = myRequestState.streamResponse;
                int read = responseStream.EndRead(asyncResult);
                // Append the data read and keep reading until the end of the response.
                if (read > 0)
                {
                    // Decoding each 1024-byte chunk as ASCII turns every non-ASCII byte into '?',
                    // even in UTF-8 responses.
                    myRequestState.requestData.Append(Encoding.ASCII.GetString(myRequestState.BufferRead, 0, read));
                    IAsyncResult _temp = responseStream.BeginRead(myRequestState.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallBack), myRequestState);
                    return;
                }
                else
                {
                    // Every response, even an empty one, raises PostAsyncFinished when a handler is attached.
                    if (PostAsyncFinished != null)
                    {
                        string responseString;                        
                        responseString = myRequestState.requestData.ToString();
                        PostAsyncFinished.Invoke(this, new PostAsyncFinishedEventArgs(responseString));
                    }
                    responseStream.Close();
                }
            }
            catch (Exception ex)
            {
                // Not rethrown on this thread-pool thread, as in TimeoutCallback.
                PostAsyncErrorEventArgs e = new PostAsyncErrorEventArgs(ex);
                PostAsyncErrorDel handler = PostAsyncError;
                if (handler != null)
                    handler.Invoke(this, e);
            }
            
            allDone.Set();
        }
	}

    internal class RequestState
    {
        /// <summary>
        /// Must match HttpPostFiles.BUFFER_SIZE, the count passed to BeginRead; a larger count
        /// would overrun BufferRead.
        /// </summary>
        private const int BUFFER_SIZE = 1024;

        public StringBuilder requestData;
        public byte[] BufferRead;
        public HttpWebRequest request;
        public HttpWebResponse response;
        public Stream streamResponse;

        public RequestState()
        {
            BufferRead = new byte[BUFFER_SIZE];
            requestData = new StringBuilder("");
            request = null;
            streamResponse = null;
        }
    }
}
