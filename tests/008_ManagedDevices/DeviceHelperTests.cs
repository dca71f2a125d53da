using System;
using Creditcall.ChipDna;
using ManagedDevices.ChipDNAInputDevice;
using Xunit;
using State = ManagedDevices.ChipDNAInputDevice.CChipDNAInputDevice.DeviceState;

namespace KioskSuite.Tests.ManagedDevices
{
    public unsafe class DeviceHelperTests
    {
        private static EventParameters Parameters(params string[] keysAndValues)
        {
            var parameters = new EventParameters();
            // Arguments alternate key and value; an odd count would index past the end.
            for (int i = 0; i < keysAndValues.Length; i += 2)
                parameters.Add(keysAndValues[i], keysAndValues[i + 1]);
            return parameters;
        }

        [Fact]
        public void TransactionUpdatesBecomeDeviceStates()
        {
            // The helper writes the state through the pointer it is given, so the device must stay
            // in scope while the helper is used.
            var device = new CChipDNAInputDevice();
            var helper = new DeviceHelper(&device);
            helper.OnTransactionUpdateEvent(null, Parameters("update", "cardrequested"));
            Assert.Equal(State.WaitForCard, device.state);
            // Keys and values are matched without regard to case.
            helper.OnTransactionUpdateEvent(null, Parameters("UPDATE", "PinEntryStarted"));
            Assert.Equal(State.WaitForPIN, device.state);
            helper.OnTransactionUpdateEvent(null, Parameters("UPDATE", "CardRemovalRequested"));
            Assert.Equal(State.RemoveCard, device.state);
            // cStates counts every state reported, one per recognised update.
            Assert.Equal(3, device.cStates);

            // Other keys and TransactionStarted report nothing; several updates report in order.
            helper.OnTransactionUpdateEvent(null, Parameters("STATUS", "CardRequested", "UPDATE", "TransactionStarted"));
            Assert.Equal(3, device.cStates);
            helper.OnTransactionUpdateEvent(null, Parameters("UPDATE", "CardRequested", "UPDATE", "PinEntryStarted"));
            // 3 + 2: each of the two updates reports its own state, the last one (PIN) remaining.
            Assert.Equal(5, device.cStates);
            Assert.Equal(State.WaitForPIN, device.state);
        }

        [Fact]
        public void FinishedTransactionKeepsItsResponseAndErrorsChangeNoState()
        {
            var device = new CChipDNAInputDevice();
            var helper = new DeviceHelper(&device);
            // A finished transaction reports CommandFinished and keeps its parameters in Response.
            helper.OnTransactionFinishedEvent(null, Parameters("TRANSACTION_RESULT", "APPROVED"));
            Assert.Equal(State.CommandFinished, device.state);
            Assert.Equal("APPROVED", helper.Response[0].Value);
            helper.OnErrorEvent(null, new ClientHelperErrorEventArgs(new InvalidOperationException("terminal offline")));
            // An error leaves the state count at the one report made by the finished transaction.
            Assert.Equal(1, device.cStates);
        }
    }
}
