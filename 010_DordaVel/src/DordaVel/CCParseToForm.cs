using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Dormero;

namespace DordaVel
{
	/// <summary>
	/// Fills a page's form with a swiped card. For an input device whose slot n has "Enable CC Form
	/// Parse<n>" set, the card's tracks (the event's data strings) give the number, the holder's
	/// name and the expiry; they go into the page fields named by the slot's settings, through a
	/// script run in the page by Callbacks.Navigate; then the host's own navigation for the device
	/// is cancelled and "Post Parse Nav<n>", if set, is navigated to.
	/// Expiry modes 1-4 fill a month and a year drop-down: 1 "MM" "YYYY", 2 "MM" "YY", 3 "M"
	/// "YYYY", 4 "M" "YY"; mode 5 fills one field with "MM", "Exp Sep<n>" and "YY".
	/// Card type modes 1-4 give the type as 1 "Visa", 2 "VISA", 3 "V", 4 "VI".
	/// </summary>
	public class CCParseToForm
	{
		private const string KeyName = "Input Devices";

		// Track 1 (format B): %B<number>^<SURNAME/GIVEN>^<YYMM>...; track 2: ;<number>=<YYMM>...
		private static readonly Regex Track1 = new Regex(@"%?B(\d{12,19})\^([^\^]*)\^(\d{2})(\d{2})");
		private static readonly Regex Track2 = new Regex(@";?(\d{12,19})=(\d{2})(\d{2})");

		private static readonly string[][] CardTypeNames = new string[][]
		{
			//                   mode 1              mode 2        mode 3  mode 4
			new string[] { "Visa",             "VISA",       "V",    "VI" },
			new string[] { "MasterCard",       "MASTERCARD", "M",    "MC" },
			new string[] { "American Express", "AMEX",       "A",    "AX" },
			new string[] { "Discover",         "DISCOVER",   "D",    "DS" },
		};

		DordaVel _owner;
		OnInputDeviceDelegate2 inputdelegate;
		OnShutdownDelegate shutdowndelegate;

		public CCParseToForm(DordaVel owner)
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
			if (IntSetting(_owner, KeyName, "Enable CC Form Parse" + n) < 1 || args.hpData == null)
				return;

			string number = null, name = null, yy = null, mm = null;
			foreach (string data in args.hpData)
			{
				Match m;
				if (data == null)
					continue;
				if (name == null && (m = Track1.Match(data)).Success && (number == null || number == m.Groups[1].Value))
				{
					number = m.Groups[1].Value;
					name = HolderName(m.Groups[2].Value);
					yy = m.Groups[3].Value;
					mm = m.Groups[4].Value;
				}
				else if ((m = Track2.Match(data)).Success && (number == null || number == m.Groups[1].Value))
				{
					number = m.Groups[1].Value;
					yy = m.Groups[2].Value;
					mm = m.Groups[3].Value;
				}
			}
			if (number == null)
				return;

			List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
			AddField(fields, StringSetting(_owner, KeyName, "Name Field" + n), name);
			AddField(fields, StringSetting(_owner, KeyName, "Card Number Field" + n), number);

			string month, year;
			int expMode = IntSetting(_owner, KeyName, "Exp Date Mode" + n);
			if (FormatExpiry(expMode, mm, yy, out month, out year))
			{
				if (expMode == 5)
					AddField(fields, StringSetting(_owner, KeyName, "Exp Field" + n), month + StringSetting(_owner, KeyName, "Exp Sep" + n) + year);
				else
				{
					AddField(fields, StringSetting(_owner, KeyName, "Exp DDL Month" + n), month);
					AddField(fields, StringSetting(_owner, KeyName, "Exp DDL Year" + n), year);
				}
			}

			int typeMode = IntSetting(_owner, KeyName, "Card Type Mode" + n);
			int type = CardType(number);
			if (typeMode >= 1 && typeMode <= 4 && type >= 0)
				AddField(fields, StringSetting(_owner, KeyName, "DDL Card Type" + n), CardTypeNames[type][typeMode - 1]);

