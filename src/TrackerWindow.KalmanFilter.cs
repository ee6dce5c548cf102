/*
 * Implements an extended Kalman filter over ROV north/east/up position, ROV north/east velocity
 * and topside north/east/up position. The abstract base holds fixed-size MathNet vectors and
 * matrices and runs predict and update together in Step. The EKF subclass fills F, fx, hx and H in
 * Model from the current state, including the nonlinear slant-range and unit-vector observations
 * between the ROV and the topside. Callers set z and R through the enum-indexed setters and then
 * call Step(delta_time), which runs Model before the base Step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;
using System.Numerics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using static System.Math;
using System.Diagnostics;

namespace IxvoLin
{
    public partial class TrackerWindow : Form
    {
        /// <summary>
        /// Extended Kalman Filter to estimate locations of ROVL, topside in ENU reference frame 
        /// </summary>
        public class EKF : ExtendedKalmanFilter
        {
            /// <summary>
            /// Instantiate an Extended Kalman Filter
            /// </summary>
            public EKF() : base(Enum.GetValues(typeof(State)).Length, Enum.GetValues(typeof(Obs)).Length)
            {
                // This calls EKF.Initialize rather than the base version, so Q, R and the starting
                // ROV position are set. The sizes come from the enums: 8 states and 11
                // observables.
                Initialize();
            }

            /// <summary>
            /// Set the model and execute a 1 step
            /// </summary>
            /// <param name="delta_time">Time since last step in seconds</param>
            /// <returns></returns>
            public int Step(double delta_time)
            {
                // Model has to run first, because the base Step uses F, fx, hx and H exactly as
                // Model left them.
                Model(delta_time);
                return Step();
            }

            public void Initialize()
            {
                // The base call zeroes everything, P included, so the first predicted covariance
                // equals Q.
                base.Initialize();
                foreach (State i in Enum.GetValues(typeof(State)))
                    Set_Q(i, i, 1e-4);

                foreach (Obs i in Enum.GetValues(typeof(Obs)))
                    Set_R(i, i, 1e-4);

                // With the topside at zero, this gives the first Model call a nonzero ROV–topside
                // distance of √200 ≈ 14.1.
                Set_x(State.ROVNorthing, 10);
                Set_x(State.ROVEasting, 10);
            }

            public override void Model(double delta_time)
            {
                // F is rebuilt from the identity on every call, so no entry from the previous
                // delta_time carries over.
                DenseMatrix Identity = DenseMatrix.CreateIdentity(States);
                Identity.CopyTo(F);
                // Each velocity shrinks by 1% per step, whatever the length of delta_time.
                Set_F(State.ROVVn, State.ROVVn, 0.99f);
                Set_F(State.ROVVe, State.ROVVe, 0.99f);
                // Position advances by velocity times delta_time. For example, Vn = 2 and
                // delta_time = 0.5 add 1 to the northing, and Vn becomes 1.98.
                Set_F(State.ROVNorthing, State.ROVVn, delta_time);
                Set_F(State.ROVEasting, State.ROVVe, delta_time);

                (F * x).CopyTo(fx);

                // The predicted observations come from fx, the predicted state, not from x.
                Set_hx(Obs.ROVNorthingDVLGPS, Get_fx(State.ROVNorthing));
                Set_hx(Obs.ROVEastingDVLGPS, Get_fx(State.ROVEasting));

                Set_hx(Obs.TopsideGPSNorthing, Get_fx(State.TopsideNorthing));
                Set_hx(Obs.TopsideGPSEasting, Get_fx(State.TopsideEasting));
                Set_hx(Obs.TopsideGPSUp, Get_fx(State.TopsideUp));

                Set_hx(Obs.ROVVnDVL, Get_fx(State.ROVVn));
                Set_hx(Obs.ROVVeDVL, Get_fx(State.ROVVe));


                // H (Observation Model) is static
                Set_H(Obs.ROVNorthingDVLGPS, State.ROVNorthing, 1.0);
                Set_H(Obs.ROVEastingDVLGPS, State.ROVEasting, 1.0);

                Set_H(Obs.TopsideGPSNorthing, State.TopsideNorthing, 1.0);
                Set_H(Obs.TopsideGPSEasting, State.TopsideEasting, 1.0);
                Set_H(Obs.TopsideGPSUp, State.TopsideUp, 1.0);

                Set_H(Obs.ROVVnDVL, State.ROVVn, 1.0);
                Set_H(Obs.ROVVeDVL, State.ROVVe, 1.0);

                // The three arrays pair up index by index in East, North, Up order, so component i
                // of diff lines up with unit-vector observation i.
                Obs[] UnitVectorObservations = new[] { Obs.ROVLUnitVectorEast, Obs.ROVLUnitVectorNorth, Obs.ROVLUnitVectorUp };
                State[] ROVStatesMap = new[] { State.ROVEasting, State.ROVNorthing, State.ROVUp };
                State[] TopsideStatesMap = new[] { State.TopsideEasting, State.TopsideNorthing, State.TopsideUp };
                Vector<double> diff = Vector<double>.Build.Dense(3, i => Get_fx(ROVStatesMap[i])) - Vector<double>.Build.Dense(3, i => Get_fx(TopsideStatesMap[i]));
                // For example, diff = (3, 0, 4) gives r = 5 and a unit vector u = (0.6, 0, 0.8).
                double r = diff.L2Norm();

                Set_hx(Obs.ROVLSlantRange, r);

                Vector<double> uUV = diff / r;

                for (int i = 0; i < 3; i++)
                    Set_hx(UnitVectorObservations[i], uUV[i]);
                // The slant range's gradient is u with respect to the ROV position and −u with
                // respect to the topside position.
                Vector<double> gRL = uUV;
                Vector<double> gRL_bar = -uUV;

                Matrix<double> D = Matrix<double>.Build.SparseDiagonal(3, 3, r);

                // diff⊗u equals r·u·uᵀ, so this is (I − u·uᵀ)/r. With the example above, entry
                // [0,0] is (1 − 0.36)/5 = 0.128.
                Matrix<double> H_UV_Position = (D - diff.OuterProduct(gRL)) / (r * r);
                // This term enters the rows used for topside-position partials. diff falls as the
                // topside moves, so it is the negative of H_UV_Position, −(I − u·uᵀ)/r.
                Matrix<double> H_RL_Position = -(D + diff.OuterProduct(gRL_bar)) / (r * r);
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        Set_H(UnitVectorObservations[i], ROVStatesMap[j], H_UV_Position[i, j]);
                        Set_H(UnitVectorObservations[i], TopsideStatesMap[j], H_RL_Position[i, j]);
                    }
                }

                // The slant-range row gets +u for the ROV columns and −u for the topside columns.
                // In the example these are (0.6, 0, 0.8) and (−0.6, 0, −0.8).
                for (int i = 0; i < 3; i++)
                {
                    Set_H(Obs.ROVLSlantRange, ROVStatesMap[i], gRL[i]);
                    Set_H(Obs.ROVLSlantRange, TopsideStatesMap[i], gRL_bar[i]);
                }
            }

            /// <summary>
            /// Every setter and getter casts its enum to an index, so the order of the enum members
            /// is the layout of the matrices.
            /// </summary>
            public void Set_R(Obs first, Obs second, double value)
            {
                R[(int)first, (int)second] = value;
            }

            public void Set_mmt_variance(Obs i, double value)
            {
                Set_R(i, i, value);
            }

            public void Set_Q(State first, State second, double value)
            {
                Q[(int)first, (int)second] = value;
            }

            public void Set_fx(State first, double value)
            {
                fx[(int)first] = value;
            }

            public double Get_fx(State first)
            {
                return fx[(int)first];
            }

            public void Set_F(State first, State second, double value)
            {
                F[(int)first, (int)second] = value;
            }

            public void Set_hx(Obs first, double value)
            {
                hx[(int)first] = value;
            }

            public void Set_H(Obs first, State second, double value)
            {
                H[(int)first, (int)second] = value;
            }

            public double Get_x(State s)
            {
                return x[(int)s];
            }

            public void Set_x(State s, double value)
            {
                // A NaN is stored as 0.
                if (double.IsNaN(value))
                    x[(int)s] = 0;
                else
                    x[(int)s] = value;
            }

            public void Set_z(Obs s, double value)
            {
                z[(int)s] = value;
            }

            public double Get_z(Obs s)
            {
                return z[(int)s];
            }

            /// <summary>
            /// This order fixes the rows of z, hx, R and H, and the member count sets Observables.
            /// </summary>
            public enum Obs : int
            {
                ROVNorthingDVLGPS,
                ROVEastingDVLGPS,
                ROVLUnitVectorNorth,
                ROVLUnitVectorEast,
                ROVLUnitVectorUp,
                ROVLSlantRange,
                TopsideGPSNorthing,
                TopsideGPSEasting,
                TopsideGPSUp,
                ROVVnDVL,
                ROVVeDVL
            }

            /// <summary>
            /// This order fixes the rows of x, fx, P, Q and F, and the member count sets States.
            /// </summary>
            public enum State : int
            {
                ROVNorthing,
                ROVEasting,
                ROVUp,
                ROVVn,
                ROVVe,
                TopsideNorthing,
                TopsideEasting,
                TopsideUp
            }
        }

        /// <summary>
        /// The matrix and vector fields are readonly references, so their contents are changed in
        /// place, which is why results are written with CopyTo.
        /// </summary>
        public abstract class ExtendedKalmanFilter
        {
            // Length of X vector (states)
            public int States;
            // Length of Z vector (measurements/observables)
            public int Observables;

            // Measurement vector
            public readonly Vector<double> z;

            // State vector
            public readonly Vector<double> x;

            // State covariance 
            public readonly Matrix<double> P;

            // Process noise
            public readonly Matrix<double> Q;

            // Measurement covariance/noise
            // Determines which measurements take priority
            public readonly Matrix<double> R;

            // State transition matrix
            // Same shape as P
            public readonly Matrix<double> F;

            // Observation model
            public readonly Matrix<double> H;

            // New state estimate
            // The Y, after applying F
            // a shape of x
            public readonly Vector<double> fx;

            // New measuremment estimate
            // The Z, after applying H
            // a shape of z
            public readonly Vector<double> hx;

            /// <summary>
            /// Apply a state and measurement model to the state vector, x.
            /// F, g(x), state transition function
            /// </summary>
            public abstract void Model(double parameter);

            /// <summary>
            /// Instantiate an extended kalman filter with the proper state and measurement length
            /// </summary>
            /// <param name="states"></param>
            /// <param name="observables"></param>
            public ExtendedKalmanFilter(int states, int observables)
            {
                States = states;
                Observables = observables;

                // Every vector and matrix starts at zero, with sizes taken from the two counts.
                z = Vector<double>.Build.Dense(Observables);
                x = Vector<double>.Build.Dense(States);
                P = Matrix<double>.Build.Dense(States, States);
                Q = Matrix<double>.Build.Dense(States, States);
                R = Matrix<double>.Build.Dense(Observables, Observables);
                F = Matrix<double>.Build.Dense(States, States);
                H = Matrix<double>.Build.Dense(Observables, States);
                fx = Vector<double>.Build.Dense(States);
                hx = Vector<double>.Build.Dense(Observables);
            }

            /// <summary>
            /// All values to 0
            /// </summary>
            public void Initialize()
            {
                z.Clear();
                x.Clear();
                P.Clear();
                Q.Clear();
                R.Clear();
                F.Clear();
                H.Clear();
                fx.Clear();
                hx.Clear();
            }


            /// <summary>
            /// 1 time iteration through the EKF system
            /// </summary>
            /// <returns></returns>
            public int Step()
            {
                // This is the predict-then-update cycle: P⁻ = F·P·Fᵀ + Q and K = P⁻·Hᵀ·(H·P⁻·Hᵀ +
                // R)⁻¹, followed by x = fx + K·(z − hx) and P = P⁻ − K·H·P⁻. Every row of z takes
                // part in every step, and R sets how much weight each row gets.
                Matrix<double> P_predicted = F * P * F.Transpose() + Q;
                Matrix<double> HT = H.Transpose();
                Matrix<double> Kk = P_predicted * HT * (H * P_predicted * HT + R).Inverse();
                (fx + Kk * (z - hx)).CopyTo(x);
                (P_predicted - Kk * H * P_predicted).CopyTo(P);
                // The result is 0 on every path.
                return 0;
            }
        }
    }
}
