// Stand-in for Silmoon's form and control classes.
using System.Drawing;
using System.Windows.Forms;

namespace Silmoon.Windows.Forms
{
    /// <summary>
    /// The maker's base form; here a plain form.
    /// </summary>
    public class ScrollForm : Form
    {
    }
}

namespace Silmoon.Windows.Controls
{
    public class DoubleBufferListView : ListView
    {
        public DoubleBufferListView()
        {
            DoubleBuffered = true;
        }
    }

    /// <summary>
    /// A progress bar that runs while waiting, fills when done and turns red on an error.
    /// </summary>
    public class ProcessWaitingBar : ProgressBar
    {
        public void Start()
        {
            Style = ProgressBarStyle.Marquee;
        }

        public void Stop(bool completed)
        {
            Style = ProgressBarStyle.Blocks;
            Value = completed ? Maximum : Minimum;
        }

        public void ShowError()
        {
            Stop(false);
            ForeColor = Color.Red;
        }
    }
}
