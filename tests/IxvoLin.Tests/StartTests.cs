/*
 * Opens a main window and checks by reflection that its tab control holds the six named pages in
 * this order and that the title ends with a date taken from the assembly's build number, closing
 * the window even when an assertion fails.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IxvoLin.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowHasItsTabsAndBuildDateInTitle()
        {
            var window = TW.Open();
            try
            {
                var tabs = (TabControl)typeof(TrackerWindow).GetField("TabControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                Assert.Equal(new[] { "Dashboard", "TopsideGPS", "ROVLRx", "DVL", "Output", "Simulation" },
                    tabs.TabPages.Cast<TabPage>().Select(p => p.Name).ToArray());
                Version v = typeof(TrackerWindow).Assembly.GetName().Version;
                // The build number is read as a day count after the base day in the constructor,
                // so a Build of 3 gives the third day after it.
                DateTime built = new DateTime(2000, 1, 1).AddDays(v.Build);
                Assert.EndsWith(" " + built.ToString("yyyy-MM-dd"), window.Text);
            }
            finally { TW.Close(window); }
        }
    }
}
