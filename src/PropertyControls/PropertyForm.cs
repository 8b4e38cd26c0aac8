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
            SuspendLayout();
            _propertyControl = new PropertyControl { Dock = DockStyle.Fill };
            Controls.Add(_propertyControl);
            Text = Resources.DialogTitle;
            // Room for the largest designed tab, the Items tab (539 x 525), below the tab strip;
            // scaled with the font as the tabs are.
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(545, 553);
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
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
