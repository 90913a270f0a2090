using System;
using System.IO;
using AndroidDevice;
using Microsoft.AspNetCore.Builder;
using Zalreria.Data;

namespace Zalreria.Tests
{
    // Starts the news service in this process and boots devices on fresh data folders.
    static class Env
    {
        static WebApplication service;

        // A news server that another test run already started on port 80 is used as it is.
        public static void Serve()
        {
            try
            {
                service ??= NewsServer.NewsService.Start();
            }
            catch (IOException)
            {
            }
        }

        public static void StopService()
        {
            service?.StopAsync().Wait();
            service = null;
        }

        public static Phone Boot(string country = null, params string[] installed)
        {
            Serve();
            ServiceHelper.EncryptedUsername = null;
            ServiceHelper.PasswordHash = null;
            var dir = Path.Combine(Path.GetTempPath(), "xreader-tests", Guid.NewGuid().ToString("N"));
            return Phone.Boot(typeof(XReader).Assembly, dir, country, installed);
        }

        public static string NewUser() => "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
    }
}
