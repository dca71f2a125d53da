/*
 * Four-byte native value type whose copy construction and destruction are handed to
 * Module1.CopyConstruct and Module1.Destruct, taking both pointers unchanged.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct ba
	{
		[SpecialName]
		public unsafe static void CopyConstruct(ba* target, ba* source)
		{
			Module1.CopyConstruct(target, source);
		}

		[SpecialName]
		public unsafe static void Destruct(ba* target)
		{
			Module1.Destruct(target);
		}
	}
}
