using System;

namespace barracuda
{
    /// <summary>Class that makes BinaryImage content meet visual cryptography conditions </summary>
    /// <remarks>Black color with "true" boolean value because Bitmap class
    /// uses that convention.</remarks>
    public class ColorPixelExchanger
    {
        private int e;
        private int f;


        /// <summary> ColorPixelExchanger constructor.</summary>
        /// <param name="e">Number of black pixels in each share.</param>
        /// <param name="f">Number of black pixels in the stacking result.</param>
        public ColorPixelExchanger(int e, int f)
        {
            this.e = e;
            this.f = f;
        }


        /// <summary>Makes BinaryImage's pixels meet visual cryptography conditions.</summary>
        /// <param name="s">BinaryImage containing the picture to meet requirements.</param>
        /// <param name="share1">BinaryImage containing the first share already met requirements.</param>
        /// <param name="share2">BinaryImage containing the second share. Pixel exchanging will be done.</param>
        public void adjust(BinaryImage s, BinaryImage share1, ref BinaryImage share2)
        {
            // getImage returns the live arrays, so swaps in share2Image change share2 directly.
            // setImage below stores the same array again.
            bool[,] sImage = s.getImage();
            bool[,] share1Image = share1.getImage();
            bool[,] share2Image = share2.getImage();

            int cont = 0;

            for (int i = 0; i < s.getWidth(); i++)
            {
                for (int j = 0; j < s.getHeight(); j++)
                {
                    bool pixel = sImage[i, j];
                    if (!this.conforms(pixel, i * 3, j * 3, share1, share2))
                    {
                        cont++;														// Just for testing. No other purpose.
                        // Each picture pixel owns the 3x3 share block starting at (3i, 3j). The
                        // shares therefore need three times the width and height of s.
                        this.exchange(pixel, i * 3, j * 3, share1Image, ref share2Image);
                    }
                }
            }
            share2.setImage(share2Image);
            Console.Out.WriteLine("Contador -> " + cont);						// Just for testing. No other purpose.

        }



        /// <summary>Checks if stacking result conforms to e and f requirements.</summary>
        /// <param name="pixel">True means s pixel(i,j) is black. False means s pixel(i,j) is white. </param>
        /// <param name="i">Block's horizontal position in matrix.</param>
        /// <param name="j">Block's vertical position in matrix.</param>
        /// <param name="share1">BinaryImage containing the first share already met requirements.</param>
        /// <param name="share2">BinaryImage containing the second share. Pixel exchanging may be done.</param>
        private bool conforms(bool pixel, int i, int j, BinaryImage share1, BinaryImage share2)
        {
            bool[,] share1Matrix = share1.getImage();
            bool[,] share2Matrix = share2.getImage();

            // A black picture pixel needs 9 - f white pixels in the stacked block and a white one
            // 9 - e, as in exchange.
            int whitesNeeded = (pixel == true) ? 9 - this.f : 9 - this.e;
            bool[,] block = getStackingResult(i, j, share1Matrix, share2Matrix);

            return (whitesNeeded == countWhitePixels(block));

        }



        /// <summary>Gets the result of stacking both shares together.</summary>
        /// <param name="i">Block's horizontal position in matrix.</param>
        /// <param name="j">Block's vertical position in matrix.</param>
        /// <param name="s1">Share1 image.</param>
        /// <param name="s2">Share2 image. Pixel exchanging may be done.</param>
        private bool[,] getStackingResult(int i, int j, bool[,] s1, bool[,] s2)
        {
            bool[,] toreturn = new bool[3, 3];
            for (int k = 0; k < 3; k++)
            {
                for (int l = 0; l < 3; l++)
                {

                    // Stacking acts like overlaid transparencies: a pixel is black when either
                    // share is black there.
                    toreturn[k, l] = s1[i + k, j + l] || s2[i + k, j + l];
                }
            }
            return toreturn;
        }


