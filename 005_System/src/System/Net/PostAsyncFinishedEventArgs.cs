using System;

namespace System.Net
{
	/// <summary>
	/// PostAsyncFinished event args.
	/// If the event is not asynchronous, no object of this type will be created.
	/// </summary>
	public class PostAsyncFinishedEventArgs : EventArgs
	{
		private string _response;
		/// <summary>
		/// This is the whole response body, decoded as ASCII.
		/// </summary>
		public string ResponseString
		{
			get {return _response;}
		}
		public PostAsyncFinishedEventArgs(string response)
		{
			_response = response;
		}
	}
}
