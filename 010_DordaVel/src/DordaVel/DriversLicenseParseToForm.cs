using System;
using System.Collections.Generic;
using Dormero;

namespace DordaVel
{
	/// <summary>
	/// Fills a page's form with a scanned driver's licence. For an input device whose slot n has
	/// "DL Parse Mode<n>" set to 1, the event's fields Name1, Name2, Address, City, State and
	/// ZipCode (as the licence reader reads them) go into the page fields named by
	/// "<field>Field<n>", like CCParseToForm does, and the host's own navigation for the device is
	/// cancelled. A scan whose "Quality" field (0-100) is below "Min OCR Quality<n>" fills nothing.
	/// </summary>
	public class DriversLicenseParseToForm
	{
		private const string KeyName = @"Input Devices\DL Parse To Form";
		private static readonly string[] FieldNames = { "Name1", "Name2", "Address", "City", "State", "ZipCode" };

		DordaVel _owner;
		OnInputDeviceDelegate2 inputdelegate;
		OnShutdownDelegate shutdowndelegate;

		public DriversLicenseParseToForm(DordaVel owner)
		{
			_owner = owner;
			inputdelegate = new OnInputDeviceDelegate2(Events_OnInputDeviceEvent2);
			shutdowndelegate = new OnShutdownDelegate(Events_OnShutdownEvent);
			Dormero.Events.OnInputDeviceEvent2 += inputdelegate;
			Dormero.Events.OnShutdownEvent += shutdowndelegate;
		}

		private void Events_OnShutdownEvent()
		{
			Dormero.Events.OnInputDeviceEvent2 -= inputdelegate;
			Dormero.Events.OnShutdownEvent -= shutdowndelegate;
		}

		private void Events_OnInputDeviceEvent2(InputDeviceEventArgs2 args)
		{
			string n = args.iDevice.ToString();
			if (CCParseToForm.IntSetting(_owner, KeyName, "DL Parse Mode" + n) != 1 || args.hpFields == null)
				return;

			Dictionary<string, string> scan = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (InputDeviceField field in args.hpFields)
				if (field.hpStringName != null)
					scan[field.hpStringName] = field.hpStringValue;

			string value;
			int quality;
			if (scan.TryGetValue("Quality", out value) && (!int.TryParse(value, out quality) ||
				quality < CCParseToForm.IntSetting(_owner, KeyName, "Min OCR Quality" + n)))
				return;

			List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
			foreach (string name in FieldNames)
				if (scan.TryGetValue(name, out value))
					CCParseToForm.AddField(fields, CCParseToForm.StringSetting(_owner, KeyName, name + "Field" + n), value);
			if (fields.Count == 0)
				return;

			CCParseToForm.FillForm(fields, CCParseToForm.IntSetting(_owner, KeyName, "No Fire OnChange" + n) < 1);
			args.fCancelNavigate = true;
		}
	}
}
