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
		/// If no handler sets Handled to true, the exception is rethrown after the event.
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
