using System;

namespace polarTools
{
	/// <summary>
	/// Builds a jet-style colour table with a fixed 64 entries.
	/// </summary>
	public class colorMap
	{		
		int colormapLength = 64;
		int alphaValue = 255; // 100%
		
		public colorMap()
		{
		}		
		
		/// <summary>
		/// Generate the required color map to display AUD data
		/// The color mapping table is built according to Matlab
		/// colormap jet() function.
		/// The output color is described in RGBa format
		/// </summary>		
		public int[,] Jet()
		{
			// Each row holds alpha, R, G, B in 0–255.
			int[,] cmap = new int[colormapLength, 4]; // color table with alpha, R,G,B
			float[,] cmf = new float[colormapLength, 3]; // color table with R, G, B values in [0,1]
			
			// step 1: fill the RGB three channels, size of 3p-1
			int p = (int)Math.Ceiling((float)colormapLength/4);
			int roundFix = 0;
			float[] cvalue = new float[3*p-1];
			int[] rindex = new int[cvalue.Length];
			int[] gindex = new int[cvalue.Length];
			int[] bindex = new int[cvalue.Length];
			
			// the rounding error mostly happens when colormapLength%4 == 1
			if(colormapLength%4 == 1)
			{
				roundFix = 1;
			}
			
			for(int i=0; i<cvalue.Length; i++)
			{
				if(i<p)
					cvalue[i] = (float)(i+1)/p;
				else if(i>=p && i<2*p-1)
					cvalue[i] = 1;
				else if(i>=(2*p-1))					
					cvalue[i] = (float)(3*p-1-i)/p;	
				
				// for a odd number of colormap length, there is rounding error
				// need to substract one to use the actual value
				gindex[i] = (int)Math.Ceiling((float)p/2)-roundFix+i;				
				rindex[i] = gindex[i]+p;
				bindex[i] = gindex[i]-p;
			}	
			
			// the index must be in the range of [1:colormapLength], 
			// so some bottom index may go below this range, remove it
			int zeroChOffset = 0;
			// Counts blue indices above zero so the blue ramp can be read from its tail. Indices
			// at or below zero fall off the table.
			for(int i=0; i<bindex.Length; i++)
			{
				if(bindex[i] > 0)
					zeroChOffset++; // count the number of indices above zero
			}			
						
			for(int x=0; x<colormapLength; x++)
			{				
				// fill r channel				
				for(int i=0; i<rindex.Length; i++)
				{
					// Entries not covered by a ramp stay 0, which gives the dark ends of the
					// table.
					if(x == rindex[i]  && rindex[i] < colormapLength)
					{
						cmf[x, 0] = cvalue[x-rindex[0]]; 
					}
				}	
				// fill g channel
				for(int i=0; i<gindex.Length; i++)
				{
					if(x == gindex[i]  && gindex[i] < colormapLength)
						cmf[x, 1] = cvalue[x-gindex[0]];					
				}
				// fill b channel
				for(int i=0; i<bindex.Length; i++)
				{
					if(x == bindex[i] && bindex[i] >= 0)
						cmf[x, 2] = cvalue[cvalue.Length-1-zeroChOffset+x];					
				}							
			}
			
			// fix the color mapping value into pixel data 
			for(int i=0; i<colormapLength; i++)
			{
				// set alpha channel
				cmap[i, 0] = alphaValue;
				// convert to RGB color space
				for(int j=0; j<3; j++)
				{
					// Truncates rather than rounds, so a value of 1.0 gives 255.
					cmap[i, j+1] = (int)(cmf[i, j]*255);
				}
			}

			return cmap;
		}
	}
}
