using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Dormero;
using Xunit;

namespace KioskSuite.Tests.DormeroApi
{
    // Events and the host stand-in's records are process-wide: every test that raises them shares this collection.
    [Collection("Dormero host")]
    public unsafe class EventsTests
    {
        /// <summary>
        /// Builds a native array of UTF-16 string pointers, the form the Do...Event entry points
        /// read; the count is passed separately. With no values the block holds a single unused
        /// slot.
        /// </summary>
        internal static char** Strings(params string[] values)
        {
            IntPtr* a = (IntPtr*)Marshal.AllocHGlobal(IntPtr.Size * (values.Length + 1));
            for (int i = 0; i < values.Length; i++)
                a[i] = Marshal.StringToHGlobalUni(values[i]);
            return (char**)a;
        }

        [Fact]
        public void SessionEventsReachTheirHandlersUntilRemoved()
        {
            // Handlers are removed in finally, so a failure never leaves them on the process-wide
            // events.
            var seen = new List<string>();
            OnStartupDelegate startup = () => seen.Add("startup");
            OnStartSessionDelegate session = () => seen.Add("session");
            OnStartSession2Delegate session2 = a => seen.Add("session2 " + a.hpStringGuid);
            OnInstallUpdateDelegate update = () => seen.Add("update");
            OnEndSessionDelegate end = () => seen.Add("end");
            OnShutdownDelegate shutdown = () => seen.Add("shutdown");
            Events.OnStartupEvent += startup; Events.OnStartSessionEvent += session; Events.OnStartSession2Event += session2;
            Events.OnInstallUpdateEvent += update; Events.OnEndSessionEvent += end; Events.OnShutdownEvent += shutdown;
            try
            {
                Events.DoStartupEvent();
                Events.DoStartSessionEvent();
                // fixed pins the string so the event can read the GUID through the raw pointer.
                fixed (char* guid = "{6F9619FF-8B86-D011-B42D-00CF4FC964FF}")
                    Events.DoStartSession2Event(guid);
                Events.DoInstallUpdateEvent();
                Events.DoEndSessionEvent();
                Events.DoShutdownEvent();
            }
            finally
            {
                Events.OnStartupEvent -= startup; Events.OnStartSessionEvent -= session; Events.OnStartSession2Event -= session2;
                Events.OnInstallUpdateEvent -= update; Events.OnEndSessionEvent -= end; Events.OnShutdownEvent -= shutdown;
            }
            // Raised after the handlers are removed, so no second "startup" may appear.
            Events.DoStartupEvent();
            Assert.Equal(new[] { "startup", "session", "session2 {6F9619FF-8B86-D011-B42D-00CF4FC964FF}", "update", "end", "shutdown" }, seen);
        }

        [Fact]
        public void PageAndScriptErrorEventsCarryEveryValue()
        {
            PageLogEventArgs log = null; PageErrorEventArgs error = null; ScriptErrorEventArgs script = null;
            OnPageLogDelegate onLog = a => log = a;
            OnPageErrorDelegate onError = a => error = a;
            OnScriptErrorDelegate onScript = a => script = a;
            Events.OnPageLogEvent += onLog; Events.OnPageErrorEvent += onError; Events.OnScriptErrorEvent += onScript;
            try
            {
                fixed (char* page = "Home", url = "http://kiosk/a", frame = "main", message = "x is undefined")
                {
                    // 30 and 2 arrive as cSecDuration and cPrintCount.
                    Events.DoPageLogEvent(page, url, 30, 2);
                    Events.DoPageErrorEvent(url, frame, 404);
                    Events.DoScriptErrorEvent(12, 5, 438, message, url);
                }
            }
            finally
            {
                Events.OnPageLogEvent -= onLog; Events.OnPageErrorEvent -= onError; Events.OnScriptErrorEvent -= onScript;
            }
            Assert.Equal(new object[] { "Home", "http://kiosk/a", 30, 2 }, new object[] { log.hpStringPage, log.hpStringUrl, log.cSecDuration, log.cPrintCount });
            Assert.Equal(new object[] { "http://kiosk/a", "main", 404 }, new object[] { error.hpStringUrl, error.hpStringFrame, error.lStatusCode });
            Assert.Equal(new object[] { 12, 5, 438, "x is undefined", "http://kiosk/a" },
                new object[] { script.lErrorLine, script.lErrorCharacter, script.lErrorCode, script.hpErrorMessage, script.hpErrorURL });
        }

