using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// One finding of the security audit: a summary, its level, a description, a help page and
    /// optional read-only check boxes shown in NumberOfCheckColumns columns.
    /// </summary>
    internal class SecurityAuditItem
    {
        internal string Summary = string.Empty;
        internal string Description = string.Empty;
        internal string HelpURL = string.Empty;
        internal SecurityAuditLevel AuditLevel = SecurityAuditLevel.Information;
        internal CheckBox[] CheckBoxes = null;
        internal int NumberOfCheckColumns = 1;

        /// <summary>
        /// A table row; check boxes carry swallowclickevent so clicks cannot change them, and the
        /// help link carries helpurl (FormSecurityAudit attaches the handlers).
        /// </summary>
        internal string ToHtml()
        {
            StringBuilder html = new StringBuilder();
            html.Append("<tr class=\"" + StringEnum.GetStringValue(AuditLevel) + "\"><td class=\"lvl\">" + AuditLevel + "</td><td><b>" + HttpUtility.HtmlEncode(Summary) + "</b>");
            html.Append("<div>" + HttpUtility.HtmlEncode(Description) + "</div>");
            if (CheckBoxes != null && CheckBoxes.Length > 0)
            {
                int cols = Math.Max(1, NumberOfCheckColumns);
                html.Append("<table>");
                for (int i = 0; i < CheckBoxes.Length; i++)
                {
                    if (i % cols == 0) html.Append("<tr>");
                    html.Append("<td><input type=\"checkbox\" swallowclickevent=\"true\"" + (CheckBoxes[i].Checked ? " checked" : string.Empty) + " />" + HttpUtility.HtmlEncode(CheckBoxes[i].Text) + "</td>");
                    if (i % cols == cols - 1 || i == CheckBoxes.Length - 1) html.Append("</tr>");
                }
                html.Append("</table>");
            }
            if (!string.IsNullOrEmpty(HelpURL))
                html.Append("<a class=\"o\" href=\"#\" style=\"\" helpurl=\"" + HttpUtility.HtmlAttributeEncode(HelpURL) + "\">More information</a>");
            html.Append("</td></tr>");
            return html.ToString();
        } // end ToHtml
    } // end class SecurityAuditItem

    /// <summary>
    /// The findings of one audit, written as one HTML page.
    /// </summary>
    internal class SecurityAuditItemCollection : List<SecurityAuditItem>
    {
        internal string ToHtml()
        {
            int errors = FindAll(i => i.AuditLevel == SecurityAuditLevel.Error).Count;
            int warnings = FindAll(i => i.AuditLevel == SecurityAuditLevel.Warning).Count;
            StringBuilder html = new StringBuilder();
            html.Append("<html><head><title>" + HttpUtility.HtmlEncode(SubMain.Display_Name) + " Security Audit</title><style type=\"text/css\">");
            html.Append("body{font-family:Arial;font-size:10pt} td{vertical-align:top} .lvl{font-weight:bold;width:90px} .err .lvl{color:#c00} .warn .lvl{color:#c80} .info .lvl{color:#080}");
            html.Append("</style></head><body><h2>" + HttpUtility.HtmlEncode(SubMain.Display_Name) + " Security Audit</h2>");
            html.Append("<span id=\"spanSubHead\">" + Environment.MachineName + ", " + DateTime.Now + "</span>");
            html.Append("<p>" + errors + " error(s), " + warnings + " warning(s), " + (Count - errors - warnings) + " passed.</p><table>");
            foreach (SecurityAuditItem item in this)
                html.Append(item.ToHtml());
            html.Append("</table></body></html>");
            return html.ToString();
        } // end ToHtml
    } // end class SecurityAuditItemCollection
} // end namespace KW_ConfigTools
