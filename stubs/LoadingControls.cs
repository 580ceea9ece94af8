// Stand-in for LoadingControls (the LoadingCircle busy indicator), which no registry serves:
// a control that draws a ring of spokes and, while Active, turns it on a timer.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LoadingControls
{
    /// <summary>
    /// The ring advances one spoke every 100 ms. The dot at index current is faintest (alpha 40),
    /// and alpha climbs around the ring from there. With eight spokes, the dot just before current
    /// gets 40 + 215·7/8 = 228.
    /// </summary>
    public class LoadingCircle : Control
    {
        public enum StylePresets { Firefox }

        private readonly Timer timer = new Timer();
        private int spokes = 12;
        private int current;

        public LoadingCircle()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            timer.Interval = 100;
            timer.Tick += delegate { current = (current + 1) % spokes; Invalidate(); };
        }

        public bool Active
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; Invalidate(); }
        }

        public void SetStylePreset(StylePresets style)
        {
            spokes = style == StylePresets.Firefox ? 8 : 12;
            current = 0;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float radius = Math.Min(Width, Height) / 2f - 4;
            PointF centre = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < spokes; i++)
            {
                double angle = 2 * Math.PI * i / spokes;
                int alpha = 40 + 215 * ((i - current + spokes) % spokes) / spokes;
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, ForeColor)))
                {
                    float dot = radius / 4;
                    float x = centre.X + (float)Math.Cos(angle) * (radius - dot) - dot / 2;
                    float y = centre.Y + (float)Math.Sin(angle) * (radius - dot) - dot / 2;
                    e.Graphics.FillEllipse(brush, x, y, dot, dot);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
