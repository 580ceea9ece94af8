using System.Windows.Forms;
using LoadingControls;

namespace EasyConnect.UserInterface.GeneralForms
{
    /// <summary>
    /// A small borderless busy window with a turning circle and a status text, shown while a long
    /// task runs. Only one is shown at a time.
    /// </summary>
    public class fclsCircleLoadingbar : Form
    {
        private static fclsCircleLoadingbar instance = null;

        private LoadingCircle loadingCircle;
        private Label lblStatus;

        private fclsCircleLoadingbar(LoadingCircle.StylePresets style, string status)
        {
            InitializeComponent();
            loadingCircle.SetStylePreset(style);
            loadingCircle.Active = true;
            lblStatus.Text = status;
        }

        /// <summary>
        /// Shows the busy window in the centre of the screen; a call while one is shown keeps it.
        /// </summary>
        public static void ShowProgressBarForm(LoadingCircle.StylePresets style, string status)
        {
            if (instance == null)
            {
                instance = new fclsCircleLoadingbar(style, status);
                instance.Show();
                instance.Refresh();
            }
        }

        public static void CloseProgressBarForm()
        {
            if (instance != null)
            {
                instance.loadingCircle.Active = false;
                instance.Close();
                instance = null;
            }
        }

        private void InitializeComponent()
        {
            this.loadingCircle = new LoadingCircle();
            this.lblStatus = new Label();
            this.SuspendLayout();

            this.loadingCircle.Location = new System.Drawing.Point(10, 10);
            this.loadingCircle.Size = new System.Drawing.Size(50, 50);
            this.loadingCircle.ForeColor = System.Drawing.Color.DarkGray;
            this.lblStatus.Location = new System.Drawing.Point(70, 10);
            this.lblStatus.Size = new System.Drawing.Size(220, 50);
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.ClientSize = new System.Drawing.Size(300, 70);
            this.Controls.Add(this.loadingCircle);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "fclsCircleLoadingbar";
            this.ResumeLayout(false);
        }
    }
}
