using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxvoLin
{
    public class ChartDVL : Form
    {
        public ChartDVL(List<List<double>> data, List<string> seriesNames, string title, string yAxisTitle)
        {
        }
    }
}
