// Stand-in for the card-terminal SDK's client library (not on NuGet): only the members that
// ManagedDevices uses. EventParameters carries the Key/Value parameters of a terminal event.
using System;
using System.Collections.Generic;

namespace Creditcall.ChipDna
{
	public class ClientHelper
	{
	}

	public class Parameter
	{
		public Parameter(string key, string value)
		{
			Key = key;
			Value = value;
		}

		public string Key { get; private set; }

		public string Value { get; private set; }
	}

	public class EventParameters : EventArgs
	{
		private readonly List<Parameter> parameters = new List<Parameter>();

		public void Add(string key, string value)
		{
			parameters.Add(new Parameter(key, value));
		}

		/// <summary>A new list of the parameters, in the order they were added.</summary>
		public List<Parameter> ToList()
		{
			return new List<Parameter>(parameters);
		}
	}

	public class ClientHelperErrorEventArgs : EventArgs
	{
		public ClientHelperErrorEventArgs(Exception raisedException)
		{
			RaisedException = raisedException;
		}

		public Exception RaisedException { get; private set; }
	}
}
