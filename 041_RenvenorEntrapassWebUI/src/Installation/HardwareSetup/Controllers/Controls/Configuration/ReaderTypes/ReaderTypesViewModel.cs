/*
 * Binds one controller's reader-type and exit-door choices to the shared controller model held by
 * the ControllerViewModel passed in. Up to eight reader rows are stored as indexes into the
 * Readers list, and each index setter writes the matching driver name back to the model. The
 * exit-door setters write their On/Off state back the same way. Initialize must run after Readers
 * is assigned: it loads the model into these properties while the initializing flag suppresses
 * write-back, then computes the enable flags once. After that, each setter calls
 * RefreshEnabledStates to decide which panels, checkboxes and the add button are enabled, and
 * exit-door changes may reset the rows to a default set and raise RebuildRows.
 */
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.Configuration.ReaderTypes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
    using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;

    /// <summary>
    /// Row indexes use two sentinels. -1 means the row exists but names no reader in Readers, so it
    /// shows None, while -99 means the row is absent. Filters on &gt;= -1 drop only absent rows,
    /// and filters on &gt;= 0 drop both.
    /// </summary>
    public class ReaderTypesViewModel : ViewModelBase
    {
        /// <summary>
        /// Module type value that CheckForTooManySmartReaders counts among the model's module
        /// items.
        /// </summary>
        private const int IoSmartModuleType = 1;
        private const int OSDPModuleType = 1;
        private const int OSDPIoSmartModuleType = 1;
        private const int DefaultKT400IOSmartReadersCount = 4;
        /// <summary>
        /// GetReaderName returns this for any index outside Readers, so it is what gets written to
        /// the model for absent or unmatched rows; RefreshEnabledStates treats a row with this name
        /// as having no choice.
        /// </summary>
        public const string NoReaderValue = "None";
        /// <summary>
        /// ResetReaderTypesToExitDoorDefault looks up these three driver names to build its default
        /// rows.
        /// </summary>
        public const string IOSmartReaderValue = "ioSmart PELRERIA SSF Format";
        public const string IOProxPelreriaReaderValue = "IoProx PELRERIA XSF Format";
        public const string IOProxUKReaderValue = "IoProx UK 31 bits Wiegand";
        private readonly KTTypes ktType;
        private readonly ControllerViewModel controllerViewModel;
        /// <summary>
        /// True only inside Initialize. While it is set, the exit-door and reader-index setters
        /// store their value but neither write to the controller model nor refresh enabled states.
        /// </summary>
        private bool initializing;
        /// <summary>
        /// True while the SelectedReaderIndexes setter assigns all eight rows, so that
        /// RefreshEnabledStates runs once at the end instead of after each row.
        /// </summary>
        private bool settingMultipleIndexes;

        public ReaderTypesViewModel(KTTypes type, ControllerViewModel controllerViewModel)
        {
            this.controllerViewModel = controllerViewModel;
            this.ktType = type;

            this.settingMultipleIndexes = false;
            this.initializing = false;
        }

        /// <summary>
        /// Raised after ResetReaderTypesToExitDoorDefault replaces the rows, so the view can
        /// rebuild its row controls from SelectedReaderIndexes.
        /// </summary>
        public event EventHandler RebuildRows;

        public bool DisplayTooManySmartReadersWarning
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }

        public bool EnableReaderTypesPanel
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }

        public bool EnableAddButton
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }

        public bool IsIoSmartSelected
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }

        public bool IsOSDPSelected
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }

        public bool IsOSDPioSmartSelected
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }

        public bool EnableExitReadersPanel
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }

        /// <summary>
        /// Counts the exit doors currently On, from 0 to 4; CheckForTooManySmartReaders adds 4 to
        /// this to get the allowed number of smart modules.
        /// </summary>
        public int ExitDoorCount
        {
            get
            {
                int count = 0;
                if (this.ExitDoor1OnOff == OnOffStates.On)
                {
                    count++;
                }
                if (this.ExitDoor2OnOff == OnOffStates.On)
                {
                    count++;
                }
                if (this.ExitDoor3OnOff == OnOffStates.On)
                {
                    count++;
                }
                if (this.ExitDoor4OnOff == OnOffStates.On)
                {
                    count++;
                }
                return count;
            }
        }

        public OnOffStates ExitDoor1OnOff
        {
            get { return this.GetProperty<OnOffStates>(); }
            // The value is stored first so that ExitDoorCount and RefreshEnabledStates see it.
            // EnableReaderTypesPanel still holds the previous refresh result, which is true only
            // when no exit door was On, so turning on the first exit door replaces the reader rows
            // with the default set before the flags are recomputed. The other three exit-door
            // setters follow the same order.
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ExitDoor1 = value;
                    this.CheckForTooManySmartReaders(value);
                    if (this.EnableReaderTypesPanel)
                    {
                        this.ResetReaderTypesToExitDoorDefault();
                    }

                    this.RefreshEnabledStates();
                }
            }
        }

        public OnOffStates ExitDoor2OnOff
        {
            get { return this.GetProperty<OnOffStates>(); }
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ExitDoor2 = value;
                    this.CheckForTooManySmartReaders(value);
                    if (this.EnableReaderTypesPanel)
                    {
                        this.ResetReaderTypesToExitDoorDefault();
                    }

                    this.RefreshEnabledStates();
                }
            }
        }

        public OnOffStates ExitDoor3OnOff
        {
            get { return this.GetProperty<OnOffStates>(); }
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ExitDoor3 = value;
                    this.CheckForTooManySmartReaders(value);
                    if (this.EnableReaderTypesPanel)
                    {
                        this.ResetReaderTypesToExitDoorDefault();
                    }

                    this.RefreshEnabledStates();
                }
            }
        }

        public OnOffStates ExitDoor4OnOff
        {
            get { return this.GetProperty<OnOffStates>(); }
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ExitDoor4 = value;
                    this.CheckForTooManySmartReaders(value);
                    if (this.EnableReaderTypesPanel)
                    {
                        this.ResetReaderTypesToExitDoorDefault();
                    }

                    this.RefreshEnabledStates();
                }
            }
        }

        public IList<ReaderDriverModel> Readers
        {
            get { return this.GetProperty<IList<ReaderDriverModel>>(); }
            set { this.SetProperty(value); }
        }

        /// <summary>
        /// The getter builds a new eight-element array on each call, in row order, with -99 for
        /// absent rows.
        /// </summary>
        public int[] SelectedReaderIndexes
        {
            get { return new[] { this.ReaderIndex1, this.ReaderIndex2, this.ReaderIndex3, this.ReaderIndex4, this.ReaderIndex5, this.ReaderIndex6, this.ReaderIndex7, this.ReaderIndex8 }; }
            // Assigns rows in order and pads to eight with -99. For example, {2, 5} sets rows one
            // and two to 2 and 5 and rows three to eight to -99. Each row setter still writes its
            // driver name to the model unless initializing, so absent rows store None.
            private set
            {
                this.settingMultipleIndexes = true;
                if (value.Length > 0)
                {
                    this.ReaderIndex1 = value[0];
                }
                else
                {
                    this.ReaderIndex1 = -99;
                }

                if (value.Length > 1)
                {
                    this.ReaderIndex2 = value[1];
                }
                else
                {
                    this.ReaderIndex2 = -99;
                }

                if (value.Length > 2)
                {
                    this.ReaderIndex3 = value[2];
                }
                else
                {
                    this.ReaderIndex3 = -99;
                }

                if (value.Length > 3)
                {
                    this.ReaderIndex4 = value[3];
                }
                else
                {
                    this.ReaderIndex4 = -99;
                }

                if (value.Length > 4)
                {
                    this.ReaderIndex5 = value[4];
                }
                else
                {
                    this.ReaderIndex5 = -99;
                }

                if (value.Length > 5)
                {
                    this.ReaderIndex6 = value[5];
                }
                else
                {
                    this.ReaderIndex6 = -99;
                }

                if (value.Length > 6)
                {
                    this.ReaderIndex7 = value[6];
                }
                else
                {
                    this.ReaderIndex7 = -99;
                }

                if (value.Length > 7)
                {
                    this.ReaderIndex8 = value[7];
                }
                else
                {
                    this.ReaderIndex8 = -99;
                }

                this.settingMultipleIndexes = false;

                if (!this.initializing)
                {
                    this.RefreshEnabledStates();
                }
            }
        }

        /// <summary>
        /// Outside Initialize, the chosen index is turned into a driver name by GetReaderName and
        /// stored on the model, so an index of -1 or -99 stores None. ReaderIndex2 to ReaderIndex8
        /// do the same for their own row.
        /// </summary>
        public int ReaderIndex1
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ReaderDriverName1 = this.GetReaderName(value);
                    this.RefreshEnabledStates();
                }
            }
        }

        public int ReaderIndex2
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ReaderDriverName2 = GetReaderName(value);
                    this.RefreshEnabledStates();
                }
            }
        }

        public int ReaderIndex3
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ReaderDriverName3 = this.GetReaderName(value);
                    this.RefreshEnabledStates();
                }
            }
        }

        public int ReaderIndex4
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ReaderDriverName4 = this.GetReaderName(value);
                    this.RefreshEnabledStates();
                }
            }
        }

        public int ReaderIndex5
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ReaderDriverName5 = this.GetReaderName(value);
                    this.RefreshEnabledStates();
                }
            }
        }

        public int ReaderIndex6
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ReaderDriverName6 = this.GetReaderName(value);
                    this.RefreshEnabledStates();
                }
            }
        }

        public int ReaderIndex7
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ReaderDriverName7 = this.GetReaderName(value);
                    this.RefreshEnabledStates();
                }
            }
        }

        public int ReaderIndex8
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (!initializing)
                {
                    this.controllerViewModel.ControllerModel.ReaderDriverName8 = this.GetReaderName(value);
                    this.RefreshEnabledStates();
                }
            }
        }

        /// <summary>
        /// Reads the type from the controller model, so it returns false only for Unknown and true
        /// for any other value, including no type at all.
        /// </summary>
        public bool CanAddReaders
        {
            get
            {
                KTTypes? ktType = this.controllerViewModel.ControllerModel.KtType;
                if (ktType == KTTypes.Unknown)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Row limit that RefreshEnabledStates uses for the add button: 8 for the KT400 and KT500
        /// families, 2 for KT100 to KT300, 1 for Unknown, and 0 when the model has no type or one
        /// not listed here.
        /// </summary>
        public int MaxRows
        {
            get
            {
                KTTypes? ktType = this.controllerViewModel.ControllerModel.KtType;
                if (ktType != null)
                {
                    switch (ktType.Value)
                    {
                        case KTTypes.KT400:
                        case KTTypes.KT400e:
                        case KTTypes.KT500:
                        case KTTypes.KT500e:
                            return 8;
                        case KTTypes.KT100:
                        case KTTypes.KT200:
                        case KTTypes.KT300:
                            return 2;
                        case KTTypes.Unknown:
                            return 1;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Readers must already be set, because GetReaderIndex searches it for each of the model's
        /// eight driver names.
        /// </summary>
        public void Initialize()
        {
            this.initializing = true;
            var model = this.controllerViewModel.ControllerModel;

            int[] readerIndexes = null;

            readerIndexes = new[] { this.GetReaderIndex(this.controllerViewModel.ControllerModel.ReaderDriverName1), this.GetReaderIndex(this.controllerViewModel.ControllerModel.ReaderDriverName2), this.GetReaderIndex(this.controllerViewModel.ControllerModel.ReaderDriverName3), this.GetReaderIndex(this.controllerViewModel.ControllerModel.ReaderDriverName4), this.GetReaderIndex(this.controllerViewModel.ControllerModel.ReaderDriverName5), this.GetReaderIndex(this.controllerViewModel.ControllerModel.ReaderDriverName6), this.GetReaderIndex(this.controllerViewModel.ControllerModel.ReaderDriverName7), this.GetReaderIndex(this.controllerViewModel.ControllerModel.ReaderDriverName8) };

            // Names missing from Readers come back from GetReaderIndex as -1, and are turned into
            // -99 before the filter below.
            for (int i = 0; i < readerIndexes.Length; i++)
            {
                if (readerIndexes[i] == -1)
                {
                    readerIndexes[i] = -99; // This way the proper value gets set into the ReaderIndex properties
                }
            }

            // Keeping only indexes >= 0 compacts the rows. Names matching readers 3, none and 5
            // become rows {3, 5}, with rows three to eight set to -99. Because initializing is
            // true, this shift does not rewrite the model's driver names.
            this.SelectedReaderIndexes = readerIndexes.Where(i => i >= 0).ToArray();

            // A null exit-door state on the model is shown as Off. While initializing, these
            // assignments also skip model write-back and the default reset.
            this.ExitDoor1OnOff = model.ExitDoor1 ?? OnOffStates.Off;
            this.ExitDoor2OnOff = model.ExitDoor2 ?? OnOffStates.Off;
            this.ExitDoor3OnOff = model.ExitDoor3 ?? OnOffStates.Off;
            this.ExitDoor4OnOff = model.ExitDoor4 ?? OnOffStates.Off;

            // Called here explicitly because every setter above skipped its own refresh while
            // initializing was true.
            this.RefreshEnabledStates();
            this.initializing = false;
        }

        /// <summary>
        /// Any index outside 0 to Readers.Count - 1, including the -1 and -99 sentinels, yields
        /// None.
        /// </summary>
        public string GetReaderName(int index)
        {
            if (index > -1 && index < this.Readers.Count)
            {
                return this.Readers[index].ReaderDriverName;
            }

            return NoReaderValue;
        }

        /// <summary>
        /// Reads the row's ReaderIndex property through the expression from
        /// GetReaderIndexPropertyByRowIndex, so rowNumber is zero-based like rowIndex.
        /// </summary>
        public string GetReaderNameByRowNumber(int rowNumber)
        {
            var expression = this.GetReaderIndexPropertyByRowIndex(rowIndex: rowNumber);

            int index = (int)PropertyInfoChain.FromExpression(expression).GetValue(this);
            return this.GetReaderName(index);
        }

        /// <summary>
        /// Returns the position of the first reader with exactly this name. When none matches,
        /// FirstOrDefault gives null and IndexOf of null gives -1, as long as the list holds no
        /// null entry.
        /// </summary>
        public int GetReaderIndex(string name)
        {
            var reader = this.Readers.FirstOrDefault(r => r.ReaderDriverName == name);
            return this.Readers.IndexOf(reader);
        }

        /// <summary>
        /// An unknown name sets the row to -1, which keeps the row present but shows None.
        /// </summary>
        public void SetReaderIndex(int rowIndex, string name)
        {
            var reader = this.Readers.FirstOrDefault(r => r.ReaderDriverName == name);
            this.SetReaderIndex(rowIndex, this.Readers.IndexOf(reader));
        }

        /// <summary>
        /// Setting through the property chain runs the normal ReaderIndex setter, so the model's
        /// driver name and the enabled states update as if the user had chosen the value.
        /// </summary>
        public void SetReaderIndex(int rowIndex, int index)
        {
            var expression = this.GetReaderIndexPropertyByRowIndex(rowIndex);
            PropertyInfoChain.FromExpression(expression).SetValue(this, index);
        }

        /// <summary>
        /// First marks the row absent with -99, then reassigns all rows keeping those &gt;= -1,
        /// which moves later rows up by one. Removing row index 1 from {0, 3, 5} gives {0, 5}, and
        /// the rest are padded with -99. Rows at -1 survive this filter.
        /// </summary>
        public void RemoveReaderIndex(int rowIndex)
        {
            this.SetReaderIndex(rowIndex, -99);
            this.SelectedReaderIndexes = this.SelectedReaderIndexes.Where(index => index >= -1).ToArray();
        }

        /// <summary>
        /// Replaces all rows with three: the ioSmart SSF, IoProx XSF and IoProx UK drivers, in that
        /// order. A driver missing from Readers leaves its row at -1, so three rows still appear.
        /// Rows four to eight become -99, and their model names become None.
        /// </summary>
        public void ResetReaderTypesToExitDoorDefault()
        {
            int[] newIndexes = new int[3];

            var ioSmartReader = this.Readers.FirstOrDefault(r => r.ReaderDriverName == IOSmartReaderValue);
            newIndexes[0] = this.Readers.IndexOf(ioSmartReader);

            var ioProxReader = this.Readers.FirstOrDefault(r => r.ReaderDriverName == IOProxPelreriaReaderValue);
            newIndexes[1] = this.Readers.IndexOf(ioProxReader);

            var ioProxUkReader = this.Readers.FirstOrDefault(r => r.ReaderDriverName == IOProxUKReaderValue);
            newIndexes[2] = this.Readers.IndexOf(ioProxUkReader);

            this.SelectedReaderIndexes = newIndexes;

            this.RebuildRows?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// The warning turns on only when the smart module count exceeds ExitDoorCount + 4 and the
        /// caller passes Off. Above that limit with any other state, the warning keeps its current
        /// value. For example, 6 smart modules with one door still On after the change gives 6 &gt;
        /// 5, so turning a door Off shows the warning. Any count within the limit clears it.
        /// </summary>
        public void CheckForTooManySmartReaders(OnOffStates? state = null)
        {
            var smartModules = this.controllerViewModel.ControllerModel.ModuleItems.Count(m => m.ModuleType == IoSmartModuleType);

            if (smartModules > this.ExitDoorCount + 4)
            {
                if (state == OnOffStates.Off)
                {
                    this.DisplayTooManySmartReadersWarning = true;
                }
            }
            else
            {
                this.DisplayTooManySmartReadersWarning = false;
            }
        }

        /// <summary>
        /// Does nothing while SelectedReaderIndexes is assigning rows; that setter calls it once
        /// afterwards.
        /// </summary>
        private void RefreshEnabledStates()
        {
            if (!this.settingMultipleIndexes)
            {
                bool anyChoosen = false;
                bool anyNotNone = false;

                // A row counts as chosen when its index names a reader other than None, so rows at
                // -1 or -99 do not count.
                foreach (var index in this.SelectedReaderIndexes)
                {
                    var readerName = this.GetReaderName(index);
                    if (readerName != NoReaderValue)
                    {
                        anyNotNone = true;
                        anyChoosen = true;
                    }
                }

                // The ioSmart, OSDP and OSDP ioSmart flags and the exit readers panel all take the
                // same value: true when at least one row names a reader.
                this.IsIoSmartSelected = anyNotNone;
                this.EnableExitReadersPanel = anyChoosen;

                this.IsOSDPSelected = anyNotNone;
                this.IsOSDPioSmartSelected = anyNotNone;

                // anyChoosen is reused here. It stays true only if none of the four exit doors is
                // On, and that result enables the reader types panel.
                anyChoosen = true;
                if (this.ExitDoor1OnOff == OnOffStates.On)
                {
                    anyChoosen = false;
                }

                if (anyChoosen && this.ExitDoor2OnOff == OnOffStates.On)
                {
                    anyChoosen = false;
                }

                if (anyChoosen && this.ExitDoor3OnOff == OnOffStates.On)
                {
                    anyChoosen = false;
                }

                if (anyChoosen && this.ExitDoor4OnOff == OnOffStates.On)
                {
                    anyChoosen = false;
                }

                this.EnableReaderTypesPanel = anyChoosen;

                // The add button also needs fewer present rows than MaxRows. With a KT300 (MaxRows
                // 2) and rows {0, -1}, both rows count as present, so the button is disabled.
                if (anyChoosen)
                {
                    if (this.SelectedReaderIndexes.Where(i => i >= -1).Count() >= this.MaxRows)
                    {
                        anyChoosen = false;
                    }
                }

                this.EnableAddButton = anyChoosen;
            }
        }

        /// <summary>
        /// Maps a zero-based row index from 0 to 7 onto ReaderIndex1 to ReaderIndex8, and returns
        /// null for any other row.
        /// </summary>
        public System.Linq.Expressions.Expression<Func<ReaderTypesViewModel, int>> GetReaderIndexPropertyByRowIndex(int rowIndex)
        {
            if (rowIndex == 0)
            {
                return viewModel => viewModel.ReaderIndex1;
            }
            else if (rowIndex == 1)
            {
                return viewModel => viewModel.ReaderIndex2;
            }
            else if (rowIndex == 2)
            {
                return viewModel => viewModel.ReaderIndex3;
            }
            else if (rowIndex == 3)
            {
                return viewModel => viewModel.ReaderIndex4;
            }
            else if (rowIndex == 4)
            {
                return viewModel => viewModel.ReaderIndex5;
            }
            else if (rowIndex == 5)
            {
                return viewModel => viewModel.ReaderIndex6;
            }
            else if (rowIndex == 6)
            {
                return viewModel => viewModel.ReaderIndex7;
            }
            else if (rowIndex == 7)
            {
                return viewModel => viewModel.ReaderIndex8;
            }

            return null;
        }
    }
}
