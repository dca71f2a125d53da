// Stand-in for the Windows Script Host object model (WSH COM, wshom.ocx), which exists only on
// Windows: the members KWConfigTools calls to make its start-on-boot shortcut. A shortcut cannot
// be made here, so Save() refuses and the tool reports that the setting failed to save.
using System;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }

        private class WshShortcut : IWshShortcut
        {
            private readonly string path;

            internal WshShortcut(string PathLink)
            {
                path = PathLink;
            }

            public string TargetPath { get; set; }
            public string Description { get; set; }

            public void Save()
            {
                throw new PlatformNotSupportedException("Windows Script Host is not available to create the shortcut '" + path + "'.");
            }
        }
    }
}
