using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;

namespace BRIRONO.Shared.UtilityLib
{
	/// <summary>
	/// Exception thrown if <see cref="CrossProcessLock.Dispose()">Dispose()</see>
	/// is called without <see cref="CrossProcessLock.Exit()">Exit()</see> having been called
	/// the same number of times as <see cref="CrossProcessLock.Enter()">Enter()</see>.<br/>
	/// This would typically only occur when attempting to circumvent the use of a <c>using(){}</c>
	/// block and instead calling <c>Dispose()</c> explictly.
	/// </summary>
	public class LockImbalanceException : Exception
	{
		public LockImbalanceException() : base() { }
		public LockImbalanceException(string message) : base(message) { }
	}
	
	/// <summary>
	/// Provides a system-wide allocatable lock-mechanism.
	/// </summary>
	public class CrossProcessLock : IDisposable
	{
		/// <summary>
		/// Two stages guard the lock: a Monitor on this instance serialises threads in this
		/// process, and a named Windows mutex serialises processes. The mutex belongs to the thread
		/// that acquired it, so Exit and Dispose must run on the thread that entered. Name always
		/// carries the Global\ prefix, so two instances share a mutex exactly when their prefixed
		/// names match.
		/// </summary>
		public string Name { get; private set; }
		private Mutex mutex = null;
		/// <summary>
		/// Number of successful acquisitions not yet matched by Exit. The mutex is reentrant for
		/// its owning thread and must be released once per acquisition.
		/// </summary>
		private ulong refCount = 0;
		
		/// <summary>
		/// Creates a new <see cref="CrossProcessLock" /> without acquiring it.
		/// </summary>
		private  CrossProcessLock() : this(null)
		{
		}
		
