// Stand-in for the news service the app talks to (DESIGN.md 6): catalog and items from data/, users in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace NewsServer
{
	/// <summary>
	/// Runs a small in-process web service whose news catalog is read once from data/sources.json
	/// at start and whose users live only in an in-memory dictionary, locked wherever handlers
	/// touch it. Item ages in minutes become publish dates counted back from a start time cut to
	/// the whole second, and feed responses list the newest first. Signed endpoints find the user
	/// whose encrypted name matches the text before the last colon of the Authentication header,
	/// then compare the rest with an HMAC of the method, the Timestamp header and the unescaped
	/// path. Handlers that read a JSON string array from the body or query treat input that does
	/// not parse as null, and the image routes return a built-in picture chosen by file extension
	/// alone.
	/// </summary>
	record Item(string Id, int Age, string Title, string Content, string ImageUrl, string ImageType);
	record Source(string UniqueId, string Name, string Category, string Logo, Item[] Items);
	record Article(string Id, DateTime PublishDate, string Title, string Content, string ImageUrl, string ImageType, string Source, string SourceName);

	public static class NewsService
	{
		class User { public string Hash, Encrypted; public List<string> Subs = new List<string>(); }
		record NewUser(string Username, string Password, string Email);

		static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAABHNCSVQICAgIfAhkiAAAAA1JREFUCJlj+P///38ACfsD/QjR6B4AAAAASUVORK5CYII=");
		static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACwAAAAAAQABAAACAkQBADs=");
		static readonly byte[] Jpeg = Convert.FromBase64String("/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAAYEBQYFBAYGBQYHBwYIChAKCgkJChQODwwQFxQYGBcUFhYaHSUfGhsjHBYWICwgIyYnKSopGR8tMC0oMCUoKSj/2wBDAQcHBwoIChMKChMoGhYaKCgoKCgoKCgoKCgoKCgoKCgoKCgoKCgoKCgoKCgoKCgoKCgoKCgoKCgoKCgoKCgoKCj/wAARCAABAAEDASIAAhEBAxEB/8QAFQABAQAAAAAAAAAAAAAAAAAAAAj/xAAUEAEAAAAAAAAAAAAAAAAAAAAA/8QAFAEBAAAAAAAAAAAAAAAAAAAAAP/EABQRAQAAAAAAAAAAAAAAAAAAAAD/2gAMAwEAAhEDEQA/AKpAB//Z");

		/// <summary>Builds the service on <paramref name="url"/>, starts it (without blocking) and returns it.</summary>
		public static WebApplication Start(string url = "http://127.0.0.1:80")
		{
			var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
			builder.Logging.ClearProviders();
			var app = builder.Build();
			app.Urls.Add(url);

			var sources = JsonSerializer.Deserialize<Source[]>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "sources.json")));
			var byId = sources.ToDictionary(s => s.UniqueId);
			var now = DateTime.UtcNow;
			now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
			var users = new Dictionary<string, User>();

			// Ids arrive as they are or URL-encoded (TopicsActivity encodes them).
			Source Find(string id) => id == null ? null : byId.GetValueOrDefault(id) ?? byId.GetValueOrDefault(Uri.UnescapeDataString(id));
			User Signed(HttpRequest r)
			{
				string ts = r.Headers["Timestamp"], auth = r.Headers["Authentication"];
				int colon = auth?.LastIndexOf(':') ?? -1;
				if (string.IsNullOrEmpty(ts) || colon < 0) return null;
				lock (users)
				{
					var user = users.Values.FirstOrDefault(u => u.Encrypted == auth.Substring(0, colon));
					return user != null && auth.Substring(colon + 1) == Sign(user.Hash, r.Method + "\n" + ts + "\n" + Uri.UnescapeDataString(r.Path.Value)) ? user : null;
				}
			}
			IEnumerable<Article> Items(IEnumerable<Source> from) => from.SelectMany(s => s.Items.Select(i =>
				new Article(i.Id, now.AddMinutes(-i.Age), i.Title, i.Content, i.ImageUrl, i.ImageType, s.UniqueId, s.Name))).OrderByDescending(i => i.PublishDate);
			int Count(HttpRequest r) => int.TryParse(r.Query["count"], out var n) ? n : int.MaxValue;

			app.Use((ctx, next) =>
			{
				ctx.Request.Path = Regex.Replace(ctx.Request.Path.Value ?? "", "/{2,}", "/");
				return next();
			});
			app.UseRouting();

			app.MapPost("/api/users/create", async (HttpRequest r) =>
			{
				var u = JsonSerializer.Deserialize<NewUser>(await Body(r));
				if (string.IsNullOrWhiteSpace(u?.Username) || string.IsNullOrEmpty(u.Password)) return Json("Invalid user", 400);
				lock (users)
				{
					if (users.ContainsKey(u.Username)) return Json("Username existing");
					users[u.Username] = new User { Hash = u.Password, Encrypted = Encrypt(u.Username) };
				}
				return Json("Successful");
			});
			app.MapGet("/api/users/login", (HttpRequest r) => Json(Signed(r) != null));
			app.MapGet("/api/subscriptions/get", (HttpRequest r) =>
			{
				var u = Signed(r);
				if (u == null) return Results.Unauthorized();
				lock (users) return Json(u.Subs.Count == 0 ? null : u.Subs.Select(id => Public(byId[id])).ToList());
			});
			app.MapPost("/api/subscriptions/getalt", async (HttpRequest r) =>
				Json(Ids(await Body(r))?.Select(Find).Where(s => s != null).Distinct().Select(Public)));
			app.MapPost("/api/subscriptions/add", async (HttpRequest r) =>
			{
				var u = Signed(r);
				if (u == null) return Results.Unauthorized();
				var found = Ids(await Body(r))?.Select(Find).ToList();
				if (found == null || found.Contains(null)) return Json("Unknown feed", 400);
				lock (users) u.Subs.AddRange(found.Select(s => s.UniqueId).Distinct().Except(u.Subs).ToList());
				return Json("Successful");
			});
			app.MapPost("/api/subscriptions/addalt", (HttpRequest r) =>
			{
				var found = Ids(r.Query["jsonList"])?.Select(Find).ToList();
				return found == null || found.Count == 0 || found.Contains(null) ? Json("Unknown feed", 400) : Json("Successful");
			});
			app.MapPost("/api/subscriptions/remove", (HttpRequest r) =>
			{
				var u = Signed(r);
				if (u == null) return Results.Unauthorized();
				var s = Find(r.Query["feedUrl"]);
				lock (users) return Json(s != null && u.Subs.Remove(s.UniqueId));
			});
			app.MapGet("/api/feeds/getfeeds", (HttpRequest r) =>
			{
				var u = Signed(r);
				if (u == null) return Results.Unauthorized();
				// The client puts the topic in the query unencoded, so "Food & Drink" spans an '&': read it from the raw query.
				var m = Regex.Match(r.QueryString.Value ?? "", @"[?&]topic=(.*?)(?=&(?:count|date|type)=|$)");
				var topic = Uri.UnescapeDataString(m.Groups[1].Value).Trim();
				bool vids = topic.EndsWith("-vids");
				var category = vids ? topic.Substring(0, topic.Length - 5) : topic;
				Func<Source, bool> pick = topic == "all" ? s => !IsVideo(s)
					: topic == "ytvids" ? IsVideo
					: topic.StartsWith("http") ? s => s.UniqueId == topic
					: s => IsVideo(s) == vids && (s.Category == category || s.Category.StartsWith(category + " &"));
				var date = DateTime.TryParse(r.Query["date"], System.Globalization.CultureInfo.InvariantCulture,
					System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal, out var d) ? d : DateTime.MinValue;
				bool old = r.Query["type"] == "old";
				List<Source> mine;
				lock (users) mine = u.Subs.Select(id => byId[id]).Where(pick).ToList();
				return Json(Items(mine).Where(i => old ? i.PublishDate < date : i.PublishDate > date).Take(Count(r)));
			});
			app.MapPost("/api/feeds/getfeedsalt", async (HttpRequest r) =>
			{
				var ids = Ids(await Body(r));
				return ids == null ? Json("Invalid list", 400) : Json(Items(ids.Select(Find).Where(s => s != null).Distinct()).Take(Count(r)));
			});
			app.MapGet("/Logos/{file}", (string file) => Image(file));
			app.MapGet("/images/{file}", (string file) => Image(file));

			app.StartAsync().GetAwaiter().GetResult();
			return app;
		}

		static bool IsVideo(Source s) => s.UniqueId.Contains("youtube.com/");
		static object Public(Source s) => new { s.UniqueId, s.Name, s.Category, s.Logo };
		static async Task<string> Body(HttpRequest r) => await new StreamReader(r.Body).ReadToEndAsync();
		static IResult Json(object value, int status = 200) => Results.Text(JsonSerializer.Serialize(value, Options), "application/json", Encoding.UTF8, status);

		static string[] Ids(string json)
		{
			try { return JsonSerializer.Deserialize<string[]>(json ?? ""); }
			catch (JsonException) { return null; }
		}

		static IResult Image(string file)
		{
			var ext = Path.GetExtension(file).ToLowerInvariant();
			return ext == ".jpg" || ext == ".jpeg" ? Results.Bytes(Jpeg, "image/jpeg")
				: ext == ".gif" ? Results.Bytes(Gif, "image/gif") : Results.Bytes(Png, "image/png");
		}

		// The user name as ServiceHelper.Encrypt(name, true) encodes it: 3DES/ECB/PKCS7, key = MD5 of the shared key string.
		static string Encrypt(string name)
		{
			// (Through CreateEncryptor, as the client does: the one-shot EncryptEcb rejects a 16-byte key on OpenSSL 3.)
			using var des = TripleDES.Create();
			des.Key = MD5.HashData(Encoding.UTF8.GetBytes("ENCRYPTION_KEY_PLACEHOLDER"));
			des.Mode = CipherMode.ECB;
			des.Padding = PaddingMode.PKCS7;
			var bytes = Encoding.UTF8.GetBytes(name);
			return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
		}

		// As ServiceHelper.ComputeHash: HMAC-SHA256 keyed with the upper-cased password hash.
		static string Sign(string passwordHash, string message)
		{
			using var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(passwordHash.ToUpper()));
			return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(message)));
		}
	}
}
