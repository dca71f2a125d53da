// Stand-in for AForge.Video.DirectShow's device list (DirectShow is Windows COM and the package is
// not served here): only the members KWConfigTools calls. No DirectShow exists on this machine,
// so every category lists no devices.
using System;
using System.Collections;

namespace AForge.Video.DirectShow
{
    internal static class FilterCategory
    {
        internal static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
        internal static readonly Guid AudioInputDevice = new Guid("33D9A762-90C8-11d0-BD43-00A0C911CE86");
    }

    internal class FilterInfo
    {
        internal string Name { get; private set; }
        internal string MonikerString { get; private set; }

        internal FilterInfo(string name, string moniker)
        {
            Name = name;
            MonikerString = moniker;
        }
    }

    internal class FilterInfoCollection : CollectionBase
    {
        /// <summary>
        /// Lists the filters of one category; with no DirectShow the list stays empty.
        /// </summary>
        internal FilterInfoCollection(Guid category)
        {
        }

        internal FilterInfo this[int index]
        {
            get { return (FilterInfo)InnerList[index]; }
        }
    }
}
