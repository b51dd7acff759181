/*
 * Builds a fresh copy of the program's sqlite.db holding chosen serial-number rows and points the
 * form's databaseFilename at it. It then checks the grouped lists the statistics dialog shows by
 * date and by model. ShownRows registers an Inspect callback that copies the dialog's list view
 * rows as text before the menu handler runs. An empty table must produce the no-record message
 * instead of any dialog.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TorsaZa.Tests
{
    public class StatisticsTests
    {
        /// <summary>
        /// Overwrites the temp copy each time, so a test sees only the template's contents plus the
        /// given rows. Each row binds four strings in column order; with no rows it returns the
        /// plain copy.
        /// </summary>
        private static string TestDatabase(params string[][] rows)
        {
            string path = Path.Combine(Path.GetTempPath(), "torsaza-stats.db");
            File.Copy(Path.Combine(FormHarness.ProgramFolder, "sqlite.db"), path, true);
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                foreach (string[] row in rows)
                {
                    var insert = new SQLiteCommand("INSERT INTO tbl_serial_number VALUES (@d, @b, @s, @m)", connection);
                    insert.Parameters.AddWithValue("@d", row[0]);
                    insert.Parameters.AddWithValue("@b", row[1]);
                    insert.Parameters.AddWithValue("@s", row[2]);
                    insert.Parameters.AddWithValue("@m", row[3]);
                    insert.ExecuteNonQuery();
                }
            }
            return path;
        }

        /// <summary>
        /// Within 20260105 the serials are inserted out of order, and GD650-1B spans both dates, so
        /// the expectations test both sorting and grouping.
        /// </summary>
        private static readonly string[][] Rows =
        {
            new[] { "20260105", "B1", "260105000002", "GD650-1B" },
            new[] { "20260105", "B1", "260105000001", "GD200-1B" },
            new[] { "20260311", "B2", "260311000007", "GD650-1B" },
        };

        private static List<string[]> ShownRows(FormHarness ui, string handler)
        {
            var shown = new List<string[]>();
            // Inspect must be set before the call because the dialog is shown during the handler;
            // each item becomes an array of its subitem texts.
            ui.Inspect = dialog => shown.AddRange(dialog.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>()
                .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()));
            ui.Call(handler);
            // Exactly one dialog must appear, and it must be a StatisticsForm.
            Assert.IsType<StatisticsForm>(Assert.Single(ui.Dialogs));
            return shown;
        }

        [Fact]
        public void ByDateListsEachDateWithItsSerialNumbers()
        {
            using (var ui = new FormHarness())
            {
                ui.SetField("databaseFilename", TestDatabase(Rows));
                var shown = ShownRows(ui, "dateSNToolStripMenuItem_Click");
                // Date 20260105 is shown as "Jan 05, 2026" with count 2 and its serials sorted and
                // joined by "; ".
                Assert.Equal(new[] { "Jan 05, 2026", "2", "260105000001; 260105000002" }, shown[0]);
                Assert.Equal(new[] { "Mar 11, 2026", "1", "260311000007" }, shown[1]);
                Assert.Equal(2, shown.Count);
            }
        }

        [Fact]
        public void ByModelListsEachModelWithItsSerialNumbers()
        {
            using (var ui = new FormHarness())
            {
                ui.SetField("databaseFilename", TestDatabase(Rows));
                var shown = ShownRows(ui, "modelSNToolStripMenuItem_Click");
                // GD200-1B comes first despite being inserted after a GD650-1B row, so models are
                // listed in sorted order.
                Assert.Equal(new[] { "GD200-1B", "1", "260105000001" }, shown[0]);
                Assert.Equal(new[] { "GD650-1B", "2", "260105000002; 260311000007" }, shown[1]);
                Assert.Equal(2, shown.Count);
            }
        }

        [Fact]
        public void EmptyTableGivesTheNoRecordMessage()
        {
            using (var ui = new FormHarness())
            {
                ui.SetField("databaseFilename", TestDatabase());
                ui.Call("dateSNToolStripMenuItem_Click");
                // With no rows the handler only reports the message and opens no dialog.
                Assert.Equal(Properties.Resources.NoSerialNumberRecordInDatabase, Assert.Single(ui.Messages));
                Assert.Empty(ui.Dialogs);
            }
        }
    }
}
