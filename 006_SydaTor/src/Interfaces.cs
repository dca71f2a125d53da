using System;
using System.Runtime.InteropServices;

namespace SydaTor {
    /// <summary>The control's own dual interface, as the page's script sees it.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface AxBrimetixPreviewCtrl {
        /// <summary>
        /// Dispatch IDs and vtable slots follow the order of these members; reordering them breaks
        /// callers bound to the old layout.
        /// </summary>
        string WindowName { get; set; }

        void SetAWindowName(string szWindowName);
    }

    /// <summary>The control's event source; it raises no events.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface AxBrimetixPreviewCtrlEvents {
    }

    // Windows COM interfaces the browser uses to create and initialise the control.

    [ComImport, Guid("0000010C-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPersist {
        /// <summary>
        /// PreserveSig returns the HRESULT instead of throwing on failure codes.
        /// </summary>
        [PreserveSig] int GetClassID(out Guid pClassID);
    }

    [ComImport, Guid("37D84F60-42CB-11CE-8135-00AA004BB851"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPersistPropertyBag {
        /// <summary>
        /// Imported interfaces do not inherit vtable slots, so IPersist's GetClassID is declared
        /// again in first place.
        /// </summary>
        [PreserveSig] int GetClassID(out Guid pClassID);
        [PreserveSig] int InitNew();
        [PreserveSig] int Load(IPropertyBag pPropBag, [MarshalAs(UnmanagedType.Interface)] object pErrorLog);
        [PreserveSig] int Save(IPropertyBag pPropBag, [MarshalAs(UnmanagedType.Bool)] bool fClearDirty, [MarshalAs(UnmanagedType.Bool)] bool fSaveAllProperties);
    }

    [ComImport, Guid("55272A00-42CB-11CE-8135-00AA004BB851"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyBag {
        [PreserveSig] int Read([MarshalAs(UnmanagedType.LPWStr)] string pszPropName, out object pVar, IErrorLog pErrorLog);
        [PreserveSig] int Write([MarshalAs(UnmanagedType.LPWStr)] string pszPropName, ref object pVar);
    }

    [ComImport, Guid("3127CA40-446E-11CE-8135-00AA004BB851"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IErrorLog {
        /// <summary>
        /// Without PreserveSig a failure HRESULT from AddError surfaces as an exception.
        /// </summary>
        void AddError([MarshalAs(UnmanagedType.LPWStr)] string pszPropName, ref System.Runtime.InteropServices.ComTypes.EXCEPINFO pExcepInfo);
    }

    [ComImport, Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectSafety {
        /// <summary>
        /// The options are bit masks, kept per interface as named by riid.
        /// </summary>
        [PreserveSig] int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions);
        [PreserveSig] int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions);
    }
}
