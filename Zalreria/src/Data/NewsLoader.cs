/*
 * Keeps news and video feed items and the user's subscriptions in step between a remote service
 * and the local Repository. LoadNews and LoadVideos first make sure subscriptions are stored,
 * fetching and saving them from the service when none are. LoadNews, LoadVideos and
 * GetFeedsByTopic then ask the service for feed JSON. Signed-in users are asked by date cursor,
 * and other users by the serialized list of subscription ids. ProcessFeeds turns the reply into
 * FeedItem objects, which are saved. Ids containing "youtube.com/" mark videos throughout, and
 * Subscribe and Unsubscribe update the local store only after the service has accepted the change
 * for a signed-in user.
 */
namespace Zalreria.Data
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using Android.Content;
    using Android.Text;
    using Android.Util;
    using Code;
    using HtmlAgilityPack;
    using Java.Net;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class NewsLoader
    {
        /// <summary>
        /// Prefix joined to the logo file name, taken from the service's Logo field or the resource
        /// file's Image attribute, to form each Subscription.Image.
        /// </summary>
        private const string BaseLogoPath = "http://news-service.example/Logos/";

        /// <summary>
        /// Returns false when no usable subscription list or feed JSON comes back, and true once
        /// the parsed items are saved. numArticles is passed through to the service as the
        /// requested count.
        /// </summary>
        public static async Task<bool> LoadNews(int numArticles)
        {
            var localFeeds = await Repository.GetNews();
            // Default cursor while too few items are stored: a random day between four and two
            // years back (see RandomDate).
            var lastNewsDate = RandomDate();

            // The newest stored publish date becomes the cursor only when more than one item
            // exists. With exactly one item the random date is kept.
            if (localFeeds != null && localFeeds.Count > 1)
            {
                lastNewsDate = localFeeds.Select(x => x.PublishDate).Max();
            }

            var newsSources = await Repository.GetNewsSources();

            if (newsSources == null || newsSources.Count < 1) // Only if no subs, otherwise don't bother fetching every time
            {
                var subsResult = await ServiceHelper.GetSubscriptions();

                // The reply must look like a JSON array, because ProcessSubs parses it with
                // JArray.Parse.
                if (subsResult == null || !subsResult.StartsWith("[")) // Invalid data?
                {
                    return false;
                }
                else
                {
                    // ProcessSubs stores the news and video groups itself and returns every parsed
                    // subscription, videos included. ProcessFeeds later uses that list to look up
                    // each item's source.
                    newsSources = await ProcessSubs(subsResult);

                    await Repository.SaveSubscriptions(newsSources);  // Save the subscriptions to the database
                }
            }

            string feedResult = null;

            // Signed-in users get items newer than the date cursor ('new'). Otherwise the service
            // receives the JSON list of stored subscription ids and no date cursor.
            if (ServiceHelper.EncryptedUsername != null)
            {
                feedResult = await ServiceHelper.GetFeeds(numArticles, "all", lastNewsDate, "new");
            }
            else
            {
                var subs = await Repository.GetNewsSources();
                feedResult = await ServiceHelper.GetFeedsAlt(JSONHelper.SerializeJSON(subs.Select(x => x.UniqueId).ToList()), "all", numArticles);
            }

            // ProcessFeeds additionally needs the reply to be a JSON array of item objects.
            if (feedResult == null || !IsValidJson(feedResult))
            {
                return false;
            }
            else
            {
                var feeds = ProcessFeeds(feedResult, newsSources);

                await Repository.SaveFeeds(feeds); //save FeedItems to Database
            }

            return true;
        }

        /// <summary>
        /// Same flow as LoadNews, but for the 'ytvids' feed, with video subscriptions as the source
        /// list.
        /// </summary>
        public static async Task<bool> LoadVideos(int numArticles)
        {
            var localVideos = await Repository.GetVideos();
            var lastVideoDate = RandomDate();

            if (localVideos != null && localVideos.Count > 1)
            {
                // Publish dates later than now are left out, so a future-dated video cannot push
                // the cursor ahead.
                lastVideoDate = localVideos.Select(x => x.PublishDate).Where(x => x < DateTime.UtcNow).Max();
            }

            var videoSources = await Repository.GetVideoSources();

            if (videoSources == null || videoSources.Count < 1)
            {
                var subsResult = await ServiceHelper.GetSubscriptions();

                if (subsResult == null || !subsResult.StartsWith("["))
                {
                    return false;
                }
                else
                {
                    videoSources = await ProcessSubs(subsResult);

                    await Repository.SaveSubscriptions(videoSources);  // Save the subscriptions to the database
                }
            }

            string feedResult = null;

            if (ServiceHelper.EncryptedUsername != null)
            {
                feedResult = await ServiceHelper.GetFeeds(numArticles, "ytvids", lastVideoDate, "new");
            }
            else
            {
                var subs = await Repository.GetVideoSources(); 
                feedResult = await ServiceHelper.GetFeedsAlt(JSONHelper.SerializeJSON(subs.Select(x => x.UniqueId).ToList()), "ytvids", numArticles);
            }

            if (feedResult == null || !IsValidJson(feedResult))
            {
                return false;
            }
            else
            {
                var feeds = ProcessFeeds(feedResult, videoSources);

                await Repository.SaveFeeds(feeds); //save FeedItems to Database
            }

            return true;
        }

        /// <summary>
        /// Fetches one topic's items and returns them after saving. Returns null when the reply is
        /// missing or not JSON.
        /// </summary>
        public static async Task<List<FeedItem>> GetFeedsByTopic(string topic, int numArticles)
        {
            var lastNewsDate = RandomDate();
            var type = string.Empty;

            await GetDateAndType(topic, lastNewsDate, type);

            string feedResult = null;

            if (ServiceHelper.EncryptedUsername != null)
            {
                feedResult = await ServiceHelper.GetFeeds(numArticles, topic, lastNewsDate, "new");
            }
            else
            {
                List<Subscription> subs;

                // A topic counts as video when it contains 'youtube.com/', equals 'videos' or ends
                // with '-vids'. For example, 'music-vids' selects video sources and 'tech' selects
                // news sources.
                if(topic.Contains("youtube.com/") || topic == "videos" || topic.EndsWith("-vids")) 
                    subs = await Repository.GetVideoSources();
                else
                    subs = await Repository.GetNewsSources();
                
                feedResult = await ServiceHelper.GetFeedsAlt(JSONHelper.SerializeJSON(subs.Select(x => x.UniqueId).ToList()), topic, numArticles);
            }

            if (feedResult != null && IsValidJson(feedResult))
            {
                List<FeedItem> feeds;

                // The same test picks which subscription list ProcessFeeds matches each item's
                // Source against.
                if (topic.Contains("youtube.com/") || topic == "videos" || topic.EndsWith("-vids"))
                {
                    var subs = await Repository.GetVideoSources();
                    feeds = ProcessFeeds(feedResult, subs);
                }
                else
                {
                    var subs = await Repository.GetNewsSources();
                    feeds = ProcessFeeds(feedResult, subs);
                }

                await Repository.SaveFeeds(feeds); //save FeedItems to Database

                return feeds;
            }

            return null;
        }

        /// <summary>
        /// Subscribes to every entry in the bundled subscriptions resource whose Name equals
        /// sourceName. When nothing matches, the filtered set is empty.
        /// </summary>
        public static async Task<bool> Subscribe(string sourceName, Context context)
        {
            var subs = await SubsFromFile(context);
			var subsRequired = subs.Where(x => x.Name == sourceName);

            if (ServiceHelper.EncryptedUsername != null)
            {
                // For a signed-in user the service must accept the ids before anything is saved
                // locally, so a failed call leaves local subscriptions unchanged.
                var success = await ServiceHelper.AddSubscriptions(subsRequired.Select(x => x.UniqueId).ToList());

                if (success)
                {
                    await Repository.SaveSubscriptions(subsRequired);
                    return true;
                }
                return false;
            }
            else
            {
                await Repository.SaveSubscriptions(subsRequired);
                return true;
            }
        }

        /// <summary>
        /// Removes every stored subscription named sourceName.
        /// </summary>
        public static async Task<bool> Unsubscribe(string sourceName, Context context)
        {
            var subsFound = await Repository.GetSources(sourceName);
            
            if (ServiceHelper.EncryptedUsername != null)
            {
                var successful = true;

                // Every id is sent even after a failure, and local deletion happens only if all
                // calls succeed. With no stored match the loop does nothing and deletion still
                // runs.
                foreach (var s in subsFound) 
                {
                    var success = await ServiceHelper.Unsubscribe(s.UniqueId);
                    if (!success)
                        successful = false;
                }
               
                if (successful)
                {
                    await Repository.DeleteSubscriptions(sourceName); //Actually Remove Subscription
                    return true;
                }
                return false;
            }
            else
            {
                await Repository.DeleteSubscriptions(sourceName); //Actually Remove Subscription
                return true;
            }
        }

        /// <summary>
        /// Works out a pagination cursor and direction for a topic, starting two years back with
        /// 'new'. A URL topic with stored items, and the 'ytvids' and 'all' topics, switch to
        /// 'old'. They then take the earliest stored publish date that is not in the future,
        /// falling back to the two-years-back date when none qualify.
        /// </summary>
        private static async Task GetDateAndType(string topic, DateTime dateTime, string type)
        {
            dateTime = DateTime.UtcNow.AddYears(-2);
            type = "new"; // Paginations token that if it's less continue from that date or if it's > end with that date

            if (topic.StartsWith("http"))
            {
                List<FeedItem> feedArticles;
                if (topic.Contains("youtube.com/"))
                    feedArticles = await Repository.GetVideos(topic);
                else
                    feedArticles = await Repository.GetNews(topic);

                if (feedArticles.Count() > 0) //Only if there are actual articles, else keep Random date
                {
                    type = "old";
                    dateTime = feedArticles.Select(x => x.PublishDate).Where(x => x < DateTime.Now).DefaultIfEmpty(dateTime).Min();
                }
            }

            if (topic == "ytvids")
            {
                type = "old";
                var localVideos = await Repository.GetVideos();
                dateTime = localVideos.Select(x => x.PublishDate).Where(x => x < DateTime.Now).DefaultIfEmpty(dateTime).Min();
            }
            else if (topic == "all")
            {
                type = "old";
                var localNews = await Repository.GetNews();
                dateTime = localNews.Select(x => x.PublishDate).Where(x => x < DateTime.Now).DefaultIfEmpty(dateTime).Min();
            }
        }

        /// <summary>
        /// Returns true when the text parses as any JSON token. Parse errors and any other
        /// exception are written to the console and give false.
        /// </summary>
        private static bool IsValidJson(string json)
        {
            try
            {
                JToken.Parse(json);

                return true;
            }
            catch (JsonReaderException jex)
            {
                Console.WriteLine(jex.Message); // Not valid json
                return false;
            }
            catch (Exception ex) //some other exception
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Parses the service's subscription array. Each element's UniqueId, Name, Category and
        /// Logo fields fill a Subscription that is marked subscribed with no unread items.
        /// </summary>
        public static async Task<List<Subscription>> ProcessSubs(string subsResult)
        {
            var subs = JArray.Parse(subsResult);
            var sbs = from subr in subs.Children() // Create a List of subscriptions
                      select new Subscription
                      {
                          UniqueId = (string)subr["UniqueId"],
                          Name = (string)subr["Name"],
                          Category = (string)subr["Category"],
                          Image = BaseLogoPath + (string)subr["Logo"],
                          Subscribed = true,
                          UnreadCount = 0
                      };

			// An id containing 'youtube.com/' marks a video source. News sources are ordered by
			// Name, while video sources keep the service's order.
			var newsSubscriptions = sbs.Where(xr => !xr.UniqueId.Contains("youtube.com/")).OrderBy(x => x.Name).ToList();
			var videoSubscriptions = sbs.Where(xr => xr.UniqueId.Contains("youtube.com/")).ToList();

			await Repository.SaveSubscriptions(newsSubscriptions);
			await Repository.SaveSubscriptions(videoSubscriptions);

		    return sbs.ToList();
        }

        /// <summary>
        /// Builds one FeedItem per array element from its Id, PublishDate, Title, Content, Source
        /// and SourceName fields, then copies the logo and category of the matching subscription.
        /// </summary>
        private static List<FeedItem> ProcessFeeds(string feedResult, IEnumerable<Subscription> subs)
        {
            var feeds = JArray.Parse(feedResult);

			var feedList = new List<FeedItem>();

			foreach (var feedr in feeds.Children())
			{
				var item = new FeedItem();

				item.UniqueId = (string)feedr["Id"];
				item.PublishDate = (DateTime)feedr["PublishDate"];
				item.Title = DecodeHtml((string)feedr["Title"]);
				item.Content = DecodeHtml((string)feedr["Content"]);

				// Video items take their thumbnail from the id and get no ImageType, subtitle or
				// empty-content default. Other items use ImageUrl, falling back to the first
				// suitable image in the raw content.
				if (item.UniqueId.Contains("youtube.com/"))
				{
					item.ImageUrl = GetYouTubeImage(item.UniqueId);
				}
				else
				{
					item.ImageUrl = (string)feedr["ImageUrl"];

					if (item.ImageUrl == null) //try to get image from content
					{
						item.ImageUrl = ExtractImageUrl((string)feedr["Content"]);
					}
					item.ImageType = (string)feedr["ImageType"];
					if (item.ImageType != null) {
						item.ImageType = item.ImageType.Trim();
					}
				}

				if (!item.UniqueId.Contains("youtube.com/") && item.Content == null)
				{
					item.Content = string.Empty;
				}

				if (!item.UniqueId.Contains("youtube.com/"))
				{
					// The subtitle comes from the raw, undecoded content. ExtractParagraph strips
					// tags and decodes entities, then DecodeHtml runs once more over the text.
					item.Subtitle = DecodeHtml(ExtractParagraph((string)feedr["Content"]));
				}

				item.SourceLink = (string)feedr["Source"];
				// Single needs exactly one subscription whose UniqueId equals the item's Source.
				// None or several throw InvalidOperationException, which aborts the whole batch.
				var sub = subs.Single(xr => xr.UniqueId == item.SourceLink);
				item.SourceName = (string)feedr["SourceName"];
				item.SubImage = sub.Image;
				item.Category = sub.Category;

				feedList.Add(item);
			}
			return feedList;
        }

        /// <summary>
        /// Turns HTML into plain text: the parsed document's inner text is trimmed, then passed
        /// through Android's Html.FromHtml so leftover entities are decoded.
        /// </summary>
        private static string ExtractParagraph(string htmlContent)
        {
            try
            {
                var doc = new HtmlDocument();
                doc.LoadHtml(htmlContent);

                return Html.FromHtml(doc.DocumentNode.InnerText.Trim()).ToString();
            }
            catch
            {
                // If parsing fails, the untouched content is used, trimmed; no content gives an
                // empty paragraph.
                return (htmlContent ?? string.Empty).Trim();
            }
        }

        /// <summary>
        /// Returns the src of the first img whose src contains '.jpg' or '.png', after URL-decoding
        /// the content. Any exception during decoding or parsing gives null.
        /// </summary>
        private static string ExtractImageUrl(string htmlContent)
        {
            try
            {
                htmlContent = URLDecoder.Decode(htmlContent);

                var doc = new HtmlDocument();
                doc.LoadHtml(htmlContent);

                // Get all the Images
                var qry = doc.DocumentNode.Descendants()
                    .Where(x => x.Name == "img")
                    .Where(x => x.GetAttributeValue("src", "").Contains(".jpg") || x.GetAttributeValue("src", "").Contains(".png"));

                foreach (var imgTag in qry)
                {
                    // Exclude the Google Ads Images
                    if (imgTag.ParentNode.Name == "a" && imgTag.ParentNode.ParentNode.Name == "td")
                        continue;
                    else
                    {
                        // With a width attribute the image qualifies only above 150. A width that
                        // fails to parse becomes 0 and is skipped, so width='100%' is skipped
                        // while width='600' is returned. Without the attribute the image is
                        // returned at once.
                        var widthAtt = imgTag.Attributes.AttributesWithName("width");
                        if (widthAtt.Count() > 0) {
                            // Exclude images 150px wide or less
                            int width = 0;
                            int.TryParse(widthAtt.First().Value, out width);
                            if (width <= 150) continue;
                            return imgTag.GetAttributeValue("src", null);
                        }
                        return imgTag.GetAttributeValue("src", null);
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        private static string GetYouTubeImage(string url)
        {
            var regexExp = new System.Text.RegularExpressions.Regex(@"(?:youtube\.com\/(?:[^\/]+\/.+\/|(?:v|e(?:mbed)?)\/|.*[?&]v=)|youtu\.be\/)([^""&?\/ ]{11})", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            var m = regexExp.Match(url);

            String videoId;
            if (m.Success)
                videoId = m.Groups[1].Value;
            else
                return null;

            return string.Format("http://img.youtube.com/vi/{0}/hqdefault.jpg", videoId); // 480x360
        }

        /// <summary>
        /// Decodes HTML entities, such as &amp;amp; to &amp;. If decoding throws, the input is
        /// returned unchanged.
        /// </summary>
        private static string DecodeHtml(string html)
        {
            try
            {
                return System.Net.WebUtility.HtmlDecode(html);
            }
            catch
            {
                return html;
            }
        }

        /// <summary>
        /// Reads the raw subscriptions XML resource and builds unsubscribed entries ordered by
        /// Name, with the Link attribute becoming UniqueId. Each Subscription element needs Name,
        /// Link, Description, Image and Category attributes, because a missing one makes .Value
        /// throw.
        /// </summary>
        private static async Task<List<Subscription>> SubsFromFile(Context context)
        {
            string content;
            using (var reader = new StreamReader(context.Resources.OpenRawResource(Resource.Raw.subscriptions)))
                content = await reader.ReadToEndAsync();

            return XDocument.Parse(content).Element("Subscriptions").Elements("Subscription")
                                            .OrderBy(x => x.Attribute("Name").Value)
                                            .Select(x => new Subscription
                                            {
                                                Name = x.Attribute("Name").Value,
                                                UniqueId = x.Attribute("Link").Value,
                                                Description = x.Attribute("Description").Value,
                                                Image = BaseLogoPath + x.Attribute("Image").Value,
                                                Subscribed = false,
                                                Category = x.Attribute("Category").Value
                                            }).ToList();
        }

        /// <summary>
        /// Returns a random day between four and two years before now. For example, with a span of
        /// 730 days, Next(730) yields 0 to 729. The result then runs from exactly four years back
        /// to one day short of two years back.
        /// </summary>
        private static DateTime RandomDate()
        {
            DateTime start = DateTime.UtcNow.AddYears(-4);
            DateTime end = DateTime.UtcNow.AddYears(-2);
            Random gen = new Random();
            int range = (end - start).Days;

            return start.AddDays(gen.Next(range));
        }

    }
}
