using MovieMaker.DataCache.Interfaces;
using MovieMaker.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Xunit;

namespace MovieMaker.DataCache.Tests
{
    public class CacheFactoryTests
    {
        private class ServiceCollection : IServiceCollection
        {
            public readonly List<KeyValuePair<Type, object>> Registered = new List<KeyValuePair<Type, object>>();

            public void AddSingleton<TService>(TService instance) {
                Registered.Add(new KeyValuePair<Type, object>(typeof(TService), instance));
            }
        }

        [Fact]
        public void RegistersOneFontServiceAndReturnsWhileFontsLoad() {
            var services = new ServiceCollection();

            // Under Mono the font load never ends (no WPF), so returning here shows that it runs
            // in the background. GetSystemFont() is not called: it would wait for good.
            new CacheFactory(services, null);

            var registration = Assert.Single(services.Registered);
            Assert.Equal(typeof(ISystemFont), registration.Key);
            Assert.Equal("SystemFontManage", registration.Value.GetType().Name);
        }

        [Fact]
        public void TwoFirstCallsAtOnceDoNotThrow() {
            var failures = 0;
            for (var round = 0; round < 100; round++) {
                var services = new ServiceCollection();
                new CacheFactory(services, null);
                var fonts = (ISystemFont)services.Registered[0].Value;

                // The load never ends under Mono, so the test ends it: it swaps in an event of its own.
                var loaded = new ManualResetEventSlim(false);
                fonts.GetType().GetField("_ResetSlim", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fonts, loaded);
                var callers = new Thread[2];
                for (var i = 0; i < callers.Length; i++) {
                    callers[i] = new Thread(() => {
                        try { fonts.GetSystemFont(); }
                        catch (Exception) { Interlocked.Increment(ref failures); }
                    });
                    callers[i].Start();
                }
                Thread.Sleep(round % 3);
                loaded.Set();
                foreach (var caller in callers) {
                    caller.Join();
                }
            }
            Assert.Equal(0, failures);
        }
    }
}
