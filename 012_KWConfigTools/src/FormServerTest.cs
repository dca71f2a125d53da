/*
 * Runs a one-off communication test against a server from a small dialog and reports the outcome
 * in a message box. Load hands the site, kiosk and unit names to a BackgroundWorker, which swaps
 * in CertValidation as the process-wide certificate callback and then makes two posts through
 * ExecuteProc, each read by ParsePostResponse. The first asks for the server version. The second
 * sends the XML built by getServerXML. RunWorkerCompleted restores the earlier callback, shows
 * success or the error text, and closes the form.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net.Security;
using System.Xml;
using System.Net;

using KW_ConfigTools.Net;
using HttpPostFiles = KW_ConfigTools.Net.HttpPostFiles;
using PostFile = KW_ConfigTools.Net.PostFile;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Authentication;

namespace KW_ConfigTools
{
	internal class FormServerTest : Form
	{
		/// <summary>
		/// A version reply must be numeric and at least this value: a reply body of "40704" ends
		/// the test with the minimum-version message, while "40705" moves on to the XML request.
		/// </summary>
		const int MinServerVersion = 40705;

		string URL;
		/// <summary>
		/// Holds whatever callback was installed before the test, so RunWorkerCompleted can put it
		/// back once the worker has finished.
		/// </summary>
		RemoteCertificateValidationCallback oldcp;
		RemoteCertificateValidationCallback newcp;
		/// <summary>
		/// Bit flags read by CertValidation to decide which certificate errors are passed over
		/// without asking the user.
		/// </summary>
		BitField certbf;
		string SN;
		string KN;
		string UN;
		X509Certificate clientcert;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ActivityBar abBusy;
		private System.Windows.Forms.Label lblText;
		private System.ComponentModel.BackgroundWorker bwConnTest;

		/// <summary>
		/// Carries the request settings from the UI thread into the worker. Load never sets
		/// Timeout, so Post always gets the 300000 default.
		/// </summary>
		private class ConnTestParams
		{
			internal string URL;
			internal string SiteName;
			internal string KioskName;
			internal string UnitName;
			internal int Timeout = 300000;
		}

		/// <summary>
		/// Builds a Kio root element holding the names and the current time as a UTC file-time
		/// number, with a single EQ child. It returns the document as a string for the XmlFormat
		/// field of the second post.
		/// </summary>
		static string getServerXML(string SiteName, string KioskName, string UnitName)
		{
			XmlDocument xmldoc = new XmlDocument();
			XmlElement xmlkio = xmldoc.CreateElement("Kio");

			xmlkio.SetAttribute("Build", "945");
			xmlkio.SetAttribute("Cmd", "2");
			xmlkio.SetAttribute("Site", SiteName);
			xmlkio.SetAttribute("Kiosk", KioskName);
			xmlkio.SetAttribute("Unit", UnitName);
			xmlkio.SetAttribute("Time", DateTime.Now.ToFileTimeUtc().ToString());
			xmldoc.AppendChild(xmlkio);

			XmlElement xmleq = xmldoc.CreateElement("EQ");
			xmleq.SetAttribute("Database", "1");
			xmleq.SetAttribute("Urgent", "1");
			xmlkio.AppendChild(xmleq);

			string xmlstring;
			using (var stringWriter = new Utf8StringWriter())
			{
				xmldoc.Save(stringWriter);
				xmlstring = stringWriter.ToString();
			}

			return xmlstring;
		}

		/// <summary>
		/// StringWriter reports UTF-16 by default, and XmlDocument.Save writes the writer's
		/// encoding into the XML declaration. Overriding Encoding makes the returned text declare
		/// UTF-8.
		/// </summary>
		private sealed class Utf8StringWriter : StringWriter
		{
			public override Encoding Encoding
			{
				get { return Encoding.UTF8; }
			}
		}

		internal FormServerTest(string ServerURL, string SiteName, string KioskName, string UnitName, BitField IgnoredCertErrors, X509Certificate clientCert)
		{
			InitializeComponent();
			this.SN = SiteName;
			this.KN = KioskName;
			this.UN = UnitName;
			this.certbf = IgnoredCertErrors;
			this.URL = ServerURL;
			this.clientcert = clientCert;
			// A null mask is replaced with BitField(0), so CertValidation can index certbf without
			// a null check.
			if (certbf == null)
				certbf = new BitField(0);
		}

		/// <summary>
		/// Returns true at once when there are no SSL errors. Otherwise it checks chain errors,
		/// then a name mismatch, then a missing certificate, in that order, asking the user about
		/// each one not covered by certbf. The first answer of No rejects the connection. Yes moves
		/// on to the next error, and true is returned only if every prompt is accepted.
		/// </summary>
		internal bool CertValidation(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslErrors)
		{
			if (sslErrors == SslPolicyErrors.None)
				return true;
			if ((sslErrors & SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.RemoteCertificateChainErrors)
			{
				foreach (X509ChainStatus k in chain.ChainStatus)
				{
					// Bits as in the licence server's flags: 1 time errors, 3 an untrusted root.
					if ((certbf[1] && (k.Status == X509ChainStatusFlags.NotTimeValid || k.Status == X509ChainStatusFlags.NotTimeNested)) || (certbf[3] && k.Status == X509ChainStatusFlags.UntrustedRoot))
						continue;
					// Each chain status that is not masked out gets its own prompt. The default
					// button is No, so pressing Enter rejects the certificate.
					if (k.Status != X509ChainStatusFlags.NoError)
						if (DialogResult.No == MessageBox.Show("The following SSL error was encountered:\r\n\r\n" + k.StatusInformation + "\r\n\r\n" + "Would you like to continue?\r\n\r\nNOTE: SSL errors can impact DormeRo's server communication.\r\nDormeRo can be configured to ignore some SSL errors.\r\nThe available SSL options can be found in the 'Advanced Server Settings' dialog.", "SSL Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
							return false;
				}
			}
			// Bit 0 ignores a name mismatch.
			if ((sslErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch && !certbf[0])
				if (DialogResult.No == MessageBox.Show("The following SSL error was encountered:\r\n\r\n" + "Certificate name mismatch.\r\n\r\n" + "Would you like to continue?\r\n\r\nNOTE: SSL errors can impact DormeRo's server communication.\r\nDormeRo can be configured to ignore some SSL errors.\r\nThe available SSL options can be found in the 'Advanced Server Settings' dialog.", "SSL Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
					return false;
			// No certbf bit covers a missing certificate, so this case always prompts.
			if ((sslErrors & SslPolicyErrors.RemoteCertificateNotAvailable) == SslPolicyErrors.RemoteCertificateNotAvailable)
				if (DialogResult.No == MessageBox.Show("The following SSL error was encountered:\r\n\r\n" + "Certificate not available.\r\n\r\n" + "Would you like to continue?\r\n\r\nNOTE: SSL errors can impact DormeRo's server communication.\r\nDormeRo can be configured to ignore some SSL errors.\r\nThe available SSL options can be found in the 'Advanced Server Settings' dialog.", "SSL Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
					return false;
			return true;
		}

		/// <summary>
		/// Starts the test as soon as the form loads. The work runs on the worker thread, which
		/// keeps the activity bar animating.
		/// </summary>
		private void FormServerTest_Load(object sender, EventArgs e)
		{
			ConnTestParams ctp = new ConnTestParams();
			ctp.URL = URL;
			ctp.SiteName = SN;
			ctp.KioskName = KN;
			ctp.UnitName = UN;
			bwConnTest.RunWorkerAsync(ctp);
		}

		string XmlEncode(string strIn)
		{
			if (strIn == null) return null;

			StringBuilder builder = new StringBuilder();
			char[] chars = strIn.ToCharArray();

			foreach (char c in chars)
			{
				byte num = (byte)c;

				switch (num)
				{
					case 34:
					case 38:
					case 39:
					case 60:
					case 0x3e:
						builder.Append("&#");
						builder.Append(num);
						builder.Append(';');
						break;

					default:
						builder.Append(c);
						break;
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// ExecuteProc sends the integer value of a member as the ProcName field, so version goes
		/// out as "0".
		/// </summary>
		private enum KWSFunc
		{
			unknown = -1,
			version = 0,
			mon_kiosk_heartbeat = 1,
			mon_kiosk_event_query = 2,
			mon_kiosk_event_upload = 3,
			mon_kiosk_event_urgent_upload = 4,
			upd_con_update_needed = 10,
			upd_sys_update_needed = 11,
			upd_get_guid = 12,
			upd_con_list_custom = 13,
			upd_con_list_stdcomp = 14,
			upd_sys_list_stdcomp = 15,
			upd_file_log = 16,
			upd_con_update_complete = 17,
			upd_sys_update_complete = 18,
			upd_file_audit = 20,
			stat_save_summary = 30,
			stat_save_detail = 31,
			dtxml_con_list_stdcomp = 314,
		}

		/// <summary>
		/// Runs on the worker thread. Any failure is stored in e.Result as text, while an exception
		/// thrown here reaches RunWorkerCompleted as e.Error.
		/// </summary>
		private void bwConnTest_DoWork(object sender, DoWorkEventArgs e)
		{
			ConnTestParams connTestParams = (ConnTestParams)e.Argument;

			//verify connection
			oldcp = ServicePointManager.ServerCertificateValidationCallback;
			// The callback is set before the first post so both requests use it. It stays in force
			// for the whole process until RunWorkerCompleted restores oldcp.
			newcp = CertValidation;
			ServicePointManager.ServerCertificateValidationCallback = newcp;

			string tempstr = ExecuteProc(connTestParams, KWSFunc.version, null);
			string resultmsg;
			if(!ParsePostResponse(tempstr, out resultmsg))
			{
				e.Result = string.IsNullOrEmpty(resultmsg) ? ("An unknown error occurred.") : resultmsg;
				return;
			}
			if(!CS_Utility_Lib.Utils.IsNumeric(resultmsg))
			{
				e.Result = "An invalid version was returned.";
				return;
			}
			if(Convert.ToInt32(resultmsg) < MinServerVersion)
			{
				e.Result = ("Server version is less than the minimum required.");
				return;
			}
			
			NameValueCollection postparams = new NameValueCollection();
			// This second post passes no KWSFunc, so no ProcName field is sent, only XmlFormat.
			postparams.Add("XmlFormat", getServerXML(connTestParams.SiteName, connTestParams.KioskName, connTestParams.UnitName));
			tempstr = null;
			tempstr = ExecuteProc(connTestParams, null, postparams);
			if (!ParsePostResponse(tempstr, out resultmsg))
			{
				e.Result = (string.IsNullOrEmpty(resultmsg)) ? ("An unknown error occurred.") : resultmsg;
				return;
			}
			if (!CS_Utility_Lib.Utils.IsNumeric(resultmsg))
			{
				e.Result = "An invalid response was received from the server.";
				return;
			}
			// A null result is how RunWorkerCompleted tells success apart from a failure message.
			e.Result = null;
		}

		private void bwConnTest_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			abBusy.Enabled = false;
			// Restoring here rather than in DoWork means the callback comes back even when DoWork
			// threw.
			ServicePointManager.ServerCertificateValidationCallback = oldcp;
			if (e.Error != null)
				MessageBox.Show(this, "Failed to communicate with DormeRo Server.\r\n\r\n" + "Details:\r\n" + e.Error.Message, "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (e.Result == null)
				MessageBox.Show(this, "Successfully communicated with DormeRo Server.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
				MessageBox.Show(this, "Failed to communicate with DormeRo Server.\r\n\r\n" + "Details:\r\n" + e.Result.ToString(), "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
			Close();
		}

		/// <summary>
		/// Posts one request and always returns text instead of throwing.
		/// </summary>
		string ExecuteProc(ConnTestParams TestParams, KWSFunc? Proc, NameValueCollection Params)
		{
			// This message starts with neither "OK" nor "ERR", so ParsePostResponse gives false
			// with a null message, and DoWork reports "An unknown error occurred.".
			if (string.IsNullOrEmpty(TestParams.URL))
				return("No valid server URL specified.");
			if (Params == null)
				Params = new NameValueCollection(0);
			HttpPostFiles post = new HttpPostFiles(TestParams.URL);
			if (clientcert != null)
				post.ClientCertificates.Add(clientcert);
			if (Proc.HasValue)
				post.Add(new PostFile("ProcName", ((int)Proc.Value).ToString()));
			foreach (string k in Params.AllKeys)
			{
				// DoUrlEncode is turned off only for caller-supplied fields such as XmlFormat. The
				// ProcName field keeps its default.
				int index = post.Add(new PostFile(k, Params[k]));
				post[index].DoUrlEncode = false;
			}

			string result = null;
			try
			{
				result = post.Post(TestParams.Timeout);
			}
			catch (Exception ex)
			{
				// An exception is rewritten into the server's own error format, so
				// ParsePostResponse returns false with ex.Message as the detail.
				result = "ERR" + "\r\n" + ex.Message;
			}

			return result;
		}

		/// <summary>
		/// Splits a reply into a status and a body. "OK\r\n40705" gives true and "40705".
		/// "ERR\r\nbad" gives false and "bad". A bare "OK\r\n" gives true and an empty string.
		/// Null, empty or any other text gives false and null.
		/// </summary>
		bool ParsePostResponse(string ResponseString, out string ResponseMessage)
		{
			ResponseMessage = null;
			if (String.IsNullOrEmpty(ResponseString))
			{
				ResponseMessage = null;
				return false;
			}
			else if (ResponseString.StartsWith("OK\r\n"))
			{
				ResponseMessage = (ResponseString.Length > 4) ? ResponseString.Substring(4) : (string.Empty);
				return true;
			}
			else if (ResponseString.StartsWith("ERR\r\n"))
			{
				ResponseMessage = (ResponseString.Length > 5) ? ResponseString.Substring(5) : (string.Empty);
				return false;
			}
			ResponseMessage = null;
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ControlBox is false, so the user cannot close the dialog while the test is running.
		/// RunWorkerCompleted closes it.
		/// </summary>
		private void InitializeComponent()
		{
			this.abBusy = new System.Windows.Forms.ActivityBar();
			this.lblText = new System.Windows.Forms.Label();
			this.bwConnTest = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();
			// 
			// abBusy
			// 
			this.abBusy.BarItemSize = 5;
			this.abBusy.BarItemSpacing = 2;
			this.abBusy.BarItemStyle = System.Windows.Forms.BarItemStyles.Solid;
			this.abBusy.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.abBusy.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.abBusy.Location = new System.Drawing.Point(15, 6);
			this.abBusy.Name = "abBusy";
			this.abBusy.Size = new System.Drawing.Size(222, 18);
			this.abBusy.TabIndex = 0;
			this.abBusy.UpdateSpeed = 1000;
			// 
			// lblText
			// 
			this.lblText.AutoSize = true;
			this.lblText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblText.Location = new System.Drawing.Point(12, 27);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(222, 16);
			this.lblText.TabIndex = 1;
			this.lblText.Text = "Performing communication test...";
			// 
			// bwConnTest
			// 
			this.bwConnTest.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwConnTest_DoWork);
			this.bwConnTest.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwConnTest_RunWorkerCompleted);
			// 
			// FormServerTest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(246, 56);
			this.ControlBox = false;
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.abBusy);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormServerTest";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Communication Test";
			this.Load += new System.EventHandler(this.FormServerTest_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
