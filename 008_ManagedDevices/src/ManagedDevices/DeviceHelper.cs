/*
 * Turns ChipDNA client transaction events into state callbacks on a native CChipDNAInputDevice.
 * The constructor stores the native pointer. Each handler passes that same pointer with a
 * DeviceState. Update events report progress states, the finished event reports CommandFinished,
 * and errors only reach debug output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Creditcall.ChipDna;
using Dormero;

namespace ManagedDevices
{
	namespace ChipDNAInputDevice
	{
        public partial class DeviceHelper
        {
            /// <summary>
            /// Set once by the constructor and passed unchanged to every state callback raised by
            /// the handlers below.
            /// </summary>
            public unsafe CChipDNAInputDevice* _pNativeDevice;

            /// <summary>
            /// Starts as null; the constructor does not connect it to anything.
            /// </summary>
            public ClientHelper ch;

            public unsafe DeviceHelper(CChipDNAInputDevice* pNativeDevice)
            {
                this._pNativeDevice = pNativeDevice;
                ch = null;
            }

            /// <summary>
            /// Only parameters whose key equals UPDATE, ignoring case, matter. For example,
            /// UPDATE:PinEntryStarted gives WaitForPIN. TransactionStarted and unknown values raise
            /// no callback. Several UPDATE entries in one event raise one callback each, in list
            /// order.
            /// </summary>
            public unsafe void OnTransactionUpdateEvent(object sender, EventParameters e)
            {
                List<Parameter> updateParameterList = null;
                updateParameterList = e.ToList();
                foreach (Parameter currentParameter in updateParameterList)
                {
                    if (String.Compare(currentParameter.Key, "UPDATE", true) == 0)
                    {
                        // e.g. UPDATE:CardRequested
                        if (String.Compare(currentParameter.Value, "CardRequested", true) == 0)
                        {
                            CChipDNAInputDevice_stateCallback(this._pNativeDevice, CChipDNAInputDevice.DeviceState.WaitForCard);
                        }
                        else if (String.Compare(currentParameter.Value, "PinEntryStarted", true) == 0)
                        {
                            CChipDNAInputDevice_stateCallback(this._pNativeDevice, CChipDNAInputDevice.DeviceState.WaitForPIN);
                        }
                        else if (String.Compare(currentParameter.Value, "CardRemovalRequested", true) == 0)
                        {
                            CChipDNAInputDevice_stateCallback(this._pNativeDevice, CChipDNAInputDevice.DeviceState.RemoveCard);
                        }
                        else if (String.Compare(currentParameter.Value, "TransactionStarted", true) == 0)
                        {
                            //no callback at present for this state
                        }
                    }
                }
                updateParameterList.Clear();
            }

            /// <summary>
            /// The response parameters are handled first, so CommandFinished reaches the native
            /// device only after that handling returns.
            /// </summary>
            public unsafe void OnTransactionFinishedEvent(object sender, EventParameters e)
            {
                CommonResponseHandler(e.ToList());
                CChipDNAInputDevice_stateCallback(this._pNativeDevice, CChipDNAInputDevice.DeviceState.CommandFinished);
            }

            /// <summary>
            /// No state callback is raised here, so the native device is not told about the error.
            /// </summary>
            public void OnErrorEvent(object sender, ClientHelperErrorEventArgs errorArgs)
            {
                Debug.Print("ERRORS!: " + errorArgs.RaisedException.Message);
            }
        }
	}
}
