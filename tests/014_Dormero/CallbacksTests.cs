using System.Threading;
using Dormero;
using Xunit;

namespace KioskSuite.Tests.DormeroApi
{
    /// <summary>
    /// Shares the host collection with the event tests, because the host's records are
    /// process-wide.
    /// </summary>
    [Collection("Dormero host")]
    public class CallbacksTests
    {
        [Fact]
        public void TimerStartedThroughCallbacksFiresUntilStopped()
        {
            int fired = 0;
            object argument = null;
            var twice = new ManualResetEventSlim();
            // An id of 0 would mean no timer was started. twice is set on the second tick.
            int id = Callbacks.StartTimer(20, arg => { argument = arg; if (Interlocked.Increment(ref fired) == 2) twice.Set(); }, "tick");
            Assert.NotEqual(0, id);
            Assert.True(twice.Wait(5000), "the timer did not fire twice");
            int stoppedAt;
            // Stopping the timer and reading the count under HostLock, then waiting 200 ms, shows
            // that no tick lands after the stop.
            lock (Callbacks.HostLock)
            {
                Callbacks.StopTimer(id);
                stoppedAt = fired;
            }
            Thread.Sleep(200);
            Assert.Equal(stoppedAt, fired);
            Assert.Equal("tick", argument);
        }

        [Fact]
        public void CallsReachTheHostInTheirFullForm()
        {
            // Requests is shared, so it is cleared under its own lock.
            lock (Callbacks.Requests)
                Callbacks.Requests.Clear();
            // With the last argument true, post data is URL-encoded: "a b" becomes a%20b and "1&2"
            // becomes 1%262. With false it passes as is. An empty array gives empty post data.
            Callbacks.Navigate("http://kiosk/f", "_self", false, new[] { new HttpDataArg { name = "a b", value = "1&2" }, new HttpDataArg { name = "c", value = "3" } }, true);
            Callbacks.Navigate("http://kiosk/g", "", true, new[] { new HttpDataArg { name = "a", value = "1&2" } }, false);
            Callbacks.Navigate("http://kiosk/h", "", true, new HttpDataArg[0], true);
            Assert.False(Callbacks.CaptureVideo(1, "clip.avi", 10));
            // The request is recorded as OpenModelessDialog2 at position 0,0.
            Assert.Equal(0, Callbacks.OpenModelessDialog(300, 200, WindowPos.TopCenter, "T", 255, "http://kiosk/d"));
            Assert.Equal(new[]
            {
                "Navigate http://kiosk/f target=_self noHistory=False post=a%20b=1%262&c=3 headers=",
                "Navigate http://kiosk/g target= noHistory=True post=a=1&2 headers=",
                "Navigate http://kiosk/h target= noHistory=True post= headers=",
                "CaptureVideo device=1 file=clip.avi seconds=10 preview=False window=",
                "OpenModelessDialog2 300x200 TopCenter at 0,0 title=T alpha=255 url=http://kiosk/d",
            }, Callbacks.Requests);
        }
    }
}
