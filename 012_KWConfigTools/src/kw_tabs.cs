using System.Windows.Forms;

namespace KW_ConfigTools
{
    // config tool setting tabs
    internal enum kw_tabs : ushort {
        /// <summary>
        /// Values after this one number themselves, so inserting a tab shifts every later tab.
        /// </summary>
        general = 0,
        kbd_printing, 
        attract_inactivity, 
        external_devices, 
        browser, 
        phone, 
        dormero_server, 
        security, 
        licensing, 
        /// <summary>
        /// Marks a setting that belongs to no tab; later members still count on past it.
        /// </summary>
        no_tab, 
        popups, 
        config_prefs, 
        browsing_ACL, 
        scripting_ACL, 
        input_ACL, 
        xml_save,
        errors,
        external_apps,
        attract_screens,
        custom_timeouts,
        session_end_devices,
        secondary_monitor_urls, 
        timeout_warning, 
        dialog_settings,
        stats_upload,
        content_update,
        user_interface,
        advanced_server_settings,
        browsing_ACL_msgs,
        virtual_keyboard,
        content_file_audit,
        shutdown_schedule,
        display_sleep_schedule,
        time_limited_session_ui,
        dialer_messages,
        clickonce_config,
        protocol_ACL,
        protocol_ACL_msgs,
        server_cmd_schedule,
        phone_dialpad,
        timeout_warning_sec_dev,
        tabs,
        js_injection
    };
}
