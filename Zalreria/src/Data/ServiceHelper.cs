/*
 * Static client for a news feed web API that signs in, creates users, and reads or changes
 * subscriptions and feeds. Authenticate hashes the password and encrypts the username, unless it
 * is given values that have already been processed. When the reply is "true", it stores both
 * values in static properties. The signed calls later read those properties for their
 * Authentication header, so Authenticate must succeed first. Each signature is an HMAC of method,
 * UTC timestamp and path, sent beside a Timestamp header. Every request also carries Device,
 * Platform and Resolution headers, and most failures come back as false or null rather than as
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Threading.Tasks;

using System.Security.Cryptography;
using System.Net.Http;
using Java.Net;
using Android.Util;
using Android.OS;
using Zalreria.Code;

namespace Zalreria.Data
{
	public sealed class ServiceHelper {

		/// <summary>
		/// Built once when the type loads, from the OS release string, and sent as the Platform
		/// header.
		/// </summary>
		private static string androidVersion = "Android " + Build.VERSION.Release;
		/// <summary>
		/// Manufacturer and model joined by a space, sent as the Device header.
		/// </summary>
		private static string device = Build.Manufacturer + " " + Build.Model;

		/// <summary>
		/// Assigned only by Authenticate after a successful login, and used as the user part of
		/// every signed Authentication header.
		/// </summary>
		public static string EncryptedUsername { get; set; }
		/// <summary>
		/// Assigned together with EncryptedUsername, and read by signed calls as the HMAC key
		/// source.
		/// </summary>
		public static string PasswordHash { get; set; }
		/// <summary>
		/// Never assigned in this class, so callers must set it before any request, because every
		/// request adds it as a header.
		/// </summary>
		public static string Resolution { get; set; }

		/// <summary>
		/// When encrypted is true, username and password are used as given, as the outputs of
		/// Encrypt and GetHash. Any reply other than "true", or any exception, returns false and
		/// leaves the stored properties unchanged.
		/// </summary>
		public static async Task<bool> Authenticate(string username, string password, bool encrypted) {
			string url = "http://api.newsfeed.example/api/users/login";

			string hashed = password;
			string encryptedUsername = username;
			if(!encrypted) {
				hashed = GetHash(password);
				encryptedUsername = Encrypt(username, true);
			}

			// Construct request and add timestamp & auth header
			string dateTime = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff");
			// The signature covers only method, timestamp and path, and is keyed by the hashed
			// password, so the password itself never appears in a header.
			string baseString = BuildBaseString(dateTime, "GET", "/api/users/login");
			string hashedString = ComputeHash(hashed, baseString);

			// WebRequest defaults to GET, which matches the method written into the base string.
			var request = (HttpWebRequest) WebRequest.Create(url);
            request.Headers.Add("Timestamp", dateTime);
            request.Headers.Add("Authentication", encryptedUsername + ":" + hashedString);
			request.Headers.Add("Device", device);
			request.Headers.Add("Platform", androidVersion);
			request.Headers.Add("Resolution", Resolution);
            // A null proxy sends the request directly, bypassing any system proxy.
            request.Proxy = null;

            // Get response and read as boolean
            try
            {
                var response = await request.GetResponseAsync();
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    string authenticationResult = await reader.ReadToEndAsync();
                    // The body must be exactly "true", with no trimming, so a quoted "\"true\"" or
                    // a trailing newline counts as failure.
                    if (authenticationResult == "true")
                    {
                        // Stored only after success, so later signed calls reuse credentials the
                        // server has accepted.
                        EncryptedUsername = encryptedUsername;
                        PasswordHash = hashed;
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }

		}

		/// <summary>
		/// Unsigned POST whose body is the JSON as UTF-8 bytes. It returns the body on 200 and
		/// "failure" on any other status, while exceptions from SendAsync are not caught and reach
		/// the caller.
		/// </summary>
		public static async Task<string> CreateUser(string jsonUser) {
			string url = "http://api.newsfeed.example/api/users/create";
			var client = new HttpClient();
			var request = new HttpRequestMessage(HttpMethod.Post, url);
			request.Content = new ByteArrayContent (new UTF8Encoding().GetBytes (jsonUser));
			// Content-Type belongs on the content headers; HttpClient rejects it among the request
			// headers.
			request.Content.Headers.Add ("Content-Type", "application/json");
			request.Headers.Add("Device", device);
			request.Headers.Add("Platform", androidVersion);
			request.Headers.Add("Resolution", Resolution);
			HttpResponseMessage httpResponseMessage = await client.SendAsync (request);
			if (httpResponseMessage.StatusCode == HttpStatusCode.OK) {
				return await httpResponseMessage.Content.ReadAsStringAsync ();
			} 
			return "failure";
		}
        
		/// <summary>
		/// Signed GET that needs a prior successful Authenticate. It returns the raw body, or null
		/// on any failure, because GetResponseAsync throws a WebException for error statuses.
		/// </summary>
		public static async Task<string> GetSubscriptions() {

			var passwordHash = PasswordHash;
			var request = WebRequest.Create ("http://api.newsfeed.example/api/subscriptions/get");
			
			string dateTime = DateTime.UtcNow.ToString ("yyyy-MM-dd HH:mm:ss.fff");
			string baseString = BuildBaseString (dateTime, "GET", "/api/subscriptions/get");
			string hashedString = ComputeHash (passwordHash, baseString);
			request.Headers.Add ("Timestamp", dateTime);
			request.Headers.Add ("Authentication", ServiceHelper.EncryptedUsername + ":" + hashedString);
			request.Headers.Add("Device", device);
			request.Headers.Add("Platform", androidVersion);
			request.Headers.Add("Resolution", Resolution);
            request.Proxy = null;
            try
            {
                var response = await request.GetResponseAsync();
                var httpWebResponse = (HttpWebResponse)response;
                using (var reader = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    return await reader.ReadToEndAsync();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
		}
		
		public static async Task<string> GetSubsAlt(string ids) {
			String url = "http://api.newsfeed.example//api/subscriptions/getalt";
			var client = new HttpClient();
			var request = new HttpRequestMessage(HttpMethod.Post, url);
			request.Content = new StringContent(ids);
            try
            {
                HttpResponseMessage httpResponseMessage = await client.SendAsync(request);
                if (httpResponseMessage.StatusCode == HttpStatusCode.OK)
                {
                    return await httpResponseMessage.Content.ReadAsStringAsync();
                }
            }
            catch { }
			return null;
		}

		/// <summary>
		/// Two display names are mapped to server topic names, for example "Photo &amp;
		/// Design-vids" becomes "Photo-vids". Returns the raw body, or null on any failure.
		/// </summary>
		public static async Task<string> GetFeeds(int count, string topic, DateTime dateTime, string type) {
			if(topic == "Photo & Design") { topic = "Photo"; }
			else if (topic == "Photo & Design-vids") { topic = "Photo-vids"; }
			
			var passwordHash = PasswordHash;
			// Topics that are URLs are encoded so their own ? and & characters do not split the
			// query string; other topics are inserted as is.
			if (topic.StartsWith ("http")) {
				topic = WebUtility.UrlEncode (topic);
			}
			// The date parameter is formatted as passed, without conversion, unlike the UTC
			// Timestamp header.
			var request = WebRequest.Create ("http://api.newsfeed.example/api/feeds/getfeeds?count=" + count + "&topic=" + topic + "&date=" + dateTime.ToString ("yyyy-MM-dd HH:mm:ss.fff") + "&type=" + type);

			string dateTimeStr = DateTime.UtcNow.ToString ("yyyy-MM-dd HH:mm:ss.fff");
			// Only the path is signed, so the count, topic, date and type parameters are not
			// covered by the signature.
			string baseString = BuildBaseString (dateTimeStr, "GET", "/api/feeds/getfeeds");
			string hashedString = ComputeHash (passwordHash, baseString);
			request.Headers.Add ("Timestamp", dateTimeStr);
			request.Headers.Add ("Authentication", ServiceHelper.EncryptedUsername + ":" + hashedString);
			request.Headers.Add("Device", device);
			request.Headers.Add("Platform", androidVersion);
			request.Headers.Add("Resolution", Resolution);
			request.Proxy = null;

            try
            {
                var response = await request.GetResponseAsync();
                var httpWebResponse = (HttpWebResponse)response;
                using (var reader = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    return await reader.ReadToEndAsync();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
		}

		public static async Task<string> GetFeedsAlt(string ids, string topic, int count) {
			string jsonList = null;
			if(topic == "all") {
				jsonList = JSONHelper.SerializeJSON(JSONHelper.DeserializeJSONArray(ids).Where(x => !x.Contains("youtube.com")).ToArray());
			} else if(topic == "ytvids") {
				jsonList = JSONHelper.SerializeJSON(JSONHelper.DeserializeJSONArray(ids).Where(x => x.Contains("youtube.com")).ToArray());
			} else if(topic.StartsWith("http")){
				var list = new List<string>();
				list.Add(WebUtility.UrlEncode(topic));
				jsonList = JSONHelper.SerializeJSON(list);
			} else {
				if(topic.EndsWith("-vids")) {
					// Takes the text before the first hyphen, so "Tech-vids" gives "Tech" and
					// "Sci-Fi-vids" gives "Sci".
					string realTopic = topic.Split('-').First();
					// Awaited outside the try block, so a failure here reaches the caller instead
					// of returning null.
					var sources = await Repository.GetVideoSources(null);
					// Stored UniqueIds are URL-decoded before sending, whereas the URL-topic
					// branch encodes its single item.
					jsonList = JSONHelper.SerializeJSON(sources.Where(x => x.Category == realTopic).Select(x => WebUtility.UrlDecode(x.UniqueId)).ToList());
				} else {
					var sources = await Repository.GetNewsSources(null);
					jsonList = JSONHelper.SerializeJSON(sources.Where(x => x.Category == topic).Select(x => WebUtility.UrlDecode(x.UniqueId)).ToList());
				}
			}
			String url = "http://api.newsfeed.example//api/feeds/getfeedsalt";

			// Only count goes in the query; the id list travels in the unsigned POST body.
			url += "?count=" + count;
	
			var client = new HttpClient();
			var request = new HttpRequestMessage(HttpMethod.Post, url);
			request.Content = new StringContent(jsonList);
			try {
				HttpResponseMessage httpResponseMessage = await client.SendAsync(request);
				if (httpResponseMessage.StatusCode == HttpStatusCode.OK)
				{
					return await httpResponseMessage.Content.ReadAsStringAsync();
				}
			} catch (Exception e) {
				// Logs only the message under this tag, then falls through to return null.
				Log.Error("XReaderServiceHelper", e.Message);
			}
			return null;
		}

		/// <summary>
		/// Signed POST with the links as a JSON body. It returns true only on 200 with the body
		/// exactly "\"Successful\"", a JSON string literal including its quotes.
		/// </summary>
		public static async Task<bool> AddSubscriptions(List<string> subLinks) {
			string url = "http://api.newsfeed.example/api/subscriptions/add";

            var passwordHash = PasswordHash;
			string dateTime = DateTime.UtcNow.ToString ("yyyy-MM-dd HH:mm:ss.fff");
			// The method in the base string is POST here, and it must match the request sent.
			string baseString = BuildBaseString (dateTime, "POST", "/api/subscriptions/add");
			string hashedString = ComputeHash(passwordHash, baseString);

			string jsonList = JSONHelper.SerializeJSON(subLinks);
			
			var client = new HttpClient();
			var request = new HttpRequestMessage(HttpMethod.Post, url);
			request.Content = new StringContent(jsonList);
			request.Headers.Add ("Timestamp", dateTime);
			request.Headers.Add ("Authentication", ServiceHelper.EncryptedUsername + ":" + hashedString);
			request.Headers.Add("Device", device);
			request.Headers.Add("Platform", androidVersion);
			request.Headers.Add("Resolution", Resolution);
			
            try
            {
                HttpResponseMessage httpResponseMessage = await client.SendAsync(request);
                if (httpResponseMessage.StatusCode == HttpStatusCode.OK)
                {
                    string responseString = await httpResponseMessage.Content.ReadAsStringAsync();
                    if (responseString == "\"Successful\"")
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
			return false;
		}
		
		/// <summary>
		/// Unsigned variant. The list is serialized and placed in the query string, and the request
		/// carries no body. Success uses the same quoted "Successful" check as AddSubscriptions.
		/// </summary>
		public static async Task<bool> AddSubscriptionsAlt(List<string> subLinks) {
			string url = "http://api.newsfeed.example/api/subscriptions/addalt";

		    string jsonList = JSONHelper.SerializeJSON(subLinks);
			url += "?jsonList=" + jsonList;
			
			var client = new HttpClient();
			var request = new HttpRequestMessage(HttpMethod.Post, url);
			request.Headers.Add("Device", device);
			request.Headers.Add("Platform", androidVersion);
			request.Headers.Add("Resolution", Resolution);


			try {
				HttpResponseMessage httpResponseMessage = await client.SendAsync (request);
				if (httpResponseMessage.StatusCode == HttpStatusCode.OK) {
					string responseString = await httpResponseMessage.Content.ReadAsStringAsync ();
					if (responseString == "\"Successful\"") {
						return true;
					}
				}
			} catch (Exception ex) {
				return false;
			} 
			return false;
		}

		/// <summary>
		/// Signed POST with the feed URL in the query. Success here is a bare "true" body, not the
		/// quoted "Successful" of the add calls.
		/// </summary>
		public static async Task<bool> Unsubscribe(string feedUrl) {
			// Add timestamp & auth header
			string url = "http://api.newsfeed.example/api/subscriptions/remove?feedUrl=" + feedUrl;
			
			var passwordHash = PasswordHash;
			string dateTime = DateTime.UtcNow.ToString ("yyyy-MM-dd HH:mm:ss.fff");
			string baseString = BuildBaseString (dateTime, "POST", "/api/subscriptions/remove"); 
			string hashedString = ComputeHash (passwordHash, baseString);

			var client = new HttpClient();
			var request = new HttpRequestMessage(HttpMethod.Post, url);
			request.Headers.Add ("Timestamp", dateTime);
			request.Headers.Add ("Authentication", ServiceHelper.EncryptedUsername + ":" + hashedString);
			request.Headers.Add("Device", device);
			request.Headers.Add("Platform", androidVersion);
			request.Headers.Add("Resolution", Resolution);

            try
            {
                HttpResponseMessage httpResponseMessage = await client.SendAsync(request);
                if (httpResponseMessage.StatusCode == HttpStatusCode.OK)
                {
                    string responseString = await httpResponseMessage.Content.ReadAsStringAsync();
                    if (responseString == "true")
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            } 
			return false;
		}

		#region HelperMethods

		/// <summary>
		/// SHA-1 of the UTF-8 password, Base64-encoded, so the result is always 28 characters (20
		/// bytes).
		/// </summary>
		public static string GetHash (string password)
		{
			SHA1Managed sha1 = new SHA1Managed ();
			byte[] buffer = Encoding.UTF8.GetBytes (password);
			return Convert.ToBase64String (sha1.ComputeHash (buffer));
		}
		
		/// <summary>
		/// Joins method, timestamp and path with newlines, for example "GET\nT\n/api/users/login"
		/// for timestamp T. Decoding the path means %-escapes and + are signed in decoded form; the
		/// fixed paths used here pass through unchanged.
		/// </summary>
		private static string BuildBaseString(string dateTime, string methodType, string absolutePath) 
		{
			var urlDecoded = URLDecoder.Decode(absolutePath);
			
			string[] data = new string[]{ methodType, dateTime, urlDecoded};
			string baseString = String.Join("\n", data);
			return baseString;
		}
		
		/// <summary>
		/// Triple DES in ECB mode with PKCS7 padding and a fixed key, so the same input always
		/// yields the same Base64 output. A 5-byte username pads to one 8-byte block, giving 12
		/// Base64 characters.
		/// </summary>
		public static string Encrypt(string toEncrypt, bool useHashing) {
			byte[] keyArray;
			//get the byte code of the string
			byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);
			
			string keyString = "ENCRYPTION_KEY_PLACEHOLDER";
			
			if (useHashing)
			{
				//if hashing was used get the hash code with regards to your key
				MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
				// MD5 yields 16 bytes, a valid two-key Triple DES key length; without hashing, the
				// raw key bytes must already be 16 or 24 bytes or the Key setter throws.
				keyArray = hashmd5.ComputeHash(Encoding.UTF8.GetBytes(keyString));
				//release any resource held by the MD5CryptoServiceProvider
				hashmd5.Clear();
			}
			else {
				//if hashing was not implemented get the byte code of the key
				keyArray = Encoding.UTF8.GetBytes(keyString);
			}
			
			//set the secret key for the tripleDES algorithm
			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
			tdes.Key = keyArray;
			//mode of operation. there are other 4 modes. We choose ECB(Electronic code Book)
			tdes.Mode = CipherMode.ECB;
			//padding mode(if any extra byte added)
			tdes.Padding = PaddingMode.PKCS7;
			
			ICryptoTransform cTransform = tdes.CreateEncryptor();
			//transform the specified region of bytes array to resultArray
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			//Release resources held by TripleDes Encryptor
			tdes.Clear();
			//Return the encrypted data into unreadable string format
			return Convert.ToBase64String(resultArray, 0, resultArray.Length);
		}
		
		/// <summary>
		/// HMAC-SHA256 keyed by the UTF-8 bytes of the upper-cased hash; a null hash becomes an
		/// empty key. The Base64 result is always 44 characters (32 bytes).
		/// </summary>
		private static string ComputeHash(string hashedPassword, String message) {
			// Upper-casing changes the Base64 key text, so any verifier must upper-case the same
			// way to reproduce the signature.
			using (HMACSHA256 hmac = new HMACSHA256(System.Text.Encoding.UTF8.GetBytes((hashedPassword ?? "").ToUpper()))) {
				var data = System.Text.Encoding.UTF8.GetBytes(message);
				return Convert.ToBase64String(hmac.ComputeHash(data));
			}
		}

		#endregion
	}
}
