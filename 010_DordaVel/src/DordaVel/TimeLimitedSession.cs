/*
 * Runs a per-session countdown and draws the remaining time as hh:mm:ss onto one bitmap, which is
 * sent to the configured toolbar controls. The constructor reads its settings from the owner's
 * collection, hooks the host's start, end and shutdown events, and creates the timer. On session
 * start the count is set to MaxSessionLength; when that is zero, callers drive the count through
 * StartTimer and StopTimer instead. Each tick subtracts one and redraws, and at zero the timer
 * stops and either ends the session or navigates to the expiry URL.
 */
using System;
using Dormero;
using Microsoft.Win32;

namespace DordaVel
{
    public class TimeLimitedSession
    {
        System.Drawing.Bitmap tmrImg;
        System.Drawing.Font tmrFont;
        System.Drawing.Color tmrFColor;
        System.Drawing.Color tmrBColor;
        /// <summary>
        /// Parallel arrays filled from ToolbarControlNames: index i holds the toolbar name and the
        /// control name for one entry.
        /// </summary>
        string[] tmrTB;
        string[] tmrImgCtrl;
        DormeRoTimer tmr;
        /// <summary>
        /// Zero selects manual mode, where only StartTimer sets the count.
        /// </summary>
        int countdownmax = 0;
        /// <summary>
        /// Seconds left; UpdateToolbar renders this through TimeSpan.FromSeconds.
        /// </summary>
        int currentcountdown = 0;
        string timeExpiredUrl;

        DordaVel _owner;
        /// <summary>
        /// Kept in fields so the shutdown handler can remove the same delegate instances it added.
        /// </summary>
        Dormero.OnShutdownDelegate shutdowndelegate;
        Dormero.OnStartSessionDelegate sessionstartdelegate;
        Dormero.OnEndSessionDelegate sessionenddelegate;

        public TimeLimitedSession(DordaVel owner)
        {
            _owner = owner;
            shutdowndelegate = new OnShutdownDelegate(Events_OnShutdownEvent);
            sessionstartdelegate = new OnStartSessionDelegate(Events_OnStartSessionEvent);
            sessionenddelegate = new OnEndSessionDelegate(Events_OnEndSessionEvent);
            Dormero.Events.OnShutdownEvent += shutdowndelegate;
            Dormero.Events.OnStartSessionEvent += sessionstartdelegate;
            Dormero.Events.OnEndSessionEvent += sessionenddelegate;
            tmr = new DormeRoTimer(1000);
            tmr.Tick += new DormeRoTimer.TickHandler(tmr_Tick);            
            // Settings must load before UpdateToolbar, which uses the bitmap, font and control
            // arrays that LoadSettings creates.
            LoadSettings();
            currentcountdown = 0;
            UpdateToolbar();
        }

        ~TimeLimitedSession()
        {
            if (tmr != null)
            {
                tmr.Dispose();
                tmr = null;
            }
            _owner = null;
            shutdowndelegate = null;
            sessionstartdelegate = null;
            sessionenddelegate = null;
        }
        private void tmr_Tick(DormeRoTimer tmr, EventArgs e)
        {
            currentcountdown--;
            UpdateToolbar();
            if (currentcountdown <= 0)
            {
                // The parameter shadows the field, so this.tmr is needed to reach the field.
                this.tmr.Stop();
                // An empty or missing expiry URL ends the session; otherwise the host navigates to
                // that URL.
                if (string.IsNullOrEmpty(timeExpiredUrl))
                    Dormero.Callbacks.EndSession();
                else
                    Dormero.Callbacks.Navigate(timeExpiredUrl);
            }
        }

        private void Events_OnEndSessionEvent()
        {
            tmr.Stop();
            // Draws 00:00:00 so the toolbar does not keep showing the old count after the session
            // ends.
            UpdateToolbar(0);
        }

