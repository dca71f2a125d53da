/*
 * Numbers the output devices 1 to 7, each with a StringValue name; two of them carry DeviceSubType
 * variants.
 */
using System;
using System.Windows.Forms;
using KW_ConfigTools;

namespace KW_ConfigTools
{
    internal enum OutputDevices
    {
        /// <summary>
        /// Three dispenser variants, numbered 0 to 2.
        /// </summary>
        [StringValue("Cash Dispenser")]
            [DeviceSubType("LG ezCDM", 0)]
            [DeviceSubType("Puloon ECDM", 1)]
            [DeviceSubType("ARCA Envoy", 2)]
        CashDispenser = 1,

        [StringValue("Vendapin CTD-200")]
        VendapinCTD_200 = 2,

        [StringValue("Boca Lemur USB Printer")]
        BocaLemurUSB = 3,

        [StringValue("Hengstler C-56 Printer")]
        HengstlerC56 = 4,

        /// <summary>
        /// These subtypes are numbered 1 to 4 with no subtype 0, whereas the cash dispenser's
        /// subtypes start at 0.
        /// </summary>
        [StringValue("Raw Windows Printer")]
            [DeviceSubType("FutureLogic Eclipse", 1)]
            [DeviceSubType("Zebra KR403", 2)]
            [DeviceSubType("Zebra TTP Series", 3)]
            [DeviceSubType("Zebra TTP (No ENQ)", 4)]
        RawWindowsPrinter = 5,

        [StringValue("Stimare STIMA-OEM")]
        StimaOEMPrinter = 6,

        [StringValue("Zebra ZXP Series 8")]
        ZebraZXPSeries8 = 7,
    }
}
