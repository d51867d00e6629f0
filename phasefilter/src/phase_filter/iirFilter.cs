/*
 * Holds the settings of one filter stage (type, Q, centre frequency, gain and a bypass flag) and
 * maps each filter type to the label shown for it.
 */
using System;

namespace phase_filter
{
    public class iirFilter
    {
        public enum Type { PEQ, HP, LP, HS, LS, AP, STLog, STLinear }

        public Type type;
        public double Q;
        public double f0;
        public double gain;
        public bool bypass;

        /// <summary>
        /// Any value outside the eight named cases, such as an integer cast to Type, falls through
        /// the switch and yields an empty string.
        /// </summary>
        internal static string getTypeName(Type t)
        {
            string s = "";
            switch (t)
            {
                case Type.PEQ: s = "PEQ"; break;
                case Type.HP: s = "High Pass"; break;
                case Type.LP: s = "Low Pass"; break;
                case Type.HS: s = "High Shelf"; break;
                case Type.LS: s = "Low Shelf"; break;
                case Type.AP: s = "All Pass"; break;
                case Type.STLog: s = "Tilt Log"; break;
                case Type.STLinear: s = "Tilt Linear"; break;
            }
            return s;
        }

    }
}
