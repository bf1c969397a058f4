/*
 * Checks PHPServerScore, which fetches a JSON score page from its url and fills a grid with one
 * row per post, built from an item prefab that holds Id, Name and Score labels. A local
 * HttpListener serves one page for the success case, and the failure case points at a port nothing
 * listens on. The fetch completes while frames step, so the tests step and sleep until rows or a
 * log entry appear.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class LeaderboardTests : SceneTest
{
	static int FreePort()
	{
		// Port 0 lets the system pick a free port; the probe is stopped so the test can bind that
		// port again.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	static PHPServerScore Board(string url)
	{
		GameObject board = new GameObject("Leaderboard");
		PHPServerScore score = board.AddComponent<PHPServerScore>();
		score.Grid = Battle.Widget<UIGrid>(board, "Grid");
		GameObject item = new GameObject("Item");
		foreach (string label in new[] { "Id", "Name", "Score" }) Battle.Widget<UILabel>(item, label);
		score.item = FrameLoop.MakePrefab(item);
		score.url = url;
		return score;
	}

	static void RunUntilFetched(PHPServerScore score)
	{
		// Up to 250 rounds of a 0.02 s frame and a 20 ms sleep, about 5 s in all, ending early
		// once any label or log entry exists.
		for (int i = 0; i < 250 && (score.Grid.transform.GetComponentsInChildren<UILabel>().Length == 0 && Debug.Logged.Count == 0); i++)
		{
			FrameLoop.Step(0.02f);
			Thread.Sleep(20);
		}
		// One more frame after the loop lets the result be laid out.
		FrameLoop.Step(0.02f);
	}

	static string Label(string row, string name)
	{
		foreach (UILabel l in GameObject.Find(row).GetComponentsInChildren<UILabel>()) if (l.name == name) return l.text;
		return null;
	}

	[Fact]
	public void RowsAreMadeFromTheScoresPageAndLaidOutByName()
	{
		int port = FreePort();
		using (HttpListener server = new HttpListener())
		{
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			// The handler answers only the first request, then closes the response.
			server.GetContextAsync().ContinueWith(t =>
			{
				byte[] page = Encoding.UTF8.GetBytes("{\"posts\":[{\"post\":{\"id\":\"7\",\"user\":\"Ann\",\"score\":\"900\"}},{\"post\":{\"id\":\"9\",\"user\":\"Bo\",\"score\":\"800\"}},{\"post\":{\"id\":\"4\",\"user\":\"Cai\",\"score\":\"700\"}}]}");
				t.Result.Response.OutputStream.Write(page, 0, page.Length);
				t.Result.Response.Close();
			});
			// The board's url has no scheme, unlike the server prefix.
			PHPServerScore score = Board("127.0.0.1:" + port + "/back.php");

			RunUntilFetched(score);
		}

		// Id shows the rank, 1 and 3, not the post's own id from the page.
		Assert.Equal(new[] { "1", "Ann", "900" }, new[] { Label("item0", "Id"), Label("item0", "Name"), Label("item0", "Score") });
		Assert.Equal(new[] { "3", "Cai", "700" }, new[] { Label("item2", "Id"), Label("item2", "Name"), Label("item2", "Score") });
		Assert.Equal(0f, GameObject.Find("item0").transform.localPosition.y);
		// Row 2 sits at -100 and row 0 at 0, so rows are 50 apart.
		Assert.Equal(-100f, GameObject.Find("item2").transform.localPosition.y);
	}

	[Fact]
	public void FailedFetchLogsTheErrorAndLeavesTheGridEmpty()
	{
		PHPServerScore score = Board("127.0.0.1:" + FreePort() + "/back.php");

		RunUntilFetched(score);

		// A failed fetch is expected to log exactly one entry and make no rows.
		Assert.Single(Debug.Logged);
		Assert.Empty(score.Grid.GetComponentsInChildren<UILabel>());
	}
}