		/// <summary>
		/// Creates a new <see cref="CrossProcessLock" /> with a specific name, without acquiring it.
		/// </summary>
		/// <param name="name">The name.</param>
		private CrossProcessLock(string name)
		{
			// With no name, a fresh Guid is encoded. The lock is then shared with no other process
			// unless its Name is handed on.
			string mutexName = string.IsNullOrEmpty(name) ? ZBase32Encoder.Encode(Guid.NewGuid()) : name;
			
			// Allow the lock to be system-wide.
			if (!mutexName.StartsWith(@"Global\")) mutexName = @"Global\" + mutexName;
			this.Name = mutexName;
			
			bool retriedMutex = false;
			while (true)
			{
				try {
					// Modify is needed for ReleaseMutex and Synchronize for WaitOne. A missing
					// mutex, an I/O failure or an access failure all fall through to creating it.
					mutex = Mutex.OpenExisting(mutexName, MutexRights.Modify | MutexRights.Synchronize);
				}
				catch (WaitHandleCannotBeOpenedException) { mutex = null; }
				catch (IOException) { mutex = null; }
				catch (UnauthorizedAccessException) { mutex = null; }
				
				if (mutex != null) break;
				
				// The mutex is created so that any account can open and use it, while Everyone is
				// denied changing its permissions or deleting it. Deny entries take precedence
				// over the Allow entry.
				var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null); // Everyone
				var everyoneRuleFULLCONTROL =		new MutexAccessRule(everyone, MutexRights.FullControl, AccessControlType.Allow);
				var everyoneRuleCHANGEPERMISSIONS =	new MutexAccessRule(everyone, MutexRights.ChangePermissions, AccessControlType.Deny);
				var everyoneRuleDELETE =			new MutexAccessRule(everyone, MutexRights.Delete, AccessControlType.Deny);
				
				var _ms = new MutexSecurity();
				_ms.AddAccessRule(everyoneRuleFULLCONTROL);
				_ms.AddAccessRule(everyoneRuleCHANGEPERMISSIONS);
				_ms.AddAccessRule(everyoneRuleDELETE);
				
				try
				{
					bool preexistingMutex;
					// initiallyOwned is false, so construction never acquires the lock; only Enter
					// or TryEnter do.
					this.mutex = new Mutex(false, mutexName, out preexistingMutex, _ms);
				}
				catch (Exception)
				{
					this.mutex = null;
					// A failed create is retried once. The loop yields and first tries
					// OpenExisting again, in case the name now exists; a second failure
					// propagates.
					if (retriedMutex) throw;
					retriedMutex = true;
					Thread.Yield();
					continue;
				}
				break;
			}
		}
		
		/// <summary>
		/// Releases the resources for this instance. Any attempt to re-lock
		/// from the destructor will cause a deadlock in the finalizer thread.
		/// For best results, explicitly call <see cref="Dispose()" /> before letting go of
		/// references to this object.
		/// </summary>
		~CrossProcessLock()
		{
			try { Dispose(); }
			catch (LockImbalanceException) { }
		}
		
		/// <summary>
		/// Releases all current locks, decrements the reference count
		/// to 0, and releases the object's resources.
		/// </summary>
		/// <exception cref="LockImbalanceException">
		/// <para>If <c>Dispose()</c> is called but <c>Exit()</c> hasn't been called the same number of times as <c>Enter()</c></para>
		/// </exception>
		public void Dispose()
		{
			// The instance monitor keeps Dispose from interleaving with TryEnter or Exit on
			// another thread.
			Monitor.Enter(this);
			try
			{
				// A second Dispose returns here, including the finalizer's call after an explicit
				// one.
				if (mutex == null) return;
				
				bool improperImbalance = refCount > 1;
				
				while (refCount > 0)
				{
					// ReleaseMutex throws ApplicationException when the calling thread does not
					// own the mutex, for instance on the finalizer thread. The remaining count is
					// then discarded.
					try { mutex.ReleaseMutex(); }
					catch (ApplicationException)
					{
						refCount = 0;
						break;
					}
					
					--refCount;
				}
				
				mutex = null;
				
				if (improperImbalance)
				{
					throw new LockImbalanceException(String.Format("{0}({1}) not fully released before calling Dispose().", this.GetType().Name, this.Name));
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Attempts to acquire the local lock and then the global lock.
		/// </summary>
		/// <param name="timeoutMillis">Value indicating how long, in milliseconds, to before canceling the attempt to acquire a lock.</param>
		/// <returns><c>true</c> if both locks were acquired, <c>false</c> otherwise.</returns>
		public bool TryEnter(Int32 timeoutMillis)
		{
			// Both stages get the full timeout, so the call can wait up to twice timeoutMillis;
			// with 0, neither stage waits. On a false return the monitor is not held.
			if (!Monitor.TryEnter(this, timeoutMillis)) return false;
			
			try
			{
				bool lockAcquired;
				
				try { lockAcquired = mutex.WaitOne(timeoutMillis); }
				catch (AbandonedMutexException) { lockAcquired = true; }
				
				if (lockAcquired) ++refCount;
				
				return lockAcquired;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Attempts to acquire the local lock and then the global lock.
		/// </summary>
		/// <param name="timeout">Value indicating how much time, expressed in milliseconds, to before canceling the attempt to acquire a lock.</param>
		/// <returns><c>true</c> if both locks were acquired, <c>false</c> otherwise.</returns>
		/// <exception cref="ArgumentOutOfRangeException">When the specified timeout is outside the range of -1 to Int32.MaxValue milliseconds</exception>
		public bool TryEnter(TimeSpan timeout)
		{
			// Rounded to whole milliseconds: 1.6 ms becomes 2 and 0.4 ms becomes 0. -1 ms is
			// Timeout.Infinite. Any other negative value, or anything over Int32.MaxValue, is
			// rejected.
			long tmLong = (long) Math.Round(timeout.TotalMilliseconds, 0);
			if (tmLong > Int32.MaxValue || tmLong < -1)
			{
				throw new ArgumentOutOfRangeException("timeout");
			}
			
			return TryEnter((int) tmLong);
		}
		
		/// <summary>
		/// Attempts to acquire the local lock and then the global lock without waiting.
		/// </summary>
		/// <returns><c>true</c> if both locks were acquired, <c>false</c> otherwise.</returns>
		public bool TryEnter()
		{
			return TryEnter(0);
		}
		
		/// <summary>
		/// Acquires the local lock and then the global lock. Blocks until lock is acquired.
		/// </summary>
		public void Enter()
		{
			// With Timeout.Infinite, TryEnter returns only once both stages are acquired, so the
			// result is not checked.
			TryEnter(Timeout.Infinite);
		}
		
		/// <summary>
		/// Releases the global lock and the local lock
		/// </summary>
		/// <exception cref="LockImbalanceException">If <c>Exit()</c> is called but no locks are held</exception>
		public void Exit()
		{
			Monitor.Enter(this);
			try
			{
				// Checked before touching the mutex, so an unmatched Exit throws without releasing
				// anything.
				if (refCount == 0) throw new LockImbalanceException(String.Format("{0}({1}) is already fully released when calling Exit().", this.GetType().Name, this.Name));
				
				mutex.ReleaseMutex();
				
				--refCount;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Acquires an unnamed, shared lock in a blocking manner.
		/// </summary>
		/// <returns>The acquired lock object</returns>
		public static CrossProcessLock EnterLock()
		{
			// The caller owns the returned lock and must Exit and Dispose it.
			CrossProcessLock rVal = new CrossProcessLock();
			rVal.Enter();
			return rVal;
		}
		
		/// <summary>
		/// Acquires an shared lock by name in a blocking manner.
		/// </summary>
		/// <param name="name">The name of the lock to acquire.</param>
		/// <returns>The acquired lock object</returns>
		public static CrossProcessLock EnterLock(string name)
		{
			CrossProcessLock rVal = new CrossProcessLock(name);
			rVal.Enter();
			return rVal;
		}
		
		/// <summary>
		/// Attempts to acquire an unnamed, shared lock without blocking
		/// </summary>
		/// <param name="lock">The lock object. If the lock is acquired, the reference will be non-null.</param>
		/// <returns><c>true</c> if the lock was acquired, <c>false</c> otherwise.</returns>
		public static bool TryEnterLock(out CrossProcessLock @lock)
		{
			// The out reference is assigned before the attempt. It is therefore non-null even when
			// false is returned, and it still holds a mutex to dispose.
			@lock = new CrossProcessLock();
			return @lock.TryEnter();
		}
		
		/// <summary>
		/// Attempts to acquire an shared lock by name without blocking
		/// </summary>
		/// <param name="name">The name of the lock to acquire.</param>
		/// <param name="lock">The lock object. If the lock is acquired, the reference will be non-null.</param>
		/// <returns><c>true</c> if the lock was acquired, <c>false</c> otherwise.</returns>
		public static bool TryEnterLock(string name, out CrossProcessLock @lock)
		{
			@lock = new CrossProcessLock(name);
			return @lock.TryEnter();
		}
		
		/// <summary>
		/// Attempts to acquire an unnamed, shared lock, waiting a limited amount of time.
		/// </summary>
		/// <param name="timeoutMillis">The number of milliseconds to wait before cancelling the lock attempt</param>
		/// <param name="lock">The lock object. If the lock is acquired, the reference will be non-null.</param>
		/// <returns><c>true</c> if the lock was acquired, <c>false</c> otherwise.</returns>
		public static bool TryEnterLock(int timeoutMillis, out CrossProcessLock @lock)
		{
			@lock = new CrossProcessLock();
			return @lock.TryEnter(timeoutMillis);
		}
		
		/// <summary>
		/// Attempts to acquire an unnamed, shared lock, waiting a limited amount of time.
		/// </summary>
		/// <param name="timeout">Amount of time to wait before cancelling the lock attempt</param>
		/// <param name="lock">The lock object. If the lock is acquired, the reference will be non-null.</param>
		/// <returns><c>true</c> if the lock was acquired, <c>false</c> otherwise.</returns>
		public static bool TryEnterLock(TimeSpan timeout, out CrossProcessLock @lock)
		{
			@lock = new CrossProcessLock();
			return @lock.TryEnter(timeout);
		}
		
		/// <summary>
		/// Attempts to acquire a shared lock by name, waiting a limited amount of time.
		/// </summary>
		/// <param name="name">The name of the lock to acquire.</param>
		/// <param name="timeoutMillis">The number of milliseconds to wait before cancelling the lock attempt</param>
		/// <param name="lock">The lock object. If the lock is acquired, the reference will be non-null.</param>
		/// <returns><c>true</c> if the lock was acquired, <c>false</c> otherwise.</returns>
		public static bool TryEnterLock(string name, int timeoutMillis, out CrossProcessLock @lock)
		{
			@lock = new CrossProcessLock(name);
			return @lock.TryEnter(timeoutMillis);
		}
		
		/// <summary>
		/// Attempts to acquire a shared lock by name, waiting a limited amount of time.
		/// </summary>
		/// <param name="name">The name of the lock to acquire.</param>
		/// <param name="timeout">Amount of time to wait before cancelling the lock attempt</param>
		/// <param name="lock">The lock object. If the lock is acquired, the reference will be non-null.</param>
		/// <returns><c>true</c> if the lock was acquired, <c>false</c> otherwise.</returns>
		public static bool TryEnterLock(string name, TimeSpan timeout, out CrossProcessLock @lock)
		{
			@lock = new CrossProcessLock(name);
			return @lock.TryEnter(timeout);
		}
		
		/// <summary>
		/// Creates an unnamed CrossProcessLock object WITHOUT acquiring it.
		/// </summary>
		/// <returns>The CrossProcessLock object</returns>
		public static CrossProcessLock Create()
		{
			return new CrossProcessLock();
		}
		
		/// <summary>
		/// Creates a CrossProcessLock object by name WITHOUT acquiring it.
		/// </summary>
		/// <param name="name">The name of the lock</param>
		/// <returns>The CrossProcessLock object</returns>
		public static CrossProcessLock Create(string name)
		{
			return new CrossProcessLock(name);
		}
	}
}
