using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;

namespace BRIRONO.Shared.UtilityLib
{
	/// <summary>
	/// Timer backed by a Win32 waitable timer.
	/// 
	/// Mirror of System.Timers.Timer
	/// </summary>
	public class WaitableTimer : IDisposable
	{
		private IntPtr hTimer;
		private double interval;
		private bool enabled;
		private string timerName;
		private bool disposed;

		[DefaultValue (true)]
		public bool ResumeSuspended { get; set; }

		public WaitableTimer() : this (100)
		{
		}

		public WaitableTimer (double interval)
		{
			this.ResumeSuspended = true;
			this.enabled = false;
			this.Interval = interval;
			this.AutoReset = true;
			this.hTimer = IntPtr.Zero;
		}

		~WaitableTimer ()
		{
			Dispose (false);
		}

		[DefaultValue(false)]
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				if (enabled != value)
				{
					enabled = value;
					if (value)
					{
						if (hTimer == IntPtr.Zero)
						{
							// Checked only when a new handle must be created, because disabling
							// always closes the handle.
							if (disposed)
							{
								throw new ObjectDisposedException (GetType().Name);
							}

							// initial shot uses the type name, but if two timers of the same type are present, append a number
							int timerNameAttempt = 0;
							timerName = GetType().Name + timerNameAttempt.ToString(); // name on the timer is optional
							// Manual reset is true, so the timer stays signaled after it fires
							// until it is set again.
							hTimer = Win32Wrapper.CreateWaitableTimer (IntPtr.Zero, true, timerName); // first param is for advanced security options
							int errorCode = Marshal.GetLastWin32Error();

							// CreateWaitableTimer returns a handle to an existing timer of that
							// name with ERROR_ALREADY_EXISTS. That handle is closed and the next
							// suffix tried, giving WaitableTimer0, WaitableTimer1 and so on.
							while (hTimer != IntPtr.Zero && errorCode == Win32Wrapper.ERROR_ALREADY_EXISTS)
							{
								Win32Wrapper.CloseHandle (hTimer);
								timerNameAttempt++;
								timerName = GetType().Name + timerNameAttempt.ToString();
								hTimer = Win32Wrapper.CreateWaitableTimer (IntPtr.Zero, true, timerName);
								errorCode = Marshal.GetLastWin32Error();
							}

							if (hTimer == IntPtr.Zero)
							{
								throw new Win32Exception (errorCode);
							}
						}
							
						// A timer's completion routine is serviced by the thread that set it,
						// so a pool thread is queued here to service the timer
						ThreadPool.QueueUserWorkItem(SetTimerThread, this);
					}
					else
					{
						if (hTimer != IntPtr.Zero)
						{
							Win32Wrapper.CancelWaitableTimer (hTimer);
							// Disabling closes the handle, so the next enable creates a fresh
							// named timer.
							Close();
						}
					}
				}
			}
		}

		private static void SetTimerThread (object state)
		{
			WaitableTimer sender = (WaitableTimer) state;

			// specify a negative value for the first parameter to make it relative
			long timerInterval = (long) (-sender.Interval * 10000); // convert from milliseconds to 100-nanosecond intervals

			Win32Wrapper.TimerAPCProc timerProc = sender.TimerTrigger;
			IntPtr handle = sender.hTimer;

			// A period of 0 makes this a one-shot timer. Repeats come from TimerTrigger
			// re-enabling it.
			if (!Win32Wrapper.SetWaitableTimer (handle, ref timerInterval, 0, timerProc, IntPtr.Zero, sender.ResumeSuspended))
			{
				// A Stop or Dispose before this thread ran has already closed the handle.
				if (!sender.enabled || sender.hTimer != handle)
				{
					return;
				}
				throw new Win32Exception (Marshal.GetLastWin32Error());
			}

			// The alertable wait lets the completion routine run on this thread. SleepEx returns
			// after it has run; it also wakes on timeout so a cancelled timer does not hold the thread.
			uint waitTime = (uint) Math.Min (Math.Ceiling (sender.Interval), Win32Wrapper.INFINITE - 1);
			while (Win32Wrapper.SleepEx (waitTime, true) == 0 && sender.enabled && sender.hTimer == handle)
			{
			}
			// Keeps the delegate reachable until the wait ends, because native code holds only a
			// pointer to it.
			GC.KeepAlive (timerProc);
		}

		private void TimerTrigger (IntPtr lpArgToCompletionRoutine, uint dwTimerLowValue, uint dwTimerHighValue)
		{
			// Cleared first so that setting Enabled in the finally block sees a change and sets
			// the timer again. Otherwise the setter would do nothing.
			enabled = false;

			try
			{
				// Trigger the callback on a thread from the thread pool
				ThreadPool.QueueUserWorkItem(TimerTriggerCallback, this);
			}
			finally
			{
				// apc's get suspended when a timer is enabled, so restart the timer here
				Enabled = AutoReset; // must be before exception gets thrown, to reset the timer to run again
			}
		}

		private static void TimerTriggerCallback(object state)
		{
			if (state is WaitableTimer)
			{
				WaitableTimer timer = (WaitableTimer) state;

				// Batch together all the delegates to prevent a situation where
				// the delegate gets cleared before all delegates owned by this
				// are called
				ElapsedEventHandler elapsedDelegates = timer.Elapsed;
				if (elapsedDelegates != null)
				{
					ElapsedEventArgs args = new ElapsedEventArgs (DateTime.Now);
					// Handlers are posted asynchronously to the synchronizing object's thread only
					// when a cross-thread call is needed.
					if (timer.SynchronizingObject != null && timer.SynchronizingObject.InvokeRequired)
					{
						timer.SynchronizingObject.BeginInvoke(elapsedDelegates, new object[2] { timer, args });
					}
					else
					{
						elapsedDelegates (timer, args);
					}
				}
			}
		}

		/// <summary>
		/// Defines the interval in milliseconds at which to raise the Elapsed event.
		/// </summary>
		[DefaultValue (100)]
		public double Interval
		{
			get
			{
				return interval;
			}
			set
			{
				// Zero or negative intervals are rejected here, so the constructor rejects them
				// too.
				if (value <= 0)
				{
					throw new ArgumentException("The interval is less than or equal to zero");
				}

				interval = value;
				// Changing the interval on a running timer restarts the countdown with a new
				// handle.
				if (Enabled)
				{
					Stop();
					Start();
				}
			}
		}

		/// <summary>
		/// Occurs when the Interval has elapsed.
		/// </summary>
		public event ElapsedEventHandler Elapsed;

		/// <summary>
		/// Indicates whether the timer should automatically reset to restart counting, or stop after generating a single Elapsed event. The default is true.
		/// </summary>
		[DefaultValue(true)]
		public bool AutoReset { get; set; }

		/// <summary>
		/// Starts raising the Elapsed event by setting Enabled to true.
		/// </summary>
		/// <seealso cref="Stop"/>
		public void Start()
		{
			Enabled = true;
		}

		/// <summary>
		/// Stops raising the Elapsed event by setting Enabled to false.
		/// </summary>
		/// <seealso cref="Start"/>
		public void Stop()
		{
			Enabled = false;
		}

		/// <summary>
		/// Gets or sets the object used to marshal event-handler calls that are issued when an interval has elapsed.
		/// </summary>
		[DefaultValue(null)]
		public ISynchronizeInvoke SynchronizingObject { get; set; }

		protected void Close()
		{
			if (hTimer != IntPtr.Zero)
			{
				Win32Wrapper.CloseHandle (hTimer);
				hTimer = IntPtr.Zero;
			}
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected void Dispose (bool disposing)
		{
			// Both paths only close the handle. Later calls do nothing.
			if (!disposed)
			{
				Close();
				disposed = true;
			}
		}

		/// <summary>
		/// Mirror of System.Timers.ElapsedEventArgs.
		/// This class provides data for the Elapsed event, 
		/// that occurs when the timer interval has elapsed.
		/// </summary>
		public class ElapsedEventArgs : EventArgs
		{
			public ElapsedEventArgs(DateTime time)
			{
				SignalTime = time;
			}
			/// <summary>
			/// Gets the local time the Elapsed event was raised.
			/// </summary>
			public DateTime SignalTime { get; protected set; }
		}

		public delegate void ElapsedEventHandler (object sender, ElapsedEventArgs e);
		#region Win32 Wrapper
		private static class Win32Wrapper
		{
			public const uint INFINITE = 0xFFFFFFFF;
			public const int ERROR_ALREADY_EXISTS = 183;

			[DllImport ("kernel32.dll", SetLastError = true)]
			public static extern IntPtr CreateWaitableTimer(IntPtr lpTimerAttributes, bool bManualReset, string lpTimerName);
			[DllImport ("kernel32.dll", SetLastError = true)]
			public static extern bool SetWaitableTimer(IntPtr hTimer, [In] ref long pDueTime, int lPeriod, TimerAPCProc pfnCompletionRoutine, IntPtr lpArgToCompletionRoutine, bool fResume);
			[DllImport ("kernel32.dll")]
			public static extern bool CancelWaitableTimer(IntPtr hTimer);
			[DllImport("kernel32", SetLastError = true, ExactSpelling = true)]
			public static extern int CloseHandle (IntPtr handle);
			[DllImport("kernel32", SetLastError = true, ExactSpelling = true)]
			public static extern uint SleepEx(uint dwMilliseconds, bool bAlertable);
			public delegate void TimerAPCProc(IntPtr lpArgToCompletionRoutine, uint dwTimerLowValue, uint dwTimerHighValue);
		}
		#endregion
	}
}
