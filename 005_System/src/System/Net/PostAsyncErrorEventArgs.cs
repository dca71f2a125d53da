using System;

namespace System.Net
{
	/// <summary>
	/// PostAsyncError event args.
	/// If the event is not asynchronous, no object of this type will be created.
	/// </summary>
	public class PostAsyncErrorEventArgs : EventArgs
	{
		private Exception _exc;
		private bool _handled;
		public Exception exc
		{
			get {return _exc;}
		}
		/// <summary>
		/// If no handler sets Handled to true, PostAsync rethrows the exception after the event; an
		/// error of the response, raised on a thread-pool thread, is not rethrown.
		/// </summary>
		public bool Handled
		{
			get {return _handled;}
			set {_handled = value;}
		}
		public PostAsyncErrorEventArgs(Exception exc)
		{
			_exc = exc;
			_handled = false; //Default
		}
	}
}
