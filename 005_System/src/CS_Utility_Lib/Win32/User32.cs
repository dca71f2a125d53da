using System;
using System.Runtime.InteropServices;

namespace CS_Utility_Lib.Win32
{
	/// <summary>
	/// Display orientation values of DEVMODE.dmDisplayOrientation (DMDO_*).
	/// </summary>
	public enum ScreenRotation
	{
		Degree_Clockwise_0 = 0,
		Degree_Clockwise_90 = 1,
		Degree_Clockwise_180 = 2,
		Degree_Clockwise_270 = 3
	}

	/// <summary>
	/// user32 calls: messages (TimeZone, KWConfigTools' splash) and display settings (FormEE).
	/// </summary>
	public class User32
	{
		public static readonly IntPtr HWND_BROADCAST = new IntPtr(0xFFFF);
		public const int ENUM_CURRENT_SETTINGS = -1;
		public const int DISP_CHANGE_SUCCESSFUL = 0;

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct DEVMODE
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string dmDeviceName;
			public short dmSpecVersion;
			public short dmDriverVersion;
			public short dmSize;
			public short dmDriverExtra;
			public int dmFields;
			public int dmPositionX;
			public int dmPositionY;
			public int dmDisplayOrientation;
			public int dmDisplayFixedOutput;
			public short dmColor;
			public short dmDuplex;
			public short dmYResolution;
			public short dmTTOption;
			public short dmCollate;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string dmFormName;
			public short dmLogPixels;
			public int dmBitsPerPel;
			public int dmPelsWidth;
			public int dmPelsHeight;
			public int dmDisplayFlags;
			public int dmDisplayFrequency;
			public int dmICMMethod;
			public int dmICMIntent;
			public int dmMediaType;
			public int dmDitherType;
			public int dmReserved1;
			public int dmReserved2;
			public int dmPanningWidth;
			public int dmPanningHeight;
		}

		/// <summary>
		/// A DEVMODE with its size filled in, as EnumDisplaySettings requires.
		/// </summary>
		public static DEVMODE CreateDevmode()
		{
			DEVMODE dm = new DEVMODE();
			dm.dmDeviceName = new string(new char[32]);
			dm.dmFormName = new string(new char[32]);
			dm.dmSize = (short)Marshal.SizeOf(dm);
			return dm;
		}

		[DllImport("user32.dll", CharSet = CharSet.Ansi)]
		public static extern int EnumDisplaySettings(string lpszDeviceName, int iModeNum, ref DEVMODE lpDevMode);

		[DllImport("user32.dll", CharSet = CharSet.Ansi)]
		public static extern int ChangeDisplaySettingsEx(string lpszDeviceName, ref DEVMODE lpDevMode, IntPtr hwnd, int dwflags, IntPtr lParam);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern IntPtr SendMessageTimeout(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam, uint fuFlags, uint uTimeout, out IntPtr lpdwResult);
	}
}
