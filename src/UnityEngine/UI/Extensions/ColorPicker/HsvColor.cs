/*
 * Holds a colour as hue, saturation and value in doubles, with float properties that map hue
 * between degrees and a 0 to 1 range.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions.ColorPicker
{
    public struct HsvColor
    {
        public double H;
        public double S;
        public double V;

        public HsvColor(double h, double s, double v)
        {
            H = h;
            S = s;
            V = v;
        }

        public float NormalizedH
        {
            get
            {
                // Hue is stored in degrees, so 180 reads as 0.5 and setting 0.25 stores 90.
                return (float)H / 360;
            }

            set
            {
                H = value * 360d;
            }
        }
        /// <summary>
        /// S and V are only cast, not scaled.
        /// </summary>
        public float NormalizedS
        {
            get
            {
                return (float)S;
            }

            set
            {
                S = value;
            }
        }
        public float NormalizedV
        {
            get
            {
                return (float)V;
            }

            set
            {
                V = value;
            }
        }

        public override string ToString()
        {
            // Prints each component with two decimals, such as {120.00,0.50,1.00}.
            return "{" + H.ToString("f2") + "," + S.ToString("f2") + "," + V.ToString("f2") + "}";
        }
    }
}
