using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BRIRONO.Shared.UtilityLib;
using BRIRONO.Shared.UtilityLib.ExtensionMethods;
using BRIRONO.Shared.UtilityLib.HttpPostHelper;
using BRIRONO.Shared.UtilityLib.Scheduling;
using Xunit;
using ZB = BRIRONO.Shared.UtilityLib.ZBase32Encoder;

namespace KioskSuite.Tests.UtilityLib
{
    /// <summary>
    /// Tests in this collection do not run in parallel with other WinForms tests.
    /// </summary>
    [Collection("WinForms UI")]   // builds or shows a form
    public class UtilityLibTests
    {
        static Schedule Make(ScheduleModes mode, DateTime start, int hours, short interval = 1)
        {
            var s = new Schedule { Mode = mode, Interval = interval, ActiveStartDate = start, ActiveEndDate = DateTime.MaxValue,
                                   StartTime = TimeSpan.FromHours(hours), Duration = TimeSpan.FromHours(1) };
            // Days is cleared so that only the days each test sets count.
            s.Days.Value = 0;
            return s;
        }

        [Fact]
        public void WeeklyScheduleFindsNextOccurrenceAndChecksTimes()
        {
            var s = Make(ScheduleModes.Weekly, new DateTime(2024, 1, 1), 9); // a Monday
            s.Days[DayOfWeek.Monday] = true;
            s.Days[DayOfWeek.Wednesday] = true;
            // 5 = 1 (bit 0) + 4 (bit 2).
            Assert.Equal(5, s.Days.Value); // WMI weekdays: Monday is bit 0, Wednesday bit 2
            Assert.Contains("week on Monday, Wednesday starting", s.ToString());

            // At Monday 10:00, Monday's 09:00-10:00 slot is over, so the next occurrence is
            // Wednesday.
            Assert.True(s.GetNextOccurrence(new DateTime(2024, 1, 1, 10, 0, 0), out var next));
            Assert.Equal(new DateTime(2024, 1, 3, 9, 0, 0), next.Start);
            Assert.Equal(new DateTime(2024, 1, 3, 10, 0, 0), next.End);

            Assert.True(s.CheckDateTime(new DateTime(2024, 1, 3, 9, 30, 0), out var current));
            Assert.Equal(next, current);
            Assert.Equal(next.GetHashCode(), current.GetHashCode());
            Assert.False(s.CheckDateTime(new DateTime(2024, 1, 3, 10, 0, 0))); // the end is not inside
            Assert.False(s.CheckDateTime(new DateTime(2024, 1, 2, 9, 30, 0))); // Tuesday is not set
        }

        [Fact]
        public void IntervalsAndMonthlyRules()
        {
            // Hourly, first 08:15, every 3 hours: from 10:40 the next is 11:15.
            var h = Make(ScheduleModes.Hourly, new DateTime(2024, 1, 1), 8, 3);
            h.StartTime = new TimeSpan(8, 15, 0);
            h.GetNextOccurrence(new DateTime(2024, 1, 1, 10, 40, 0), out var o);
            Assert.Equal(new DateTime(2024, 1, 1, 11, 15, 0), o.Start);
            // The same with a start time that has sub-millisecond ticks, as one taken from the clock.
            h.StartTime = new TimeSpan(8, 15, 0).Add(TimeSpan.FromTicks(5));
            h.GetNextOccurrence(new DateTime(2024, 1, 1, 10, 40, 0), out o);
            // The extra ticks carry into the result and are not rounded away.
            Assert.Equal(new DateTime(2024, 1, 1, 11, 15, 0).AddTicks(5), o.Start);

            // Day 31 in a 30-day month falls on day 30.
            var m = Make(ScheduleModes.MonthlySpecificDay, new DateTime(2024, 3, 31), 9);
            m.DayOfMonth = 31;
            m.GetNextOccurrence(new DateTime(2024, 4, 1), out o);
            Assert.Equal(new DateTime(2024, 4, 30, 9, 0, 0), o.Start);

            // The "last" (5th) Friday of a month with four Fridays is the fourth.
            var d = Make(ScheduleModes.MonthlyDynamicDay, new DateTime(2024, 2, 1), 9);
            d.Days[DayOfWeek.Friday] = true;
            // In dynamic mode, 5 means the last matching weekday of the month.
            d.DayOfMonth = 5;
            d.GetNextOccurrence(new DateTime(2024, 2, 1), out o);
            // The Fridays of February 2024 are the 2nd, 9th, 16th and 23rd.
            Assert.Equal(new DateTime(2024, 2, 23, 9, 0, 0), o.Start);
            Assert.Contains("on the last Friday", d.ToString());

            // Past the active end there is no occurrence.
            var e = Make(ScheduleModes.Daily, new DateTime(2024, 1, 1), 9);
            e.ActiveEndDate = new DateTime(2024, 1, 2, 12, 0, 0);
            Assert.False(e.GetNextOccurrence(new DateTime(2024, 1, 2, 10, 0, 0), out o));
            // A false result leaves the out value null.
            Assert.Null(o);
        }

