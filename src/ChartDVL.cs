/*
 * Plots each inner list of numbers as one line against its position in that list, then shows the
 * window without blocking the caller as soon as the constructor finishes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace IxvoLin
{
    /// <summary>
    /// A chart window for a dataset uplinked from the DVL: one curve per series, plotted against
    /// the sample index. It shows itself; Dispose closes it.
    /// </summary>
    public class ChartDVL : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ZedGraphControl DVLChart;

        /// <summary>
        /// Colours of the curves in series order; they repeat after the last one.
        /// </summary>
        private static readonly Color[] CurveColors = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Black };

        public ChartDVL(List<List<double>> data, List<string> seriesNames, string title, string yAxisTitle)
        {
            InitializeComponent();
            Text = title;

            GraphPane pane = DVLChart.GraphPane;
            pane.Title.Text = title;
            pane.XAxis.Title.Text = "Sample";
            pane.YAxis.Title.Text = yAxisTitle;
            // Each inner list becomes one curve named by the seriesNames entry at the same index,
            // so seriesNames needs at least as many entries as data; lists may differ in length,
            // and an empty list gives an empty curve.
            for (int i = 0; i < data.Count; i++)
            {
                PointPairList points = new PointPairList();
                for (int v = 0; v < data[i].Count; v++)
                    points.Add(v, data[i][v]);
                // With seven colours, the eighth series (i = 7) takes 7 % 7 = 0 and is drawn blue
                // like the first.
                pane.AddCurve(seriesNames[i], points, CurveColors[i % CurveColors.Length], SymbolType.None);
            }
            // Recomputes the axis ranges from the curves just added, so the scales span the data.
            DVLChart.AxisChange();
            Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DVLChart = new ZedGraphControl();
            this.SuspendLayout();
            // 
            // DVLChart
            // 
            this.DVLChart.Dock = DockStyle.Fill;
            this.DVLChart.Location = new Point(0, 0);
            this.DVLChart.Name = "DVLChart";
            this.DVLChart.Size = new Size(784, 461);
            this.DVLChart.TabIndex = 0;
            // 
            // ChartDVL
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 461);
            this.Controls.Add(this.DVLChart);
            this.Name = "ChartDVL";
            this.Text = "ChartDVL";
            this.ResumeLayout(false);
        }
    }
}
