using System;

namespace polarTools
{
    /// <summary>
    /// A 4×4 homogeneous transform applied to a row vector (p × M); a translation therefore sits
    /// in the last row.
    /// </summary>
    public class Matrix3
    {
        public float[,] M = new float[4, 4];

        /// <summary>
        /// The identity matrix.
        /// </summary>
        public Matrix3()
        {
            for (int i = 0; i < 4; i++)
                M[i, i] = 1;
        }

        public static Matrix3 Scale3(float sx, float sy, float sz)
        {
            Matrix3 result = new Matrix3();
            result.M[0, 0] = sx;
            result.M[1, 1] = sy;
            result.M[2, 2] = sz;
            return result;
        }

        public static Matrix3 Translate3(float dx, float dy, float dz)
        {
            Matrix3 result = new Matrix3();
            result.M[3, 0] = dx;
            result.M[3, 1] = dy;
            result.M[3, 2] = dz;
            return result;
        }

        /// <summary>
        /// The point at radius r on a sphere. theta is the meridian angle around the z axis and
        /// phi the angle down from the z axis, both in degrees.
        /// </summary>
        public static Point3 Spherical(float r, float theta, float phi)
        {
            double t = theta * Math.PI / 180, p = phi * Math.PI / 180;
            return new Point3((float)(r * Math.Sin(p) * Math.Cos(t)), (float)(r * Math.Sin(p) * Math.Sin(t)), (float)(r * Math.Cos(p)));
        }
    }
}
