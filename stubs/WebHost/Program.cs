// Stand-in for the web server process (IIS): mono <site>/bin/WebHost.exe [port] serves the site above bin/.
namespace WebStub {
	static class Program {
		static int Main(string[] args) {
			return WebServer.Run(args.Length > 0 ? args[0] : null);
		}
	}
}