        /// <summary>Exchanges pixels to fit e and f requirements.</summary>
        /// <param name="pixel">Picture's pixel boolean color.</param>
        /// <param name="i">Block's horizontal position in matrix.</param>
        /// <param name="j">Block's vertical position in matrix.</param>
        /// <param name="s1">Share1 image matrix.</param>
        /// <param name="s2">Share2 image matrix. Pixel exchanging will be done.</param>
        private void exchange(bool pixel, int i, int j, bool[,] s1, ref bool[,] s2)
        {
            bool[,] block;
            // Target white count is 9 - f for a black pixel and 9 - e for a white one. For
            // example, f = 6 gives 3.
            int whitesNeeded = (pixel == true) ? 9 - this.f : 9 - this.e;
            block = getStackingResult(i, j, s1, s2);

            int z = 0;
            // Each search changes the stacked white count by at most one, and each loop runs at
            // most twice. A block that needs a larger change stays off target.
            while (countWhitePixels(block) > whitesNeeded && z < 2)
            {
                this.search(true, i, j, s1, ref s2);
                block = getStackingResult(i, j, s1, s2);
                z++;
            }

            z = 0;
            while (countWhitePixels(block) < whitesNeeded && z < 2)
            {
                this.search(false, i, j, s1, ref s2);
                block = getStackingResult(i, j, s1, s2);
                z++;
            }


        }


        /// <summary>Moves a share2 pixel to complete a requirement.</summary>
        /// <param name="pixel">Right pixel: black or white?</param>
        /// <param name="i">Block's horizontal position in matrix.</param>
        /// <param name="j">Block's vertical position in matrix.</param>
        /// <param name="s1">Share1 image matrix.</param>
        /// <param name="s2">Share2 image matrix. Pixel exchanging will be done.</param>
        private void search(bool pixel, int i, int j, bool[,] s1, ref bool[,] s2)
        {

            // pixel true removes one white from the stack and false adds one. Only share2 pixels
            // are swapped, so share2 keeps its number of black pixels in the block.
            int m = 0, n = 0;
            bool aux = false;
            bool stop = false;

            for (int k = 0; k < 3 && !stop; k++)
            {
                for (int l = 0; l < 3 && !stop; l++)
                {

                    if (pixel == false) // black false?
                    {
                        // The pixel to flip lies under a white share1 pixel, so its share2 value
                        // alone sets the stacked colour.
                        if (!s1[i + k, j + l] && s2[i + k, j + l])	// if black false in s1[i+k, j+l] and black true in s2[i+k, j+l]
                        {
                            m = i + k;
                            n = j + l;
                            stop = true;
                        }
                    }
                    else if (pixel == true) // black true?
                    {
                        if (!s1[i + k, j + l] && !s2[i + k, j + l]) // if black false in s1[i+k, j+l] and black false in s2[i+k, j+l]
                        {

                            m = i + k;
                            n = j + l;
                            stop = true;
                        }
                    }
                }
            }


            bool found = stop;
            stop = false;

            // The swap partner lies under a black share1 pixel, so it stays black in the stack
            // whatever share2 holds. If no pixel to flip or no partner is found, nothing is swapped.
            for (int k = 0; k < 3 && found && !stop; k++)
            {
                for (int l = 0; l < 3 && !stop; l++)
                {
                    if (pixel == false)
                    {
                        if (s1[i + k, j + l] && !s2[i + k, j + l])
                        {
                            aux = s2[m, n];
                            s2[m, n] = s2[i + k, j + l];
                            s2[i + k, j + l] = aux;
                            stop = true;
                        }
                    }
                    else if (pixel == true)
                    {
                        if (s1[i + k, j + l] && s2[i + k, j + l])
                        {
                            aux = s2[m, n];
                            s2[m, n] = s2[i + k, j + l];
                            s2[i + k, j + l] = aux;
                            stop = true;
                        }
                    }
                }
            }

        }

        /// <summary>Counts white pixels in a matrix.</summary>
        /// <param name="matriz">Matrix.</param>
        /// <returns>Number of white pixels.</returns>
        private int countWhitePixels(bool[,] matriz)
        {
            int z = 0;
            for (int k = 0; k < 3; k++)
            {
                for (int l = 0; l < 3; l++)
                {

                    // false is white.
                    if (matriz[k, l] == false)
                        z++;
                }
            }
            return z;
        }
    }
}
