// Stand-in for the kiosk host's native card-terminal input device (C++, not in this repository),
// compiled into ManagedDevices.dll: DeviceHelper tells it each state through its state callback; it
// keeps the last state and the number of states told, for the host to read.
namespace ManagedDevices.ChipDNAInputDevice
{
	public struct CChipDNAInputDevice
	{
		public enum DeviceState
		{
			WaitForCard,
			WaitForPIN,
			RemoveCard,
			CommandFinished
		}

		public DeviceState state;

		public int cStates;
	}

	public partial class DeviceHelper
	{
		internal static unsafe void CChipDNAInputDevice_stateCallback(CChipDNAInputDevice* pDevice, CChipDNAInputDevice.DeviceState state)
		{
			pDevice->state = state;
			pDevice->cStates++;
		}
	}
}
