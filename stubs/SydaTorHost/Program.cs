// Stand-in for the kiosk's browser as host of the SydaTor ActiveX control: puts the control on a
// form and loads it from a property bag holding WindowName, as a page's <object> param does.
//   mono SydaTorHost.exe <WindowName>
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SydaTor;

internal class PropertyBag : IPropertyBag
{
	private readonly Dictionary<string, object> values = new Dictionary<string, object>();

	public int Read(string pszPropName, out object pVar, IErrorLog pErrorLog)
	{
		return values.TryGetValue(pszPropName, out pVar) ? 0 : unchecked((int)0x80070057); // E_INVALIDARG
	}

	public int Write(string pszPropName, ref object pVar)
	{
		values[pszPropName] = pVar;
		return 0;
	}
}

internal static class Program
{
	[STAThread]
	private static void Main(string[] args)
	{
		Form form = new Form { Text = "SydaTor host" };
		BrimetixPreviewCtrl control = new BrimetixPreviewCtrl { Dock = DockStyle.Fill };
		form.Controls.Add(control);
		object windowName = args.Length > 0 ? args[0] : string.Empty;
		PropertyBag bag = new PropertyBag();
		bag.Write("WindowName", ref windowName);
		((IPersistPropertyBag)control).Load(bag, null);
		Console.WriteLine("WindowName " + control.WindowName + ", window 0x" + control.Handle.ToString("x"));
		Application.Run(form);
	}
}
