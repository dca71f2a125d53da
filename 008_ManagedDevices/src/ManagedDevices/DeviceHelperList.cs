/*
 * Holds DeviceHelper instances; the list field starts null until assigned.
 */
using System.Collections.Generic;
using Dormero;
using ManagedDevices.ChipDNAInputDevice;

namespace ManagedDevices
{
	namespace ChipDNAInputDevice
	{
		public class DeviceHelperList
		{
			public List<DeviceHelper> pDeviceHelperList;
		}
	}
}
