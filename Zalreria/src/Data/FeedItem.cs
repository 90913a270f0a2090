/*
 * SQLite row for one feed article in the Feeds table, keyed by UniqueId; Read is a per-article
 * flag stored with it.
 */
using System;

using SQLite;

namespace Zalreria.Data
{
    [Table("Feeds")]
    public class FeedItem : Java.Lang.Object
    {
        /// <summary>
        /// Each row is found by this id, so it must be unique across all feeds.
        /// </summary>
        [PrimaryKey]
        public string UniqueId { get; set; }
        public DateTime PublishDate { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Subtitle { get; set; }
        public string ImageUrl { get; set; }
        public string ImageType { get; set; }
        public string SourceLink { get; set; }
        public string SourceName { get; set; }
        public string SubImage { get; set; }
        public string Category { get; set; }
        public bool Read { get; set; }
    }
}
