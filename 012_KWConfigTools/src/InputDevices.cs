/*
 * Numbers the supported input devices 1 to 28 without gaps, giving each a StringValue display
 * name. Devices with variants also carry DeviceSubType attributes that pair a variant name with a
 * number. Every value is set explicitly, so moving members around leaves their numbers unchanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using KW_ConfigTools;

namespace KW_ConfigTools
{
    internal enum InputDevices
    {
        /// <summary>
        /// Subtype numbers here start at 0, and value 9 repeats the same Continuous/Presentation
        /// pair.
        /// </summary>
        [StringValue("Symbol SSI Barcode Scanner")]
            [DeviceSubType("Continuous", 0)]
            [DeviceSubType("Presentation", 1)]
        Symbol_SSI_Barcode_Scanner = 1,

        [StringValue("OPOS Barcode Scanner")]
        OPOS_Barcode_Scanner = 2,

        [StringValue("Magtek Intellistripe Reader")]
            [DeviceSubType("Normal", 0)]
            [DeviceSubType("Legacy", 1)]
        Magtek_Intellistripe_Reader = 3,

        [StringValue("ID Tech MSR (non-HID)")]
            [DeviceSubType("Spectrum 1", 0)]
            [DeviceSubType("Spectrum 2", 1)]
            [DeviceSubType("Spectrum 3", 2)]
        ID_Tech_Card_Reader = 4,

        [StringValue("RF Ideas Proximity Card Reader")]
        RF_IDeas_Proximity_Card_Reader = 5,

        [StringValue("Semtek Serial Card Reader")]
        Semtek_Serial_Card_Reader = 6,

        [StringValue("Semtek USB HID Card Reader")]
        Semtek_USB_HID_Card_Reader = 7,

        /// <summary>
        /// The connection kind is a subtype here: 0 for serial and 1 for USB.
        /// </summary>
        [StringValue("RDM EC6000i Check Reader")]
            [DeviceSubType("Serial", 0)]
            [DeviceSubType("USB", 1)]
        RDM_Check_Reader = 8,

        [StringValue("Symbol SNAPI Barcode Scanner")]
            [DeviceSubType("Continuous", 0)]
            [DeviceSubType("Presentation", 1)]
        Symbol_SNAPI_Barcode_Scanner = 9,

        [StringValue("OPOS Magnetic Stripe Reader")]
        OPOS_Mag_Stripe_Reader = 10,

        [StringValue("Magtek HID MSR")]
        Magtek_HIDMSR = 11,

        [StringValue("WIA Scanner")]
        WIADevice = 12,

        [StringValue("Direct Show Web Cam")]
        DirectShow = 13,

        /// <summary>
        /// Unlike the other devices with subtypes, this one's only subtype is numbered 1, not 0.
        /// </summary>
        [StringValue("Driver's License OCR")]
            [DeviceSubType("Normal", 1)]
        DriverLicenseOCR = 14,

        [StringValue("ID Tech MSR (HID)")]
        IDTech_HIDMSR = 15,

        [StringValue("Technik Card Dispenser")]
        TechnikDispenser = 16,

        /// <summary>
        /// MonitoredDevices uses the same display name for its value 14, because the two enums
        /// number devices independently.
        /// </summary>
        [StringValue("MEI Bill Acceptor (Serial)")]
        MEIBillAcceptorSerial = 17,

        [StringValue("Omron MSR (Serial)")]
        Omron_MSR_Serial = 18,
        
        [StringValue("Denso 2D Barcode Scanner")]
        Denso_2D_Barcode = 19,
        
        [StringValue("Magtek Serial Check Reader")]
            [DeviceSubType("Boot Enabled", 0)]
            [DeviceSubType("Boot Disabled", 1)]
        Magtek_Serial_Check_Reader = 20,

        [StringValue("CCNet Bill Validator")]
        CCNet_Bill_Validator = 21,

        [StringValue("SCM Microsystems Contactless Smart Card Reader")]
        SCM_Contactless_Reader = 22,

        /// <summary>
        /// Three variants numbered 0, 1 and 2, the last of which is USB.
        /// </summary>
        [StringValue("FEIG OBID Classic-Pro")]
            [DeviceSubType("Even Parity", 0)]
            [DeviceSubType("No Parity", 1)]
            [DeviceSubType("USB", 2)]
        FEIG_OBID_Classic_Pro = 23,

        [StringValue("Artema Modular Card Reader")]
        Artema_Modular_Card_Reader = 24,

        [StringValue("WH EMP 800 Coin Acceptor")]
        WH_EMP_800_Coin_Acceptor = 25,

        [StringValue("Direct Show TV Tuner")]
            [DeviceSubType("Analog", 0)]
            [DeviceSubType("Digital", 1)]
        DirectShowTV = 26,

        [StringValue("CodeCorp Barcode Reader")]
            [DeviceSubType("Serial", 0)]
        CodeCorp_Barcode_Reader = 27,

        /// <summary>
        /// The trailing comma after the last member is legal C# and has no effect.
        /// </summary>
        [StringValue("ChipDNA Device")]
        ChipDNA_Device = 28,
    };
}
