/*
 * Unit tests for the picture classes: the Bitmap to grey and binary conversions, the Scrambler,
 * the sub-image cut, the block converter, the pixel exchanger and the extender. The helper
 * numbered builds grey matrices whose values all differ, so a value shows which source pixel it
 * came from. The helper whites counts white pixels in one 3 by 3 block and is also used by
 * ProgramTests.
 */
using System.Drawing;
using System.Threading;
using Xunit;

namespace barracuda
{
	public class ImageTests
	{
		/// <summary>
		/// Value 2 + i * height + j is different for each cell because j stays below height; for a
		/// 5 by 5 matrix, (1,2) holds 9.
		/// </summary>
		private static int[,] numbered(int width, int height)
		{
			int[,] values = new int[width, height];
			for (int i = 0; i < width; i++)
				for (int j = 0; j < height; j++)
					values[i, j] = 2 + i * height + j;
			return values;
		}

		/// <summary>
		/// In a bool picture true is black, so only false cells are counted; (x, y) is the block's
		/// top-left corner.
		/// </summary>
		internal static int whites(bool[,] image, int x, int y)
		{
			int count = 0;
			for (int k = 0; k < 3; k++)
				for (int l = 0; l < 3; l++)
					if (!image[x + k, y + l])
						count++;
			return count;
		}

		[Fact]
		public void bitmapsBecomeBinaryAndGreyImagesAndBinaryImagesGoBack()
		{
			Bitmap src = new Bitmap(3, 1);
			src.SetPixel(0, 0, Color.Black);
			src.SetPixel(1, 0, Color.White);
			src.SetPixel(2, 0, Color.FromArgb(100, 100, 100));

			bool[,] binary = new BinaryImage(src).getImage();
			Assert.Equal(new bool[,] { { true }, { false }, { false } }, binary);
			// The grey 100 pixel gives (299 + 587 + 114) * 100 / 1000 = 100, and pure white gives
			// 255.
			Assert.Equal(new int[,] { { 0 }, { 255 }, { 100 } }, new GrayScaleImage(src).getImage());

			Bitmap back = new BinaryImage(binary).toImg();
			Assert.Equal(Color.Black.ToArgb(), back.GetPixel(0, 0).ToArgb());
			Assert.Equal(Color.White.ToArgb(), back.GetPixel(1, 0).ToArgb());
			Assert.Equal(binary, new BinaryImage(back).getImage());
		}

		[Fact]
		public void scramblerMovesPixelsByTheCatMapRoundAfterRound()
		{
			int[,] values = numbered(5, 5);
			int[,] once = new Scrambler(1, 1).torusAutomorphism(new GrayScaleImage(values)).getImage();
			// (1,2) goes to (1+2, 1+2*2) mod 5 = (3,0).
			Assert.Equal(values[1, 2], once[3, 0]);

			int[,] twice = new Scrambler(1, 1).torusAutomorphism(new GrayScaleImage(once)).getImage();
			// Running the Scrambler once with a first argument of 2 must equal two runs with 1, so
			// that argument counts rounds.
			Assert.Equal(twice, new Scrambler(2, 1).torusAutomorphism(new GrayScaleImage(values)).getImage());
		}

		[Fact]
		public void subImagesAreCutInsideThePictureAtTheReportedCorner()
		{
			int[,] values = numbered(20, 17);
			GrayScaleImage img = new GrayScaleImage(values);
			SubImageGenerator generator = new SubImageGenerator();

			// The cut is three times each given size, 6 by 9, and its random corner must leave the
			// whole cut inside the 20 by 17 picture.
			int[,] cut = generator.getSubImage(2, 3, img).getImage();
			int x = generator.getX_coord(), y = generator.getY_coord();
			Assert.Equal(6, cut.GetLength(0));
			Assert.Equal(9, cut.GetLength(1));
			Assert.InRange(x, 0, 20 - 6);
			Assert.InRange(y, 0, 17 - 9);
			Assert.Equal(values[x, y], cut[0, 0]);
			Assert.Equal(values[x + 5, y + 8], cut[5, 8]);

			// The overload with a corner cuts there and also records it as the reported corner.
			cut = generator.getSubImage(2, 3, img, 4, 5).getImage();
			Assert.Equal(values[4, 5], cut[0, 0]);
			Assert.Equal(values[9, 13], cut[5, 8]);
			Assert.Equal(4, generator.getX_coord());
			Assert.Equal(5, generator.getY_coord());

			// A picture of exactly three times the size leaves only the corner 0, 0.
			Thread exact = new Thread(delegate() { generator.getSubImage(2, 3, new GrayScaleImage(numbered(6, 9))); });
			// A background thread with a five-second Join makes a corner search that never ends
			// fail the test instead of hanging it.
			exact.IsBackground = true;
			exact.Start();
			Assert.True(exact.Join(5000));
			Assert.Equal(0, generator.getX_coord());
			Assert.Equal(0, generator.getY_coord());
		}

