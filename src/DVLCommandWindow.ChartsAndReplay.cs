/*
 * Uplinked byte buffers are turned into charts or saved as numbered .bin files, and dropped .csv
 * files are replayed to the device one record at a time. For charts, the buffer is read as UINT16,
 * INT16 or FLOAT columns, and each chart holds at most 15000 points per series. A replay sends
 * PAUSE at its start and RESUME at its end. The shared reader DVLCSVfile and the flag DVLCSVPaused
 * link each replay step to the Pause, Resume and End buttons. A manual-mode command is built from
 * five range-checked text boxes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
namespace IxvoLin
{
	public partial class DVLCommandWindow : Form
	{
		/// <summary>
		/// Values are stored column after column: column c holds values c*col_length up to
		/// (c+1)*col_length. For example, 24 bytes of UINT16 in 3 columns give 12 values and
		/// col_length 4.
		/// </summary>
		private void Make_chart(byte[] dataset, int datacount, string typeis, int columns) {
			List<string> series_list = new List<string>();
			// Series names come from uplink_data_series, split on commas or asterisks. Their count
			// must equal columns.
			string[] series_split = uplink_data_series.Split(',', '*');
			foreach (string sn in series_split) series_list.Add(sn);

			if (datacount == 0) {
				DVLCommandWindowWriteLine("Charting a null set!");
				return;
			}
			if (series_list.Count != columns) {
				DVLCommandWindowWriteLine("Columns mismatched when trying to chart");
				return;
			}
			if (columns > 7) {
				DVLCommandWindowWriteLine("Max of 7 series allowed");
				return;
			}
			int typesize = 0;
			if (typeis == "UINT16") typesize = 2;
			else if (typeis == "FLOAT") typesize = 4;
			else if (typeis == "INT16") typesize = 2;
			else { DVLCommandWindowWriteLine("Unknown type " + typeis + " when trying to chart"); return; }
			// typesize is nonzero here, because unknown types have already returned.
			if ((datacount / typesize) % columns != 0) {
				DVLCommandWindowWriteLine("all columns must be the same length");
				return;
			}
			int col_length = (datacount / columns) / typesize;
			int valuecount = datacount / typesize;

			// With col_length 40000, max_plot_size is 15000 and plot_count is 40000/15000 = 2,
			// plus 1 for the remainder. That gives 3 charts covering 0–15000, 15000–30000 and
			// 30000–40000. TruncCheckbox keeps only the first chart.
			int max_plot_size = col_length > 15000 ? 15000 : col_length;
			int low_limit = 0;
			int high_limit = max_plot_size;
			int plot_count = (datacount / typesize) / columns / max_plot_size;
			if ((datacount / typesize) / columns % max_plot_size != 0) plot_count++;
			if (TruncCheckbox.Checked) plot_count = 1;

			for (int plotnum = 0; plotnum < plot_count; plotnum++) {
				// Seven lists cover the seven-series maximum. Only the first columns lists are
				// passed on through GetRange.
				List<List<double>> colSample = new List<List<double>>() { new List<double>(), new List<double>(), new List<double>(), new List<double>(), new List<double>(), new List<double>(), new List<double>() };
				// Each pass rescans every value and keeps only those whose position within their
				// column lies in the current window.
				for (int i = 0; i < valuecount; i++) {
					int column = i / col_length;
					int location = i - (column * col_length);
					if ((location >= low_limit) && (location < high_limit)) {
						if (typeis == "UINT16") colSample[column].Add(BitConverter.ToUInt16(dataset, i * typesize));
						else if (typeis == "FLOAT") colSample[column].Add(BitConverter.ToSingle(dataset, i * typesize));
						else if (typeis == "INT16") colSample[column].Add(BitConverter.ToInt16(dataset, i * typesize));
						else {
							DVLCommandWindowWriteLine("Unknown type " + typeis + " when trying to chart");
							return;
						}
					}
				}
				try {
					Refresh();
					for (int i = 0; i < colSample.Count(); i++) {
						for (int v = 0; v < colSample[i].Count; v++) {
							// Values are clamped to ±1e21 before charting.
							if (colSample[i][v] > 1e21) colSample[i][v] = 1e21;
							else if (colSample[i][v] < -1e21) colSample[i][v] = -1e21;
						}
					}
					chart_list.Add(new ChartDVL(colSample.GetRange(0, columns), series_list.GetRange(0, columns), uplink_data_title + " (" + (plotnum + 1).ToString() + ")", y_axis_title));
				} catch (Exception ex) {
					DVLCommandWindowWriteLine("Exception when charting: " + ex.ToString());
				}
				// Moves the window on: after chart 0, low_limit becomes 15000 and high_limit
				// becomes 30000.
				low_limit = high_limit;
				high_limit = (plotnum + 2) * max_plot_size;
			}
		}
		private void ChartKillButton_Click(object sender, EventArgs e)
		{
			// Always takes the head of the list, so null entries are removed as well.
			while (chart_list.Count() != 0) {
				ChartDVL cur = chart_list[0];
				if (cur != null) cur.Dispose();
				chart_list.Remove(cur);
			}
		}
		/// <summary>
		/// Searches depth-first for a directory whose path ends with target. It stops below depth
		/// 6, skips the named profile folders, and treats unreadable directories as not found. The
		/// first match in GetDirectories order wins, and "" means none was found.
		/// </summary>
		string FindPath(string root, string target, int count) {
			if (count > 6) return "";
			if ((root.EndsWith("All Users")) || (root.EndsWith("Default")) || (root.EndsWith("Default User"))) return "";
			if (root.EndsWith(target)) return root;
			string[] subdir;
			try { subdir = Directory.GetDirectories(root); }
			catch { return ""; }
			foreach (string d in subdir) {
				string result = FindPath(d, target, count + 1);
				if (result != "") return result;
			}
			return "";
		}
		/// <summary>
		/// The "00#" format gives three digits, such as name007.bin. CreateNew throws IOException
		/// when the file exists, so the loop moves to the next number. If all 100 names are taken,
		/// nothing is written.
		/// </summary>
		void Make_file(byte[] dataset, int datacount, string nameis) {
			BinaryWriter bw;
			for (int file_number = 0; file_number < 100; file_number++) {
				string filename = parent.StorePath + @"\" + nameis + file_number.ToString("00#") + ".bin";
				Console.WriteLine(filename);
				try {
					var fs = new FileStream(filename, FileMode.CreateNew);
					bw = new BinaryWriter(fs);
				} catch (IOException) { continue; } catch (ArgumentException) { continue; }
				DVLCommandWindowWriteLine("Saving uplinked file " + filename);
				// Only the first datacount bytes of dataset are written.
				bw.Write(dataset, 0, datacount);
				bw.Close();
				return;
			}
		}
		private void DownlinkCSVFile(string path) {
			DVLCommandWindowWriteLine("Downlinking " + path);
			try {
				// The new reader is opened before the old one is closed, so a failed open leaves
				// the current replay untouched.
				StreamReader next = new StreamReader(new FileStream(path, FileMode.Open));
				if (DVLCSVfile != null) DVLCSVfile.Close();
				DVLCSVfile = next;
			} catch (Exception e) {
				DVLCommandWindowWriteLine("Failed opening downlink file: " + e.ToString());
				return;
			}
			parent.DVLWriteLine("PAUSE");
			parent.WriteLog("(DVL)$DVSIM,DVL simulation begins");
			DVLCSVRecordCount = 0;
			// Starting paused makes the following call return at once, so nothing is sent until
			// Resume is pressed.
			DVLCSVPaused = true;
			SendNextCSVValue();
		}
		/// <summary>
		/// Sends at most one record per call. Lines that are not $DVKFC records are skipped, and
		/// end of file or a read error closes the reader and sends RESUME.
		/// </summary>
		private void SendNextCSVValue() {
			if (DVLCSVPaused) return;
			string value;
			while (true) {
				if (DVLCSVfile == null) return;
				try {
					value = DVLCSVfile.ReadLine();
					if (value == null) {
						DVLCSVfile.Close();
						DVLCSVfile = null;
						DVLCommandWindowWriteLine("Sim download completed");
						// The device is resumed here, as on the exception path below and by the
						// End button.
						parent.DVLWriteLine("RESUME");
						parent.WriteLog("(DVL)$DVSIM,DVL simulation ended normally");
						return;
					}
				} catch {
					DVLCSVfile.Close();
					DVLCSVfile = null;
					DVLCommandWindowWriteLine("Sim download completed");
					parent.DVLWriteLine("RESUME");
					parent.WriteLog("(DVL)$DVSIM,DVL simulation ended by exception");
					return;
				}
				// A line containing BREAKPOINT, in any case, pauses the replay and is shown on the
				// label instead of being sent.
				if (value.ToUpper().Contains("BREAKPOINT")) {
					DVLCSVPaused = true;
					DVLSimCountLabel.Text = value;
					return;
				}
				string[] dataset = value.Split(',');
				// Fields 0–2 and 4–5 are dropped, and fields from 6 onward are appended after a
				// fixed prefix. For example, "a,b,c,(DVL)$DVKFC,x,y,1,2" is sent as
				// "$DVKFC,0,0,1,2,".
				if (dataset.Length < 4 || !dataset[3].StartsWith("(DVL)$DVKFC")) continue;
				string newvalue = "$DVKFC,0,0,";
				for (int i = 6; i < dataset.Length; i++) newvalue = newvalue + dataset[i] + ",";
				parent.DVLWriteLine(newvalue);
				DVLSimCountLabel.Text = "Record " + (++DVLCSVRecordCount);
				return;
			}
		}
		/// <summary>
		/// Only sets the flag, so the next SendNextCSVValue call returns without sending.
		/// </summary>
		private void DVLSimPauseButton_Click(object sender, EventArgs e) {
			DVLCSVPaused = true;
		}
		private void DVLSimResumeButton_Click(object sender, EventArgs e) {
			DVLCSVPaused = false;
			// Sends the next record straight away.
			SendNextCSVValue();
		}
		private void DVLSimEndButton_Click(object sender, EventArgs e) {
			// RESUME is sent even when no replay is open.
			parent.DVLWriteLine("RESUME");
			if (DVLCSVfile == null) return;
			DVLCSVfile.Close();
			DVLCSVfile = null;
		}
		/// <summary>
		/// Extensions are matched case-insensitively, and paths that do not exist are skipped
		/// silently. Each dropped .csv replaces the previous replay's reader.
		/// </summary>
		private void DVL_DragDrop(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				foreach (string path in files) {
					if (path.EndsWith(".bin", StringComparison.CurrentCultureIgnoreCase)) {
						if (File.Exists(path)) {
							DownlinkBinaryFile(path);
						}
						continue;
					}
					if (path.EndsWith(".csv", StringComparison.CurrentCultureIgnoreCase)) {
						if (File.Exists(path)) {
							DownlinkCSVFile(path);
						}
						continue;
					}
					DVLCommandWindowWriteLine("Don't know what to do with file " + path);
				}
			}
		}
		private void DVL_DragEnter(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				e.Effect = DragDropEffects.Copy;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		private void DVLCommandWindow_MouseEnter(object sender, EventArgs e) {
		}
		private void SendButtonLabelTextToTarget(object sender, EventArgs e) {
			SendDVL(((Button)sender).Text);
		}

		/// <summary>
		/// The label turns red before parsing and returns to label20's colour only on success. Both
		/// bounds are inclusive, and parsing uses the current culture.
		/// </summary>
		bool valid_value(string text, float low_limit, float high_limit, out float result, string error_label) {
			result = 0;
			bool output = float.TryParse(text, out result);
			APHManualModeMessageLabel.BackColor = System.Drawing.Color.Red;
			if (!output) {
				APHManualModeMessageLabel.Text = error_label + " failed to parse";
				return false;
			}
			if ((result < low_limit) || (result > high_limit)) {
				APHManualModeMessageLabel.Text = error_label + " must be > " + low_limit.ToString() + " and < " + high_limit.ToString();
				return false;
			}
			APHManualModeMessageLabel.BackColor = label20.BackColor;
			return true;
		}
		/// <summary>
		/// Fields are checked in order, and the first invalid one stops the send. Valid input gives
		/// a command such as "MANUAL-MODE 0.001000,10.0,2.00,1,3".
		/// </summary>
		private void APHSendModeButton_Click(object sender, EventArgs e) {
			string commstring = "MANUAL-MODE ";
			float param;
			if (valid_value(APHPingLengthBox.Text, 0.0001f, 0.003f, out param, "Ping Length")) {
				commstring = commstring + param.ToString("0.000000", CultureInfo.InvariantCulture) + ",";
			} else return;
			if (valid_value(APHCaptureLengthBox.Text, 3, 25, out param, "Capture Length")) {
				commstring = commstring + param.ToString("0.0", CultureInfo.InvariantCulture) + ",";
			} else return;
			if (valid_value(APHSigmaLimitTextbox.Text, 0, 4, out param, "Sigma Limit")) {
				commstring = commstring + param.ToString("0.00", CultureInfo.InvariantCulture) + ",";
			} else return;
			if (valid_value(APHVmodeTextbox.Text, 0, 3, out param, "Velocity Mode")) {
				commstring = commstring + param.ToString("0") + ",";
			} else return;
			if (valid_value(APHSysModeTextbox.Text, -1, 6, out param, "System Mode")) {
				commstring += param.ToString("0");
			} else return;
			SendDVL(commstring);
			APHManualModeMessageLabel.Text = commstring;
		}
		/// <summary>
		/// Releases the designer's components container before the base form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
