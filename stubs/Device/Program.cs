// The start of the stand-in device: starts the news server unless one answers on 127.0.0.1:80, then boots the device with the app.
using System.Net.Sockets;

try {
	using var probe = new TcpClient ();
	probe.Connect ("127.0.0.1", 80);
} catch (SocketException) {
	NewsServer.NewsService.Start ();
}
return AndroidDevice.Phone.RunConsole (typeof (Zalreria.XReader).Assembly, args);
