/*
 * Keeps a fixed table of 90 coefficient records inside an internal class whose constructor does no
 * extra work. Each record is a small value type that pairs an integer n and m with four doubles,
 * all passed straight through its constructor. The field initializer builds the table, so each
 * MagneticDeclination instance holds its own array with the same values, ready to be read by index
 * or looked up by its n and m.
 */
namespace IxvoLin
{
    /// <summary>
    /// Holds only the coefficient table; no method in this class reads the table or changes it
    /// after construction.
    /// </summary>
    internal class MagneticDeclination
    {
        /// <summary>
        /// Rows are ordered by n from 1 to 12, and within each n by m from 0 up to n, so degree n
        /// contributes n + 1 rows: n = 3 gives rows with m = 0, 1, 2, 3, and the total is 2 + 3 +
        /// ... + 13 = 90. On every m = 0 row, h_nm and h_dot_nm are passed as 0. Literals written
        /// as -0.0 produce a negative-zero double, which compares equal to 0.
        /// </summary>
        private MDCoefficients[] Coefficients = new MDCoefficients[] {
            new MDCoefficients(1,0,-29404.5,0,6.7,0),
            new MDCoefficients(1,1,-1450.7,4652.9,7.7,-25.1),
            new MDCoefficients(2,0,-2500,0,-11.5,0),
            new MDCoefficients(2,1,2982,-2991.6,-7.1,-30.2),
            new MDCoefficients(2,2,1676.8,-734.8,-2.2,-23.9),
            new MDCoefficients(3,0,1363.9,0,2.8,0),
            new MDCoefficients(3,1,-2381,-82.2,-6.2,5.7),
            new MDCoefficients(3,2,1236.2,241.8,3.4,-1),
            new MDCoefficients(3,3,525.7,-542.9,-12.2,1.1),
            new MDCoefficients(4,0,903.1,0,-1.1,0),
            new MDCoefficients(4,1,809.4,282,-1.6,0.2),
            new MDCoefficients(4,2,86.2,-158.4,-6,6.9),
            new MDCoefficients(4,3,-309.4,199.8,5.4,3.7),
            new MDCoefficients(4,4,47.9,-350.1,-5.5,-5.6),
            new MDCoefficients(5,0,-234.4,0,-0.3,0),
            new MDCoefficients(5,1,363.1,47.7,0.6,0.1),
            new MDCoefficients(5,2,187.8,208.4,-0.7,2.5),
            new MDCoefficients(5,3,-140.7,-121.3,0.1,-0.9),
            new MDCoefficients(5,4,-151.2,32.2,1.2,3),
            new MDCoefficients(5,5,13.7,99.1,1,0.5),
            new MDCoefficients(6,0,65.9,0,-0.6,0),
            new MDCoefficients(6,1,65.6,-19.1,-0.4,0.1),
            new MDCoefficients(6,2,73,25,0.5,-1.8),
            new MDCoefficients(6,3,-121.5,52.7,1.4,-1.4),
            new MDCoefficients(6,4,-36.2,-64.4,-1.4,0.9),
            new MDCoefficients(6,5,13.5,9,-0.0,0.1),
            new MDCoefficients(6,6,-64.7,68.1,0.8,1),
            new MDCoefficients(7,0,80.6,0,-0.1,0),
            new MDCoefficients(7,1,-76.8,-51.4,-0.3,0.5),
            new MDCoefficients(7,2,-8.3,-16.8,-0.1,0.6),
            new MDCoefficients(7,3,56.5,2.3,0.7,-0.7),
            new MDCoefficients(7,4,15.8,23.5,0.2,-0.2),
            new MDCoefficients(7,5,6.4,-2.2,-0.5,-1.2),
            new MDCoefficients(7,6,-7.2,-27.2,-0.8,0.2),
            new MDCoefficients(7,7,9.8,-1.9,1,0.3),
            new MDCoefficients(8,0,23.6,0,-0.1,0),
            new MDCoefficients(8,1,9.8,8.4,0.1,-0.3),
            new MDCoefficients(8,2,-17.5,-15.3,-0.1,0.7),
            new MDCoefficients(8,3,-0.4,12.8,0.5,-0.2),
            new MDCoefficients(8,4,-21.1,-11.8,-0.1,0.5),
            new MDCoefficients(8,5,15.3,14.9,0.4,-0.3),
            new MDCoefficients(8,6,13.7,3.6,0.5,-0.5),
            new MDCoefficients(8,7,-16.5,-6.9,0,0.4),
            new MDCoefficients(8,8,-0.3,2.8,0.4,0.1),
            new MDCoefficients(9,0,5,0,-0.1,0),
            new MDCoefficients(9,1,8.2,-23.3,-0.2,-0.3),
            new MDCoefficients(9,2,2.9,11.1,-0.0,0.2),
            new MDCoefficients(9,3,-1.4,9.8,0.4,-0.4),
            new MDCoefficients(9,4,-1.1,-5.1,-0.3,0.4),
            new MDCoefficients(9,5,-13.3,-6.2,-0.0,0.1),
            new MDCoefficients(9,6,1.1,7.8,0.3,-0.0),
            new MDCoefficients(9,7,8.9,0.4,-0.0,-0.2),
            new MDCoefficients(9,8,-9.3,-1.5,-0.0,0.5),
            new MDCoefficients(9,9,-11.9,9.7,-0.4,0.2),
            new MDCoefficients(10,0,-1.9,0,0,0),
            new MDCoefficients(10,1,-6.2,3.4,-0.0,-0.0),
            new MDCoefficients(10,2,-0.1,-0.2,-0.0,0.1),
            new MDCoefficients(10,3,1.7,3.5,0.2,-0.3),
            new MDCoefficients(10,4,-0.9,4.8,-0.1,0.1),
            new MDCoefficients(10,5,0.6,-8.6,-0.2,-0.2),
            new MDCoefficients(10,6,-0.9,-0.1,-0.0,0.1),
            new MDCoefficients(10,7,1.9,-4.2,-0.1,-0.0),
            new MDCoefficients(10,8,1.4,-3.4,-0.2,-0.1),
            new MDCoefficients(10,9,-2.4,-0.1,-0.1,0.2),
            new MDCoefficients(10,10,-3.9,-8.8,-0.0,-0.0),
            new MDCoefficients(11,0,3,0,-0.0,0),
            new MDCoefficients(11,1,-1.4,-0.0,-0.1,-0.0),
            new MDCoefficients(11,2,-2.5,2.6,-0.0,0.1),
            new MDCoefficients(11,3,2.4,-0.5,0,0),
            new MDCoefficients(11,4,-0.9,-0.4,-0.0,0.2),
            new MDCoefficients(11,5,0.3,0.6,-0.1,-0.0),
            new MDCoefficients(11,6,-0.7,-0.2,0,0),
            new MDCoefficients(11,7,-0.1,-1.7,-0.0,0.1),
            new MDCoefficients(11,8,1.4,-1.6,-0.1,-0.0),
            new MDCoefficients(11,9,-0.6,-3,-0.1,-0.1),
            new MDCoefficients(11,10,0.2,-2,-0.1,0),
            new MDCoefficients(11,11,3.1,-2.6,-0.1,-0.0),
            new MDCoefficients(12,0,-2,0,0,0),
            new MDCoefficients(12,1,-0.1,-1.2,-0.0,-0.0),
            new MDCoefficients(12,2,0.5,0.5,-0.0,0),
            new MDCoefficients(12,3,1.3,1.3,0,-0.1),
            new MDCoefficients(12,4,-1.2,-1.8,-0.0,0.1),
            new MDCoefficients(12,5,0.7,0.1,-0.0,-0.0),
            new MDCoefficients(12,6,0.3,0.7,0,0),
            new MDCoefficients(12,7,0.5,-0.1,-0.0,-0.0),
            new MDCoefficients(12,8,-0.2,0.6,0,0.1),
            new MDCoefficients(12,9,-0.5,0.2,-0.0,-0.0),
            new MDCoefficients(12,10,0.1,-0.9,-0.0,-0.0),
            new MDCoefficients(12,11,-1.1,-0.0,-0.0,0),
            new MDCoefficients(12,12,-0.3,0.5,-0.1,-0.1),
        };
        /// <summary>
        /// The array above is filled by its field initializer, which C# runs before this empty
        /// constructor body, so a new instance already holds all 90 rows.
        /// </summary>
        public MagneticDeclination()
        {

        }

        /// <summary>
        /// As a struct, each record is stored inline in the array rather than as a separate object.
        /// Copying an element copies all six values.
        /// </summary>
        private struct MDCoefficients
        {
            /// <summary>
            /// n and m are public, so code outside the struct can find a row by its pair of
            /// indices; together with the table order, row index = n(n + 1)/2 - 1 + m, e.g. n = 2,
            /// m = 1 gives 3.
            /// </summary>
            public int n;
            public int m;
            /// <summary>
            /// These four doubles are private with no accessors, so only code inside the struct can
            /// read them.
            /// </summary>
            double g_nm;
            double h_nm;
            double g_dot_nm;
            double h_dot_nm;

            /// <summary>
            /// Copies each argument into its matching field without checks, so a row keeps exactly
            /// the six values written in the table, including the order of n and m.
            /// </summary>
            public MDCoefficients(int N, int M, double G_NM, double H_NM, double G_DOT_NM, double H_DOT_NM)
            {
                n = N;
                m = M;
                g_nm = G_NM;
                h_nm = H_NM;
                g_dot_nm = G_DOT_NM;
                h_dot_nm = H_DOT_NM;
            }
        }
    }
}
