/*
 * Wraps a Dormero callback timer. A positive Interval starts a native timer whose callbacks arrive
 * in KioTimer_Tick, which raises Tick only while Enabled is true. Stop and Enabled only gate
 * delivery; the native timer keeps running until Interval is reassigned or the object is disposed.
 */
using System;
using Dormero;

namespace DordaVel
{
    class DormeRoTimer : IDisposable
    {
        public event TickHandler Tick;

        private bool _disposed;
        private int _tmrID, _interval;
        bool _enabled;

        public int Interval
        {
            get
            {
                return _interval;
            }
            set
            {
                _interval = value;
                // Any assignment, even of the same value, stops the current timer and starts a new
                // one, so a positive value begins callbacks at once whatever Enabled is.
                InitializeTimer();
            }
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                // Only gates Tick; unlike Start it never creates a timer, so setting true with no
                // timer running delivers nothing.
                _enabled = value;
            }
        }

        public DormeRoTimer() : this(0)
        {

        }

        public DormeRoTimer(int interval)
        {
            _disposed = false;
            _enabled = false;
            _interval = interval;
            InitializeTimer();
        }

        ~DormeRoTimer()
        {
            Dispose(false);
        }

        private void InitializeTimer()
        {
            // Stopping first keeps at most one native timer per instance.
            if (_tmrID != 0)
            {
                Callbacks.StopTimer(_tmrID);
                _tmrID = 0;
            }

            // Zero or negative values leave no timer: new DormeRoTimer() followed by Start() calls
            // this again and still gets id 0, so Tick never fires until Interval is set positive.
            if (_interval > 0)
            {
                _tmrID = Callbacks.StartTimer((uint)_interval, new TimerCallback(KioTimer_Tick), null);
            }
            else
            {
                _tmrID = 0;
            }
        }

        private void KioTimer_Tick(object arg)
        {
            if (!_enabled || _tmrID == 0) // a 0 tmrID signifies an uninitialzed timer
                return;

            if(Tick != null)
                Tick(this, EventArgs.Empty);
        }

        public void Start()
        {
            _enabled = true;

            if (_tmrID == 0)
                InitializeTimer();
        }

        public void Stop()
        {
            _enabled = false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Only the explicit Dispose path resets managed state; the finalizer path just
                // stops the native timer.
                if (disposing)
                {
                    _enabled = false;
                    _interval = 0;
                    Tick = null;
                }
                
                if (_tmrID != 0)
                    Callbacks.StopTimer(_tmrID);

                _tmrID = 0;
                _disposed = true;
            }
        }

        public delegate void TickHandler(DormeRoTimer tmr, EventArgs e);
    }
}
