using System;
using SydaTor;
using Xunit;

namespace KioskSuite.Tests.SydaTor
{
    public class BrimetixPreviewCtrlTests
    {
        private class Bag : IPropertyBag
        {
            public int Read(string pszPropName, out object pVar, IErrorLog pErrorLog)
            {
                pVar = pszPropName == "WindowName" ? "Cam1" : null;
                return pVar == null ? unchecked((int)0x80070057) : 0;
            }

            public int Write(string pszPropName, ref object pVar) => 0;
        }

        [Fact]
        public void PropertyBagNamesThePreviewWindow()
        {
            using (var control = new BrimetixPreviewCtrl())
            {
                Assert.Equal(0, ((IPersistPropertyBag)control).Load(new Bag(), null));
                Assert.Equal("Cam1", control.WindowName);

                // The page's host enables safety options one by one; none is claimed before it asks.
                var safety = (IObjectSafety)control;
                Guid iid = Guid.Empty;
                int supported, enabled;
                safety.GetInterfaceSafetyOptions(ref iid, out supported, out enabled);
                Assert.Equal(3, supported);
                Assert.Equal(0, enabled);
                Assert.Equal(0, safety.SetInterfaceSafetyOptions(ref iid, 2, 2));
                Assert.NotEqual(0, safety.SetInterfaceSafetyOptions(ref iid, 4, 4));
                safety.GetInterfaceSafetyOptions(ref iid, out supported, out enabled);
                Assert.Equal(2, enabled);
            }
        }
    }
}
