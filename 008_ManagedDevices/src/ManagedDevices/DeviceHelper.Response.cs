using System.Collections.Generic;
using System.Diagnostics;
using Creditcall.ChipDna;

namespace ManagedDevices
{
	namespace ChipDNAInputDevice
	{
		public partial class DeviceHelper
		{
			/// <summary>
			/// The parameters of the last finished command (such as TRANSACTION_RESULT), kept for the
			/// native device to read.
			/// </summary>
			public List<Parameter> Response;

			/// <summary>
			/// Keeps the response and writes its ERRORS to debug output, as OnErrorEvent does.
			/// </summary>
			private void CommonResponseHandler(List<Parameter> response)
			{
				Response = response;
				foreach (Parameter parameter in response)
				{
					if (string.Compare(parameter.Key, "ERRORS", true) == 0)
					{
						Debug.Print("ERRORS!: " + parameter.Value);
					}
				}
			}
		}
	}
}
