namespace barracuda{
	/*
	 
	 This is a public class for generating the subimages of size (3*width)*(3*height) . Here 
	 we generate subimages at a randomly chosen location.
	 
	 */
	public class SubImageGenerator{
		private int x_coord;
		private int y_coord;
		private System.Random rng=new System.Random();
	
		/*
		 
		 --
		 This is the constructor. 
		 -- 
		*/
		public SubImageGenerator(){
		}

		
		/*
		 
		 --
		 This is the main function where the subimage is generated. Here the random number 
		 generation is based on the .NET built-in function.
		 -- 
		*/
		public GrayScaleImage getSubImage(int Width,int Height, GrayScaleImage img){

			// chosing the upper-left corner coordinates of the subimage should comply with
			// several different rules:
			// 1. upper-left corner should be within the boundaries of the master image.
			// 2. if the randomly genrated upper-left corner cordinantes doesn't comply with rule
			// (1), a new set of coordinates should be generated.
			// 3. if the upper-left corner coordinates comply with both rule (1) and rule (2) we
			// still have to check if the upper-left corener can provide a subimage of size WIDTH*HEIGHT.
			// 4. if the new/seem-to-be-OK coordinations do not satisfy rule (3), then generate another set
			// of coordinates.

			int [,] img_val=img.getImage();
			int x0=0,y0=0;
			int x;
			int y;
			bool available=false;
	
			// random coordinations generation. 
			x=randomInteger(img.getWidth()-3*Width)%(img.getWidth());
			y=randomInteger(img.getHeight()-3*Height)%(img.getHeight());

			while(!available){
				if((x+3*Width)<=img.getWidth() && (y+3*Height)<=img.getHeight()){
					x0=x;
					y0=y;
					available=true;
				}
				else if((x-3*Width)>=0 && (y-3*Height)>=0){
					x0=x-3*Width;
					y0=y-3*Height;
					available=true;
				}
				else{
					x=randomInteger(img.getWidth()-3*Width)%(img.getWidth());
					y=randomInteger(img.getHeight()-3*Height)%(img.getHeight());
				}
			}
			
			// The corner is stored so getX_coord and getY_coord can report where the last cut was
			// taken.
			this.x_coord=x0;
			this.y_coord=y0;

			int[,] returnval=new int[3*Width,3*Height];
			for(int i=0;i<3*Width;i++){
				for(int j=0;j<3*Height;j++){
					returnval[i,j]=img_val[x0+i,y0+j];
				}
			}	
			return new GrayScaleImage(returnval);


		}

		/// <summary>
		/// The corner is used as given with no bounds check. The caller must keep x0+3*Width and
		/// y0+3*Height within the image, or indexing throws.
		/// </summary>
		public GrayScaleImage getSubImage(int Width,int Height, GrayScaleImage img, int x0, int y0){

			int[,] img_val=img.getImage();

			int[,] returnval=new int[3*Width,3*Height];

			this.x_coord=x0;
			this.y_coord=y0;

			for(int i=0;i<3*Width;i++){
				for(int j=0;j<3*Height;j++){
					returnval[i,j]=img_val[x0+i,y0+j];
				}
			}
			return new GrayScaleImage(returnval);


		}

		/*
		 
		 --
		 This function generates random integers
		 -- 
		*/
		private int randomInteger(int max){
			// One generator serves all calls, so x and y do not come from identically seeded
			// generators.
			return rng.Next(max);
		}

		/*
		 
		 --
		 This function returns the x-coordinate of the subimages upper-left corner
		 -- 
		*/
		public int getX_coord(){
			return x_coord;
		}

		/*
		 
		 --
		 This function returns the y-coordinate of the subimages upper-left corner
		 -- 
		*/
		public int getY_coord(){
			return y_coord;
		}
	}
}
