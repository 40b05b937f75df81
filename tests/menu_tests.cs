/*
 * Checks the splash delay, the internet check against a local HTTP responder, and how the menu
 * screens open, close and load the game.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class menu_tests : scene_test {

	[Fact]
	public void splash_loads_the_menu_after_its_delay(){
		load ("splash");
		Engine.Run (1.9f);
		Assert.Equal ("splash", Application.loadedLevelName);
		// The switch to the menu happens between 1.9 and 2.1 seconds after the splash loads.
		Engine.Run (0.2f);
		Assert.Equal ("menuScreen", Application.loadedLevelName);
	}

	/// <summary>
	/// Runs up to 500 frames, 10 ms apart, which is about five seconds, until the answer arrives,
	/// and fails if it never matches.
	/// </summary>
	static void checkInternet(bool expected){
		load ("splash");
		for (int i = 0; i < 500 && c.isInternet != expected; i++) {
			Engine.Frame ();
			Thread.Sleep (10);
		}
		Assert.Equal (expected, c.isInternet);
	}

	[Fact]
	public void internet_check_follows_the_answer_of_a_real_request(){
		// Port 0 lets the system choose a free port, and the proxy then sends HttpClient requests
		// to this listener.
		var server = new TcpListener (IPAddress.Loopback, 0);
		server.Start ();
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		// Answers 200 to every request until it stops: a request that an earlier test left can come here too.
		Task.Run (() => {
			while (true) {
				using (var client = server.AcceptTcpClient ()) {
					var stream = client.GetStream ();
					var reader = new StreamReader (stream);
					// Reads header lines up to the blank line that ends them, then answers with an
					// empty 200.
					while (!string.IsNullOrEmpty (reader.ReadLine ())) {
					}
					stream.Write (System.Text.Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
				}
			}
		});
		checkInternet (true);
		server.Stop ();

		// The proxy still points at the stopped listener, so this request fails.
		Engine.Reset ();
		checkInternet (false);
	}

	[Fact]
	public void menu_screens_open_and_close_and_play_loads_the_game_a_second_later(){
		load ("menuScreen");
		scenes.command ("howtoplay");
		Assert.True (shown ("htpScreen") && !shown ("menuScreen") && !shown ("logo"));
		scenes.command ("htpBack");
		Assert.True (!shown ("htpScreen") && shown ("menuScreen") && shown ("logo"));
		scenes.command ("howtoplay");
		scenes.command ("escape");
		Assert.True (!shown ("htpScreen") && shown ("menuScreen"));

		scenes.command ("exit");
		Assert.True (shown ("exitScreen") && !shown ("menuScreen") && !shown ("dust"));
		scenes.command ("exitNo");
		Assert.True (!shown ("exitScreen") && shown ("menuScreen") && shown ("dust"));

		scenes.command ("play");
		Assert.True (shown ("loader"));
		// While the game loads, the menu's buttons are ignored.
		scenes.command ("play");
		scenes.command ("howtoplay");
		scenes.command ("exit");
		Assert.True (!shown ("htpScreen") && !shown ("exitScreen"));
		// The game loads one second after play: at 0.9 seconds the menu is still loaded.
		Engine.Run (0.9f);
		Assert.Equal ("menuScreen", Application.loadedLevelName);
		Engine.Run (0.1f);
		Assert.Equal ("game", Application.loadedLevelName);
	}
}