        private void Events_OnStartSessionEvent()
        {
            if (countdownmax <= 0) // Manual mode - user is calling StartTimer method
                return;

            // Each session restarts from the full length, e.g. 300 shows as 00:05:00.
            currentcountdown = countdownmax;
            UpdateToolbar();
            tmr.Start();
        }
        private void Events_OnShutdownEvent()
        {
            Dormero.Events.OnShutdownEvent -= shutdowndelegate;
            Dormero.Events.OnStartSessionEvent -= sessionstartdelegate;
            Dormero.Events.OnEndSessionEvent -= sessionenddelegate;
            // Nulling the field lets the finalizer see that the timer is already disposed.
            tmr.Dispose();
            tmr = null;
        }
        private void LoadSettings()
        {         
            // The as cast gives null for an absent value, which tmr_Tick treats as ending the
            // session.
            timeExpiredUrl = _owner.Settings["TimeLimitedSession","TimeExpiredUrl"].CurrentValue as string;
            countdownmax = (int)_owner.Settings["TimeLimitedSession", "MaxSessionLength"].CurrentValue;
            tmrFont = new System.Drawing.Font((string)_owner.Settings["TimeLimitedSession", "FontName"].CurrentValue,
                (float)(int)_owner.Settings["TimeLimitedSession", "FontSize"].CurrentValue,
                (int)_owner.Settings["TimeLimitedSession", "FontBold"].CurrentValue > 0 ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);

            tmrImg = new System.Drawing.Bitmap((int)_owner.Settings["TimeLimitedSession", "ToolbarControlWidth"].CurrentValue,
                (int)_owner.Settings["TimeLimitedSession", "ToolbarControlHeight"].CurrentValue);
            tmrFColor = System.Drawing.ColorTranslator.FromHtml((string)_owner.Settings["TimeLimitedSession", "FontColor"].CurrentValue);
            tmrBColor = System.Drawing.ColorTranslator.FromHtml((string)_owner.Settings["TimeLimitedSession", "BackColor"].CurrentValue);
            // Entries are split on ';' and each entry on ':'. One part gives a control name with
            // an empty toolbar name; two or more parts give toolbar and control from the first
            // two. E.g. Main:Clock;Timer gives toolbars Main and empty, with controls Clock and
            // Timer.
            string[] tb = (!string.IsNullOrEmpty((string)_owner.Settings["TimeLimitedSession", "ToolbarControlNames"].CurrentValue)) ?
                ((string)_owner.Settings["TimeLimitedSession", "ToolbarControlNames"].CurrentValue).Split(';') : new string[0];
            string[] tb_reg_names;

            tb_reg_names = tb;
            tmrTB = new string[tb_reg_names.Length];
            tmrImgCtrl = new string[tb_reg_names.Length];
            string[] tb_el_parts;
            for (int i = 0; i < tb.Length; i++)
            {
                tmrTB[i] = string.Empty;
                tmrImgCtrl[i] = string.Empty;
                tb_el_parts = tb[i].Split(':');
                switch (tb_el_parts.Length)
                {
                    case 0: continue;
                    case 1:
                        tmrImgCtrl[i] = tb_el_parts[0]; 
                        break;
                    default:
                        tmrTB[i] = tb_el_parts[0]; 
                        tmrImgCtrl[i] = tb_el_parts[1]; 
                        break;
                }
            }
        }

        public int GetCurrentSecondsRemaining()
        {
            return currentcountdown;
        }

        /// <summary>
        /// Manual counterpart of the session-start handler, allowed only when MaxSessionLength is
        /// 0. The interval is the starting count in ticks, shown as seconds, and must be at least
        /// 1.
        /// </summary>
        public void StartTimer(int TimerInterval)
        {
            if (countdownmax != 0)
            {
                Dormero.Callbacks.EventLog(EventLogType.ERROR_ADDIN_WARNING, 
                    "DordaVel.TimeLimitedSession.StartTimer can only be called when MaxSessionLength is set to 0.");
                return;
            }

            if (TimerInterval < 1)
            {
                Dormero.Callbacks.EventLog(EventLogType.ERROR_ADDIN_WARNING, 
                    "TimerInterval must be greater than 0 in DordaVel.TimeLimitedSession.StartTimer.");
                return;
            }

            currentcountdown = TimerInterval;
            UpdateToolbar();
            tmr.Start();
        }

        public void StopTimer()
        {
            if (countdownmax != 0)
            {
                Dormero.Callbacks.EventLog(EventLogType.ERROR_ADDIN_WARNING, 
                    "DordaVel.TimeLimitedSession.StopTimer can only be called when MaxSessionLength is set to 0.");
                return;
            }

            tmr.Stop();
        }

        public bool IsManualMode()
        {
            return countdownmax == 0;
        }

        private void UpdateToolbar()
        {
            UpdateToolbar(currentcountdown);
        }

        private void UpdateToolbar(int sec)
        {
            // With no configured controls there is nothing to update, so no drawing is done.
            if (tmrTB.Length == 0)
                return;

            using (System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(tmrImg))
            {
                TimeSpan t = TimeSpan.FromSeconds(sec);

                // Only the Hours, Minutes and Seconds parts are shown, so whole days are not
                // included; 3725 seconds gives 01:02:05.
                string hms_hr = (t.Hours > 99) ? "99" : t.Hours.ToString("D2");
                string hms_min = (t.Minutes > 99) ? "99" : t.Minutes.ToString("D2");
                string hms_sec = (t.Seconds > 99) ? "99" : t.Seconds.ToString("D2");
                string time_remaining = hms_hr + ":" + hms_min + ":" + hms_sec;

                System.Drawing.SizeF size = gfx.MeasureString(time_remaining, tmrFont);
                // Centers the text: on a 40 by 40 bitmap, text measuring 30 by 10 is drawn at
                // 5,15.
                System.Drawing.PointF location = new System.Drawing.PointF(tmrImg.Width / 2f - size.Width / 2f, tmrImg.Height / 2f - size.Height / 2f);
                gfx.Clear(tmrBColor);
                gfx.DrawString(time_remaining, tmrFont, new System.Drawing.SolidBrush(tmrFColor), location);

                // The same bitmap is sent to every configured control.
                for (int i = 0; i < tmrTB.Length; i++)
                    Dormero.Callbacks.ToolbarControlSetBitmap(tmrTB[i], tmrImgCtrl[i], tmrImg);
            }
        }
    }
}
