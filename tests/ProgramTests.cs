/*
 * End-to-end test and startup checks: one share is made from a seeded random host, then stacked
 * with share 1 cut at its reported corner. Each block's white count must then follow the secret.
 * It also checks that bad arguments give a nonzero code and that the check window closes by
 * itself.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace barracuda
{
	public class ProgramTests
	{
		[Fact]
		public void stackingTheShareWithShare1AtItsCornerShowsTheSecret()
		{
			// Properties is constructed first, as Main does, before its static values are read.
			new Properties();
			System.Random rng = new System.Random(3);
			Bitmap host = new Bitmap(40, 40);
			for (int i = 0; i < 40; i++)
				for (int j = 0; j < 40; j++)
				{
					int v = rng.Next(256);
					host.SetPixel(i, j, Color.FromArgb(v, v, v));
				}
			Bitmap secret = new Bitmap(6, 5);
			for (int i = 0; i < 6; i++)
				for (int j = 0; j < 5; j++)
					secret.SetPixel(i, j, (i == 2 || j == 1) ? Color.Black : Color.White);

			SubImageGenerator generator = new SubImageGenerator();
			Bitmap share = Program.makeShare(host, secret, generator).toImg();
			// The share is three times the 6 by 5 secret.
			Assert.Equal(18, share.Width);
			Assert.Equal(15, share.Height);

			// Switches to the fixed corner that makeShare reported, as the check branch of Main
			// does.
			Properties.Random = false;
			Properties.xcoord = generator.getX_coord();
			Properties.ycoord = generator.getY_coord();
			bool[,] stacked = Program.stack(host, share).getImage();
			for (int i = 0; i < 6; i++)
				for (int j = 0; j < 5; j++)
					Assert.Equal((i == 2 || j == 1) ? 9 - Properties.f : 9 - Properties.e, ImageTests.whites(stacked, 3 * i, 3 * j));
		}

		[Fact]
		public void argumentsOfNeitherFormGiveTheUsageCode()
		{
			// Three arguments fit neither form, and "hide" is no known command, so Main returns
			// before opening any file.
			Assert.NotEqual(0, Program.Main(new string[] { "share", "host.png", "secret.png" }));
			Assert.NotEqual(0, Program.Main(new string[] { "hide", "host.png", "secret.png", "share.png" }));
		}

		[Fact]
		public void checkWindowClosesByItsTimer()
		{
			CheckWindow window = new CheckWindow(new Bitmap(9, 9), "test");
			// Closes a window that stays open, so that the test fails instead of hanging.
			Timer guard = new Timer();
			guard.Interval = 10000;
			guard.Tick += delegate { window.Dispose(); };
			guard.Start();
			Stopwatch watch = Stopwatch.StartNew();
			Application.Run(window);
			guard.Stop();
			// The upper bound lies below the guard's 10000 ms, so a close forced by the guard
			// fails.
			Assert.InRange(watch.ElapsedMilliseconds, 3900, 9000);
		}
	}
}
