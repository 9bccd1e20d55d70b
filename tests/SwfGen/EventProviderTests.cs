using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Stubs.ZGen;
using SWFGENLib;
using Xunit;

namespace Tests.SwfGen
{
    public class EventProviderTests
    {
        private readonly ZGenEventSource source = new ZGenEventSource();
        private readonly List<string> calls = new List<string>();

        private _IZGenEvents_Event Provider()
        {
            // The runtime makes the provider named by ComEventInterface over the component object.
            var attr = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IZGenEvents_Event), typeof(ComEventInterfaceAttribute));
            // NonPublic in the binding flags lets this reach the provider's constructor even if it
            // is not public; source is its only argument.
            return (_IZGenEvents_Event)Activator.CreateInstance(attr.EventProvider, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { source }, null);
        }

        private void OnText(object pdisp) => calls.Add("text:" + pdisp);

        [Fact]
        public void AddedHandlerGetsItsEventOnly()
        {
            var provider = Provider();
            provider.OnSubText += OnText;
            provider.OnSubImage += p => calls.Add("image:" + p);

            Assert.Equal(2, new List<int>(source.Cookies).Count);
            source.Raise(s => s.OnSubText("frame 1"));
            Assert.Equal(new[] { "text:frame 1" }, calls);
        }

        [Fact]
        public void RemoveUnadvisesOnlyTheFirstMatchingSink()
        {
            var provider = Provider();
            // Removing before anything was added must do nothing and use no cookie, so the first
            // add below gets cookie 1.
            provider.OnSubText -= OnText;
            provider.OnSubText += OnText;
            provider.OnSubText += OnText;
            provider.OnSubSound += p => calls.Add("sound");

            provider.OnSubText -= OnText;
            provider.OnSubText -= new _IZGenEvents_OnSubTextEventHandler(p => { });
            provider.OnBeforeSubText -= p => { };

            // Cookie 1 went with the first remove; 2 (second OnText) and 3 (sound) stay, while the
            // unmatched delegate and the never-advised event change nothing.
            Assert.Equal(new[] { 2, 3 }, source.Cookies);
            source.Raise(s => s.OnSubText("x"));
            Assert.Equal(new[] { "text:x" }, calls);
        }

        [Fact]
        public void DisposeUnadvisesEverySink()
        {
            var provider = Provider();
            provider.OnSubText += OnText;
            provider.OnSubFrameLabel += OnText;

            ((IDisposable)provider).Dispose();

            Assert.Empty(source.Cookies);
            source.Raise(s => s.OnSubText("after"));
            Assert.Empty(calls);
        }
    }
}
