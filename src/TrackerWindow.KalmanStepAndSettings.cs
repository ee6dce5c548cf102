/*
 * Fuses DVL, ROVL and topside GPS readings into one position estimate through the ekf object, and
 * saves and restores the window's layout and device settings in a text file of key=value lines.
 * StepKalman loads every observation into the filter with the untrusted variance first. It then
 * re-seeds the state if it is far from a fresh fix, gives a real variance only to the measurements
 * that are valid now, and calls Step. LoadPersistence and SavePersistence open the settings file
 * and hand the stream to ReadPersistencePrivate or WritePersistencePrivate, which map each key to
 * a form control. The reader applies lines in file order, so the writer puts each UseSpecific line
 * ahead of its Port line.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;

namespace IxvoLin
{
    //--------------------------------------------------------------------------------
    public partial class TrackerWindow : Form
    {
        #region Private_Methods
        //-------------------------
        // stepk
        //-------------------------
        private void StepKalman(string who)   //Called after every execution
        {
            // Always act on a DVL call; act on an ROV call only when no DVL is connected
            if (who != "dvl" && (DVLConnected || who != "rov"))
                return;

            //Full STEP in Kalman with all variables
            //DVL OUTPUT First
            //DVLVelocityNorth
            //DVLVelocityEast
            //DVLGPSpos.Northing
            //DVLGPSpos.Easting
            //DVLElapsedTime

            //ROV OUTPUT First
            //ROVTrueBearing
            //ROVTrueElevation
            //ROVSlantRange
            //ROVLROVPosNE.Northing
            //ROVLROVPosNE.Easting

            //GPS Output
            //TopsideGPSPos.Northing
            //TopsideGPSPos.Easting
            //TopsideGPSPos.Depth

            double sinElev = Math.Sin((ROVTrueElevation * Math.PI) / 180.0);
            // Angles arrive in degrees and are turned to radians. At 30° elevation sinElev is 0.5
            // and cosElev is about 0.866, which scales the two horizontal components below.
            double cosElev = Math.Cos((ROVTrueElevation * Math.PI) / 180.0);
            // The north and east components are scaled by cosElev, so north, east and up together
            // form a unit vector. Bearing 0° and elevation 0° give (1, 0, 0). Bearing 90° gives
            // about (0, 1, 0). Bearing 0° at 30° elevation gives about (0.866, 0, 0.5).
            double cosBearing = Math.Cos((ROVTrueBearing * Math.PI) / 180.0) * cosElev;
            double sinBearing = Math.Sin((ROVTrueBearing * Math.PI) / 180.0) * cosElev;


            //------- Begin Kalman Setup
            ekf.Set_z(EKF.Obs.ROVVnDVL, DVLVelocityNorth);
            // Every observation is loaded on each call, fresh or not. Stale values do no harm only
            // because the variance block below marks them all untrusted before any of them is
            // re-enabled.
            ekf.Set_z(EKF.Obs.ROVVeDVL, DVLVelocityEast);
            ekf.Set_z(EKF.Obs.ROVNorthingDVLGPS, DVLGPSpos.Northing);
            ekf.Set_z(EKF.Obs.ROVEastingDVLGPS, DVLGPSpos.Easting);
            ekf.Set_z(EKF.Obs.ROVLUnitVectorNorth, cosBearing);
            ekf.Set_z(EKF.Obs.ROVLUnitVectorEast, sinBearing);
            ekf.Set_z(EKF.Obs.ROVLUnitVectorUp, sinElev);
            ekf.Set_z(EKF.Obs.ROVLSlantRange, ROVSlantRange);
            // The topside GPS northing and easting come from TopsideGPSPos on every step, whether
            // or not GPSFixValid is set. Only the variance set further down decides whether they
            // count.
            ekf.Set_z(EKF.Obs.TopsideGPSNorthing, TopsideGPSPos.Northing);
            ekf.Set_z(EKF.Obs.TopsideGPSEasting, TopsideGPSPos.Easting);
            ekf.Set_z(EKF.Obs.TopsideGPSUp, MeasurementVarianceTrusted);

            //set "fake" variance as effectively infinite to eliminate any weight of this measurement.
            //Will set to the correct variance shortly before Step() if there is a measurement of the "real" value to use for the step.
            ekf.Set_mmt_variance(EKF.Obs.ROVVnDVL, MeasurementVarianceUntrusted);
            // This reset has to come before the validity blocks below, because those blocks only
            // lower the variances of the measurements that are valid. Without the reset, a
            // variance lowered on an earlier call would stay in place and reuse an old reading.
            ekf.Set_mmt_variance(EKF.Obs.ROVVeDVL, MeasurementVarianceUntrusted);
            ekf.Set_mmt_variance(EKF.Obs.ROVNorthingDVLGPS, MeasurementVarianceUntrusted);
            ekf.Set_mmt_variance(EKF.Obs.ROVEastingDVLGPS, MeasurementVarianceUntrusted);
            ekf.Set_mmt_variance(EKF.Obs.ROVLUnitVectorNorth, MeasurementVarianceUntrusted);  //effectively turn off measurement for now. Will turn on momentarily.
            ekf.Set_mmt_variance(EKF.Obs.ROVLUnitVectorEast, MeasurementVarianceUntrusted);  //effectively turn off measurement for now. Will turn on momentarily.
            ekf.Set_mmt_variance(EKF.Obs.ROVLUnitVectorUp, MeasurementVarianceUntrusted);  //effectively turn off measurement for now. Will turn on momentarily.
            ekf.Set_mmt_variance(EKF.Obs.ROVLSlantRange, MeasurementVarianceUntrusted);  //effectively turn off measurement for now. Will turn on momentarily.
            ekf.Set_mmt_variance(EKF.Obs.TopsideGPSNorthing, MeasurementVarianceUntrusted);
            ekf.Set_mmt_variance(EKF.Obs.TopsideGPSEasting, MeasurementVarianceUntrusted);
            ekf.Set_mmt_variance(EKF.Obs.TopsideGPSUp, MeasurementVarianceUntrusted);

            //Jump the Kalman filter if the ROV position is valid
            if (ROVConnected && ROVPositionValid)
            {
                // A jump needs both axes to be more than 1000 off. With the state at (0, 0) and
                // the ROV fix at (1500, 200), easting differs by only 200, so nothing is
                // overwritten and the filter has to converge on its own.
                if (Math.Abs(ekf.Get_x(EKF.State.ROVNorthing) - ROVLROVPosNE.Northing) > 1000 && Math.Abs(ekf.Get_x(EKF.State.ROVEasting) - ROVLROVPosNE.Easting) > 1000)
                {
                    // The state is written directly, so the filter restarts from the fix rather
                    // than walking toward it over many steps.
                    ekf.Set_x(EKF.State.ROVNorthing, ROVLROVPosNE.Northing);
                    ekf.Set_x(EKF.State.ROVEasting, ROVLROVPosNE.Easting);
                    // The topside state is put 1 m north and 1 m east of the ROV, so the two
                    // positions are never identical after a jump.
                    ekf.Set_x(EKF.State.TopsideNorthing, ROVLROVPosNE.Northing + 1); //position vector north (m)
                    ekf.Set_x(EKF.State.TopsideEasting, ROVLROVPosNE.Easting + 1);   //position vector east (m)
                }
            }

            //Jump the Kalman filter if DVL dead reckoning is valid
            else if (DVLConnected && DVLDVLLocked)
            {
                // This branch runs only when the ROV branch above was skipped, that is, when the
                // ROV is disconnected or its position is invalid. It uses DVL dead reckoning as
                // the seed instead.
                if (Math.Abs(ekf.Get_x(EKF.State.ROVNorthing) - DVLDeadReckoningPosition.Northing) > 1000 && Math.Abs(ekf.Get_x(EKF.State.ROVEasting) - DVLDeadReckoningPosition.Easting) > 1000)
                {
                    // A dead-reckoning position is accepted only within ±1000 on both axes. With
                    // the state at (5000, 5000) and dead reckoning at (10, −20), both differences
                    // exceed 1000, so the state jumps to (10, −20) and the topside to (11, −19).
                    // Dead reckoning at (1500, 0) is rejected.
                    if (Math.Abs(DVLDeadReckoningPosition.Northing) < 1000 && Math.Abs(DVLDeadReckoningPosition.Easting) < 1000)
                    {
                        // Same overwrite as the ROV jump, but seeded from dead reckoning.
                        ekf.Set_x(EKF.State.ROVNorthing, DVLDeadReckoningPosition.Northing);
                        ekf.Set_x(EKF.State.ROVEasting, DVLDeadReckoningPosition.Easting);
                        ekf.Set_x(EKF.State.TopsideNorthing, DVLDeadReckoningPosition.Northing + 1); //position vector north (m)
                        ekf.Set_x(EKF.State.TopsideEasting, DVLDeadReckoningPosition.Easting + 1);   //position vector east (m)
                    }
                }
            }



            //Set variances if there is a valid measurement of this quantity
            //DVL velocity measurement update
            if (DVLConnected && DVLDVLLocked)
            {
                // DVL velocities get their real variance only while the DVL reports a lock.
                // Otherwise they keep the untrusted variance from the reset, or the zero-velocity
                // values set just below.
                ekf.Set_mmt_variance(EKF.Obs.ROVVnDVL, MeasurementVarianceDVLHorizontalVelocity);
                ekf.Set_mmt_variance(EKF.Obs.ROVVeDVL, MeasurementVarianceDVLHorizontalVelocity);

                // Each locked step appends one sample to Vn and Ve, and to the lists in the blocks
                // below. Nothing in this method removes entries.
                Vn.Add(DVLVelocityNorth);
                Ve.Add(DVLVelocityEast);
            }

            //DVL connected but not locked, no ROV->snap velocity to 0.
            if (DVLConnected && !DVLDVLLocked && !ROVConnected)
            {
                // With no DVL lock and no ROV, the velocity observations are replaced by 0 with
                // variance 0.1. This pulls the estimated velocity toward standstill instead of
                // letting it drift on the old value. If the ROV is connected, this block is
                // skipped and the velocities stay untrusted.
                ekf.Set_z(EKF.Obs.ROVVnDVL, 0);
                ekf.Set_z(EKF.Obs.ROVVeDVL, 0);
                ekf.Set_mmt_variance(EKF.Obs.ROVVnDVL, 0.1);
                ekf.Set_mmt_variance(EKF.Obs.ROVVeDVL, 0.1);
            }
            //ROVNorthingDVLGPS measurement update
            if (DVLConnected && DVLGPSLocked)
            {
                // The DVL GPS position is enabled on its own flag, DVLGPSLocked, independent of
                // the velocity lock above. A DVL can feed position without velocity, or the
                // reverse.
                ekf.Set_mmt_variance(EKF.Obs.ROVNorthingDVLGPS, MeasurementVarianceDVLGPSMeters);
                ekf.Set_mmt_variance(EKF.Obs.ROVEastingDVLGPS, MeasurementVarianceDVLGPSMeters);

                // One northing and one easting sample per step with a DVL GPS lock.
                ROVvarNGPS.Add(DVLGPSpos.Northing);
                ROVvarEGPS.Add(DVLGPSpos.Easting);
            }

            //ROVConnected is obvious
            //ROVPositionUpdated is to make sure the update is not from the last step, else this would provide periodic measurements even with no physical measurement update
            //ROVPositionValid just to ensure the measurement was OK before using it
            if (ROVConnected && ROVPositionUpdated && ROVPositionValid)
            {
                //Reposition to the ROV position if there is a big discrepancy
                if (Math.Abs(ekf.Get_x(EKF.State.ROVNorthing) - ROVLROVPosNE.Northing) > 1000 && Math.Abs(ekf.Get_x(EKF.State.ROVEasting) - ROVLROVPosNE.Easting) > 1000)
                {
                    // Same jump rule as the ROV jump near the top, but applied only to a fresh
                    // update. The earlier jump also runs on a stale fix, so a fresh fix that is
                    // far off will normally have been applied by that block already.
                    ekf.Set_x(EKF.State.ROVNorthing, ROVLROVPosNE.Northing);
                    ekf.Set_x(EKF.State.ROVEasting, ROVLROVPosNE.Easting);
                    ekf.Set_x(EKF.State.TopsideNorthing, ROVLROVPosNE.Northing + 1); //position vector north (m)
                    ekf.Set_x(EKF.State.TopsideEasting, ROVLROVPosNE.Easting + 1);   //position vector east (m)
                }
                // The three unit-vector components and the slant range are enabled together, so
                // the filter always gets the full direction and distance of one fix.
                ekf.Set_mmt_variance(EKF.Obs.ROVLUnitVectorNorth, MeasurementVarianceROVLHorizontal);  //unit vector 1-sigma standard deviation 0.01
                ekf.Set_mmt_variance(EKF.Obs.ROVLUnitVectorEast, MeasurementVarianceROVLHorizontal);  //unit vector 1-sigma standard deviation 0.01
                ekf.Set_mmt_variance(EKF.Obs.ROVLUnitVectorUp, MeasurementVarianceROVLElevation);  //unit vector 1-sigma standard deviation 0.01
                ekf.Set_mmt_variance(EKF.Obs.ROVLSlantRange, MeasurementVarianceROVLSlantRange);  //range measurement variance (m^2)

                // Clearing the flag here means the same fix enables these measurements for one
                // step only. A later call with no new ROV data leaves them at the untrusted
                // variance.
                ROVPositionUpdated = false; //just gave a critical input for state estimation

                // The values recorded are the same ones passed to the filter on this step, one
                // sample each per fresh ROV fix.
                UVn.Add(cosBearing);
                UVe.Add(sinBearing);
                UVu.Add(sinElev);
                SL.Add(ROVSlantRange);
            }

            if (GPSFixValid)
            {
                // Topside GPS is enabled whenever a fix is valid. Unlike the ROV fix, it has no
                // freshness flag, so a held fix is fed on every step.
                ekf.Set_mmt_variance(EKF.Obs.TopsideGPSNorthing, MeasurementVarianceGPSMeters);  //starting variance in meters
                ekf.Set_mmt_variance(EKF.Obs.TopsideGPSEasting, MeasurementVarianceGPSMeters);   //starting variance in meters
                ekf.Set_mmt_variance(EKF.Obs.TopsideGPSUp, MeasurementVarianceTrusted);
            }

            // The time step is DVLElapsedTime while a DVL is connected, and 1 otherwise. That
            // matches the guard at the top, which lets ROV-tagged calls through only when no DVL
            // is connected.
            ekf.Step(DVLConnected ? DVLElapsedTime : 1);
           
            return;
        }

        //-------------------------
        // LoadPersistence
        //-------------------------
        private void LoadPersistence()
        {
            // The path is built by plain string concatenation, so settingsdir and settingsfile
            // must carry their own separators for the result to be a valid path.
            string paths = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + settingsdir;
            FileStream f;
            StreamReader s;

            try
            {
                // FileMode.Open fails when the file does not exist. The catch below then returns
                // quietly and every control keeps its designer default.
                f = new FileStream(paths + settingsfile, FileMode.Open);
            }
            catch (Exception e)
            {
                e.ToString(); // stop compiler from seeing this as unused
                return;
            }
            // The reader wraps the open FileStream, and closing the reader at the end also closes
            // the file.
            s = new StreamReader(f);

            ReadPersistencePrivate(s);

            // ReadPersistencePrivate catches its own exceptions, so this Close is reached after a
            // normal read and after a read cut short by a bad line.
            s.Close();
        }

        //-------------------------
        // savesettings
        //-------------------------
        public void SavePersistence()
        {
            //don't save if never loaded settings
            if (!settingsloaded)
                return;

            // Built the same way as in LoadPersistence, so save and load use the same file.
            string paths = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + settingsdir;
            FileStream f;
            StreamWriter s = null;

            try
            {
                // CreateDirectory does nothing if the folder already exists, so this is needed
                // only on the first save.
                Directory.CreateDirectory(paths);
                // FileMode.Create truncates an existing file, so every save rewrites the whole set
                // of keys rather than merging with the old contents.
                f = new FileStream(paths + settingsfile, FileMode.Create);
            }
            catch (Exception e)
            {
                e.ToString(); // stop compiler from seeing this as unused
                return;
            }
            s = new StreamWriter(f);

            // Write errors are swallowed inside WritePersistencePrivate, so a failure partway
            // through leaves a file holding only the lines written before it.
            WritePersistencePrivate(s);

            // Close flushes the writer's buffer and closes the file. Until then, nothing written
            // is guaranteed to be on disk.
            s.Close();
        }
        /// <summary>
        /// Empty body, used by the empty-key and default cases of the settings switch.
        /// </summary>
        private void No_op()
        {
        }

        //-------------------------
        // ReadPersistencePrivate
        //-------------------------
        private void ReadPersistencePrivate(StreamReader s)
        {
            // The loop ends at end of stream, or at the first exception that reaches the outer
            // catch below. Any lines after that point are never read.
            while (true)
            {
                try
                {
                    if (s.EndOfStream)
                        break;
                    string strLine = s.ReadLine();
                    // Lines starting with '#' are comments. An empty line makes strLine[0] throw,
                    // and the outer catch then ends reading, so nothing after an empty line is
                    // applied.
                    if (strLine[0] == '#')
                        continue;
                    // A line must split into exactly two parts. A line with no '=', or with a
                    // value that itself contains '=', is skipped.
                    string[] strings = strLine.Split(new char[] { '=' });
                    if (strings.Length != 2)
                        continue;
                    // Both sides are lowercased, so keys match in any case. Values are compared
                    // against lowercase strings such as "true" and "a", and port names reach
                    // TryRequestedComPort in lowercase.
                    string strLHS = strings[0].ToLower();
                    string strRHS = strings[1].ToLower();

                    switch (strLHS)
                    {
                        case "trackerwindowxy":
                            {
                                try
                                {
                                    string[] nums = strRHS.Split(new char[] { ',' });
                                    // The value is "x,y". The saved position is applied only if
                                    // IsOnScreen finds at least 10% of the window inside the
                                    // screens' working areas, so a window saved on a monitor that
                                    // is now gone keeps its default place. A value with no comma,
                                    // or with a non-number, throws inside this try and skips only
                                    // this key.
                                    if (IsOnScreen(new Point(int.Parse(nums[0]), int.Parse(nums[1])), Size))
                                    {
                                        // Manual placement, else showing the main window moves it to a default place.
                                        StartPosition = FormStartPosition.Manual;
                                        Location = new Point(int.Parse(nums[0]), int.Parse(nums[1]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "outputwindowxy":
                            {
                                try
                                {
                                    string[] nums = strRHS.Split(new char[] { ',' });
                                    // Same check as for the tracker window, using this window's
                                    // own Size. The other window-position cases below follow the
                                    // same pattern.
                                    if (IsOnScreen(new Point(int.Parse(nums[0]), int.Parse(nums[1])), outputReflectionWindow.Size))
                                    {
                                        outputReflectionWindow.Location = new Point(int.Parse(nums[0]), int.Parse(nums[1]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "gpsgprmcwindowxy":
                            {
                                try
                                {
                                    string[] nums = strRHS.Split(new char[] { ',' });
                                    if (IsOnScreen(new Point(int.Parse(nums[0]), int.Parse(nums[1])), gprmcWindow.Size))
                                    {
                                        gprmcWindow.Location = new Point(int.Parse(nums[0]), int.Parse(nums[1]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "rovcommandwindowxy":
                            {
                                try
                                {
                                    string[] nums = strRHS.Split(new char[] { ',' });
                                    if (IsOnScreen(new Point(int.Parse(nums[0]), int.Parse(nums[1])), rovcmdWindow.Size))
                                    {
                                        rovcmdWindow.Location = new Point(int.Parse(nums[0]), int.Parse(nums[1]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "rovusrthwindowxy":
                            {
                                try
                                {
                                    string[] nums = strRHS.Split(new char[] { ',' });
                                    if (IsOnScreen(new Point(int.Parse(nums[0]), int.Parse(nums[1])), usrthWindow.Size))
                                    {
                                        usrthWindow.Location = new Point(int.Parse(nums[0]), int.Parse(nums[1]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "dvlcommandwindowxy":
                            {
                                try
                                {
                                    string[] nums = strRHS.Split(new char[] { ',' });
                                    if (IsOnScreen(new Point(int.Parse(nums[0]), int.Parse(nums[1])), dvlcmdWindow.Size))
                                    {
                                        dvlcmdWindow.Location = new Point(int.Parse(nums[0]), int.Parse(nums[1]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "dvldvkfabwindowxy":
                            {
                                try
                                {
                                    string[] nums = strRHS.Split(new char[] { ',' });
                                    if (IsOnScreen(new Point(int.Parse(nums[0]), int.Parse(nums[1])), dvkfabWindow.Size))
                                    {
                                        dvkfabWindow.Location = new Point(int.Parse(nums[0]), int.Parse(nums[1]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "dvldvextwindowxy":
                            {
                                try
                                {
                                    string[] nums = strRHS.Split(new char[] { ',' });
                                    if (IsOnScreen(new Point(int.Parse(nums[0]), int.Parse(nums[1])), dvextWindow.Size))
                                    {
                                        dvextWindow.Location = new Point(int.Parse(nums[0]), int.Parse(nums[1]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "dvldvpdlwindowxy":
                            {
                                try
                                {
                                    string[] nums = strRHS.Split(new char[] { ',' });
                                    if (IsOnScreen(new Point(int.Parse(nums[0]), int.Parse(nums[1])), dvpdlWindow.Size))
                                    {
                                        dvpdlWindow.Location = new Point(int.Parse(nums[0]), int.Parse(nums[1]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "showoutputwindow":
                            {
                                // For this and the other boolean keys, only "true" changes the
                                // control. Any other value leaves it at its current state rather
                                // than unchecking it.
                                if (strRHS == "true")
                                    ShowOutputWindowCheckbox.Checked = true;
                                break;
                            }
                        case "showgpsgprmcwindow":
                            {
                                if (strRHS == "true")
                                    GPSGPRMCWindowCheckbox.Checked = true;
                                break;
                            }
                        case "showrovcommandwindow":
                            {
                                if (strRHS == "true")
                                    ROVCommandWindowCheckBox.Checked = true;
                                break;
                            }
                        case "showrovusrthwindow":
                            {
                                if (strRHS == "true")
                                    ROVUSRTHWindowCheckbox.Checked = true;
                                break;
                            }
                        case "showdvlcommandwindow":
                            {
                                if (strRHS == "true")
                                    DVLCommandWindowCheckbox.Checked = true;
                                break;
                            }
                        case "showdvldvkfabwindow":
                            {
                                if (strRHS == "true")
                                    DVLDVKFABWindowCheckbox.Checked = true;
                                break;
                            }
                        case "showdvldvextwindow":
                            {
                                if (strRHS == "true")
                                    DVLDVEXTWindowCheckbox.Checked = true;
                                break;
                            }
                        case "showdvldvpdlwindow":
                            {
                                if (strRHS == "true")
                                    DVLDVPDLWindowCheckbox.Checked = true;
                                break;
                            }
                        case "outputsourcecombined":
                            {
                                if (strRHS == "true")
                                    OutputSourceCombinedCheckbox.Checked = true;
                                break;
                            }
                        case "outputsourcedvl":
                            {
                                if (strRHS == "true")
                                    OutputSourceDVLCheckbox.Checked = true;
                                break;
                            }
                        case "outputsourcerovl":
                            {
                                if (strRHS == "true")
                                    OutputSourceROVLCheckbox.Checked = true;
                                break;
                            }
                        case "gpssearchserial":
                            {
                                if (strRHS == "true")
                                    GPSSearchSerialRadio.Checked = true;
                                break;
                            }
                        case "gpsnone":
                            {
                                if (strRHS == "true")
                                    GPSNoneRadio.Checked = true;
                                break;
                            }
                        case "gpsusespecific":
                            {
                                if (strRHS == "true")
                                    GPSUseSpecificRadio.Checked = true;
                                break;
                            }
                        case "rovsearchserial":
                            {
                                if (strRHS == "true")
                                    ROVSearchSerialRadio.Checked = true;
                                break;
                            }
                        case "rovnone":
                            {
                                if (strRHS == "true")
                                    ROVNoneRadio.Checked = true;
                                break;
                            }
                        case "rovusespecific":
                            {
                                if (strRHS == "true")
                                    ROVUseSpecificRadio.Checked = true;
                                break;
                            }
                        case "dvlsearchether":
                            {
                                if (strRHS == "true")
                                    DVLSearchEtherRadio.Checked = true;
                                break;
                            }
                        case "dvlsearchserial":
                            {
                                if (strRHS == "true")
                                    DVLSearchSerialRadio.Checked = true;
                                break;
                            }
                        case "dvlnone":
                            {
                                if (strRHS == "true")
                                    DVLNoneRadio.Checked = true;
                                break;
                            }
                        case "dvlusespecific":
                            {
                                if (strRHS == "true")
                                    DVLUseSpecificRadio.Checked = true;
                                break;
                            }
                        case "dvlon192_168_2only":
                            {
                                if (strRHS == "true")
                                    DVLSubnetCheckbox.Checked = true;
                                break;
                            }
                        case "dvlsubnet":
                            {
                                // The subnet text is stored lowercased, as read.
                                DVLSubnetTextbox.Text = strRHS;
                                break;
                            }
                        case "gpsport":
                            {
                                // The specific radio is read at the moment this line is handled.
                                // The saved file writes GPSUseSpecific before GPSPort, so the
                                // radio is already restored when the port is matched. A
                                // hand-edited file with the order reversed would match against the
                                // unrestored radio instead.
                                if (!TryRequestedComPort(GPSPortCombo, strRHS, GPSUseSpecificRadio.Checked))
                                {
                                    if (GPSUseSpecificRadio.Checked)
                                        GPSSearchSerialRadio.Checked = true;
                                }
                                break;
                            }
                        case "gpsbaudrate":
                            {
                                // Baud rates are only matched against existing items. With
                                // requested set to false, an unknown rate is never added and the
                                // selection stays unchanged.
                                TryRequestedComPort(GPSBaudCombo, strRHS, false);
                                break;
                            }
                        case "rovport":
                            {
                                if (!TryRequestedComPort(ROVPortCombo, strRHS, ROVUseSpecificRadio.Checked))
                                {
                                    if (ROVUseSpecificRadio.Checked)
                                        ROVSearchSerialRadio.Checked = true;
                                }
                                break;
                            }
                        case "rovbaudrate":
                            {
                                TryRequestedComPort(ROVBaudCombo, strRHS, false);
                                break;
                            }
                        case "dvlport":
                            {
                                if (!TryRequestedComPort(DVLPortCombo, strRHS, DVLUseSpecificRadio.Checked))
                                {
                                    if (DVLUseSpecificRadio.Checked)
                                        DVLSearchSerialRadio.Checked = true;
                                }
                                break;
                            }
                        case "dvlbaudrate":
                            {
                                TryRequestedComPort(DVLBaudCombo, strRHS, false);
                                break;
                            }
                        case "ethernetoutnone":
                            {
                                if (strRHS == "true")
                                    EthernetOutNoneRadioButton.Checked = true;
                                break;
                            }
                        case "ethernetoutspecific":
                            {
                                if (strRHS == "true")
                                    EthernetOutSpecificRadioButton.Checked = true;
                                break;
                            }
                        case "ethernetoutip":
                            {
                                try
                                {
                                    // The value is four dot-separated octets and a port after ':',
                                    // giving five parts. With fewer parts, the text boxes before
                                    // the missing index are still filled before nums throws, so a
                                    // short value leaves a partial address.
                                    string[] nums = strRHS.Split(new char[] { '.', ':' });
                                    OutOctet1Textbox.Text = nums[0];
                                    OutOctet2Textbox.Text = nums[1];
                                    OutOctet3Textbox.Text = nums[2];
                                    OutOctet4Textbox.Text = nums[3];
                                    OutPortTextbox.Text = nums[4];
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "gpsethernetoutnone":
                            {
                                if (strRHS == "true")
                                    GPSEthernetOutNoneRadio.Checked = true;
                                break;
                            }
                        case "gpsethernetoutspecific":
                            {
                                if (strRHS == "true")
                                    GPSEthernetOutSpecificRadio.Checked = true;
                                break;
                            }
                        case "gpsethernetoutip":
                            {
                                try
                                {
                                    string[] nums = strRHS.Split(new char[] { '.', ':' });
                                    GPSEtherOutTextbox1.Text = nums[0];
                                    GPSEtherOutTextbox2.Text = nums[1];
                                    GPSEtherOutTextbox3.Text = nums[2];
                                    GPSEtherOutTextbox4.Text = nums[3];
                                    GPSEtherPortTextbox.Text = nums[4];
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "outputgprmc":
                            {
                                // Unlike the other booleans, this key also sets the checkbox to
                                // false for any value other than "true".
                                if (strRHS == "true")
                                    OutputGPRMCCheckbox.Checked = true;
                                else
                                    OutputGPRMCCheckbox.Checked = false;
                                break;
                            }
                        case "outputgpdbt":
                            {
                                if (strRHS == "true")
                                    OutputGPDBTCheckbox.Checked = true;
                                break;
                            }
                        case "outputgphdt":
                            {
                                if (strRHS == "true")
                                    OutputGPHDTCheckbox.Checked = true;
                                break;
                            }
                        case "outputgpgga":
                            {
                                if (strRHS == "true")
                                    OutputGPGGACheckbox.Checked = true;
                                break;
                            }
                        case "activerovlchannel":
                            {
                                // The writer stores "A" or "B", lowercased here. "a" selects
                                // channel A, and any other value, including an unexpected one,
                                // selects channel B.
                                if (strRHS == "a")
                                    rovcmdWindow.ChannelARadioButton.Checked = true;
                                else
                                    rovcmdWindow.ChannelBRadioButton.Checked = true;
                                break;
                            }
                        // A line such as "=x" gives an empty key and is ignored, like any unknown
                        // key.
                        case "":
                            {
                                No_op();
                                break;
                            }
                        // Unknown keys are ignored, so settings files with extra keys still load.
                        default:
                            {
                                No_op();
                                break;
                            }
                    }
                }
                catch (Exception e)
                {
                    // Reached, for example, by the empty-line case above. The break ends the whole
                    // read, not just the current line.
                    e.ToString(); // stop compiler from seeing this as unused
                    break;
                }
            }

        }
        //--------- isonscreen
        public bool IsOnScreen(Point RecLocation, Size RecSize, double MinPercentOnScreen = 0.1)
        {
            // Sums, over all screens, the area of the window rectangle that falls inside each
            // screen's working area.
            double SummedArea = 0.0;
            Rectangle RecScreen = new Rectangle(RecLocation, RecSize);

            foreach (Screen screen in Screen.AllScreens)
            {
                // Rectangle.Intersect returns an empty rectangle when the two do not overlap, and
                // the check below skips it.
                Rectangle r = Rectangle.Intersect(RecScreen, screen.WorkingArea);
                if (r.Width != 0 & r.Height != 0)
                {
                    SummedArea += (r.Width * r.Height);
                }
            }
            // For a 400×300 window the required area at the 0.1 default is 12000. A strip 50 px
            // wide left on screen gives 50×300 = 15000, so the position is accepted. A zero-size
            // rectangle needs 0 and always passes.
            return SummedArea >= RecScreen.Width * RecScreen.Height * MinPercentOnScreen;
        }
        //-------------------------
        // WritePersistencePrivate
        //-------------------------
        private void WritePersistencePrivate(StreamWriter s)
        {
            try
            {
                // Each line is Key=value, with keys matching the reader's cases once lowercased.
                // Booleans are written as "true" or "false" so the reader's comparison against
                // "true" works.
                s.WriteLine("ShowOutputWindow=" + (ShowOutputWindowCheckbox.Checked ? "true" : "false"));
                s.WriteLine("ShowGPSGPRMCWindow=" + (GPSGPRMCWindowCheckbox.Checked ? "true" : "false"));
                s.WriteLine("ShowROVCommandWindow=" + (ROVCommandWindowCheckBox.Checked ? "true" : "false"));
                s.WriteLine("ShowROVUSRTHWindow=" + (ROVUSRTHWindowCheckbox.Checked ? "true" : "false"));
                s.WriteLine("ShowDVLCommandWindow=" + (DVLCommandWindowCheckbox.Checked ? "true" : "false"));
                s.WriteLine("ShowDVLDVKFABWindow=" + (DVLDVKFABWindowCheckbox.Checked ? "true" : "false"));
                s.WriteLine("ShowDVLDVEXTWindow=" + (DVLDVEXTWindowCheckbox.Checked ? "true" : "false"));
                s.WriteLine("ShowDVLDVPDLWindow=" + (DVLDVPDLWindowCheckbox.Checked ? "true" : "false"));
                // Positions are written as "x,y", the format the reader splits on ','. Negative
                // coordinates from a monitor left of or above the primary one are written with
                // their sign, and int.Parse reads them back.
                s.WriteLine("TrackerWindowXY=" + Location.X.ToString() + "," + Location.Y.ToString());
                s.WriteLine("OutputWindowXY=" + outputReflectionWindow.Location.X.ToString() + "," + outputReflectionWindow.Location.Y.ToString());
                s.WriteLine("GPSGPRMCWindowXY=" + gprmcWindow.Location.X.ToString() + "," + gprmcWindow.Location.Y.ToString());
                s.WriteLine("ROVCommandWindowXY=" + rovcmdWindow.Location.X.ToString() + "," + rovcmdWindow.Location.Y.ToString());
                s.WriteLine("ROVUSRTHWindowXY=" + usrthWindow.Location.X.ToString() + "," + usrthWindow.Location.Y.ToString());
                s.WriteLine("DVLCommandWindowXY=" + dvlcmdWindow.Location.X.ToString() + "," + dvlcmdWindow.Location.Y.ToString());
                s.WriteLine("DVLDVKFABWindowXY=" + dvkfabWindow.Location.X.ToString() + "," + dvkfabWindow.Location.Y.ToString());
                s.WriteLine("DVLDVEXTWindowXY=" + dvextWindow.Location.X.ToString() + "," + dvextWindow.Location.Y.ToString());
                s.WriteLine("DVLDVPDLWindowXY=" + dvpdlWindow.Location.X.ToString() + "," + dvpdlWindow.Location.Y.ToString());
                s.WriteLine("OutputSourceCombined=" + (OutputSourceCombinedCheckbox.Checked ? "true" : "false"));
                s.WriteLine("OutputSourceDVL=" + (OutputSourceDVLCheckbox.Checked ? "true" : "false"));
                s.WriteLine("OutputSourceROVL=" + (OutputSourceROVLCheckbox.Checked ? "true" : "false"));
                s.WriteLine("GPSSearchSerial=" + (GPSSearchSerialRadio.Checked ? "true" : "false"));
                s.WriteLine("GPSNone=" + (GPSNoneRadio.Checked ? "true" : "false"));
                // With no item selected (SelectedIndex -1) the value is written empty.
                s.WriteLine("GPSBaudRate=" + GPSBaudCombo.SelectedItem);
                // Each UseSpecific line is written before its Port line, here and for ROV and DVL.
                // The reader needs that order to know whether an unknown port should be added.
                s.WriteLine("GPSUseSpecific=" + (GPSUseSpecificRadio.Checked ? "true" : "false"));
                s.WriteLine("GPSPort=" + GPSPortCombo.SelectedItem);
                s.WriteLine("ROVSearchSerial=" + (ROVSearchSerialRadio.Checked ? "true" : "false"));
                s.WriteLine("ROVNone=" + (ROVNoneRadio.Checked ? "true" : "false"));
                s.WriteLine("ROVBaudRate=" + ROVBaudCombo.SelectedItem);
                s.WriteLine("ROVUseSpecific=" + (ROVUseSpecificRadio.Checked ? "true" : "false"));
                s.WriteLine("ROVPort=" + ROVPortCombo.SelectedItem);
                s.WriteLine("DVLSearchEther=" + (DVLSearchEtherRadio.Checked ? "true" : "false"));
                s.WriteLine("DVLSearchSerial=" + (DVLSearchSerialRadio.Checked ? "true" : "false"));
                s.WriteLine("DVLNone=" + (DVLNoneRadio.Checked ? "true" : "false"));
                s.WriteLine("DVLBaudRate=" + DVLBaudCombo.SelectedItem);
                s.WriteLine("DVLUseSpecific=" + (DVLUseSpecificRadio.Checked ? "true" : "false"));
                s.WriteLine("DVLPort=" + DVLPortCombo.SelectedItem);
                s.WriteLine("DVLOn192_168_2Only=" + (DVLSubnetCheckbox.Checked ? "true" : "false"));
                s.WriteLine("DVLSubnet=" + DVLSubnetTextbox.Text);
                s.WriteLine("EthernetOutNone=" + (EthernetOutNoneRadioButton.Checked ? "true" : "false"));
                s.WriteLine("EthernetOutSpecific=" + (EthernetOutSpecificRadioButton.Checked ? "true" : "false"));
                // Composite formatting gives "o1.o2.o3.o4:port", the five parts the reader splits
                // on '.' and ':'. Whatever text is in the boxes is written unchecked.
                s.WriteLine("EthernetOutIP={0}.{1}.{2}.{3}:{4}", OutOctet1Textbox.Text, OutOctet2Textbox.Text, OutOctet3Textbox.Text, OutOctet4Textbox.Text, OutPortTextbox.Text);
                s.WriteLine("GPSEthernetOutNone=" + (GPSEthernetOutNoneRadio.Checked ? "true" : "false"));
                s.WriteLine("GPSEthernetOutSpecific=" + (GPSEthernetOutSpecificRadio.Checked ? "true" : "false"));
                s.WriteLine("GPSEthernetOutIP={0}.{1}.{2}.{3}:{4}", GPSEtherOutTextbox1.Text, GPSEtherOutTextbox2.Text, GPSEtherOutTextbox3.Text, GPSEtherOutTextbox4.Text, GPSEtherPortTextbox.Text);
                s.WriteLine("OutputGPRMC=" + (OutputGPRMCCheckbox.Checked ? "true" : "false"));
                s.WriteLine("OutputGPDBT=" + (OutputGPDBTCheckbox.Checked ? "true" : "false"));
                s.WriteLine("OutputGPHDT=" + (OutputGPHDTCheckbox.Checked ? "true" : "false"));
                s.WriteLine("OutputGPGGA=" + (OutputGPGGACheckbox.Checked ? "true" : "false"));
                // "A" or "B", read back lowercased as "a" or "b".
                s.WriteLine("ActiveROVLChannel=" + (rovcmdWindow.ChannelARadioButton.Checked ? "A" : "B"));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Selects the combo item matching value, comparing in lowercase, and returns true if one
        /// is found. When requested is true, an unmatched value is added in uppercase to both the
        /// combo and RequestedPorts and selected. So with requested set, the method always returns
        /// true.
        /// </summary>
        private bool TryRequestedComPort(ComboBox combo, string value, bool requested)
        {
            // The combo is repopulated before matching only when a specific port is requested.
            // Baud combos, called with false, are matched against their existing items.
            if (requested)
                PopulateComPortComboBox(combo);
            for (int i = 0; i < combo.Items.Count; ++i)
            {
                // The value is already lowercased by the reader, and each item is lowercased here.
                // "com3" therefore matches an item "COM3".
                if (value == combo.Items[i].ToString().ToLower())
                {
                    combo.SelectedIndex = i;
                    return true;
                }
            }
            if (requested)
            {
                // For example, "com7" not found while requested adds "COM7", selects it as the
                // last item, and records it in RequestedPorts.
                RequestedPorts.Add(value.ToUpper());
                combo.Items.Add(value.ToUpper());
                combo.SelectedIndex = combo.Items.Count - 1;
                return true;
            }
            // Reached only when requested is false and no item matched, leaving the combo's
            // selection unchanged.
            return false;
        }

        #endregion
    }
}