		[Fact]
		public void converterWhitensTheTSmallestValuesOfEachBlock()
		{
			// Two 3 by 3 blocks, with t = 3: in the first, 2, 3 and 4 at (1,0), (2,1) and (0,1)
			// become white; in the second, 11, 12 and 13 do.
			int[,] values = new int[,] { { 9, 4, 7 }, { 2, 10, 5 }, { 8, 3, 6 }, { 20, 12, 14 }, { 11, 19, 13 }, { 18, 15, 16 } };
			bool[,] binary = new BinaryImageConverter(3).convertGrayScaleImageToBinaryImage(new GrayScaleImage(values)).getImage();
			Assert.Equal(new bool[,] { { true, false, true }, { false, true, true }, { true, false, true },
				{ true, false, true }, { false, true, false }, { true, true, true } }, binary);

			// A grey 0 after a pixel already made white, and a value held twice among the t smallest.
			values = new int[,] { { 5, 9, 9 }, { 0, 9, 9 }, { 9, 9, 9 }, { 7, 7, 9 }, { 9, 9, 9 }, { 9, 9, 9 } };
			binary = new BinaryImageConverter(2).convertGrayScaleImageToBinaryImage(new GrayScaleImage(values)).getImage();
			Assert.Equal(new bool[,] { { false, true, true }, { false, true, true }, { true, true, true },
				{ false, false, true }, { true, true, true }, { true, true, true } }, binary);
		}

		/// <summary>Columns of a binary picture, '#' for black.</summary>
		private static bool[,] columns(params string[] cols)
		{
			// Each string is one column, so its characters run along the second index.
			bool[,] image = new bool[cols.Length, cols[0].Length];
			for (int i = 0; i < cols.Length; i++)
				for (int j = 0; j < cols[0].Length; j++)
					image[i, j] = cols[i][j] == '#';
			return image;
		}

		[Fact]
		public void exchangerSwapsShare2PixelsWithinEachBlockToMeetItsTarget()
		{
			// Three white picture pixels with e = 5 need 4 white pixels in each stacked block.
			// Blocks 0 and 2 stack to 5 whites; block 1 stacks to 3 and has no share2 pixel to swap.
			bool[,] s1 = columns(".##", "...", "...", "###", ".##", "..#", ".##", "...", "...");
			bool[,] s2 = columns("##.", "#..", "...", "...", "...", "...", "##.", "#..", "...");
			BinaryImage share2 = new BinaryImage(s2);
			new ColorPixelExchanger(5, 8).adjust(new BinaryImage(new bool[3, 1]), new BinaryImage(s1), ref share2);

			// Stacks the shares as Program.stack does, black where either share is black.
			bool[,] stacked = new bool[9, 3];
			for (int i = 0; i < 9; i++)
				for (int j = 0; j < 3; j++)
					stacked[i, j] = s1[i, j] || share2.getImage()[i, j];
			Assert.Equal(4, whites(stacked, 0, 0));
			Assert.Equal(3, whites(stacked, 3, 0));
			Assert.Equal(4, whites(stacked, 6, 0));
		}

		[Fact]
		public void extenderTurnsEachPixelIntoABlockOfDOrHWhites()
		{
			bool[,] secret = new bool[10, 10];
			for (int i = 0; i < 10; i++)
				for (int j = 0; j < 10; j++)
					secret[i, j] = (i + j) % 2 == 0;
			// With 7 and 3, a white secret pixel gets 7 white pixels in its block and a black one
			// gets 3, and the picture grows threefold.
			BinaryImage extended = new PixelExtender(7, 3).extends(new BinaryImage(secret));
			Assert.Equal(30, extended.getWidth());
			Assert.Equal(30, extended.getHeight());
			for (int i = 0; i < 10; i++)
				for (int j = 0; j < 10; j++)
					Assert.Equal(secret[i, j] ? 3 : 7, whites(extended.getImage(), 3 * i, 3 * j));
		}
	}
}
