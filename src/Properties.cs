namespace barracuda{
	/*
	 
	 This is a public class for defining the global parameters 
	 
	 */
	public class Properties{
		
		//-----------------------------------------------------------------------------------------
		/*
		 
		 --
		 This is the constructor. In other words, all Properties class members are initialized  
		 -- 
		*/
		public Properties(){
			// Creating any instance resets the shared static fields below, so the values an
			// instance sees are 1 for key and 100 for sequence, not the field defaults of 5 and
			// 50.
			d=7;
			e=9;
			f=8;
			h=3;
			t=1;
      key=1;
      sequence=100;
			// A value of -1 for xcoord and ycoord marks that no corner has been given.
			xcoord=-1;
			ycoord=-1;
			Random=true;
		}

		public static int d=7;
		public static int e=9;
		public static int f=8;
		public static int h=3;
		public static int t=1;
    public static int key=5;
    public static int sequence=50;
		public static int xcoord=-1;
		public static int ycoord=-1;
		public static bool Random=true;
	}

}
