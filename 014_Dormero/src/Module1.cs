/*
 * Holder classes pair a dll string with an Assembly, an object name with an object, and an object
 * with a MethodInfo, and Tcb keeps a timer id with its callback and argument; Clrv gathers arrays
 * of these with regexes, registry strings and a security device entry.
 */
using System.Reflection;
using System.Text.RegularExpressions;

internal class Lsm
{
	public string hpStringDll;

	public Assembly hpAssembly;
}

internal class Lcs
{
	public string hpStringObject;

	public object hpObject;
}

internal class Lmt
{
	public object hpObject;

	public MethodInfo hpMethodInfo;
}

internal class Tcb
{
	public int idTimer;

	public Dormero.TimerCallback hpCallback;

	public object hpArg;
}

internal class Clrv
{
	public Lsm[] hprghpLsm;

	public Lcs[] hprghpLcs;

	public Lmt[] hprghpLmt;

	public Regex[] hprghpRegex;

	public string[] hprghpStringRegistry;

	public Tcb[] hprghpTcb;

	public Lcs hpLcsSecurityDevice;

	public MethodInfo hpMethodInfoSecurityDevice;
}
