/*
 * Wraps an Entity Framework ObjectContext over the local cache store. It exposes one lazily
 * created query set per entity table and typed Add methods that queue new rows. Queued rows are
 * written when the context's SaveChanges runs.
 */
namespace SpExec.WebDrive.LocalCache.Model
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    
    public class Entities : ObjectContext
    {
        /// <summary>
        /// "name=Entities" tells Entity Framework to read the connection string named Entities from
        /// the application configuration. The second argument sets the default container, so bare
        /// entity set names like "CacheItems" resolve against it.
        /// </summary>
        public Entities()
            : base("name=Entities", "Entities")
        {
            // With lazy loading on, navigation properties such as CacheItem.CacheItemToUpload load
            // the related row on first read of an attached entity instead of returning null.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public Entities(string connectionString)
            : base(connectionString, "Entities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public Entities(EntityConnection connection)
            : base(connection, "Entities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<CacheItem> CacheItems
        {
            get
            {
                // The set is created on first access and then reused for the lifetime of this
                // context instance.
                if ((_CacheItems == null))
                {
                    _CacheItems = base.CreateObjectSet<CacheItem>("CacheItems");
                }
                return _CacheItems;
            }
        }
        private ObjectSet<CacheItem> _CacheItems;

        public ObjectSet<CacheItemToUpload> CacheItemToUploads
        {
            get
            {
                if ((_CacheItemToUploads == null))
                {
                    _CacheItemToUploads = base.CreateObjectSet<CacheItemToUpload>("CacheItemToUploads");
                }
                return _CacheItemToUploads;
            }
        }
        private ObjectSet<CacheItemToUpload> _CacheItemToUploads;

        public ObjectSet<OldCacheItemBeforeUpdate> OldCacheItemBeforeUpdates
        {
            get
            {
                if ((_OldCacheItemBeforeUpdates == null))
                {
                    _OldCacheItemBeforeUpdates = base.CreateObjectSet<OldCacheItemBeforeUpdate>("OldCacheItemBeforeUpdates");
                }
                return _OldCacheItemBeforeUpdates;
            }
        }
        private ObjectSet<OldCacheItemBeforeUpdate> _OldCacheItemBeforeUpdates;

        public void AddToCacheItems(CacheItem cacheItem)
        {
            // AddObject puts the entity in the Added state under the named set. Nothing reaches
            // the store until SaveChanges, and the string must match the container's entity set
            // name.
            base.AddObject("CacheItems", cacheItem);
        }

        public void AddToCacheItemToUploads(CacheItemToUpload cacheItemToUpload)
        {
            base.AddObject("CacheItemToUploads", cacheItemToUpload);
        }

        public void AddToOldCacheItemBeforeUpdates(OldCacheItemBeforeUpdate oldCacheItemBeforeUpdate)
        {
            base.AddObject("OldCacheItemBeforeUpdates", oldCacheItemBeforeUpdate);
        }
    }
}
