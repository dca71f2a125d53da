/*
 * Describes one monitored device: type and subtype codes, device and display strings, a COM port
 * or USB flag, a poll interval, a queue age limit and a list of min/max limits.
 * DeviceMonitoringItem creates its DeviceMonitoringItemLimitCollection in the constructor and
 * exposes it only through a getter, so callers edit the list's contents but cannot replace the
 * list. The collection wraps an untyped ArrayList and casts each entry back on read. Each
 * DeviceMonitoringItemLimit is a decimal range whose default spans the whole decimal type, so it
 * bounds nothing until narrowed.
 */
using System;
using System.Collections;

namespace KW_ConfigTools
{


    // Device monitoring config item
    //

    internal class DeviceMonitoringItem
    {
        // Device Type
        private int iDeviceType;

        // Device SubType
        private int iDeviceSubType;

        // Device
        private string sDevice;

        // Device Name
        private string sDeviceName;

        // Device COM Port
        private int iDeviceComPort;

        // Device USB
        private bool bDeviceUsb;

        // Poll Time
        private int iDevicePollSec;

        // Queue age limit
        private int iQueueAgeLmt;

        // device limits
        private DeviceMonitoringItemLimitCollection _limits;

        // Constructer / Deconstructer
        //

        internal DeviceMonitoringItem()
        {
            sDevice = string.Empty;
            sDeviceName = string.Empty;
            // The queue age limit defaults to 120 while the other numbers start at 0; creating the
            // collection here means Limits is not null after construction.
            iQueueAgeLmt = 120;
            _limits = new DeviceMonitoringItemLimitCollection();
        }

        /// <summary>
        /// Only the scalar fields are reset; the limits collection is left as it is.
        /// </summary>
        ~DeviceMonitoringItem()
        {
            iDeviceType = 0;
            iDeviceSubType = 0;
            sDevice = string.Empty;
            sDeviceName = string.Empty;
            iDeviceComPort = 0;
            bDeviceUsb = false;
            iDevicePollSec = 0;
            iQueueAgeLmt = 0;
        }

        internal int Device_Type
        {
            set
            {
                iDeviceType = value;
            }

            get
            {
                return iDeviceType;
            }
        }

        internal int Device_Sub_Type
        {
            set
            {
                iDeviceSubType = value;
            }

            get
            {
                return iDeviceSubType;
            }
        }

        internal string Device
        {
            set
            {
                sDevice = value;
            }

            get
            {
                return sDevice;
            }
        }

        internal string Device_Name
        {
            set
            {
                sDeviceName = value;
            }

            get
            {
                return sDeviceName;
            }
        }

        internal int Device_COM_Port
        {
            set
            {
                iDeviceComPort = value;
            }

            get
            {
                return iDeviceComPort;
            }
        }

        internal bool Device_USB
        {
            set
            {
                bDeviceUsb = value;
            }

            get
            {
                return bDeviceUsb;
            }
        }

        internal int Device_Poll_Sec
        {
            set
            {
                iDevicePollSec = value;
            }

            get
            {
                return iDevicePollSec;
            }
        }

        internal int Device_Queue_Age
        {
            set
            {
                iQueueAgeLmt = value;
            }

            get
            {
                return iQueueAgeLmt;
            }
        }

        /// <summary>
        /// Get-only, so the collection instance stays the same for the life of the item and all
        /// changes go through its Add, Remove, Swap, Clear and indexer.
        /// </summary>
        internal DeviceMonitoringItemLimitCollection Limits
        {
            get
            {
                return _limits;
            }
        }

    }

    /// <summary>
    /// Represents a collection of all limits found in the sensor's configuration.
    /// </summary>
    internal class DeviceMonitoringItemLimitCollection
    {
        /// <summary>
        /// Untyped list; the only writers (Add and the indexer setter) take
        /// DeviceMonitoringItemLimit, so every entry is of that type or null.
        /// </summary>
        ArrayList ItemArray;

        internal DeviceMonitoringItemLimitCollection()
        {
            ItemArray = new ArrayList();
        }

        ~DeviceMonitoringItemLimitCollection()
        {
            ItemArray.Clear();
            ItemArray = null;
        }

        internal int Count
        {
            get
            {
                return ItemArray.Count;
            }
        }

        /// <summary>
        /// An index outside 0..Count-1 throws ArgumentOutOfRangeException from the ArrayList; a
        /// null entry comes back as null through the cast.
        /// </summary>
        internal DeviceMonitoringItemLimit this[int index]
        {
            get
            {
                return (DeviceMonitoringItemLimit)ItemArray[index];
            }
            set
            {
                ItemArray[index] = value;
            }
        }

        /// <summary>
        /// Appends at the end and returns the new zero-based position, for example 0 for the first
        /// item added and 2 for the third.
        /// </summary>
        internal int Add(DeviceMonitoringItemLimit add_item)
        {
            return ItemArray.Add(add_item);
        }

        /// <summary>
        /// Later entries shift down one place, so indexes held for them become off by one.
        /// </summary>
        internal void Remove(int index)
        {
            ItemArray.RemoveAt(index);
        }

        /// <summary>
        /// Exchanges two entries in place; both reads happen before any write, so an out-of-range
        /// index throws with the list unchanged, and Swap(i, i) leaves it as it was.
        /// </summary>
        internal void Swap(int Index1, int Index2)
        {
            DeviceMonitoringItemLimit tmp_item = null;
            tmp_item = (DeviceMonitoringItemLimit)ItemArray[Index1];
            ItemArray[Index1] = (DeviceMonitoringItemLimit)ItemArray[Index2];
            ItemArray[Index2] = tmp_item;
            tmp_item = null;
        }

        internal void Clear()
        {
            ItemArray.Clear();
        }
    }


    /// <summary>
    /// Represents a target value for a sensor.
    /// </summary>
    internal class DeviceMonitoringItemLimit
    {
        private decimal _min;
        internal decimal Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
            }
        }

        private decimal _max;
        internal decimal Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
            }
        }

        /// <summary>
        /// Defaults to decimal.MinValue..decimal.MaxValue, so a new limit accepts every value until
        /// Min or Max is set.
        /// </summary>
        internal DeviceMonitoringItemLimit() : this(decimal.MinValue, decimal.MaxValue) { }

        /// <summary>
        /// Both bounds are stored as given, with no check that min is not greater than max.
        /// </summary>
        internal DeviceMonitoringItemLimit(decimal min, decimal max)
        {
            _min = min;
            _max = max;
        }
    }
}
