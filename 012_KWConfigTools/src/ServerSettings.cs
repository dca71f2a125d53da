namespace KW_ConfigTools
{
    /// <summary>
    /// Tab numbers of the five schedules FormServerSched edits.
    /// </summary>
    internal class ServerSettings
    {
        internal enum Settings_Tab_Type : ushort
        {
            StatsSchedule = (ushort)kw_tabs.stats_upload,
            UpdateSchedule = (ushort)kw_tabs.content_update,
            AuditSchedule = (ushort)kw_tabs.content_file_audit,
            ShutdownSchedule = (ushort)kw_tabs.shutdown_schedule,
            ServerCmdSchedule = (ushort)kw_tabs.server_cmd_schedule
        }
    }
}
