/*
 * Reports whether a copy-to-clipboard source has anything to copy, judged only by null checks and
 * node or row counts, never by cell contents; the overloads cover a tree, two or three grids and a
 * measurement object.
 */
using DevComponents.AdvTree;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.Windows.Forms.SRMInterchange
{
    public static class ProvideCopyToClipboardDataHelper
    {
        public static bool ClipboardDataAvailable(AdvTree tree)
        {
            if (tree == null)
            {
                return false;
            }

            // Only top-level nodes are counted, so a single collapsed root is enough.
            if (tree.Nodes.Count > 0)
            {
                return true;
            }

            return false;
        }

        public static bool ClipboardDataAvailable(DataGridView header, DataGridView table1)
        {
            if (header == null)
            {
                return false;
            }

            if (table1 == null)
            {
                return false;
            }
            
            // Both grids must exist, yet rows in either one suffice.
            if (table1.Rows.Count > 0 || header.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        public static bool ClipboardDataAvailable(DataGridView header, DataGridView table1,
            DataGridView table2)
        {
            if (ClipboardDataAvailable(header, table1))
            {
                return true;
            }

            // Reached whenever the two-grid check fails, even for a null header, so rows in table2
            // alone still give true.
            if (table2 == null)
            {
                return false;
            }
            
            if (table2.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        public static bool ClipboardDataAvailable(ISubMeasurementTzm measurement)
        {
            return measurement != null;
        }
    }
}
