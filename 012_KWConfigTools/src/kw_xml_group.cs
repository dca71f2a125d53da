namespace KW_ConfigTools
{
    // XML member element groupings
    internal enum kw_xml_group : ushort{ 
        /// <summary>
        /// Zero marks settings that are not part of the XML; the other groups number on from it.
        /// </summary>
        non_xml=0,
        start_page,
        xml_config,
        popups,
        misc_browser_settings,
        auto_logon,
        browsing_ACL,
        scripting_ACL,
        browser_toolbar_buttons,
        check_default_browser,
        config_tool_password,
        dormero_shutdown,
        system_settings,
        external_apps,
        error_handling,
        virtual_keyboard,
        print_settings,
        disabled_keyboard_keys,
        attract_screens,
        inactivity_settings,
        session_end,
        secondary_monitors,
        security_device,
        input_device,
        dialog_settings,
        watchdog,
        disable_devices,
        dialog_blocking,
        misc_security,
        phone_general,
        phone_provider,
        server_general,
        stats_upload,
        content_update,
        remote_monitoring,
        user_interface,
        always_save,
        ez_access_keypad,
        dot_net_assemblies,
        content_file_audit,
        time_limited_sessions,
        clickonce_config,
        protocol_ACL,
        server_cmd_schedule,
        output_devices
    }; 
}