        [Fact]
        public void ZBase32RoundTrips()
        {
            // One byte fills two 5-bit groups, 11110 and then 000 padded to 00000.
            Assert.Equal("6Y", ZB.Encode(new byte[] { 0xF0 }));
            // Non-ASCII text must survive the encode and decode round trip.
            Assert.Equal("kiosk \u00e9", ZB.DecodeString(ZB.Encode("kiosk \u00e9")));
            var g = Guid.NewGuid();
            Assert.Equal(g, ZB.DecodeGuid(g.ToZBase32()));
            Assert.Equal(-123456789L, ZB.DecodeInt64((-123456789L).ToZBase32()));
        }

        [Fact]
        public void StreamViewShowsItsWindowOnly()
        {
            var ms = new MemoryStream(Enumerable.Range(0, 100).Select(i => (byte)i).ToArray());
            ms.Position = 50; // past the view's start: the view must seek back
            var view = new StreamView(ms, 10, 5);
            var buf = new byte[20];
            // The view's length of 5 caps the read, even though 20 bytes were asked for.
            Assert.Equal(5, view.Read(buf, 0, 20));
            Assert.Equal(new byte[] { 10, 11, 12, 13, 14 }, buf.Take(5));
            Assert.Equal(-1, view.ReadByte());
            Assert.Equal(5, view.Seek(0, SeekOrigin.End)); // the end of the view is a valid position
            // Seeking past the end of the view is refused.
            Assert.Throws<NotSupportedException>(() => view.Seek(6, SeekOrigin.Begin));
            ms.Position = 0; // moved behind the view's back
            Assert.Throws<InvalidOperationException>(() => view.Position);
        }

        [Fact]
        public void HttpPostHelperPostsFieldsAndFile()
        {
            // Port 0 lets the OS pick a free port, which the HttpListener then takes once the
            // TcpListener has stopped.
            var tl = new TcpListener(IPAddress.Loopback, 0); tl.Start();
            int port = ((IPEndPoint)tl.LocalEndpoint).Port; tl.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string contentType = null, body = null;
            // The server thread answers exactly one request.
            var server = new Thread(() =>
            {
                var ctx = listener.GetContext();
                contentType = ctx.Request.ContentType;
                using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                var reply = Encoding.UTF8.GetBytes("got " + body.Length);
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            });
            server.Start();
            using (var post = new HttpPostHelper("http://127.0.0.1:" + port + "/upload"))
            {
                post.AddFormField("kiosk", "lobby 1");
                post.AddFile("log", "kiosk.log", "text/plain", Encoding.UTF8.GetBytes("line one"));
                string reply = post.GetResponseString(Encoding.UTF8);
                // The thread is joined before body is read, so its writes to body and contentType
                // are complete.
                server.Join();
                listener.Stop();
                Assert.Equal("got " + body.Length, reply);
            }
            // 9 is the length of "boundary=".
            string boundary = contentType.Substring(contentType.IndexOf("boundary=") + 9);
            Assert.StartsWith("multipart/form-data", contentType);
            Assert.Contains("Content-Disposition: form-data; name=\"kiosk\"", body);
            Assert.Contains("lobby 1", body);
            Assert.Contains("name=\"log\"; filename=\"kiosk.log\"", body);
            // The closing delimiter right after the file data shows the file is the last part.
            Assert.Contains("line one\r\n--" + boundary + "--", body);
            Assert.True(body.IndexOf("lobby 1") < body.IndexOf("line one")); // fields go before files
        }