        [Fact]
        public void InputDeviceEventsCarryDataAndFieldsAndReturnTheCancel()
        {
            InputDeviceEventArgs a1 = null; InputDeviceEventArgs2 a2 = null; InputDeviceEventArgs3 a3 = null;
            OnInputDeviceDelegate h1 = a => a1 = a;
            // Only the second handler cancels. Its flag is written back as 1 and the others as 0.
            OnInputDeviceDelegate2 h2 = a => { a2 = a; a.fCancelNavigate = true; };
            OnInputDeviceDelegate3 h3 = a => a3 = a;
            Events.OnInputDeviceEvent += h1; Events.OnInputDeviceEvent2 += h2; Events.OnInputDeviceEvent3 += h3;
            // Starting at -1 shows each flag was written, not left as it was.
            int c1 = -1, c2 = -1, c3 = -1;
            // Only the address of document is used; the third event passes it through as
            // pIHtmlDocument2.
            byte document;
            try
            {
                fixed (char* url = "http://kiosk/form")
                {
                    Events.DoInputDeviceEvent(3, 1, url, Strings("%B4111^DOE/J^"), 1, &c1);
                    Events.DoInputDeviceEvent2(3, 1, url, Strings("raw"), 1, Strings("Name", "Zip"), Strings("JOHN", "12345"), 2, &c2);
                    // An empty data array with count 0 gives an empty hpData.
                    Events.DoInputDeviceEvent3(4, 0, url, Strings(), 0, Strings("Name"), Strings("JANE"), 1, &document, &c3);
                }
            }
            finally
            {
                Events.OnInputDeviceEvent -= h1; Events.OnInputDeviceEvent2 -= h2; Events.OnInputDeviceEvent3 -= h3;
            }
            Assert.Equal(new[] { 0, 1, 0 }, new[] { c1, c2, c3 });
            Assert.Equal(new object[] { 3, 1, "http://kiosk/form", "%B4111^DOE/J^" }, new object[] { a1.iDevice, a1.hBrowser, a1.hpStringURL, a1.hpData[0] });
            Assert.Equal(new[] { "raw", "Name", "JOHN", "Zip", "12345" },
                new[] { a2.hpData[0], a2.hpFields[0].hpStringName, a2.hpFields[0].hpStringValue, a2.hpFields[1].hpStringName, a2.hpFields[1].hpStringValue });
            Assert.Equal(4, a3.iDevice);
            Assert.Empty(a3.hpData);
            Assert.Equal("JANE", a3.hpFields[0].hpStringValue);
            Assert.Equal((IntPtr)(&document), a3.pIHtmlDocument2);
        }

        [Fact]
        public void HostReadsBackHandledFlagsAndPinPadAnswers()
        {
            // With no handlers, the pin pad is not cancelled and a result counts as valid.
            Assert.False(Events.DoPinPadEvent());
            fixed (char* pin = "1234")
                Assert.True(Events.DoPinPadResultEvent(true, pin));

            char digit = '\0';
            // Handled only from the dial pad with this number. -1 counts as a dial-pad press; 0
            // does not.
            OnPhoneDialerDelegate dialer = a => a.bEventHandled = a.bDialPad && a.hpStringPhoneNumber == "5551234";
            OnVolumeButtonDelegate volume = a => a.bEventHandled = a.bUp;
            OnPhoneDtmfRecvDelegate dtmf = d => digit = d;
            // Both pin-pad handlers share the ref flag. cancel sets it and keep leaves it alone,
            // so the result stays cancelled.
            OnPinPadDelegate cancel = (ref bool c) => c = true;
            OnPinPadDelegate keep = (ref bool c) => { };
            // "1234" is entered but "4321" is expected, so valid is false.
            OnPinPadResultDelegate check = r => r.valid = r.pinEntered == "4321";
            Events.OnPhoneDialerEvent += dialer; Events.OnVolumeButtonEvent += volume; Events.OnPhoneDtmfRecvEvent += dtmf;
            Events.OnPinPadEvent += cancel; Events.OnPinPadEvent += keep; Events.OnPinPadResultEvent += check;
            int dialHandled = -1, dialNotHandled = -1, upHandled = -1, downHandled = -1;
            bool cancelled, valid;
            try
            {
                fixed (char* name = "Phone", number = "5551234", pin = "1234")
                {
                    Events.DoPhoneDialerEvent(name, number, -1, &dialHandled);
                    Events.DoPhoneDialerEvent(name, number, 0, &dialNotHandled);
                    Events.DoVolumeButtonEvent(name, 1, &upHandled);
                    Events.DoVolumeButtonEvent(name, 0, &downHandled);
                    Events.DoPhoneDtmfRecvEvent('#');
                    cancelled = Events.DoPinPadEvent();
                    valid = Events.DoPinPadResultEvent(true, pin);
                }
            }
            finally
            {
                Events.OnPhoneDialerEvent -= dialer; Events.OnVolumeButtonEvent -= volume; Events.OnPhoneDtmfRecvEvent -= dtmf;
                Events.OnPinPadEvent -= cancel; Events.OnPinPadEvent -= keep; Events.OnPinPadResultEvent -= check;
            }
            Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { dialHandled, dialNotHandled, upHandled, downHandled });
            Assert.Equal('#', digit);
            Assert.True(cancelled);
            Assert.False(valid);
        }

