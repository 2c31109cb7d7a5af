extern alias ConfigurationModule;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.Extras;
using Jalvanor.SRM3006.Extras.Views.ExtrasMainView;
using Jalvanor.SRM3006.Shell;
using Microsoft.Practices.CompositeUI;
using DevComponents.AdvTree;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.Infrastructure.Library.Services;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using SRMInterchange;
using Microsoft.Practices.CompositeUI.EventBroker;
using Steema.TeeChart;
using Xunit;
using Cfg = ConfigurationModule::Jalvanor.SRM3006.Configuration;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// The program as it starts (ShellApplication.Build), shared by the Configuration area tests.
    /// Message boxes that the project manager shows on its own (a demo file that cannot be
    /// loaded, "save the changes?") are answered "No" by a timer that runs in their modal loop.
    /// </summary>
    public class ShellFixture : IDisposable
    {
        private readonly Timer _dialogCloser = new Timer();

        public ShellFixture()
        {
            _dialogCloser.Interval = 200;
            _dialogCloser.Tick += CloseModalDialogs;
            _dialogCloser.Start();
            // The project manager names its settings after the entry assembly, which the test
            // host's domain lacks: running an exe's Main in this domain makes it the entry
            // assembly (the meter's stand-in only prints its usage).
            if (Assembly.GetEntryAssembly() == null)
            {
                AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MeterStandIn.exe"), new[] { "--help" });
            }
            Application = new ShellApplication();
            Application.Build();
            // The Extras view and its presenter, and a recorder of the topics its buttons fire.
            ExtrasView = Find<ExtrasMainView>(RootWorkItem);
            ExtrasPresenter = (ExtrasMainViewPresenter)typeof(ExtrasMainView).GetField("_presenter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ExtrasView);
            ExtrasPresenter.OnViewReady();
            Topics = RootWorkItem.Items.AddNew<TopicRecorder>();
        }

        internal ShellApplication Application { get; private set; }

        public ExtrasMainView ExtrasView { get; private set; }

        public ExtrasMainViewPresenter ExtrasPresenter { get; private set; }

        public TopicRecorder Topics { get; private set; }

        public ICommunicationManagerService CommManager
        {
            get { return ExtrasPresenter.CommManagerService; }
        }

        /// <summary>Calls a non-public method of an object, as its button handler does.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return info.Invoke(target, args);
        }

        /// <summary>A non-public field of an object.</summary>
        public static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static T Find<T>(WorkItem workItem) where T : class
        {
            foreach (T found in workItem.SmartParts.FindByType<T>())
            {
                return found;
            }
            foreach (KeyValuePair<string, WorkItem> child in workItem.WorkItems)
            {
                T found = Find<T>(child.Value);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public WorkItem RootWorkItem
        {
            get { return Application.RootWorkItem; }
        }

        public IProjectManagerService ProjectManager
        {
            get { return RootWorkItem.Services.Get<IProjectManagerService>(); }
        }

        private static void CloseModalDialogs(object sender, EventArgs e)
        {
            foreach (Form form in new List<Form>(System.Windows.Forms.Application.OpenForms.Cast<Form>()))
            {
                if (form.Modal)
                {
                    form.DialogResult = DialogResult.No;
                }
            }
        }

        public void Dispose()
        {
            _dialogCloser.Stop();
            Application.RootWorkItem.Terminate();
            Application.Shell.Dispose();
        }
    }

    /// <summary>
    /// The test classes that need the program share one ShellFixture: a second ShellApplication in
    /// the same process fails (the first one's disposed views stay hooked to the object model).
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ShellFixture>
    {
    }

    /// <summary>
    /// The jobs of the Configuration area, driven through the commands and event topics that its
    /// toolbar buttons drive, in the module's WorkItem as the program composes it.
    /// </summary>
    [Collection("Program")]
    public class ConfigurationAreaTests
    {
        private static readonly ICombinedSIUnit MegaHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
        private static readonly ICombinedSIUnit KiloHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);
        private readonly ShellFixture _shell;
        private readonly WorkItem _module;

        public ConfigurationAreaTests(ShellFixture shell)
        {
            _shell = shell;
            _module = shell.RootWorkItem.WorkItems.FindByType<ControlledWorkItem<Cfg.ModuleController>>().Single();
        }

        private void Fire(string topic, EventArgs args)
        {
            _module.EventTopics[topic].Fire(this, args, _module, PublicationScope.Global);
            Settle();
        }

        /// <summary>
        /// Runs the message loop for a while, so the views' event filters (timers of 100 ms) pass
        /// on the updates they hold back.
        /// </summary>
        private static void Settle()
        {
            DateTime end = DateTime.Now.AddMilliseconds(400);
            while (DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Makes the category current as a click on its tab does, then fires the topic of a
        /// toolbar button for the library (or the configuration).
        /// </summary>
        private void Press(Type category, string topic, bool library)
        {
            Fire("OnActiveCategoryChanged", new EventArgs<Type>(category));
            Fire(topic, new Cfg.Views.ConfigurationMainView.ConfigurationMainView.SelectedLibraryBaseEventArgs(library, !library));
        }

        private T View<T>(ILibraryBase shows) where T : Cfg.BaseViews.CategoryBaseListView
        {
            return _module.SmartParts.FindByType<T>().Single(v => v.SelectedLibraryBase == shows);
        }

        /// <summary>
        /// New library through the toolbar command, then Save to its file: the file is
        /// written, the title shows it, marked "*" while it has changes.
        /// </summary>
        [Fact]
        public void NewLibrarySavedShowsItsFileInTheTitle()
        {
            string path = Path.Combine(Path.GetTempPath(), "srmcfg" + Guid.NewGuid().ToString("N") + ".nralib");
            try
            {
                _module.Commands["NewLibrary"].Execute();
                ILibrary library = _shell.ProjectManager.Library;
                Assert.Equal(0, library.Antennas.Count);

                library.Filename = path;
                library.AddItem(new ThirdPartyAntenna("Test antenna"));
                Assert.EndsWith(Path.GetFileName(path) + "*", _shell.Application.Shell.Text);

                _module.Commands["SaveLibrary"].Execute();
                Assert.True(File.Exists(path));
                Assert.EndsWith(Path.GetFileName(path), _shell.Application.Shell.Text);

                // Saving over the existing file checks that it is writable first.
                library.AddItem(new ThirdPartyAntenna("Second antenna"));
                _module.Commands["SaveLibrary"].Execute();
                Assert.EndsWith(Path.GetFileName(path), _shell.Application.Shell.Text);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Add in the library's antenna list adds an antenna that the list shows and
        /// selects; its calibration points are drawn by the antenna graph view.
        /// </summary>
        [Fact]
        public void AnAddedAntennaIsListedAndItsPointsAreDrawn()
        {
            ILibrary library = _shell.ProjectManager.Library;
            int before = library.Antennas.Count;

            Press(typeof(Cfg.Views.AntennaView), "OnAddItemInLibraryOrConfiguration", true);

            Assert.Equal(before + 1, library.Antennas.Count);
            IAntenna antenna = (IAntenna)View<Cfg.Views.AntennaListView>(library).GetMarkedItems().Single();
            Assert.True(library.Contains(antenna));
            antenna.CalibrationPoints.AddNew();
            antenna.CalibrationPoints.AddNew();
            antenna.CalibrationPoints.TryChangeFrequencyValue(antenna.CalibrationPoints[1], 2, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz));
            Fire("OnAntennaSelectionChanged", new Cfg.BaseViews.CategoryBaseListView.ItemSelectionChangedEventArgs(new List<IItemLongNameBase> { antenna }, library));

            TChart chart = Controls(_module.SmartParts.FindByType<Cfg.AntennaGraphView>().Single()).OfType<TChart>().Single();
            Assert.Equal(2, chart.Series[0].Count);
        }

        /// <summary>
        /// A cable without calibration points gets the cable unit dB in its view options.
        /// </summary>
        [Fact]
        public void ACableWithoutPointsIsShownInDecibel()
        {
            ILibrary library = _shell.ProjectManager.Library;
            ICable cable = library.Cables.AddNew();
            cable.IsDataValid = true;
            Fire("OnCableSelectionChanged", new Cfg.BaseViews.CategoryBaseListView.ItemSelectionChangedEventArgs(new List<IItemLongNameBase> { cable }, library));

            Cfg.CableDataViewOptionsView view = _module.SmartParts.FindByType<Cfg.CableDataViewOptionsView>().Single();
            Assert.Equal("dB", ShellFixture.Field<ViewOptionsSettings>(view, "_settings").SelectedUnit);
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// Add in the library's service list adds a table; the service view shows its
        /// entries, and the RBW changed through its presenter lands in the entry.
        /// </summary>
        [Fact]
        public void AnAddedServiceTableShowsItsEntriesAndTakesAnRbw()
        {
            ILibrary library = _shell.ProjectManager.Library;
            Press(typeof(Cfg.ServiceView), "OnAddItemInLibraryOrConfiguration", true);
            IServiceTable table = (IServiceTable)View<Cfg.ServiceListView>(library).GetMarkedItems().Single();
            IServiceTableEntry entry = new ServiceTableEntry(900, MegaHertz, 901, MegaHertz, 1, MegaHertz, "GSM 1");
            Assert.True(table.Services.TryAdd(entry));
            Fire("OnServiceSelectionChanged", new Cfg.BaseViews.CategoryBaseListView.ItemSelectionChangedEventArgs(new List<IItemLongNameBase> { table }, library));

            Cfg.ServiceView view = _module.SmartParts.FindByType<Cfg.ServiceView>().Single();
            Assert.Contains(Controls(view).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>()),
                row => row.Cells.Cast<DataGridViewCell>().Any(c => "GSM 1".Equals(c.Value)));
            string error;
            Assert.True(_module.Items.FindByType<Cfg.ServiceViewPresenter>().Single().PerformChangeRbwValueForEntry(entry, table, 100, KiloHertz, false, out error));
            Assert.Equal("100 kHz", entry.ServiceRBW + " " + entry.UnitRBW);
        }

        /// <summary>
        /// After Add with another antenna selected, only the new antenna is selected in the list
        /// and the antenna editor has it, as soon as Add returns.
        /// </summary>
        [Fact]
        public void AfterAddOnlyTheNewAntennaIsSelectedAndEdited()
        {
            ILibrary library = _shell.ProjectManager.Library;
            IAntenna old = library.Antennas.AddNew();
            old.IsDataValid = true;
            Fire("OnActiveCategoryChanged", new EventArgs<Type>(typeof(Cfg.Views.AntennaView)));
            Cfg.Views.AntennaListView list = View<Cfg.Views.AntennaListView>(library);
            list.ShowItemsAsMarked(new List<IItemBase> { old }, true);
            Settle();
            List<IAntenna> before = Enumerable.Range(0, library.Antennas.Count).Select(i => library.Antennas[i]).ToList();

            _module.EventTopics["OnAddItemInLibraryOrConfiguration"].Fire(this, new Cfg.Views.ConfigurationMainView.ConfigurationMainView.SelectedLibraryBaseEventArgs(true, false), _module, PublicationScope.Global);

            IAntenna added = Enumerable.Range(0, library.Antennas.Count).Select(i => library.Antennas[i]).Except(before).Single();
            Assert.Same(added, Controls(list).OfType<AdvTree>().First().SelectedNodes.Cast<Node>().Single().Tag);
            Assert.Same(added, ShellFixture.Field<IAntenna>(_module.Items.FindByType<Cfg.Views.AntennaViewPresenter>().Single(), "_actualItem"));
            Settle();
        }

        /// <summary>
        /// Service table entries added, a range change refused, then two rows removed at once:
        /// both go, and the table stays the one the service view edits.
        /// </summary>
        [Fact]
        public void TwoServiceEntriesAreRemovedAtOnceAfterARefusedRangeChange()
        {
            ILibrary library = _shell.ProjectManager.Library;
            Press(typeof(Cfg.ServiceView), "OnAddItemInLibraryOrConfiguration", true);
            IServiceTable table = (IServiceTable)View<Cfg.ServiceListView>(library).GetMarkedItems().Single();
            Cfg.ServiceViewPresenter presenter = _module.Items.FindByType<Cfg.ServiceViewPresenter>().Single();
            IServiceTableEntry[] entries =
            {
                new ServiceTableEntry(900, MegaHertz, 901, MegaHertz, 1, MegaHertz, "GSM 1"),
                new ServiceTableEntry(902, MegaHertz, 903, MegaHertz, 1, MegaHertz, "GSM 2"),
                new ServiceTableEntry(904, MegaHertz, 905, MegaHertz, 1, MegaHertz, "GSM 3")
            };
            foreach (IServiceTableEntry entry in entries)
            {
                // As the add dialog adds them, one at a time.
                Assert.True(table.Services.TryAdd(entry));
                Settle();
            }
            string error;
            Assert.False(presenter.ChangeServicePointFrequencyRange(entries[0], table, 900, MegaHertz, 903, MegaHertz, out error));
            Settle();

            Cfg.ServiceView view = _module.SmartParts.FindByType<Cfg.ServiceView>().Single();
            foreach (DataGridViewRow row in ShellFixture.Field<Control>(view, "tableGrid").Controls.OfType<DataGridView>().Single().Rows)
            {
                row.Selected = row.Tag == entries[0] || row.Tag == entries[2];
            }
            view.DeleteEntryPoint();

            Assert.Equal(new[] { entries[1] }, Enumerable.Range(0, table.Services.Count).Select(i => table.Services[i]));
            Assert.Same(table, ShellFixture.Field<IServiceTable>(presenter, "actualItem"));
        }

        /// <summary>
        /// With Service tables shown in the shell at its own size, the header grid shows the short
        /// and long name rows whole, and the storage name stands below it, within the shell's width.
        /// </summary>
        [Fact]
        public void TheServiceTableHeaderShowsBothNameRowsAboveTheStorageName()
        {
            Form shell = _shell.Application.Shell;
            shell.Show();
            try
            {
                Press(typeof(Cfg.ServiceView), "OnAddItemInLibraryOrConfiguration", true);
                Cfg.ServiceView view = _module.SmartParts.FindByType<Cfg.ServiceView>().Single();
                // As a click on its tab does.
                Controls(shell).OfType<Cfg.ConfigurationDockingManager>().Single().Activate(view.Text);
                Settle();
                Control header = ShellFixture.Field<Control>(view, "headerGrid");
                Control storageName = ShellFixture.Field<Control>(view, "_lblStorageName");

                Assert.Equal(2, header.Controls.OfType<DataGridView>().Single().DisplayedRowCount(false));
                Assert.True(storageName.Top >= header.Bottom);
                // The view fits the shell, so the centred storage name can be seen.
                Assert.InRange(view.Width, 1, shell.ClientSize.Width);
            }
            finally
            {
                shell.Hide();
            }
        }

        /// <summary>
        /// A routine in no library has no setups to offer: its steps are shown with an empty
        /// setup choice.
        /// </summary>
        [Fact]
        public void ARoutineInNoLibraryIsShownWithNoSetupChoices()
        {
            MeasurementRoutine routine = new MeasurementRoutine();
            routine.SetupSequences.AddNew();
            Cfg.Views.MeasurementView view = new Cfg.Views.MeasurementView();

            view.ShowItem(routine);

            DataGridView table = ShellFixture.Field<Control>(view, "tableGrid").Controls.OfType<DataGridView>().Single();
            Assert.Empty(((DataGridViewComboBoxCell)table.Rows[0].Cells[0]).Items);
        }

        /// <summary>
        /// The program's import service (whose wizard the Import button opens) reads an
        /// antenna file into the current library, and the library's antenna list shows it.
        /// </summary>
        [Fact]
        public void AnImportedAntennaIsListedInTheLibrary()
        {
            string path = Path.Combine(Path.GetTempPath(), "srmimport" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(path, new[]
            {
                "LONGNAME;Imported " + Path.GetFileNameWithoutExtension(path).Substring(9, 8), "SHORTNAME;IMP", "MANUFACTURER;", "DEVICENAME;", "MODEL;",
                "SERIALNUMBER;", "CALIBRATIONDATE;", "FMIN;", "FMAX;", "PROPERTY;E-Field", "MNOL;", "CHANNELS;",
                "Frequency;Antenna factor [dB/m]", "100 MHz;10,5", "200 MHz;12,25"
            });
            try
            {
                ILibrary library = _shell.ProjectManager.Library;
                ImportService import = (ImportService)_shell.RootWorkItem.Services.Get<IImportService>();
                int lineIndex;
                IItemLongNameBase item = import.Import(ImportItemType.Antenna, library, path, ColumnSeperator.Semicolon, DecimalSeperator.Comma, out lineIndex);
                Settle();

                Assert.True(library.Contains(item));
                Assert.Contains(Controls(View<Cfg.Views.AntennaListView>(library)).OfType<AdvTree>().First().Nodes.Cast<Node>(), n => n.Tag == item);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Lib&lt;-&gt;Conf copies the marked antenna of the library into the
        /// configuration; the configuration's list copies to the clipboard as a table.
        /// </summary>
        [Fact]
        public void AMarkedAntennaIsCopiedIntoTheConfigurationAndItsListAsATable()
        {
            ILibrary library = _shell.ProjectManager.Library;
            IConfiguration configuration = _shell.ProjectManager.Configuration;
            IAntenna antenna = library.Antennas.AddNew();
            antenna.IsDataValid = true;
            library.RenameItem(antenna, "Copied " + Guid.NewGuid().ToString("N").Substring(0, 8));
            Fire("OnActiveCategoryChanged", new EventArgs<Type>(typeof(Cfg.Views.AntennaView)));
            Cfg.Views.AntennaListView libraryList = View<Cfg.Views.AntennaListView>(library);
            Settle();
            libraryList.ShowItemsAsMarked(new List<IItemBase> { antenna });

            Press(typeof(Cfg.Views.AntennaView), "OnCopyItemFromLibraryToConfigurationEtViceVersa", true);

            Assert.NotNull(configuration.GetAntenna(antenna.LongName));
            CopyToClipboardDataTable table = View<Cfg.Views.AntennaListView>(configuration).GetClipboardData().Tables[0];
            Assert.Contains(table.Rows.Cast<DataRow>(), row => (string)row[0] == antenna.LongName);
        }

        /// <summary>
        /// Reset layout loads the default layout and re-captions the views in the current
        /// language.
        /// </summary>
        [Fact]
        public void ResetLayoutKeepsTheListsAndCaptionsThem()
        {
            Cfg.Views.AntennaListView list = View<Cfg.Views.AntennaListView>(_shell.ProjectManager.Library);
            AdvTree tree = Controls(list).OfType<AdvTree>().First();
            tree.Columns[0].Text = string.Empty;

            Fire("OnResetLayoutConfiguration", EventArgs.Empty);

            Assert.Equal(LanguagePicker.Instance.GetValueForID("ID_AntennaName"), tree.Columns[0].Text);
            Assert.False(list.IsDisposed);
        }

        /// <summary>
        /// A logarithmic frequency axis that starts at 0 keeps the whole data range: with points
        /// up to 500 it ends at 500, not at the decade 100 below it.
        /// </summary>
        [Fact]
        public void ALogAxisFromZeroKeepsItsMaximum()
        {
            TChart chart = new TChart();
            chart.Axes.Bottom.SetMinMax(0, 500);

            Cfg.ViewHelper.GraphViewHelper.AxesScals(chart.Axes.Bottom, true);

            Assert.Equal(1, chart.Axes.Bottom.Minimum);
            Assert.Equal(500, chart.Axes.Bottom.Maximum);
        }
    }
}
