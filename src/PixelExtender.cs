namespace barracuda{
	/*
	 
	 This is a public class for pixel extension. Here when getting a binary image as input,
	 which has been down_sampled by factor 3, we construct an image by expanding each pixel 
	 of the input image to 3by3 pixels. we choose 3by3 pixels in a way that we increase the 
	 probability of not loosing necessary information. 
	 
	 */
	public class PixelExtender{

		private int ZERO_PARAM;
		private int ONE_PARAM;

		/// <summary>
		/// One generator is shared by all instances so blocks drawn in quick succession do not come
		/// from identically seeded generators. System.Random is not thread-safe, hence the lock in
		/// randomInteger.
		/// </summary>
		private static System.Random rng=new System.Random();

		/*
		 
		 --
		 This is the constructor. It iniitalizes the parameters (zero or one block patterns)
		 -- 
		*/
		public PixelExtender(int d,int h){
			this.ZERO_PARAM=d;
			this.ONE_PARAM=h;
		}

		/*
		 
		 --
		 This is the function where the extension job is done. The pixel extension is done
		 according to the V_Ambainis algorithm.
		 -- 
		*/
		public BinaryImage extends(BinaryImage bimage){
	
			bool[,] img=bimage.getImage();
			// The output is three times larger in each dimension. A 10x4 input gives a 30x12
			// image.
			bool[,] extendedImage=new bool[3*bimage.getWidth(),3*bimage.getHeight()];

			for(int i=0;i<3*bimage.getWidth();i++){
				for(int j=0;j<3*bimage.getHeight();j++){
					extendedImage[i,j]=true;
				}
			}

			int x,y;
			bool pixel;
			// The instinate code of pixel extension is done in the loop below. I think it's 
			// self explanatory that there is only a loop for going through the pixels and then
			// another function for doing each pixels block extension. 

			for(x=0;x<bimage.getWidth();x++){
				for(y=0;y<bimage.getHeight();y++){
					pixel=img[x,y];
					// Pixel (x,y) owns the output cells from (3x,3y) to (3x+2,3y+2). The blocks
					// tile the output without overlap.
					extendPixel(pixel,3*x,3*y, ref extendedImage);
				}
			}

			return new BinaryImage(extendedImage);
		}

		/*
		 
		 --
		 This is the function where the elementary binay pixels are mapped to their binary 
		 multips according to the V_Ambainis algorithm. 
		 -- 
		*/
		private void extendPixel(bool pixel, int i,int j, ref bool[,] extendedImage){
			int parameter;
			// A true pixel uses the pattern set chosen by ONE_PARAM, and a false pixel uses the
			// set chosen by ZERO_PARAM.
			if(pixel) parameter=ONE_PARAM;
			else parameter=ZERO_PARAM;
			
			bool[,] extension=getRandomBlock(parameter);
			
			for(int m=0;m<3;m++){
				for(int n=0;n<3;n++){
					extendedImage[i+m,j+n]=extension[m,n];
				}
			}
		}

		/*
		 
		 --
		 This function is the random integer generator. 
		 -- 
		*/
		private int randomInteger(){
			lock(rng){
				return rng.Next();
			}
		}

		/*
		 
		 --
		 This function is the random block (3 by 3) generately according to the binary value
		 of the pixel and the pixel extension algorithm.
		 -- 
		*/
		private bool[,] getRandomBlock(int param){
			// The row index is 8-param, so param must lie in 1..8 or the table lookup throws. For
			// example, param 7 selects row 1 and param 3 selects row 5.
			int row=9-param-1;
			// Next() is never negative, so n is always 0, 1 or 2. This picks one of three
			// candidate blocks.
			int n=randomInteger()%3;
			
			bool[,] chosenBlock=new bool[3,3];

			// The layout is [row, block row, 3*candidate + block column]. Each row holds three 3x3
			// candidates side by side along the last axis.
			bool[,,] array = new bool[8,3,9];

			array[0,0,0]=false;
			array[0,0,1]=false;
			array[0,0,2]=false;
			array[0,1,0]=false;
			array[0,1,1]=false;
			array[0,1,2]=true;
			array[0,2,0]=false;
			array[0,2,1]=false;
			array[0,2,2]=false;
			array[0,0,3]=true;
			array[0,0,4]=false;
			array[0,0,5]=false;
			array[0,1,3]=false;
			array[0,1,4]=false;
			array[0,1,5]=false;
			array[0,2,3]=false;
			array[0,2,4]=false;
			array[0,2,5]=false;
			array[0,0,6]=false;
			array[0,0,7]=false;
			array[0,0,8]=false;
			array[0,1,6]=false;
			array[0,1,7]=false;
			array[0,1,8]=false;
			array[0,2,6]=true;
			array[0,2,7]=false;
			array[0,2,8]=false;
			array[1,0,0]=false;
			array[1,0,1]=false;
			array[1,0,2]=true;
			array[1,1,0]=true;
			array[1,1,1]=false;
			array[1,1,2]=false;
			array[1,2,0]=false;
			array[1,2,1]=false;
			array[1,2,2]=false;
			array[1,0,3]=false;
			array[1,0,4]=false;
			array[1,0,5]=false;
			array[1,1,3]=false;
			array[1,1,4]=true;
			array[1,1,5]=false;
			array[1,2,3]=false;
			array[1,2,4]=false;
			array[1,2,5]=true;
			array[1,0,6]=false;
			array[1,0,7]=true;
			array[1,0,8]=false;
			array[1,1,6]=true;
			array[1,1,7]=false;
			array[1,1,8]=false;
			array[1,2,6]=false;
			array[1,2,7]=false;
			array[1,2,8]=false;
			array[2,0,0]=true;
			array[2,0,1]=true;
			array[2,0,2]=false;
			array[2,1,0]=false;
			array[2,1,1]=true;
			array[2,1,2]=false;
			array[2,2,0]=false;
			array[2,2,1]=false;
			array[2,2,2]=false;
			array[2,0,3]=false;
			array[2,0,4]=false;
			array[2,0,5]=true;
			array[2,1,3]=true;
			array[2,1,4]=false;
			array[2,1,5]=false;
			array[2,2,3]=false;
			array[2,2,4]=false;
			array[2,2,5]=true;
			array[2,0,6]=false;
			array[2,0,7]=false;
			array[2,0,8]=false;
			array[2,1,6]=true;
			array[2,1,7]=false;
			array[2,1,8]=false;
			array[2,2,6]=true;
			array[2,2,7]=false;
			array[2,2,8]=true;
			array[3,0,0]=false;
			array[3,0,1]=true;
			array[3,0,2]=false;
			array[3,1,0]=true;
			array[3,1,1]=true;
			array[3,1,2]=false;
			array[3,2,0]=false;
			array[3,2,1]=false;
			array[3,2,2]=true;
			array[3,0,3]=true;
			array[3,0,4]=false;
			array[3,0,5]=true;
			array[3,1,3]=false;
			array[3,1,4]=false;
			array[3,1,5]=true;
			array[3,2,3]=true;
			array[3,2,4]=false;
			array[3,2,5]=false;
			array[3,0,6]=false;
			array[3,0,7]=false;
			array[3,0,8]=true;
			array[3,1,6]=true;
			array[3,1,7]=false;
			array[3,1,8]=true;
			array[3,2,6]=false;
			array[3,2,7]=false;
			array[3,2,8]=true;
			array[4,0,0]=true;
			array[4,0,1]=false;
			array[4,0,2]=true;
			array[4,1,0]=false;
			array[4,1,1]=true;
			array[4,1,2]=false;
			array[4,2,0]=false;
			array[4,2,1]=true;
			array[4,2,2]=true;
			array[4,0,3]=true;
			array[4,0,4]=false;
			array[4,0,5]=true;
			array[4,1,3]=true;
			array[4,1,4]=true;
			array[4,1,5]=false;
			array[4,2,3]=false;
			array[4,2,4]=true;
			array[4,2,5]=false;
			array[4,0,6]=true;
			array[4,0,7]=false;
			array[4,0,8]=true;
			array[4,1,6]=false;
			array[4,1,7]=true;
			array[4,1,8]=false;
			array[4,2,6]=true;
			array[4,2,7]=false;
			array[4,2,8]=true;
			array[5,0,0]=true;
			array[5,0,1]=false;
			array[5,0,2]=true;
			array[5,1,0]=false;
			array[5,1,1]=true;
			array[5,1,2]=false;
			array[5,2,0]=true;
			array[5,2,1]=true;
			array[5,2,2]=true;
			array[5,0,3]=true;
			array[5,0,4]=true;
			array[5,0,5]=true;
			array[5,1,3]=false;
			array[5,1,4]=false;
			array[5,1,5]=true;
			array[5,2,3]=false;
			array[5,2,4]=true;
			array[5,2,5]=true;
			array[5,0,6]=false;
			array[5,0,7]=true;
			array[5,0,8]=true;
			array[5,1,6]=true;
			array[5,1,7]=true;
			array[5,1,8]=false;
			array[5,2,6]=true;
			array[5,2,7]=false;
			array[5,2,8]=true;
			array[6,0,0]=false;
			array[6,0,1]=true;
			array[6,0,2]=false;
			array[6,1,0]=true;
			array[6,1,1]=true;
			array[6,1,2]=true;
			array[6,2,0]=true;
			array[6,2,1]=true;
			array[6,2,2]=true;
			array[6,0,3]=true;
			array[6,0,4]=false;
			array[6,0,5]=true;
			array[6,1,3]=true;
			array[6,1,4]=true;
			array[6,1,5]=true;
			array[6,2,3]=false;
			array[6,2,4]=true;
			array[6,2,5]=true;
			array[6,0,6]=true;
			array[6,0,7]=false;
			array[6,0,8]=true;
			array[6,1,6]=true;
			array[6,1,7]=false;
			array[6,1,8]=true;
			array[6,2,6]=true;
			array[6,2,7]=true;
			array[6,2,8]=true;
			array[7,0,0]=true;
			array[7,0,1]=true;
			array[7,0,2]=true;
			array[7,1,0]=false;
			array[7,1,1]=true;
			array[7,1,2]=true;
			array[7,2,0]=true;
			array[7,2,1]=true;
			array[7,2,2]=true;
			array[7,0,3]=true;
			array[7,0,4]=true;
			array[7,0,5]=true;
			array[7,1,3]=true;
			array[7,1,4]=true;
			array[7,1,5]=true;
			array[7,2,3]=true;
			array[7,2,4]=false;
			array[7,2,5]=true;
			array[7,0,6]=true;
			array[7,0,7]=true;
			array[7,0,8]=false;
			array[7,1,6]=true;
			array[7,1,7]=true;
			array[7,1,8]=true;
			array[7,2,6]=true;
			array[7,2,7]=true;
			array[7,2,8]=true;



			for(int i=0;i<3;i++){
				for(int j=0;j<3;j++){
					// Columns 3n to 3n+2 of the chosen row form candidate n. With n=2, block
					// column j reads index 6+j.
					chosenBlock[i,j]=array[row,i,3*n+j];
				}
			}

			// A new array is returned on each call, so callers may keep or change it freely.
			return chosenBlock;
		}
	}
}
