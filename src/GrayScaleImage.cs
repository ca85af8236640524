using System.Drawing;

namespace barracuda
{	
	/// <summary>Class containing a gray-scale image.</summary>
	/// <remarks>This class stores all the pixels of an image in 
	/// a two-dimensional array of grey values from 0 to 255.</remarks>
	public class GrayScaleImage
	{
		/// <summary>
		/// First index runs along the width, second along the height.
		/// </summary>
		private int[,] image;


		/// <summary>GrayScaleImage constructor from a Bitmap.</summary>
		/// <remarks>Each pixel becomes its luminance, 0.299 R + 0.587 G + 0.114 B.</remarks>
		public GrayScaleImage(Bitmap src)
		{
			this.image = new int[src.Width, src.Height];
			Color c;
			for (int i = 0; i < src.Width; i++)
			{
				for (int j = 0; j < src.Height; j++)
				{
					c = src.GetPixel(i,j);
					this.image[i,j] = (299 * c.R + 587 * c.G + 114 * c.B) / 1000;
				}
			}
		}


		/// <summary>GrayScaleImage constructor from an int matrix.</summary>
		/// <param name="image">Matrix of grey values, kept by reference and not copied.</param>
		public GrayScaleImage(int[,] image)
		{
			this.image = image;
		}


		/// <summary>Returns the image as a matrix of grey values.</summary>
		/// <returns>The live array, so writes into it change this image.</returns>
		public int[,] getImage()
		{
			return this.image;
		}
		

		/// <summary>Gets the gray-scale image's height.</summary>
		/// <returns>Height of the gray-scale image.</returns>
		public int getHeight()
		{
			return this.image.GetLength(1);
		}
		

		/// <summary>Gets the gray-scale image's width.</summary>
		/// <returns>Width of the gray-scale image.</returns>
		public int getWidth()
		{
			return this.image.GetLength(0);
		}
		
	}
}
