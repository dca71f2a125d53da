/*
 * Holds a session-end device's type code, name and COM port as auto-properties that start at 0,
 * empty and 0, with no validation.
 */
namespace KW_ConfigTools
{
    internal class SessionEndDeviceItem
    {
        internal SessionEndDeviceItem() { }

        ~SessionEndDeviceItem()
        {
            Device_Type = 0;
            Device_Name = string.Empty;
            Device_COM_Port = 0;
        }

        internal int Device_Type { get; set; } = 0;

        internal string Device_Name { get; set; } = string.Empty;

        internal int Device_COM_Port { get; set; } = 0;
    }
}
