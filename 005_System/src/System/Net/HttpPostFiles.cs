using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace System.Net
{
	/// <summary>
	/// Submit multi-part posts to an HTTP/HTTPS end point
	/// </summary>
	public class HttpPostFiles
	{
		#region Local Data Members
		 //the Url we want to post our files data to
		private string URL = null; 

		private ArrayList FileArray;
		private const string AcceptTypes = "\"*/*\"";
		private const string BoundaryText = "---------------------------5f2deadbeef742";
		private const string ContentType = "multipart/form-data; boundary=";
		private const int BUFFER_SIZE = 1024;
		private ManualResetEvent allDone = new ManualResetEvent(false);
		#endregion
		#region Delegates and Events
		public delegate void PostAsyncErrorDel(HttpPostFiles sender, PostAsyncErrorEventArgs e);
		public delegate void PostAsyncFinishedDel(HttpPostFiles sender, PostAsyncFinishedEventArgs e);
		public event PostAsyncFinishedDel PostAsyncFinished;
		public event PostAsyncErrorDel PostAsyncError;
		#endregion
		#region Constructors
		/// <summary>
		/// Construct an HttpPostFiles object that will POST to the specified URL.
		/// </summary>
		/// <param name="PostURL">URL which the put is to be sent to.</param>
		public HttpPostFiles(string PostURL)
		{
			URL = PostURL;
			FileArray = new ArrayList();
		}

		/// <summary>
		/// Destructor clears the file list
		/// </summary>
		~HttpPostFiles()
		{
			FileArray.Clear();
			FileArray = null;
			URL = null;
		}
		#endregion

		#region File array management functions
		/// <summary>
		/// Retrieve a PostFile at the specified index
		/// </summary>
		public PostFile this[int index]
		{
			get
			{
				return (PostFile)FileArray[index];
			}
			// The setter accepts a file whose name sits at this index or is not present. A name
			// found elsewhere throws.
			set
			{
				int existing = IndexOf(value.FileName);
				if (existing != -1 && existing != index)
					throw new Exception("Another file with the specified name already exists.");
				FileArray[index] = value;
			}
		}
		/// <summary>
		/// Retrieve a PostFile with the specified filename
		/// </summary>
		public PostFile this[string filename]
		{
			get
			{
				// An unknown name gives index -1, and the ArrayList then throws
				// ArgumentOutOfRangeException.
				return (PostFile)this[IndexOf(filename)];
			}
			set
			{
				this[IndexOf(filename)] = value;
			}
		}
		/// <summary>
		/// Retrieve the number of PostFile objects contained in this object
		/// </summary>
		public int Count
		{
			get {return FileArray.Count;}
		}
		/// <summary>
		/// Return index of PostFile in object array with the specified name
		/// </summary>
		/// <param name="filename">Name of file to look for</param>
		/// <returns>Index of PostFile in array</returns>
		public int IndexOf(string filename)
		{
			// Names compare case-insensitively, so "A.txt" and "a.txt" count as the same file.
			for(int i = 0; i < FileArray.Count; ++i)
				if (String.Compare(filename, ((PostFile)FileArray[i]).FileName, true) == 0)
					return i;
			return -1;
		}
		/// <summary>
		/// Add a PostFile object
		/// </summary>
		/// <param name="FileToAdd">PostFile object to add</param>
		/// <returns></returns>
		public int Add(PostFile FileToAdd)
		{
			// Returns the index of the new entry. Duplicates are checked with the same
			// case-insensitive rule as IndexOf.
			if (IndexOf(FileToAdd.FileName) != -1)
				throw new Exception("Another file with the specified name already exists.");
			return FileArray.Add(FileToAdd);
		}
		#endregion
		#region Http post functions
		/// <summary>
		/// Try to submit the form, but without throwing an exception
		/// while doing so.
		/// </summary>
		/// <param name="ResponseText">Response from the server</param>
		public bool TryPost(ref string ResponseText)
		{
			return this.TryPost(30000, ref ResponseText);
		}
		/// <summary>
		/// Try to submit the form, but without throwing an exception
		/// while doing so.
		/// </summary>
		/// <param name="Timeout">Timeout in ms while processing response.</param>
		/// <param name="ResponseText">Response from the server</param>
		public bool TryPost(int Timeout, ref string ResponseText)
		{
			try
			{
				ResponseText = this.Post(Timeout);
				return true;
			}
			catch (Exception exc)
			{
				//Not too good, but not really worth throwing the exception about.
				ResponseText = exc.ToString();
				return false;
			}
		}
		/// <summary>
		/// Submit the post with a default timeout
		/// </summary>
		public string Post()
		{
			// The default timeout is 30000 ms, which is 30 seconds.
			return Post(30000);
		}
		/// <summary>
		/// Posts the form data asynchronously and fires the PostAsyncFinished or
		/// PostAsyncError events when the post finishes.
		/// </summary>
		/// <param name="Timeout">Timeout in ms.</param>
		public void PostAsync(int Timeout)
		{
			try
			{
				// The request body is written synchronously here, on the caller's thread. Only the
				// response is awaited asynchronously.
				HttpWebRequest Request = this.BuildRequest(Timeout);
				RequestState State = new RequestState();
				State.request = Request;
				// Start an asynchronous request.
				IAsyncResult ar = Request.BeginGetResponse(new AsyncCallback(RespCallback), State);

				// Set a timeout
				ThreadPool.RegisterWaitForSingleObject(
					ar.AsyncWaitHandle, new WaitOrTimerCallback(TimeoutCallback), Request, Timeout, true);
			}
			catch(Exception exc)
			{
				PostAsyncErrorEventArgs Args = new PostAsyncErrorEventArgs(exc);
				if (PostAsyncError != null)
					PostAsyncError(this, Args);
				// With no handler marking the error as handled, the exception reaches the caller
				// of PostAsync.
				if (!Args.Handled)
					throw exc;
			}
		}

		/// <summary>
		/// Submit the form with a specified timeout
		/// </summary>
		/// <param name="Timeout">Timeout in ms while processing response.</param>
		/// <returns>Response from the server</returns>
		public string Post(int Timeout)
		{
			string responseString;
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			StreamReader readStream = null;
		
			responseString = string.Empty;
		
			//build the request
			request = BuildRequest(Timeout);
		
			////get the response
			response = (HttpWebResponse)request.GetResponse();
		
			//create a stream reader and read the result
			readStream = new StreamReader(response.GetResponseStream());
			responseString = readStream.ReadToEnd();
		
			//close everything                   
			readStream.Close();
			readStream = null;
		
			//return the string;
			return responseString;
		}
		#endregion
		#region Private Utility Functions
		/// <summary>
		/// Forms the HTTP Requeset.
		/// </summary>
		/// <returns>A reference to the request that can be used in PostAsync or Post(timeout)</returns>
		/// <param name="Timeout">timeout value for request.</param>
		private HttpWebRequest BuildRequest(int Timeout)
		{
			// The boundary here must stay identical to BoundaryText, or the server cannot split
			// the parts.
			string ContentType = "multipart/form-data; boundary=---------------------------5f2deadbeef742";
			string PostData = string.Empty;
			HttpWebRequest request;
			
			StringBuilder sb = new StringBuilder(10240000); 
			string data = null;
			string fname = null;

			// Loop through our arraylist of files based on the defined struct
			// and "upload" all our files.
			for(int i = 0;i < FileArray.Count;i++)
			{
				sb.Append("--");
				sb.Append(BoundaryText);
				fname = ((PostFile)FileArray[i]).FileName;;
				sb.Append("\r\nContent-Disposition: form-data; name=\""+fname+"\"; filename=\""+fname+"\"\r\n");
				// Every part is labelled text/plain, whatever the file holds.
				sb.Append("Content-Type: text/plain\r\n\r\n");
				// Pull the file out of the list and get the data into a string
				data = ((PostFile)FileArray[i]).FileData;
				// If theres nothing to send, put something there
				if( (data == null) || (data.Length == 0) )
					data = "Empty File";

				//add the data for the file
				sb.Append(((PostFile)FileArray[i]).DoUrlEncode ? HttpUtility.UrlEncode(data) : data);
				sb.Append("\r\n\r\n");

				// Make sure to reset this since we're reusing it.
				data = null;
			}
			// Now that all our data has been added, we need to close off our data with the 
			// standard footer.
			sb.Append("--");
			sb.Append(BoundaryText);
			// The closing delimiter is the boundary with two extra dashes.
			sb.Append("--\r\n");

			//This converts the StringBuilder to a string for manupulation with the WebRequest ojbect
			PostData=sb.ToString();

			//Setup our WebRequest Object
			request = (HttpWebRequest)WebRequest.Create(URL);
			// StreamWriter defaults to UTF-8 without a byte-order mark. Its output length
			// therefore equals this UTF-8 byte count. Changing the writer's encoding would break
			// ContentLength.
			request.ContentLength = Encoding.UTF8.GetByteCount(PostData);
			request.ContentType = ContentType;
			request.Accept = AcceptTypes;
			request.Method = "POST";
			// This timeout covers GetRequestStream and the synchronous GetResponse.
			request.Timeout = Timeout;

			// Open a stream for writing
			StreamWriter stOut = new StreamWriter(request.GetRequestStream());

			//Now we are ready to go ahead and send the data in the POST request
			stOut.Write(PostData);
			stOut.Close();

			stOut = null;
			PostData = null;
			return request;
		}
		/// <summary>
		/// Called when a timeout occurs during a post
		/// </summary>
		/// <param name="state">The object passed to the registered wait callback.</param>
		/// <param name="timedOut">true if the WaitHandle timed out</param>
		private void TimeoutCallback(System.Object state, bool timedOut)
		{
			try
			{
				if (timedOut)
				{
					//Abort the async request:
					HttpWebRequest Request  = state as HttpWebRequest;
					// Abort makes the pending EndGetResponse throw. RespCallback then reports that
					// through PostAsyncError.
					if (Request != null)
						Request.Abort();
				}
			}
			catch(Exception exc)
			{
				// On this thread-pool thread an error no handler takes is not rethrown: that would
				// end the process.
				PostAsyncErrorEventArgs Args = new PostAsyncErrorEventArgs(exc);
				if (PostAsyncError != null)
					PostAsyncError(this, Args);
			}
		}

		private void RespCallback(IAsyncResult asynchronousResult)
		{
			try
			{
				// State of request is asynchronous.
				RequestState myRequestState = (RequestState) asynchronousResult.AsyncState;
				HttpWebRequest myHttpWebRequest = myRequestState.request;
				myRequestState.response = (HttpWebResponse)myHttpWebRequest.EndGetResponse(asynchronousResult);

				// Read the response into a Stream object.
				Stream responseStream = myRequestState.response.GetResponseStream();
				myRequestState.streamResponse = responseStream;

				// Begin reading the contents of the response.
				responseStream.BeginRead(myRequestState.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallBack), myRequestState);
				return;
			}
			catch(Exception exc)
			{
				// Not rethrown on this thread-pool thread, as in TimeoutCallback.
				PostAsyncErrorEventArgs Args = new PostAsyncErrorEventArgs(exc);
				if (PostAsyncError != null)
					PostAsyncError(this, Args);
			}
			allDone.Set();
		}

		private void ReadCallBack(IAsyncResult asyncResult)
		{
			try
			{
				RequestState myRequestState = (RequestState) asyncResult.AsyncState;
				Stream responseStream = myRequestState.streamResponse;
				int read = responseStream.EndRead( asyncResult );
				// Append what was read and continue reading.
				if ( read > 0)
				{
					// Each byte decodes to one character under ASCII, so splitting chunks is
					// harmless. Non-ASCII bytes become '?'.
					myRequestState.requestData.Append(Encoding.ASCII.GetString(myRequestState.BufferRead, 0, read));
					responseStream.BeginRead(myRequestState.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallBack), myRequestState);
					return;
				}
				//When the file has been read completely, raise the finished event
				if (PostAsyncFinished != null)
				{
					string stringContent;
					stringContent = myRequestState.requestData.ToString();
					PostAsyncFinished(this, new PostAsyncFinishedEventArgs(stringContent));
				}
				responseStream.Close();
			}
			catch(Exception exc)
			{
				// Not rethrown on this thread-pool thread, as in TimeoutCallback.
				PostAsyncErrorEventArgs Args = new PostAsyncErrorEventArgs(exc);
				if (PostAsyncError != null)
					PostAsyncError(this, Args);
			}
			allDone.Set();
		}
		#endregion
	}	// class HttpPostFiles


	/// <summary>
	///	RequestState is a class used to store our HTTP Request state information to be used during
	/// the AsyncCallback during a Async WebRequest
	/// </summary>
	internal class RequestState
	{
		// This class stores the State of the request.
		private const int BUFFER_SIZE = 1024;

		public StringBuilder requestData;
		public byte[] BufferRead;
		public HttpWebRequest request;
		public HttpWebResponse response;
		public Stream streamResponse;

		/// <summary>
		/// The response field is left at its default of null until EndGetResponse fills it.
		/// </summary>
		public RequestState()
		{
			BufferRead = new byte[BUFFER_SIZE];
			requestData = new StringBuilder("");
			request = null;
			streamResponse = null;
		}
	}
}
