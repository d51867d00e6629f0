/*
 * Pairs a two-dimensional point grid with a line style.
 */
namespace polarTools
{
	public class DataSeries
	{
		public Point3[,] PointArray;
		public LineStyle LineStyle = new LineStyle();
		
		public DataSeries()
		{
		}
			
		public DataSeries(Point3[,] spa)
		{
			PointArray = spa;
		}
	}	
}
