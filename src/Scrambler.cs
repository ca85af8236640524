namespace barracuda{
	/*
	 
	 This is a public class for scrambling the image. In this class, the mixing
	 processor applies the Arnold's cat map to mix the image. the user can specify both the
	 sequence(number of consecutive applications of ARnold's cat map) and the key( the defining
	 constants in the automorphism).
	 
	 */
	public class Scrambler{
		private int sequence;
		private int key;
	
		/*
		 
		 --
		 This is the constructor. It iniitalizes the parameters of the class 
		 -- 
		*/
		public Scrambler(int sequence,int key){
			this.sequence=sequence;
			this.key=key;
		}

		/*
		 
		 --
		 This applies Arnold's cat map.
		 -- 
		*/
		public GrayScaleImage torusAutomorphism(GrayScaleImage img){
			


			// The first array index runs over the width.
			int height=img.getHeight();
			int width=img.getWidth();
			
			// this part is for applying the torus automorphism
			// this is equivalent to the modular representation of Arnold's cat map.

			int[,] original=(int[,])img.getImage().Clone();
			// The same buffer is reused every round. It is fully rewritten only when each target
			// cell is hit by some source pixel.
			int[,] scrambled=new int[width,height];
			int new_x,new_y;

			// If sequence is 0 the loop never runs and the picture is returned unchanged.
			for(int n=0;n<sequence;n++){
				for(int i=0;i<width;i++){
					for(int j=0;j<height;j++){
						new_x=(i+j)%width;
						// The map matrix is [[1,1],[key,key+1]], whose determinant is 1. On a
						// square image each pixel therefore lands on a distinct cell. For example,
						// with key=1 on a 5x5 image, (1,2) goes to (3, (1+4)%5) = (3,0).
						new_y=(key*i+(key+1)*j)%height;
						scrambled[new_x,new_y]=original[i,j];
					}
				}
				// Each round must read the previous round's result. Cloning keeps the reads from
				// seeing cells already moved in the current round.
				original=(int[,])scrambled.Clone();
			}
		
			return new GrayScaleImage(original);
		
		}
	}
}
