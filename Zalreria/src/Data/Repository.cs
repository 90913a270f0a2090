/*
 * Stores feed items and subscriptions in one SQLite file under the personal folder and answers
 * every query the app makes about them. Items and subscriptions are split into videos and news by
 * whether their link or id contains "youtube.com/", and most queries filter on that substring.
 * InitializeDatabase or RecreateTables should run first, because the other methods only open a
 * connection through CheckDatabase and never create the tables. Writes are deduplicated by
 * UniqueId, and subscription order is kept in a SortedPosition column that SetSortedPosition and
 * AssignSortedPositions maintain.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Zalreria.Data
{
    public static class Repository
    {

        /// <summary>
        /// Shared by all methods; it is set by InitializeDatabase or lazily by CheckDatabase, and
        /// replaced if InitializeDatabase runs again.
        /// </summary>
        private static SQLiteAsyncConnection database;
        public static List<FeedItem> Feeds { get; set; }

        /// <summary>
        /// Opens the database file and creates both tables, leaving existing tables and their rows
        /// in place.
        /// </summary>
        public static async Task InitializeDatabase()
        {
            string databasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "xreader_data");
            database = new SQLiteAsyncConnection(databasePath, false);
            await database.CreateTableAsync<FeedItem>();
            await database.CreateTableAsync<Subscription>();
        }

        /// <summary>
        /// Drops both tables and creates them again empty, so every stored item and subscription is
        /// lost.
        /// </summary>
        public static async Task RecreateTables()
        {
            CheckDatabase();
            await database.DropTableAsync<FeedItem>();
            await database.DropTableAsync<Subscription>();

            await database.CreateTableAsync<FeedItem>();
            await database.CreateTableAsync<Subscription>();

        }

        /// <summary>
        /// Moves subscriptions from the first id in these queries to the second, then deletes the
        /// feed items whose SourceLink is the first id.
        /// </summary>
        public static async Task FixData()
        {
            CheckDatabase();
            string updateQuery = "UPDATE Subscriptions SET UniqueId = 'http://feedsource.example/feeds/posts/default?alt=rss' WHERE UniqueId = 'http://feedsource.example/feeds/comments/default?alt=rss'";
            string deleteQuery = "DELETE FROM Feeds WHERE SourceLink = 'http://feedsource.example/feeds/comments/default?alt=rss';";
            await database.ExecuteAsync(updateQuery);
            await database.ExecuteAsync(deleteQuery);
        }
        /// <summary>
        /// Keeps only the newest count items by PublishDate in each group, videos and news,
        /// deleting the rest. With count 100 and 150 video rows, the 50 oldest videos go; with
        /// count 0 the subquery is empty and the whole group is deleted.
        /// </summary>
        public static async Task DeleteOldData(int count)
        {
            CheckDatabase();

            AsyncTableQuery<FeedItem> table = database.Table<FeedItem>();

            string query1 = String.Format("DELETE FROM Feeds WHERE UniqueId LIKE '%youtube.com/%' AND UniqueId NOT IN (SELECT UniqueId FROM Feeds WHERE UniqueId LIKE '%youtube.com/%' ORDER BY PublishDate DESC LIMIT {0})", count);
            string query2 = String.Format("DELETE FROM Feeds WHERE UniqueId NOT LIKE '%youtube.com/%' AND UniqueId NOT IN (SELECT UniqueId FROM Feeds WHERE UniqueId NOT LIKE '%youtube.com/%' ORDER BY PublishDate DESC LIMIT {0})", count);

            await database.ExecuteAsync(query1);
            await database.ExecuteAsync(query2);
        }
        /// <summary>
        /// With no topic, returns every non-video item newest first; otherwise only those whose
        /// Category equals topic.
        /// </summary>
        public static async Task<List<FeedItem>> GetNews(string topic = null)
        {
            CheckDatabase();
            var table = database.Table<FeedItem>();
            if (topic == null)
                return (await database.QueryAsync<FeedItem>("SELECT * FROM Feeds WHERE SourceLink NOT LIKE '%youtube.com/%' ORDER BY PublishDate DESC")).ToList();
            else
            {
                return await table.Where(x => x.SourceLink.Contains("youtube.com/") == false && x.Category == topic).OrderByDescending(x => x.PublishDate).ToListAsync();
            }
        }

        /// <summary>
        /// Returns null when no item has this UniqueId.
        /// </summary>
        public static async Task<FeedItem> GetNewsItem(string url)
        {
            CheckDatabase();
            return await database.Table<FeedItem>().Where(x => x.UniqueId == url).FirstOrDefaultAsync();
        }

        /// <summary>
        /// A topic that starts with "http" is matched against SourceLink as one source, any other
        /// topic against Category; null returns all videos newest first.
        /// </summary>
        public static async Task<List<FeedItem>> GetVideos(string topic = null)
        {
            CheckDatabase();
            var table = database.Table<FeedItem>();
            if (topic == null)
                return await database.Table<FeedItem>().Where(x => x.SourceLink.Contains("youtube.com/") == true).OrderByDescending(x => x.PublishDate).ToListAsync();

            else
                if (topic.StartsWith("http"))
                return await table.Where(x => x.SourceLink.Contains("youtube.com/") == true && x.SourceLink == topic).OrderByDescending(x => x.PublishDate).ToListAsync();
            else
                return await table.Where(x => x.SourceLink.Contains("youtube.com/") == true && x.Category == topic).OrderByDescending(x => x.PublishDate).ToListAsync();
        }

        /// <summary>
        /// Same selection as GetVideos, but for items whose SourceLink does not contain
        /// "youtube.com/".
        /// </summary>
        public static async Task<List<FeedItem>> GetFeeds(string topic = null)
        {
            CheckDatabase();
            var table = database.Table<FeedItem>();
            if (topic == null)
                return await table.Where(x => x.SourceLink.Contains("youtube.com/") == false).OrderByDescending(x => x.PublishDate).ToListAsync();
            else
                if (topic.StartsWith("http"))
                return await table.Where(x => x.SourceLink.Contains("youtube.com/") == false && x.SourceLink == topic).OrderByDescending(x => x.PublishDate).ToListAsync();
            else
                return await table.Where(x => x.SourceLink.Contains("youtube.com/") == false && x.Category == topic).OrderByDescending(x => x.PublishDate).ToListAsync();
        }
        /// <summary>
        /// Matches on the display Name, so several subscriptions can be returned for one name.
        /// </summary>
        public static async Task<List<Subscription>> GetSources(string sourceName)
        {
            CheckDatabase();
            var table = database.Table<Subscription>();
            return await table.Where(x => x.Name == sourceName).ToListAsync();
        }

        /// <summary>
        /// Non-video subscriptions, sorted with SortedPosition and Name; a null topic skips the
        /// Category filter.
        /// </summary>
        public static async Task<List<Subscription>> GetNewsSources(string topic = null)
        {
            CheckDatabase();
            var table = database.Table<Subscription>();
            if (topic == null)
                return await table.Where(x => x.UniqueId.Contains("youtube.com/") == false).OrderBy(x => x.SortedPosition).OrderBy (x => x.Name).ToListAsync();
            else
                return await table.Where(x => x.UniqueId.Contains("youtube.com/") == false && x.Category == topic).OrderBy(x => x.SortedPosition).OrderBy(x => x.Name).ToListAsync();
        }

        /// <summary>
        /// Returns null for an unknown url and also for any url containing "youtube.com/".
        /// </summary>
        public static async Task<Subscription> GetNewsSource(string url)
        {
            CheckDatabase();
            var table = database.Table<Subscription>();
            return await table.Where(x => x.UniqueId.Contains("youtube.com/") == false && x.UniqueId == url).FirstOrDefaultAsync();
        }

        public static async Task<List<Subscription>> GetVideoSources(string topic = null)
        {
            CheckDatabase();
            var table = database.Table<Subscription>();
            if (topic == null)
                return await table.Where(x => x.UniqueId.Contains("youtube.com/") == true).OrderBy(x => x.Name).ToListAsync();
            else
                return await table.Where(x => x.UniqueId.Contains("youtube.com/") == true && x.Category == topic).OrderBy(x => x.Name).ToListAsync();
        }

        /// <summary>
        /// Each item is looked up by UniqueId before insert, one query per item. Because each
        /// insert is awaited before the next lookup, a duplicate later in the same batch is found
        /// and skipped.
        /// </summary>
        public static async Task SaveFeeds(IEnumerable<FeedItem> newsItems)
        {
            CheckDatabase();
            foreach (var news in newsItems)
            {
                var feeds = await database.Table<FeedItem>().Where(x => x.UniqueId == news.UniqueId).ToListAsync();
                if (feeds.Count == 0)
                    await database.InsertAsync(news);
            }

        }

        /// <summary>
        /// Does nothing when no item has this id.
        /// </summary>
        public static async Task MarkAsRead(string uniqueId)
        {
            CheckDatabase();
            var item = await database.Table<FeedItem>().Where(x => x.UniqueId == uniqueId).FirstOrDefaultAsync();
            if (item != null)
            {
                item.Read = true;
                await database.UpdateAsync(item);
            }
        }

        public static async Task SetSortedPosition(string uniqueId, int newPosition, int oldPosition)
        {
            CheckDatabase();
            // Shifts every subscription in [newPosition, oldPosition) down one slot to open a gap
            // for the moved item. For example, moving from 5 to 2 turns positions 2, 3 and 4 into
            // 3, 4 and 5, and the item then takes 2. Moving the other way, (oldPosition,
            // newPosition] shifts up one slot.
            string query1 = String.Format("UPDATE Subscriptions SET SortedPosition = SortedPosition + 1 WHERE SortedPosition >= {0} AND SortedPosition < {1}", newPosition, oldPosition);
            await database.ExecuteAsync(query1);
            // Runs on every call, but only matches rows when newPosition is greater than
            // oldPosition. Moving from 2 to 5 turns positions 3, 4 and 5 into 2, 3 and 4. Neither
            // query touches the moved item itself, since both ranges leave oldPosition out.
            await database.ExecuteAsync("UPDATE Subscriptions SET SortedPosition = SortedPosition - 1 WHERE SortedPosition > ? AND SortedPosition <= ?", oldPosition, newPosition);

            // Looked up by UniqueId only; if none is found the other rows have still been shifted.
            var item = await database.Table<Subscription>().Where(x => x.UniqueId == uniqueId).FirstOrDefaultAsync();
            if (item != null)
            {
                item.SortedPosition = newPosition;
                await database.UpdateAsync(item);
            }
        }

        /// <summary>
        /// Renumbers the non-video subscriptions 0, 1, 2 and so on in Name order, one update per
        /// row; video subscriptions keep their positions.
        /// </summary>
        public static async Task AssignSortedPositions()
        {
            CheckDatabase();
            var items = await database.Table<Subscription>().Where(x => x.UniqueId.Contains("youtube.com/") == false).OrderBy(x => x.Name).ToListAsync();
            for (int i = 0; i < items.Count; i++)
            {
                Subscription sub = items[i];
                sub.SortedPosition = i;
                await database.UpdateAsync(sub);
            }
        }

        /// <summary>
        /// Inserts only subscriptions whose UniqueId is not stored yet; existing rows are not
        /// updated with new values.
        /// </summary>
        public static async Task SaveSubscriptions(IEnumerable<Subscription> subs)
        {
            CheckDatabase();
            foreach (var sub in subs)
            {
                var existing = await database.Table<Subscription>().Where(x => x.UniqueId == sub.UniqueId).ToListAsync();
                if (existing.Count == 0)
                {
                    await database.InsertAsync(sub);
                }
            }

        }
        /// <summary>
        /// Collects the UniqueIds of every subscription with this name first, then fetches and
        /// deletes each by id.
        /// </summary>
        public static async Task DeleteSubscriptions(string subName)
        {
            CheckDatabase();
            var all = await database.Table<Subscription>().Where(x => x.Name == subName).ToListAsync();
            var filter = all.Select(x => x.UniqueId).ToArray();
            foreach (var url in filter)
            {

                var sub = await database.Table<Subscription>().Where(x => x.UniqueId == url).FirstOrDefaultAsync();
                if (sub != null)
                    await database.DeleteAsync(sub);
            }
        }

        /// <summary>
        /// Opens a connection when none exists but creates no tables, so queries fail unless the
        /// tables were created earlier.
        /// </summary>
        private static void CheckDatabase()
        {
            if (database == null)
            {
                string databasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "xreader_data");
                database = new SQLiteAsyncConnection(databasePath, false);
            }
        }
    }
}
