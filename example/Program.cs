/*
 * Main builds a dictionary-backed registry and a console logger, hands both to CacheFactory, which
 * registers an ISystemFont in the registry, then prints each font's display value.
 */
using MovieMaker.DataCache.Interfaces;
using MovieMaker.DependencyInjection;
using MovieMaker.LogFactory;
using MovieMaker.LogFactory.ITF;
using System;
using System.Collections.Generic;

namespace MovieMaker.DataCache.Example
{
    /// <summary>
    /// Does the larger program's part: hands in a service registry and a logger, then lists the fonts.
    /// </summary>
    internal static class Program
    {
        private class ServiceCollection : IServiceCollection
        {
            /// <summary>
            /// Keyed by type argument, so there is one instance per service type, and a repeat
            /// registration replaces the earlier one.
            /// </summary>
            private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

            public void AddSingleton<TService>(TService instance) {
                _services[typeof(TService)] = instance;
            }

            public TService Get<TService>() {
                // Throws KeyNotFoundException when nothing was registered under exactly this type
                // argument.
                return (TService)_services[typeof(TService)];
            }
        }

        private class ConsoleLog : ILog
        {
            public void Log(LogType logType, string message, Exception err) {
                // The exception is not printed.
                Console.WriteLine(logType + ": " + message);
            }
        }

        private static void Main() {
            var services = new ServiceCollection();
            new CacheFactory(services, new ConsoleLog());
            foreach (var item in services.Get<ISystemFont>().GetSystemFont()) {
                Console.WriteLine(item.DisplayValue);
            }
        }
    }
}
