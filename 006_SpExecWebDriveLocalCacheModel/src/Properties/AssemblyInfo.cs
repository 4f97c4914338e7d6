using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;

// The entity model's schema and its one relationship, as the entity classes name them.
[assembly: EdmSchema]
[assembly: EdmRelationship("LocalCacheModel", "CacheItem_CacheItemToUpload", "CacheItem", RelationshipMultiplicity.One, typeof(SpExec.WebDrive.LocalCache.Model.CacheItem), "CacheItemToUpload", RelationshipMultiplicity.ZeroOrOne, typeof(SpExec.WebDrive.LocalCache.Model.CacheItemToUpload), true)]
