/*
 * Builds a statistics table from AppSettings once, at construction. The title and the first column
 * follow the statistics category, and each StatisticsParam becomes one row holding its name,
 * quantity and serial number list.
 */
using System.Drawing;
using System.Windows.Forms;
using TorsaZa.Properties;

namespace TorsaZa
{
    /// <summary>
    /// Serial number statistics: one row per entry of AppSettings.statisticsParamList, by date or
    /// by model as AppSettings.mStatisticsCategory says.
    /// </summary>
    public class StatisticsForm : Form
    {
        public StatisticsForm()
        {
            // Any category other than Date is shown as by model.
            bool byDate = AppSettings.mStatisticsCategory == AppSettings.StatisticsCategory.Date;
            this.Text = byDate ? Resources.SerialNumberStatisticsBasedOnDate : Resources.SerialNumberStatisticsBasedOnModel;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(640, 360);

            ListView listView = new ListView
            {
                Name = "listViewStatistics",
                View = View.Details,
                FullRowSelect = true,
                GridLines = true,
                Dock = DockStyle.Fill
            };
            listView.Columns.Add(byDate ? Resources.Date : Resources.ModelName, 120);
            listView.Columns.Add(Resources.Quantity, 80);
            listView.Columns.Add(Resources.SerialNumberList, 420);
            // Rows keep the list's order. Changes to AppSettings.statisticsParamList after the
            // form is built do not appear in it.
            foreach (AppSettings.StatisticsParam param in AppSettings.statisticsParamList)
            {
                listView.Items.Add(new ListViewItem(new string[] { param.itemName, param.quantity.ToString(), param.valueStr }));
            }
            this.Controls.Add(listView);
        }
    }
}
