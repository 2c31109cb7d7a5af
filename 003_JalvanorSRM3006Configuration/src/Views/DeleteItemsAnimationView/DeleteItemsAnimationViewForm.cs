using Jalvanor.SRM3006.Infrastructure.Interface;

namespace Jalvanor.SRM3006.Configuration.Views.DeleteItemsAnimationView
{
    /// <summary>
    /// Shows the progress while items are deleted one by one. The caller shows the form, calls
    /// <see cref="PerformStep"/> after each deleted item and closes the form at the end; the work
    /// runs on the UI thread, so each step repaints the progress bar at once.
    /// </summary>
    public partial class DeleteItemsAnimationViewForm : TZM2007Form
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteItemsAnimationViewForm"/> class.
        /// </summary>
        /// <param name="itemCount">The number of items that will be deleted.</param>
        public DeleteItemsAnimationViewForm(int itemCount)
        {
            InitializeComponent();
            _progressBar.Maximum = itemCount;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Advances the progress by one deleted item.
        /// </summary>
        public void PerformStep()
        {
            _progressBar.PerformStep();
            _progressBar.Update();
        }

        #endregion
    }
}
