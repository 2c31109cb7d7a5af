using System.Windows.Forms;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    /// <summary>
    /// Grid column whose cells are value-and-unit cells of the given type.
    /// </summary>
    /// <typeparam name="TCell">the value-and-unit cell used as template</typeparam>
    public class UnitTextBoxColumn<TCell> : DataGridViewColumn where TCell : UnitTextBoxCell, new()
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnitTextBoxColumn{TCell}"/> class.
        /// </summary>
        public UnitTextBoxColumn()
            : base(new TCell())
        {
        }
    }
}
