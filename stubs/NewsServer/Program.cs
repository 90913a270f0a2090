// Stand-in for the news service: runs it on 127.0.0.1:80 (or the address given) until stopped.
using Microsoft.Extensions.Hosting;

NewsServer.NewsService.Start(args.Length > 0 ? args[0] : "http://127.0.0.1:80").WaitForShutdown();