        [Fact]
        public void BrowserAndAclEventsReturnTheHandlersDecision()
        {
            CreateBrowserEventArgs created = null; DestroyBrowserEventArgs destroyed = null; BeforeCreateBrowserEventArgs before = null;
            OnCreateBrowserDelegate onCreate = a => created = a;
            OnDestroyBrowserDelegate onDestroy = a => destroyed = a;
            // Cancels only a tab opening an ads URL, so only the second call below is cancelled.
            OnBeforeCreateBrowserDelegate onBefore = a => { before = a; a.fCancelNavigate = a.fIsTab && a.hpStringURL.Contains("ads"); };
            // Blocks browsing to ads URLs; anything else keeps the default decision.
            OnACLDelegate onAcl = a => { if (a.tACL == ACLType.Browsing && a.hpStringURL.Contains("ads")) a.tDecision = ACLDecision.Block; };
            Events.OnCreateBrowserEvent += onCreate; Events.OnDestroyBrowserEvent += onDestroy;
            Events.OnBeforeCreateBrowserEvent += onBefore; Events.OnACLEvent += onAcl;
            // Only the pointer's identity is checked, so four bytes are enough.
            IWebBrowser2* browser = (IWebBrowser2*)NativeHeap.Ptr(NativeHeap.Alloc(4));
            int cancelTab = -1, cancelWindow = -1, blocked, allowed, scripting;
            try
            {
                fixed (char* context = "http://kiosk/", ads = "http://ads.example/x", home = "http://kiosk/home")
                {
                    Events.DoBeforeCreateBrowserEvent(browser, 0, context, ads, 0, &cancelWindow);
                    Events.DoBeforeCreateBrowserEvent(browser, 0x40, context, ads, 1, &cancelTab);
                    blocked = Events.DoACLEvent((int)ACLType.Browsing, ads);
                    allowed = Events.DoACLEvent((int)ACLType.Browsing, home);
                    // Scripting on the same URL stays Default because the handler looks only at
                    // Browsing.
                    scripting = Events.DoACLEvent((int)ACLType.Scripting, ads);
                }
                Events.DoCreateBrowserEvent(browser, (int)BrowserType.Popup, 0, 1);
                Events.DoDestroyBrowserEvent(browser);
            }
            finally
            {
                Events.OnCreateBrowserEvent -= onCreate; Events.OnDestroyBrowserEvent -= onDestroy;
                Events.OnBeforeCreateBrowserEvent -= onBefore; Events.OnACLEvent -= onAcl;
            }
            Assert.Equal(new[] { 1, 0 }, new[] { cancelTab, cancelWindow });
            Assert.Equal(new object[] { 0x40u, "http://kiosk/", true }, new object[] { before.uiFlags, before.hpStringURLContext, before.fIsTab });
            Assert.Equal(new[] { (int)ACLDecision.Block, (int)ACLDecision.Default, (int)ACLDecision.Default }, new[] { blocked, allowed, scripting });
            Assert.Equal(new object[] { BrowserType.Popup, 1, true }, new object[] { created.wBrowserType, created.iBrowserNumber, created.fIsTab });
            Assert.Equal((IntPtr)browser, created.pIWebBrowser2);
            Assert.Equal(created.pIWebBrowser2, destroyed.pIWebBrowser2);
        }

        [Fact]
        public void ToolbarPressReadsTheControlAndReturnsHandled()
        {
            // The toolbar block holds its name as a CStringW at offset 128. The event reads it
            // through pToolbar, giving "Main".
            int toolbar = NativeHeap.Alloc(132);
            ((ATL.CStringW*)NativeHeap.Ptr(toolbar + 128))->m_pszData = NativeHeap.NewString("Main");
            CKioControl* control = (CKioControl*)NativeHeap.Ptr(NativeHeap.Alloc(sizeof(CKioControl)));
            control->type = (int)ToolbarButtonType.CustomLink;
            control->id.m_pszData = NativeHeap.NewString("btnHelp");
            control->desc.m_pszData = NativeHeap.NewString("Help");
            // These become a Rectangle of width 110 - 10 = 100 and height 45 - 5 = 40.
            control->left = 10; control->top = 5; control->right = 110; control->bottom = 45;
            control->runtimeId = 7;
            control->pToolbar = toolbar;
            control->url.m_pszData = NativeHeap.NewString("http://kiosk/help");
            var seen = new List<ToolbarButtonPressEventArgs>();
            // Handled only for btnHelp, so the Home press returns false.
            OnToolbarButtonPressDelegate onPress = a => { seen.Add(a); a.handled = a.id == "btnHelp"; };
            Events.OnToolbarButtonPressEvent += onPress;
            bool link, home;
            try
            {
                link = Events.DoToolbarButtonPressEvent(control);
                // As a Home button the press carries no url, though the control still holds one.
                control->type = (int)ToolbarButtonType.Home;
                control->id.m_pszData = NativeHeap.NewString("btnHome");
                home = Events.DoToolbarButtonPressEvent(control);
            }
            finally
            {
                Events.OnToolbarButtonPressEvent -= onPress;
            }
            Assert.True(link);
            Assert.False(home);
            Assert.Equal(new object[] { ToolbarButtonType.CustomLink, 7, "Main", "btnHelp", "Help", "http://kiosk/help", new System.Drawing.Rectangle(10, 5, 100, 40) },
                new object[] { seen[0].type, seen[0].runtimeId, seen[0].toolbarName, seen[0].id, seen[0].desc, seen[0].url, seen[0].bounds });
            Assert.Null(seen[1].url);
        }
    }
}
