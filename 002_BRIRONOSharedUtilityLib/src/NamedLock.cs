/*
 * Maps names to lock objects held in a concurrent dictionary, so code that runs under the same
 * name is serialized by a Monitor lock. Default is a shared instance.
 */
using System;
using System.Collections.Concurrent;

namespace BRIRONO.Shared.UtilityLib
{
	public class NamedLock
	{
		private readonly ConcurrentDictionary<string, object> _lockDict = new ConcurrentDictionary<string, object>();

		public NamedLock()
		{
		}

		public static readonly NamedLock Default = new NamedLock();

		public object GetLock(string name)
		{
			return _lockDict.GetOrAdd(name, s => new object());
		}

		public TResult RunWithLock<TResult>(string name, Func<TResult> body)
		{
			var l = _lockDict.GetOrAdd(name, s => new object());
			var r = default(TResult);
			lock(l)
				r = body();
			return r;
		}

		public void RunWithLock(string name, Action body)
		{
			var l = _lockDict.GetOrAdd(name, s => new object());
			lock(l)
				body();
		}

		public void RemoveLock(string name)
		{
			// Code that asks for this name later gets a new object, which does not exclude code
			// still inside a lock on the removed one.
			_lockDict.TryRemove(name, out _);
		}
	}
}
