/*
 * Shows a borderless, screen-centred popup with one text label that closes itself once the given
 * delay has passed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TorsaZa
{
    public class CustomMessageBoxForm : Form
    {
        public CustomMessageBoxForm(string text, int delayMilliseconds)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;

            this.Text = ""; // 不显示标题
            Label label = new Label
            {
                Text = text,
                AutoSize = true,
                Location = new Point(10, 10),
                Font = new Font("Noto Sans SC", 12)
            };

            this.Controls.Add(label);
            // Adds 30 pixels to the label's preferred size, leaving a 10-pixel margin at the top
            // and left and 20 at the bottom and right.
            this.Size = new Size(label.PreferredWidth + 30, label.PreferredHeight + 30);

            // 显示指定时间后自动关闭
            Timer timer = new Timer();
            // A value below 1 makes the Windows Forms timer throw ArgumentOutOfRangeException.
            timer.Interval = delayMilliseconds;
            timer.Tick += (s, e) => this.Close(); // 到达时间后自动关闭窗体
            timer.Start();
        }
    }
}
