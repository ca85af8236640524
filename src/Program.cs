using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace barracuda
{
	/// <summary>Starts the program: hides a secret picture in a share, or checks a share.</summary>
	public class Program
	{
		private const String USAGE = "usage: Security share HOST SECRET SHARE [KEY SEQUENCE]\n"
			+ "       Security check HOST SHARE X Y [KEY SEQUENCE]";


		[STAThread]
		public static int Main(string[] args)
		{
			new Properties();
			int x = 0, y = 0;
			bool share = args.Length > 0 && args[0] == "share" && (args.Length == 4 || args.Length == 6);
			bool check = args.Length > 0 && args[0] == "check" && (args.Length == 5 || args.Length == 7)
				&& int.TryParse(args[3], out x) && int.TryParse(args[4], out y);
			bool ok = share || check;
			if (ok && args.Length > 5)
			{
				ok = int.TryParse(args[args.Length - 2], out Properties.key)
					&& int.TryParse(args[args.Length - 1], out Properties.sequence);
			}
			if (!ok)
			{
				Console.Error.WriteLine(USAGE);
				return 1;
			}

			if (share)
			{
				SubImageGenerator generator = new SubImageGenerator();
				BinaryImage share2 = makeShare(new Bitmap(args[1]), new Bitmap(args[2]), generator);
				share2.toImg().Save(args[3], ImageFormat.Png);
				Console.Out.WriteLine("corner: " + generator.getX_coord() + " " + generator.getY_coord());
			}
			else
			{
				Properties.Random = false;
				Properties.xcoord = x;
				Properties.ycoord = y;
				BinaryImage stacked = stack(new Bitmap(args[1]), new Bitmap(args[2]));
				Application.Run(new CheckWindow(stacked.toImg(), "Stacked shares"));
			}
			return 0;
		}


		/// <summary>Makes share 2, which hides the secret keyed to the host picture.</summary>
		/// <param name="generator">Cuts share 1 and then tells the corner it used.</param>
		public static BinaryImage makeShare(Bitmap host, Bitmap secret, SubImageGenerator generator)
		{
			BinaryImage s = new BinaryImage(secret);
			BinaryImage share1 = getShare1(host, s.getWidth(), s.getHeight(), generator);
			BinaryImage share2 = new PixelExtender(Properties.d, Properties.h).extends(s);
			new ColorPixelExchanger(Properties.e, Properties.f).adjust(s, share1, ref share2);
			return share2;
		}


		/// <summary>Rebuilds share 1 from the host picture and stacks it with the given share.</summary>
		/// <returns>Black where either share is black.</returns>
		public static BinaryImage stack(Bitmap host, Bitmap share)
		{
			BinaryImage share2 = new BinaryImage(share);
			BinaryImage share1 = getShare1(host, share2.getWidth() / 3, share2.getHeight() / 3, new SubImageGenerator());
			bool[,] s1 = share1.getImage();
			bool[,] s2 = share2.getImage();
			for (int i = 0; i < share1.getWidth(); i++)
			{
				for (int j = 0; j < share1.getHeight(); j++)
				{
					s1[i, j] = s1[i, j] || s2[i, j];
				}
			}
			return share1;
		}


		/// <summary>Share 1: the scrambled host's sub-image of 3*width by 3*height, made binary.</summary>
		private static BinaryImage getShare1(Bitmap host, int width, int height, SubImageGenerator generator)
		{
			GrayScaleImage img = new Scrambler(Properties.sequence, Properties.key).torusAutomorphism(new GrayScaleImage(host));
			if (Properties.Random)
			{
				img = generator.getSubImage(width, height, img);
			}
			else
			{
				img = generator.getSubImage(width, height, img, Properties.xcoord, Properties.ycoord);
			}
			return new BinaryImageConverter(Properties.t).convertGrayScaleImageToBinaryImage(img);
		}
	}
}
