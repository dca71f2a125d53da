using System;
using System.Reflection;
using System.Windows.Forms;

namespace KW_ConfigTools
{
	/// <summary>
	/// Calls a public instance method of a control (a property setter by its "set_" name) on the
	/// thread that owns the control, so code on other threads can update forms.
	/// </summary>
	internal static class SafeInvokeHelper
	{
		internal static object Invoke(Control control, string methodName, object[] args)
		{
			MethodInfo method = control.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance);
			if (control.InvokeRequired)
				return control.Invoke(new Func<object>(() => method.Invoke(control, args)));
			return method.Invoke(control, args);
		}
	}
}
