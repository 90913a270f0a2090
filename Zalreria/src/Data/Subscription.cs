/*
 * SQLite row type for the "Subscriptions" table, keyed by UniqueId. It derives from
 * Java.Lang.Object so instances can be handed to Android APIs, and ToString returns Name for
 * display.
 */
using System;

using Java.Lang;
using SQLite;

namespace Zalreria.Data
{
    [Table("Subscriptions")]
    public class Subscription : Java.Lang.Object
    {
        [PrimaryKey]
		public string UniqueId { get; set; }
		public string Name { get; set; }
        public int UnreadCount { get; set; }
		public string Image { get; set; }
		public string Category { get; set; }
		public string Description { get; set; }
		public bool Subscribed { get; set; }
        public int SortedPosition { get; set; }

        public Subscription()
        {
            // New instances start with a sorted position of -1 rather than 0.
            this.SortedPosition = -1;
        }
        
        public override string ToString()
        {
            return Name;
        }
    }
}
