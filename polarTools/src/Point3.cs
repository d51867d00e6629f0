namespace polarTools
{
    /// <summary>
    /// A point in homogeneous coordinates. It is a value type, so a copy taken from a
    /// DataSeries can be changed without changing the series.
    /// </summary>
    public struct Point3
    {
        public float X, Y, Z, W;

        public Point3(float x, float y, float z) : this(x, y, z, 1)
        {
        }

        public Point3(float x, float y, float z, float w)
        {
            X = x; Y = y; Z = z; W = w;
        }

        /// <summary>
        /// The point as a row vector times the matrix, so p * A * B applies A first, then B.
        /// </summary>
        public static Point3 operator *(Point3 p, Matrix3 m)
        {
            float[] v = { p.X, p.Y, p.Z, p.W };
            float[] r = new float[4];
            for (int j = 0; j < 4; j++)
                for (int i = 0; i < 4; i++)
                    r[j] += v[i] * m.M[i, j];
            return new Point3(r[0], r[1], r[2], r[3]);
        }
    }
}
