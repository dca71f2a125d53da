// Stand-in for the native kiosk host's types that Dormero's Events read through pointers (the host is
// a 32-bit C++ program, not in this repository; compiled into Dormero.dll). A CKioControl holds
// 32-bit "native addresses" of its ATL strings and of its toolbar; here such an address is an
// offset into one block of native memory (NativeHeap) that the host stand-in (or a test) fills
// with Alloc and NewString. Address 0 reads as an empty string.
using System;
using System.Runtime.InteropServices;

internal static unsafe class Module1
{
	/// <summary>The characters of an ATL string.</summary>
	internal static char* GetString(ATL.CStringW* p)
	{
		return (char*)Dormero.NativeHeap.Ptr(p->m_pszData);
	}

	/// <summary>The characters of the ATL string at a 32-bit address.</summary>
	internal static char* GetString(int p)
	{
		return GetString((ATL.CStringW*)Dormero.NativeHeap.Ptr(p));
	}

	internal static void CopyConstruct(ATL.ba* target, ATL.ba* source)
	{
		*(int*)target = *(int*)source;
	}

	internal static void Destruct(ATL.ba* target)
	{
		*(int*)target = 0;
	}
}

namespace ATL
{
	/// <summary>An ATL string: the 32-bit address of its characters.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct CStringW
	{
		public int m_pszData;
	}
}

namespace Dormero
{
	/// <summary>The host's 32-bit address space: offsets into one block.</summary>
	internal static unsafe class NativeHeap
	{
		private const int HeapSize = 1 << 20;

		private static readonly byte* heap = (byte*)Marshal.AllocHGlobal(HeapSize);

		private static int used = 16;

		static NativeHeap()
		{
			for (int i = 0; i < used; i++)
				heap[i] = 0;
		}

		/// <summary>Zeroed native memory of cb bytes; returns its 32-bit address.</summary>
		internal static int Alloc(int cb)
		{
			lock (typeof(NativeHeap))
			{
				int address = used;
				if (cb < 0 || HeapSize - used < cb + 4)
					throw new OutOfMemoryException();
				used += (cb + 3) & ~3;
				for (int i = 0; i < cb; i++)
					heap[address + i] = 0;
				return address;
			}
		}

		internal static void* Ptr(int address)
		{
			return heap + address;
		}

		/// <summary>A null-terminated UTF-16 copy of s; its address is what an ATL string holds.</summary>
		internal static int NewString(string s)
		{
			int address = Alloc((s.Length + 1) * 2);
			char* chars = (char*)(heap + address);
			for (int i = 0; i < s.Length; i++)
				chars[i] = s[i];
			return address;
		}
	}

	/// <summary>The browser's COM object; only its address crosses to add-ons.</summary>
	internal struct IWebBrowser2
	{
	}

	/// <summary>A toolbar control of the host, at the byte offsets DoToolbarButtonPressEvent reads.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 208)]
	internal struct CKioControl
	{
		[FieldOffset(4)] public int type;
		[FieldOffset(8)] public ATL.CStringW desc;
		[FieldOffset(12)] public ATL.CStringW id;
		[FieldOffset(16)] public int left;
		[FieldOffset(20)] public int top;
		[FieldOffset(24)] public int right;
		[FieldOffset(28)] public int bottom;
		[FieldOffset(44)] public int runtimeId;
		/// <summary>Address of the toolbar; its name is the ATL string 128 bytes into it.</summary>
		[FieldOffset(48)] public int pToolbar;
		[FieldOffset(204)] public ATL.CStringW url;
	}
}
