using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EasyConnect.Configuration.SupportControls.FloatingToolbar
{
    /// <summary>
    /// Holds one tool bar docked in the manager's dock station, with the borders it may dock on
    /// and the title it is listed under.
    /// </summary>
    public class ToolBarDockHolder
    {
        private Control control;
        private string toolbarTitle;

        public ToolBarDockHolder(Control control, string title)
        {
            this.control = control;
            this.toolbarTitle = title;
            AllowedBorders = AllowedBorders.All;
        }

        public Control Control
        {
            get { return control; }
        }

        public AllowedBorders AllowedBorders { get; set; }

        public string ToolbarTitle
        {
            get { return toolbarTitle; }
            set { toolbarTitle = value; }
        }

        public bool Visible
        {
            get { return control.Visible; }
        }
    }

    /// <summary>
    /// Docks tool bars in a dock station (a panel of the main form), lists them, and shows or
    /// hides them. The station is sized to the tool bars that are shown.
    /// </summary>
    public class ToolBarManager
    {
        private ScrollableControl dockStation;
        private Form mainForm;
        private List<ToolBarDockHolder> holders = new List<ToolBarDockHolder>();
        // The tool bars hidden by ShowControl: Control.Visible reads false for every tool bar
        // until the form is shown, so the station is sized from this list instead.
        private List<Control> hidden = new List<Control>();

        public ToolBarManager()
        {
        }

        public ToolBarManager(ScrollableControl dockStation, Form mainForm)
        {
            this.dockStation = dockStation;
            this.mainForm = mainForm;
        }

        /// <summary>
        /// Docks the control in the station; its title is its text, or its name when it has none.
        /// </summary>
        public ToolBarDockHolder AddControl(Control control, DockStyle style)
        {
            string title = string.IsNullOrEmpty(control.Text) ? control.Name : control.Text;
            ToolBarDockHolder holder = new ToolBarDockHolder(control, title);
            holders.Add(holder);
            control.Dock = style;
            if (control.Parent != dockStation)
                dockStation.Controls.Add(control);
            // Docked controls stack in reverse order of their z-order, so the one added last goes
            // to the back to keep the order of adding from top to bottom.
            control.SendToBack();
            Relayout();
            return holder;
        }

        public List<Control> GetControls()
        {
            List<Control> controls = new List<Control>();
            foreach (ToolBarDockHolder holder in holders)
                controls.Add(holder.Control);
            return controls;
        }

        public ToolBarDockHolder GetHolder(Control control)
        {
            foreach (ToolBarDockHolder holder in holders)
                if (holder.Control == control)
                    return holder;
            return null;
        }

        public ToolBarDockHolder GetHolder(string title)
        {
            foreach (ToolBarDockHolder holder in holders)
                if (holder.ToolbarTitle == title)
                    return holder;
            return null;
        }

        public void ShowControl(Control control, bool show)
        {
            control.Visible = show;
            hidden.Remove(control);
            if (!show)
                hidden.Add(control);
            Relayout();
        }

        private void Relayout()
        {
            if (dockStation == null)
                return;
            if (dockStation.Dock == DockStyle.Top || dockStation.Dock == DockStyle.Bottom)
            {
                int height = 0;
                foreach (ToolBarDockHolder holder in holders)
                    if (!hidden.Contains(holder.Control))
                        height += holder.Control.Height;
                dockStation.Height = height;
            }
        }
    }
}
