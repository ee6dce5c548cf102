/*
 * Holds two pieces of a tracker form: an accumulator that estimates variance from stored readings,
 * and a pair of point types for converting between latitude/longitude and northing/easting. The
 * conversions use the form's shared LLOffsetLat and LLOffsetLon fields as an origin. They scale by
 * a fixed constant, with the east axis divided by the cosine of the origin latitude. SetLLOffset
 * is called on the origin before some conversions read those fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MathNet.Numerics;
using MathNet.Numerics.Distributions;
using MathNet.Numerics.LinearAlgebra;
using System.Web.Script.Serialization;

namespace IxvoLin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new TrackerWindow());
        }
    }

    public partial class TrackerWindow : Form
    {
        public partial class Variance
        {
            /// <summary>
            /// Chooses which formula VarianceEstimate applies to the stored values.
            /// </summary>
            public enum VarianceType
            {
                SAMPLE_TO_SAMPLE,
                MEASURED_ERROR,
            };

            private readonly List<double> storage;
            private readonly VarianceType Kind;

            public Variance(VarianceType kind)
            {
                storage = new List<double>();
                Kind = kind;
            }

            /// <summary>
            /// Returns its argument unchanged, so a reading can be recorded inside a larger
            /// expression.
            /// </summary>
            public double Add(double item)
            {
                storage.Add(item);
                return item;
            }

            public double VarianceEstimate()
            {
                // No readings gives 0 rather than a division by zero.
                if (storage.Count() == 0)
                {
                    return 0;
                }

                double sum = 0;
                // Mean of squared successive differences, divided by the full count, not the count
                // of pairs. For [1,3,4] that is (4+1)/3 ≈ 1.667, and a single reading gives 0.
                if (Kind == VarianceType.SAMPLE_TO_SAMPLE)
                {
                    for (int i = 0; i < (storage.Count() - 1); i++)
                    {
                        double diff = storage[i] - storage[i + 1];

                        sum += diff * diff;
                    }

                    return sum / storage.Count();
                }

                // Mean of the squared values themselves. For [1,3,4] that is (1+9+16)/3 ≈ 8.667.
                for (int i = 0; i < storage.Count(); i++)
                {
                    double square = storage[i] * storage[i];

                    sum += square;
                }

                return sum / storage.Count();
            }

            /// <summary>
            /// The format string passes straight to double.ToString, after a prefix naming the
            /// kind.
            /// </summary>
            public String ToString(String format = "")
            {
                return (Kind == VarianceType.SAMPLE_TO_SAMPLE ? "StoS " : "Meas ")
                    + VarianceEstimate().ToString(format);
            }
        }

        private class PointLL
        {
            public double Lat;
            public double Lon;

            public PointLL(double lat, double lon)
            {
                Lat = lat;
                Lon = lon;

                // Calls SetLLOffset with the point's own coordinates; the parameterless
                // constructor does not.
                SetLLOffset(lat, lon);
            }

            public PointLL()
            {
                Lat = 0;
                Lon = 0;
            }

            public PointLL(PointNE value)
            {
                // Reverses PointNE(PointLL): it scales metres back by the constant and adds the
                // shared offsets.
                Lat = (value.Northing * 8.983120716174309e-06) + LLOffsetLat;
                double lonDegreesPerMeter = 8.983120716174309e-06 / Math.Cos(LLOffsetLat * Math.PI / 180);
                Lon = (value.Easting * lonDegreesPerMeter) + LLOffsetLon;
            }
        }

        private class PointNE
        {
            public double Northing;
            public double Easting;

            public PointNE(double northing, double easting)
            {
                Northing = northing;
                Easting = easting;
            }

            public PointNE()
            {
                Northing = 0;
                Easting = 0;
            }

            public PointNE(PointLL value)
            {
                // SetLLOffset must run first because the lines below read LLOffsetLat and
                // LLOffsetLon.
                SetLLOffset(value.Lat, value.Lon);

                double lonDegreesPerMeter = 8.983120716174309e-06 / Math.Cos(LLOffsetLat * Math.PI / 180);
                Northing = (value.Lat - LLOffsetLat) / 8.983120716174309e-06;
                Easting = (value.Lon - LLOffsetLon) / lonDegreesPerMeter;
            }
        }
    }
}
