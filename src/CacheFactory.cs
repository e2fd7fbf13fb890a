/*
 * Registers one shared font-list service, whose font loading starts as soon as this constructor
 * runs.
 */
using MovieMaker.DataCache.Interfaces;
using MovieMaker.DataCache.Manage;
using MovieMaker.DependencyInjection;
using MovieMaker.LogFactory.ITF;

namespace MovieMaker.DataCache
{
    public class CacheFactory
    {
        public CacheFactory(IServiceCollection service,ILog logger) {
            service.AddSingleton<ISystemFont>(new SystemFontManage(logger));
        }
    }
}
