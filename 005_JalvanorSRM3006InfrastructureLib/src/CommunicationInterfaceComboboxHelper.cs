/*
 * Fills combo boxes with one entry per port of each interface that supports port selection, plus
 * an "Auto Scan" entry for auto-scan interfaces. It also syncs those entries with an
 * ICommunicationInterfaceSelector in both directions: it highlights the selector's current choice,
 * writes a chosen entry back, and tells callers whether the list or the selection has gone stale.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
namespace Jalvanor.SRM3006.Infrastructure.Library {
	/// <summary>
	/// This static class can be used to work with the communication interface selection combo boxes.
	/// </summary>
	public static class CommunicationInterfaceComboboxHelper {
		public static void ShowSelected(ICommunicationInterfaceSelector selector, ComboBoxItem cbBox) {
			if (selector == null) { return; }
			if (selector.SelectedInterface == null) { return; }
			// Only port-selecting and auto-scan interfaces ever get entries, so for any other
			// interface there is nothing to match and the selection is left as it is.
			if (!selector.SelectedInterface.SupportsPortsSelection && !(selector.SelectedInterface is IAutoScanInterface)) { return; }
			for (int i = 0; i < cbBox.Items.Count; i++) {
				var item = cbBox.Items[i] as CommunicationInterfaceSelectionHelper;
				if (item == null) { continue; }
				if (selector.SelectedInterface.SupportsPortsSelection) {
					// The names are compared case-insensitively, so a selected port "com3" matches
					// an entry "COM3".
					if (!(item.Name.ToUpper() != selector.SelectedInterface.SelectedPort.ToUpper())) {
						cbBox.SelectedIndex = i;
						return;
					}
				}
				else if (selector.SelectedInterface is IAutoScanInterface && item.Name.ToUpper() == "AUTO SCAN") {
					cbBox.SelectedIndex = i;
					return;
				}
			}
			// This runs when no entry matched, for example when the selected port is no longer
			// listed. It falls back to the Auto Scan entry if there is one; otherwise the
			// selection stays as it was.
			for (int i = 0; i < cbBox.Items.Count; i++) {
				var item = cbBox.Items[i] as CommunicationInterfaceSelectionHelper;
				if (item != null && item.Name.ToUpper() == "AUTO SCAN") {
					cbBox.SelectedIndex = i;
					return;
				}
			}
		}
		public static void FillCommunicationComboBox(ICommunicationInterfaceSelector selector, ComboBoxItem cbBox) {
			cbBox.Items.Clear();
			if (selector == null) { return; }
			foreach (var comm in selector.CommunicationInterfaces) {
				if (comm.SupportsPortsSelection) {
					foreach (var port in comm.PortNames) {
						var property = new CommunicationInterfaceSelectionHelper(comm, port);
						cbBox.Items.Add(property);
					}
				}
				else if (comm is IAutoScanInterface) {
					var property = new CommunicationInterfaceSelectionHelper(comm, "Auto Scan");
					cbBox.Items.Add(property);
				}
			}
		}
		/// <summary>
		/// Unlike the ComboBoxItem overload, this one adds no Auto Scan entry.
		/// </summary>
		public static void FillCommunicationComboBox(ICommunicationInterfaceSelector selector, ComboBoxEx cbBox) {
			cbBox.Items.Clear();
			if (selector == null) { return; }
			foreach (var comm in selector.CommunicationInterfaces) {
				if (comm.SupportsPortsSelection) {
					foreach (var port in comm.PortNames) {
						var property = new CommunicationInterfaceSelectionHelper(comm, port);
						cbBox.Items.Add(property);
					}
				}
			}
		}
		public static bool CheckComboBox(ComboBoxItem item, ICommunicationInterfaceSelector actualSelector) {
			if (item == null) { return false; }
			var obj = item.SelectedItem as CommunicationInterfaceSelectionHelper; if (obj == null) { return false; }
			if (!actualSelector.SelectCommunicationInterface(obj.CommInterface)) { return false; }
			// The interface must be selected before the port, because SelectPort is called on the
			// selector's newly selected interface.
			if (actualSelector.SelectedInterface.SupportsPortsSelection && !actualSelector.SelectedInterface.SelectPort(obj.Name)) { return false; }
			return true;
		}
		public static bool CheckIsSelectionChanged(ComboBoxItem item, ICommunicationInterfaceSelector newSelector) {
			if (item.SelectedIndex < 0) { return true; }
			var actSelect = item.Items[item.SelectedIndex] as CommunicationInterfaceSelectionHelper; if (actSelect == null) { return true; }
			// Interfaces are compared by reference and ports by name, ignoring case. An empty
			// selection or an item of another type counts as changed.
			if (newSelector.SelectedInterface == actSelect.CommInterface && newSelector.SelectedInterface.SelectedPort.ToUpper() == actSelect.Name.ToUpper()) { return false; }
			return true;
		}
		public static bool CheckIsComportCollectionChanged(ComboBoxItem cBox, ICommunicationInterfaceSelector newSelector) {
			// Counts the entries the selector would produce, for example two ports plus one other
			// interface gives 3. Any difference from the box's item count means the collection has
			// changed.
			var counter = 0;
			foreach (var comm in newSelector.CommunicationInterfaces) {
				if (comm.SupportsPortsSelection) {
					foreach (var port in comm.PortNames) { counter++; }
				}
				else { counter++; }
			}
			if (counter != cBox.Items.Count) { return true; }
			// When the counts match, each item must still match something: its name must equal a
			// port of any interface, or, for an entry without ports, there must be any interface
			// without port selection.
			for (int i = 0; i < cBox.Items.Count; i++) {
				var obj = cBox.Items[i] as CommunicationInterfaceSelectionHelper;
				var found = false;
				if (obj == null) { return true; }
				foreach (var comm in newSelector.CommunicationInterfaces) {
					if (comm.SupportsPortsSelection) {
						foreach (var port in comm.PortNames) {
							if (port.ToUpper() == obj.Name.ToUpper()) { found = true; }
						}
					}
					else if (!obj.CommInterface.SupportsPortsSelection) { found = true; }
				}
				if (!found) { return true; }
			}
			return false;
		}
	}
	public class CommunicationInterfaceSelectionHelper {
		readonly ICommunicationInterface _commInterface;
		readonly string _name;
		/// <summary>
		/// The name is what the combo box shows through ToString. ShowSelected compares it to the
		/// selected port, and CheckComboBox passes it to SelectPort.
		/// </summary>
		internal CommunicationInterfaceSelectionHelper(ICommunicationInterface obj, string name) {
			_commInterface = obj; _name = name;
		}
		public override string ToString() {
			return _name;
		}
		public ICommunicationInterface CommInterface { get { return _commInterface; } }
		public string Name { get { return _name; } }
	}
}
