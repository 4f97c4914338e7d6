/*
 * Checks the local cache's Entity Framework model against a SQLite database rebuilt before each
 * test from the LocalCache.sql script beside the test binaries. One test saves a cache item with
 * its upload entry through one Entities context and reads it back through a second. The other
 * compares each property of each entity type in the embedded Model.ssdl store model with the
 * columns SQLite reports for the table of that name.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SpExec.WebDrive.LocalCache.Model;
using Xunit;

namespace Tests.LocalCache
{
    /// <summary>
    /// Runs only where System.Data.Entity carries its schema definitions: Mono's copy ships without
    /// them, so an ObjectContext cannot load any model there.
    /// </summary>
    public sealed class EntityFrameworkFactAttribute : FactAttribute
    {
        /// <summary>
        /// Type.GetType("Mono.Runtime") is non-null only on Mono, so the skip reason is set there
        /// and the test runs everywhere else.
        /// </summary>
        public EntityFrameworkFactAttribute()
        {
            if (Type.GetType("Mono.Runtime") != null)
                Skip = "Mono's System.Data.Entity has no EDM schema definitions";
        }
    }

    public class EntitiesTests
    {
        /// <summary>
        /// Deletes any LocalCache.db left in the base directory and runs the whole LocalCache.sql
        /// script as one command, so each test starts from the empty schema; returns the database
        /// path.
        /// </summary>
        private static string CreateDatabase()
        {
            string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalCache.db");
            // File.Delete does nothing when the file is absent, so the first run needs no check.
            File.Delete(db);
            using (var connection = new SQLiteConnection("data source=" + db))
            using (var command = connection.CreateCommand())
            {
                // Opening the connection creates the new, empty database file.
                connection.Open();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalCache.sql"));
                // The script is passed as one command text, so all of its statements run in this
                // one call.
                command.ExecuteNonQuery();
            }
            return db;
        }

        [EntityFrameworkFact]
        public void CacheItemWithItsUploadEntryIsSavedAndReadBackThroughANewContext()
        {
            CreateDatabase();
            Guid id = Guid.NewGuid();
            using (var context = new Entities())
            {
                // The same id is given to the item and to its upload entry, and it is the key the
                // second context looks the item up by.
                CacheItem item = CacheItem.CreateCacheItem("a.dss", "Inbox", 7, false, true, Guid.NewGuid(), false, id);
                // Attaching the upload entry through the navigation property lets one
                // AddToCacheItems and one SaveChanges insert both rows.
                item.CacheItemToUpload = CacheItemToUpload.CreateCacheItemToUpload(id, "author@example.org", new DateTime(2026, 1, 2), 3);
                context.AddToCacheItems(item);
                context.SaveChanges();
            }
            // A new context has nothing tracked, so the values asserted below come from the
            // database file.
            using (var context = new Entities())
            {
                // Single throws when no row or more than one row matches, so a lost or doubled
                // insert fails here.
                CacheItem read = context.CacheItems.Single(c => c.DictationId == id);
                Assert.Equal("a.dss", read.FileName);
                Assert.Equal("author@example.org", read.CacheItemToUpload.AccountName);
            }
        }

        /// <summary>
        /// A plain Fact, not EntityFrameworkFact: it only reads the model's XML and SQLite, so it
        /// runs on Mono too.
        /// </summary>
        [Fact]
        public void TheShippedDatabaseSchemaHoldsEveryColumnOfTheStoreModel()
        {
            string db = CreateDatabase();
            // The SSDL is taken from the resources of the assembly of Entities; the namespace is
            // read from its root, so the element lookups match whichever schema version it
            // declares.
            XDocument ssdl = XDocument.Load(typeof(Entities).Assembly.GetManifestResourceStream("Model.ssdl"));
            XNamespace ns = ssdl.Root.Name.Namespace;
            using (var connection = new SQLiteConnection("data source=" + db))
            {
                connection.Open();
                foreach (XElement entityType in ssdl.Root.Elements(ns + "EntityType"))
                {
                    var columns = new HashSet<string>();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "SELECT name FROM pragma_table_info(@table)";
                        command.Parameters.AddWithValue("@table", (string)entityType.Attribute("Name"));
                        using (var reader = command.ExecuteReader())
                            while (reader.Read())
                                columns.Add(reader.GetString(0));
                    }
                    // Only the model's columns are checked, so extra columns in the database still
                    // pass.
                    foreach (XElement property in entityType.Elements(ns + "Property"))
                        Assert.Contains((string)property.Attribute("Name"), columns);
                }
            }
        }
    }
}
