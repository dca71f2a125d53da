using System;
using System.ComponentModel;
using System.Threading;
using W = System.Windows;
using W32 = System.Windows.Threading;

namespace BRIRONO.Shared.UtilityLib.ExtensionMethods
{
	/// <summary>
	/// Contains extension methods that provide a utility function for conveniently
	/// executing multi-cast event delegates on the threads associated with their listening objects.<br />
	/// <br />
	/// The keyword <c>dynamic</c> cannot be used as a request to bind resolution to runtime because it
	/// only means late binding to method call, not the evaluation of parameters for the event invocation
	/// list. The event invocation list consists of <c>MulticastDelegate.GetInvocationList(); System.Object</c>,
	/// thus whether dynamic is declared or not, does not entail typed parameters. It does, however, constrain the
	/// compiler to only examine the most-base type of <c>MulticastDelegate</c> and therefore eliminates the use of
	/// the InvokeMethodInfo.
	/// </summary>
	public static class EventInvoker
	{
		#region Delegate.Raise & Delegate.RaiseAsync
		#region MulticastDelegate implementation
		/// <summary>
		/// Execute a multi-cast event, evaluating each listener as prescribed by their individual interface implementation.
		/// <para>If a listener of the multi-cast implements either <c>DispatcherObject</c> or <c>ISynchronizeInvoke</c>,
		/// the object reference will be used for synchronization.</para><para />
		/// <para>If a <c>syncObject</c> is specified, it will be used to control thread-synchronization/marshaling which supersedes the object implementations</para>
		/// </summary>
		/// <param name="multicast">The event delegate</param>
		/// <param name="sender">The sender to pass to each listener</param>
		/// <param name="args">The event arguments to pass to each listener</param>
		/// <param name="syncObject">Optional. Interface to use for control thread-synchronization/marshaling</param>
		/// <param name="async">Value indicating whether invocations for each target object occur asynchronously or synchronously</param>
		public static void Raise(this MulticastDelegate multicast, object sender, EventArgs args, object syncObject, bool async)
		{
			// A null delegate, as from an event with no subscribers, does nothing.
			if (multicast == null) return;
			
			Delegate[] invocationList = multicast.GetInvocationList();
			for (int i = 0; i < invocationList.Length; i++)
			{
				Delegate del = invocationList[i];
				// A supplied syncObject overrides every listener's target. A static handler has a
				// null Target, so it runs directly or on the thread pool.
				object signalObject = syncObject ?? del.Target;
				
				// Precedence is a WPF DispatcherObject, then a Windows Forms ISynchronizeInvoke,
				// then no marshaling.
				var dispatcher    = signalObject as W32.DispatcherObject;
				var syncInvoke    = signalObject as ISynchronizeInvoke;
				WaitCallback work = null;
				
				if (dispatcher != null)
				{
					// Invoke blocks until the handler has run on the dispatcher's thread;
					// BeginInvoke only queues it and returns.
					if (async) dispatcher.Dispatcher.BeginInvoke(del, new object[] { sender, args });
					else dispatcher.Dispatcher.Invoke(del, new object[] { sender, args });
				}
				else if (syncInvoke != null)
				{
					if (async) syncInvoke.BeginInvoke(del, new object[] { sender, args });
					else syncInvoke.Invoke(del, new object[] { sender, args });
				}
				else if (async)
				{
					// del is declared inside the loop, so each queued closure captures its own
					// listener rather than the last one.
					if (work == null) work = (o) => { del.DynamicInvoke(new object[] { sender, args }); };
					ThreadPool.QueueUserWorkItem(work);
				}
				else
				{
					// A handler's exception comes out of DynamicInvoke wrapped in
					// TargetInvocationException and ends the loop, so later listeners are not
					// called.
					del.DynamicInvoke(new object[] { sender, args });
				}
			}
		}
		
		public static void Raise(this MulticastDelegate multicast, object sender, EventArgs args, object syncObject)
		{
			// The shorter overloads default to synchronous invocation; the RaiseAsync overloads
			// pass true.
			Raise(multicast, sender, args, syncObject, false);
		}
		
		public static void Raise(this MulticastDelegate multicast, object sender, EventArgs args)
		{
			Raise(multicast, sender, args, null, false);
		}
		
		public static void RaiseAsync(this MulticastDelegate multicast, object sender, EventArgs args, object syncObject)
		{
			Raise(multicast, sender, args, syncObject, true);
		}
		
		public static void RaiseAsync(this MulticastDelegate multicast, object sender, EventArgs args)
		{
			Raise(multicast, sender, args, null, true);
		}
		#endregion
		
		#region Generic Delegate implementation
		/// <summary>
		/// Execute an <c>Action</c> delegate, evaluating its target as prescribed by its interface implementation.
		/// <para>If the target of <c>action</c> implements either <c>DispatcherObject</c> or <c>ISynchronizeInvoke</c>,
		/// the object reference will be used for synchronization.</para><para />
		/// <para>If a <c>syncObject</c> is specified, it will be used to control thread-synchronization/marshaling which supersedes the object implementations</para>
		/// </summary>
		/// <remarks>
		/// If there is no interface of object for which to perform thread-synchronization, and <c>async</c> is <c>false</c>,
		/// the operation will be fully synchronous.
		/// </remarks>
		/// <param name="action">The <c>Action</c>-generic delegate</param>
		/// <param name="args">The data to send as arguments to the invocation list</param>
		/// <param name="syncObject">Optional. Interface to use for control thread-synchronization/marshaling</param>
		/// <param name="async">Value indicating whether invocations for each target object occur asynchronously or synchronously</param>
		private static void Raise<T>(Action<T> action, T args, object syncObject, bool async)
		{
			// This is the same dispatch as the multicast version, applied to each handler of the
			// Action's invocation list, so every handler is marshaled by its own target.
			if (action == null) return;
			
			Delegate[] invocationList = action.GetInvocationList();
			for (int i = 0; i < invocationList.Length; i++)
			{
				Action<T> handler = (Action<T>)invocationList[i];
				object signalObject = syncObject ?? handler.Target;
				
				var dispatcher    = signalObject as W32.DispatcherObject;
				var syncInvoke    = signalObject as ISynchronizeInvoke;
				WaitCallback work = null;
				
				if (dispatcher != null)
				{
					if (async) dispatcher.Dispatcher.BeginInvoke(handler, new object[] { args });
					else dispatcher.Dispatcher.Invoke(handler, new object[] { args });
				}
				else if (syncInvoke != null)
				{
					if (async) syncInvoke.BeginInvoke(handler, new object[] { args });
					else syncInvoke.Invoke(handler, new object[] { args });
				}
				else if (async)
				{
					// Queued work runs in no set order relative to the caller or to other queued
					// raises.
					if (work == null) work = (o) => { handler.DynamicInvoke(new object[] { args }); };
					ThreadPool.QueueUserWorkItem(work);
				}
				else
				{
					handler.DynamicInvoke(new object[] { args });
				}
			}
		}
		
		public static void Raise<T>(this Action<T> action, T args, object syncObject)
		{
			Raise<T>(action, args, syncObject, false);
		}
		
		public static void Raise<T>(this Action<T> action, T args)
		{
			Raise<T>(action, args, null, false);
		}
		
		public static void RaiseAsync<T>(this Action<T> action, T args, object syncObject)
		{
			Raise<T>(action, args, syncObject, true);
		}
		
		public static void RaiseAsync<T>(this Action<T> action, T args)
		{
			Raise<T>(action, args, null, true);
		}
		#endregion
		#endregion
	}
}