        [Fact]
        public void NamedLockSerialisesEqualNames()
        {
            var locks = new NamedLock();
            object a = locks.GetLock("printer");
            Assert.Same(a, locks.GetLock("printer"));
            Assert.NotSame(a, locks.GetLock("scanner"));
            int inside = 0, most = 0;
            var threads = Enumerable.Range(0, 4).Select(_ => new Thread(() =>
            {
                for (int i = 0; i < 20; i++)
                    locks.RunWithLock("printer", () => { most = Math.Max(most, Interlocked.Increment(ref inside)); Thread.Sleep(1); Interlocked.Decrement(ref inside); });
            })).ToList();
            threads.ForEach(t => t.Start());
            threads.ForEach(t => t.Join());
            // Equal names never let two holders in together.
            Assert.Equal(1, most);
            Assert.Equal(42, locks.RunWithLock("printer", () => 42));
            locks.RemoveLock("printer");
            // After RemoveLock, the same name gives a new lock object.
            Assert.NotSame(a, locks.GetLock("printer"));
        }

        [Fact]
        public void CrossProcessLockExcludesOtherHoldersAndCountsEnters()
        {
            string name = "kiosk-" + Guid.NewGuid().ToString("N");
            using (var held = CrossProcessLock.EnterLock(name))
            {
                // The mutex name gets the Global\ prefix.
                Assert.Equal(@"Global\" + name, held.Name);
                bool other = true;
                var t = new Thread(() => { other = CrossProcessLock.TryEnterLock(name, 50, out var l); l.Dispose(); });
                t.Start(); t.Join();
                Assert.False(other); // the mutex belongs to this thread
                held.Enter();        // reentrant for its owner
                // Two enters with no exits make Dispose throw.
                Assert.Throws<LockImbalanceException>(() => held.Dispose()); // two enters, no exits
            }
            var free = CrossProcessLock.Create(name);
            // Exit without a matching Enter throws.
            Assert.Throws<LockImbalanceException>(() => free.Exit());
            Assert.True(free.TryEnter());
            free.Exit();
            free.Dispose();
        }

        [Fact]
        public void EventInvokerRunsHandlerOnTheSyncObjectsThread()
        {
            Form form = null;
            int uiThread = 0, handlerThread = 0;
            var ready = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                form = new Form();
                // Reading Handle creates the window on this thread, so later Invoke calls are
                // marshalled here.
                var h = form.Handle;
                uiThread = Thread.CurrentThread.ManagedThreadId;
                form.Load += (s, e) => ready.Set();
                Application.Run(form);
            });
            // WinForms needs an STA thread.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ready.WaitOne(30000));
            EventHandler handler = (s, e) => handlerThread = Thread.CurrentThread.ManagedThreadId;
            // With a sync object given, the handler runs on that object's thread.
            handler.Raise(this, EventArgs.Empty, form);
            Assert.Equal(uiThread, handlerThread);
            handler.Raise(this, EventArgs.Empty); // no sync object: the caller's thread
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, handlerThread);
            // The form belongs to the UI thread, so Close goes through Invoke. Closing it ends
            // Application.Run and the thread.
            form.Invoke((Action)form.Close);
            Assert.True(ui.Join(10000));
        }
    }
}