			FillForm(fields, IntSetting(_owner, KeyName, "No Fire OnChange" + n) < 1);
			args.fCancelNavigate = true;

			string nav = StringSetting(_owner, KeyName, "Post Parse Nav" + n);
			if (!string.IsNullOrEmpty(nav))
				Dormero.Callbacks.Navigate(nav);
		}

		/// <summary>
		/// The month and year texts of an expiry mode (see the class); false for mode 0 (Disabled)
		/// or an unknown mode. The card gives the year as two digits, read as 20YY.
		/// </summary>
		internal static bool FormatExpiry(int mode, string mm, string yy, out string month, out string year)
		{
			month = year = null;
			if (mode < 1 || mode > 5 || mm == null || yy == null)
				return false;
			month = (mode == 3 || mode == 4) ? int.Parse(mm).ToString() : mm;
			year = (mode == 1 || mode == 3) ? "20" + yy : yy;
			return true;
		}

		/// <summary>
		/// "SURNAME/GIVEN MIDDLE" becomes "GIVEN MIDDLE SURNAME"; a name without '/' stays as it is.
		/// </summary>
		private static string HolderName(string track)
		{
			int slash = track.IndexOf('/');
			string name = slash < 0 ? track : track.Substring(slash + 1).Trim() + " " + track.Substring(0, slash).Trim();
			return name.Trim();
		}

		/// <summary>
		/// Row of CardTypeNames by the number's leading digits, -1 when unknown.
		/// </summary>
		private static int CardType(string number)
		{
			int two = int.Parse(number.Substring(0, 2)), four = int.Parse(number.Substring(0, 4));
			if (number[0] == '4')
				return 0;
			if ((two >= 51 && two <= 55) || (four >= 2221 && four <= 2720))
				return 1;
			if (two == 34 || two == 37)
				return 2;
			if (four == 6011 || two == 65 || (four >= 6440 && four <= 6499))
				return 3;
			return -1;
		}

		internal static void AddField(List<KeyValuePair<string, string>> fields, string id, string value)
		{
			if (!string.IsNullOrEmpty(id) && value != null)
				fields.Add(new KeyValuePair<string, string>(id, value));
		}

		/// <summary>
		/// Sets each field (by id, else by name) of the page in the browser through a javascript:
		/// navigation, and raises its change event unless fireOnChange is false.
		/// </summary>
		internal static void FillForm(List<KeyValuePair<string, string>> fields, bool fireOnChange)
		{
			if (fields.Count == 0)
				return;

			StringBuilder script = new StringBuilder("javascript:(function(d){function f(i,v){var e=d.getElementById(i)||d.getElementsByName(i)[0];if(!e)return;e.value=v;");
			if (fireOnChange)
				script.Append("if(e.fireEvent)e.fireEvent('onchange');else{var c=d.createEvent('HTMLEvents');c.initEvent('change',true,false);e.dispatchEvent(c);}");
			script.Append("}");
			foreach (KeyValuePair<string, string> field in fields)
				script.Append("f('").Append(JsString(field.Key)).Append("','").Append(JsString(field.Value)).Append("');");
			script.Append("})(document)");
			Dormero.Callbacks.Navigate(script.ToString());
		}

		// Letters, digits and spaces stay; everything else becomes \uXXXX, so quotes, backslashes
		// and the '%' that a javascript: URL would decode cannot break the script.
		private static string JsString(string s)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in s)
			{
				if (c < 128 && (char.IsLetterOrDigit(c) || c == ' '))
					sb.Append(c);
				else
					sb.Append("\\u").Append(((int)c).ToString("x4"));
			}
			return sb.ToString();
		}

		internal static int IntSetting(DordaVel owner, string key, string value)
		{
			Setting s = owner.Settings[key, value];
			return (s == null || s.CurrentValue == null) ? 0 : Convert.ToInt32(s.CurrentValue);
		}

		internal static string StringSetting(DordaVel owner, string key, string value)
		{
			Setting s = owner.Settings[key, value];
			return s == null ? null : s.CurrentValue as string;
		}
	}
}
