using System;
using System.Windows.Forms;

namespace EasyConnect.GeneralForms
{
    public partial class fclsPrgBar : Form
    {
        #region VARIABLE DECLARATIONS
        //Variable Declarations...
        private static fclsPrgBar instance = null;

        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// ProgressStyle can be passed on creation of new instance 
        /// because this method can only be called from the static methods.
        /// </summary>
        private fclsPrgBar(ProgressBarStyle prgBarStyle)
        {
            InitializeComponent();
            switch (prgBarStyle)
            {
                case ProgressBarStyle.Continuous://if the progress bar is required in numbers.
                    this.prgBar.Style = ProgressBarStyle.Continuous;
                    this.prgBar.Minimum = 0;
                    this.prgBar.Maximum = 100;
                    this.prgBar.Step = 1;
                    break;
                case ProgressBarStyle.Marquee:
                    this.prgBar.Style = ProgressBarStyle.Marquee;
                    // Marquee mode ignores Value, so percentages sent to UpdateProgress have no
                    // visible effect in this style.
                    this.prgBar.MarqueeAnimationSpeed = 150;
                    break;
            }
        }

        #endregion CONSTRUCTOR

        #region STATIC METHODS
        /// <summary>
        /// This method is used to create an new staus bar instance in the center of the screen
        /// This method accepts the style of the progress bar.
        /// </summary>
        /// <param name="prgStyle">ProgressBarStyle <b>(Enumeration)</b></param>
        public static void ShowProgressBarForm(ProgressBarStyle prgStyle)
        {
            // Only one popup exists at a time; a second call keeps the first instance and ignores
            // the style passed now.
            if (instance == null)
            {
                instance = new fclsPrgBar(prgStyle);
                instance.Show();
                // The status text is set after Show, and Refresh paints it at once because the
                // caller is likely busy on the UI thread.
                instance.lblStatus.Text = "Processing Information";
                instance.Refresh();
            }
        }

        /// <summary>
        /// This method is used to close the status bar form.
        /// </summary>
        public static void CloseProgressBarForm()
        {
            if (instance != null)
            {
                // Only a visible instance is closed and cleared; a hidden one stays in the static
                // field and blocks any new popup from being shown.
                if (instance.Visible == true)
                {
                    instance.Close();
                    instance = null;
                }
            }
        }

        /// <summary>
        /// This method is used to update the progress bar status with the description in the bar.
        /// The progress bar style is continuous.
        /// </summary>
        /// <param name="status">String displayed in the progress bar.</param>
        /// <param name="percentage">The progress value in int.</param>
        public static void UpdateProgress(string status, int percentage) 
        {
            if (instance != null)
            {
                if (instance.Visible == true)
                {
                    instance.lblStatus.Text = status;
                    // Values above Maximum are skipped rather than clamped, so the bar keeps its
                    // previous value; a negative value is not filtered here.
                    if (instance.prgBar.Maximum >= percentage)
                    {
                        instance.prgBar.Value = percentage;
                    }
                    instance.Refresh();
                }
            }
        }

        /// <summary>
        /// This method is used to update the progress bar with the text and value in and close it.The value of isClose Should me true
        /// </summary>
        public static void progressBarSettings(int value, string status, bool isClose)
        {
            if (!isClose)
            {
                // Showing is a no-op when an instance already exists, so repeated calls just
                // update the status and value.
                ShowProgressBarForm(ProgressBarStyle.Continuous);
                UpdateProgress(status, value);
            }
            else
            {
                CloseProgressBarForm();
            }

        }

        #endregion
    }
}
