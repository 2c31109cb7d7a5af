using System.Windows.Forms;

namespace SRMUserControls
{
    /// <summary>
    /// Expandable panel that shows where a library or configuration is stored. The title bar
    /// carries <see cref="Titel"/>, the content the path.
    /// </summary>
    public partial class SavePathPanelView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SavePathPanelView"/> class.
        /// </summary>
        public SavePathPanelView()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The text of the title bar.
        /// </summary>
        public string Titel
        {
            get { return _savePathPanel.TitleText; }
            set { _savePathPanel.TitleText = value; }
        }

        /// <summary>
        /// The path shown in the panel.
        /// </summary>
        public string SavePath
        {
            get { return _savePathLabel.Text; }
            set { _savePathLabel.Text = value; }
        }

        #endregion
    }
}
