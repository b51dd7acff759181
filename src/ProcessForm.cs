using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaZa
{
    /// <summary>
    /// Modal progress dialog of a running BackgroundWorker: the bar follows ProgressChanged and
    /// the dialog closes when the work completes.
    /// </summary>
    public class ProcessForm : Form
    {
        private ProgressBar progressBar = new ProgressBar();

        public ProcessForm(BackgroundWorker worker)
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(320, 50);
            progressBar.Maximum = 190;
            progressBar.Location = new Point(10, 15);
            progressBar.Size = new Size(300, 20);
            this.Controls.Add(progressBar);
            worker.ProgressChanged += (s, e) => progressBar.Value = System.Math.Min(e.ProgressPercentage, progressBar.Maximum);
            worker.RunWorkerCompleted += (s, e) => this.Close();
        }
    }
}
