using MovieMaker.DataCache.Interfaces;
using MovieMaker.DependencyInjection;
using System;
using System.Collections.Generic;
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
    }
}
