using System.Windows.Forms;
using LANNOLOR.Chart.TimeSeries.Properties;

namespace LANNOLOR.Chart.TimeSeries.PropertyControls
{
    /// <summary>
    /// Modeless window holding one PropertyControl; the chart's right-click menu opens it.
    /// </summary>
    public class PropertyForm : Form
    {
        private readonly PropertyControl _propertyControl;

        /// <summary>
        /// Creates the window with its docked property control.
        /// </summary>
        public PropertyForm()
        {
            _propertyControl = new PropertyControl { Dock = DockStyle.Fill };
            Controls.Add(_propertyControl);
            Text = Resources.DialogTitle;
            ClientSize = new System.Drawing.Size(480, 500);
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// The presenter whose style the window edits; it is handed to the property control.
        /// </summary>
        public TimeSeriesStylePresenter StylePresenter
        {
            get { return _propertyControl.StylePresenter; }
            set { _propertyControl.StylePresenter = value; }
        }
    }
}
