/*
 * Entry point: runs the main form's message loop on a single-threaded apartment thread until that
 * form closes.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
namespace System_Reporting_Tool
{
    public class SubMain
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FormMain());
        }
    }
}
