using System;
using System.Collections;

namespace barracuda
{	
	/// <summary>This class converts gray-scale images to binary images.</summary>
	public class BinaryImageConverter
	{
		
		/// <summary>
		/// In each 3x3 block, the pixels holding the t smallest values end up white and the rest
		/// black.
		/// </summary>
		private int t;


		/// <summary>Creates a BinaryImageConverter.</summary>
		/// <param name="t">Term that determines the converting method.</param>
		/// <remarks>Term t has to be between 0 and 9 (both inclusive).</remarks>
		public BinaryImageConverter(int t)
		{		
			this.t = t;
		}


		/// <summary>Turns a gray-scale image into a BinaryImage.</summary>
		/// <param name="gsImage">GrayScaleImage to convert.</param>
		/// <returns>BinaryImage from the prior GrayScaleImage.</returns>
		public BinaryImage convertGrayScaleImageToBinaryImage(GrayScaleImage gsImage)
		{			
			int[,] image = gsImage.getImage();
			int[,] block = new int[3,3];
			
			// Width and height are expected to be multiples of 3, because each block reads indices
			// i to i+2 and j to j+2.
			for (int i = 0; i < gsImage.getWidth() - 1; i = i + 3)
			{
				for (int j = 0; j < gsImage.getHeight() - 1; j= j + 3)
				{
					int k, l;
					for (k = 0; k < 3; k++)
					{
						for (l = 0; l < 3; l++)
						{
							block[k,l] = image[i + k, j + l];
						}
					}

					int[] blockSorted = this.sort(block);
					// Goes from the t-th smallest value down to the smallest. Each pass whitens
					// the first pixel holding that value, then blackens larger values and later
					// equal ones, unless the next pass looks for the same value. Pixels already
					// made white or black are marked -1 in block, so no pass takes them again.
					// With t = 0 the block keeps its grey values.
					for (int u = t - 1; u >= 0; u--)
					{
						bool whitened = false;
						for (int m = 0; m < 3; m++)
						{
							for (int n = 0; n < 3; n++)
							{
								if ((block[m, n] == blockSorted[u]) && !whitened)
								{	
									image[i + m, j + n] = 0;    // Makes white
									block[m, n] = -1;
									whitened = true;
								}
								else if ((block[m, n] > blockSorted[u]) || ((whitened  && (block[m, n] == blockSorted[u]) && (u == 0 || blockSorted[u - 1] < blockSorted[u]))))
								{
									image[i + m, j + n] = 1; // Makes black
									block[m, n] = -1;
								}								
							}
						}
					}
				}
			}
			return new BinaryImage(image);

		}
		

		/// <summary>Sorts a matrix's grey tone calues.</summary>
		/// <param name="block">Matrix to sort.</param>
		/// <returns>A sorted int array with the values in the block.</returns>
		private int[] sort(int[,] block) 
		{            
			int[] blockSorted = new int[9];
			ArrayList blockAux = new ArrayList(9);
			
			for (int i = 0; i < 3; i++) 
				for (int j = 0; j < 3; j++) 
					blockAux.Add(block[i,j]);
  
			// ArrayList.Sort on boxed ints orders them ascending.
			blockAux.Sort();
			
			for (int i = 0; i < 9; i++) 
				blockSorted[i] = ((int)blockAux[i]);
    
			return blockSorted;

		}

	}

}
