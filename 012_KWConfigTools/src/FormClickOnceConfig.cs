using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// The .NET ClickOnce trust prompt of each security zone (TrustManager\PromptingLevel, tab
    /// 35); each value is a ClickOnceValues name, as SecurityAudit reads it.
    /// </summary>
    internal class FormClickOnceConfig : SettingsDialog
    {
        internal FormClickOnceConfig()
            : base((ushort)kw_tabs.clickonce_config, "ClickOnce Configuration")
        {
            string[] zones = { "MyComputer", "Local Computer", "LocalIntranet", "Local Intranet", "Internet", "Internet", "TrustedSites", "Trusted Sites", "UntrustedSites", "Untrusted Sites" };
            for (int i = 0; i < zones.Length; i += 2)
            {
                List<KWComboBoxItem> items = new List<KWComboBoxItem>();
                foreach (ClickOnceValues val in Enum.GetValues(typeof(ClickOnceValues)))
                    items.Add(new KWComboBoxItem(StringEnum.GetStringValue(val), val.ToString()));
                AddCombo("combo" + zones[i], zones[i + 1] + ":", items);
            }
        } // end constructor
    } // end class FormClickOnceConfig
} // end namespace KW_ConfigTools
