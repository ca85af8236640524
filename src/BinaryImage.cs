using System.Drawing;

namespace barracuda
{	
	/// <summary>Class containing a binary image.</summary>
	/// <remarks>This class stores all the pixels of an image in 
	/// a two-dimensional array of boolean variables.</remarks>
	public class BinaryImage
	{
		/// <summary>
		/// First index runs along the width, second along the height. True means black and false
		/// means white.
		/// </summary>
		private bool[,] image;

		
		/// <summary>BinaryImage constructor from a Bitmap.</summary>
		/// <remarks>Turns a quadrimodal image into a binary image.
		/// White pixels correspond to 0 in int (it gets an error otherwise). 
		/// White pixels correspond to "false" in bool.</remarks>
		public BinaryImage(Bitmap src)
		{
			this.image = new bool[src.Width, src.Height];
			int k;
			for (int i = 0; i < src.Width; i++)
			{
				for (int j = 0; j < src.Height; j++)
				{
					// Only the lowest ARGB byte, the blue channel, decides. Zero blue gives black
					// and anything else gives white. For example, grey 0xFF808080 gives 0x80, so
					// it becomes white.
					k = src.GetPixel(i,j).ToArgb() & 0xff;
					if (k != 0)
					{
						this.image[i,j] = false;
					}
					else
					{
						this.image[i,j] = true;
					}
				}
			}			
		}


		/// <summary>BinaryImage constructor from a boolean matrix.</summary>
		/// <param name="image">Matrix to convert into a BinaryImage.</param>
		public BinaryImage(bool[,] image)
		{
			// The array is kept by reference and not copied, so later changes by the caller show
			// up here.
			this.image = image;
		}


		/// <summary>BinaryImage constructor from an int matrix.</summary>
		/// <param name="image">Matrix of ints to convert into a BinaryImage.</param>
		public BinaryImage(int[,] image)
		{
			this.image = new bool[image.GetLength(0), image.GetLength(1)];
			for (int i = 0; i < image.GetLength(0); i++) 
			{
				for (int j = 0; j < image.GetLength(1); j++) 
				{
					// Only the value 1 becomes black. 0 and every other value become white.
					this.image[i, j] = (image[i, j] == 1);
				}
			
			}
		}
		

		/// <summary>Returns the image in boolean format.</summary>
		/// <returns>Binary image matrix.</returns>
		public bool[,] getImage()
		{
			// Returns the live array, so writes into it change this image.
			return this.image;
		}
		

		/// <summary>Gets the binary image's height.</summary>
		/// <returns>Height of the binary image.</returns>
		public int getHeight()
		{
			return this.image.GetLength(1);
		}
		

		/// <summary>Gets the binary image's width.</summary>
		/// <returns>Width of the binary image.</returns>
		public int getWidth()
		{
			return this.image.GetLength(0);
		}


		/// <summary>Sets binary image to a new matrix.</summary>
		/// <param name="image">New image matrix.</param>
		public void setImage(bool[,] image)
		{
			this.image = image;

		}


		/// <summary>Converts BinaryImage to an image.</summary>
		/// <returns>Bitmap containing the binary image.</returns>
		public Bitmap toImg()
		{
			Bitmap toReturn = new Bitmap(this.getWidth(), this.getHeight());
			for (int i = 0; i < this.getWidth(); i++) 
			{
				for (int j = 0; j < this.getHeight(); j++) 
				{
					// Black is written as RGB 0,0,0 and white as 255,255,255. The blue byte then
					// reads back to the same booleans in the Bitmap constructor.
					toReturn.SetPixel(i, 
						j, 
						Color.FromArgb(
						(this.image[i, j] == true) ? 0 : 255,
						(this.image[i, j] == true) ? 0 : 255,
						(this.image[i, j] == true) ? 0 : 255));
				}
			}
			return toReturn;
		}
		
	}
}
