using AbCommons.Helper;
using Data2Pocket.Helper;
using Data2Pocket.Model;
using Data2Pocket.Resources.Localizations;
using Data2Pocket.ViewModel.ViewModels;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Data2Pocket.ViewModel
{
    /// <summary>
    /// Leads the main window from the choice of the target drive through the source folders, file
    /// types and limits to the analysis and the copy.
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged
    {
        #region Fields

        private ViewModels.View _currentView;
        private FileType _shownFileType;
        private List<FileInformation> _files = new List<FileInformation>();
        private int _copiedFiles;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the user's choices.
        /// </summary>
        public D2PSettings Settings { get; }

        /// <summary>
        /// Gets the screen the window shows.
        /// </summary>
        public ViewModels.View CurrentView
        {
            get { return _currentView; }
            private set
            {
                _currentView = value;
                OnPropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Gets a value indicating whether no external drive was found.
        /// </summary>
        public bool IsStartError => CurrentView == ViewModels.View.StartError;

        /// <summary>
        /// Gets a value indicating whether the analysis runs.
        /// </summary>
        public bool IsAnalysing => CurrentView == ViewModels.View.Analyse;

        /// <summary>
        /// Gets the external drives.
        /// </summary>
        public List<Drive> Drives { get; private set; }

        /// <summary>
        /// Gets the source folders, each with the command that removes it.
        /// </summary>
        public List<DirectoryModel> SourceDirectories => Settings.SourceDirectories
            .Select(directory => new DirectoryModel { Name = directory, Command = new RelayCommand(p => RemoveSource(directory)) }).ToList();

        /// <summary>
        /// Gets the extensions of the shown file type, each with the command that switches it.
        /// </summary>
        public List<FileExtensionModel> FileExtensions => FileCopyHelper.GetFormats(Settings, _shownFileType)?.Select(format => new FileExtensionModel
        {
            Name = format.Key,
            IsAdded = format.Value,
            Style = (Style)Application.Current.FindResource(format.Value ? "ExtensionOnStyle" : "ExtensionOffStyle"),
            Command = new RelayCommand(p => SwitchExtension(format.Key))
        }).ToList();

        /// <summary>
        /// Gets or sets the position of the minimal file size slider.
        /// </summary>
        public int MinimalFileSizeSliderValue
        {
            get { return Settings.MinimalFileSizeSliderValue; }
            set
            {
                Settings.MinimalFileSizeSliderValue = value;
                OnPropertyChanged(nameof(MinimalFileSizeText));
            }
        }

        /// <summary>
        /// Gets the minimal file size as text.
        /// </summary>
        public string MinimalFileSizeText => FileSizeHelper.GetSizeText(FileSizeHelper.GetBytes(Settings.MinimalFileSizeSliderValue));

        /// <summary>
        /// Gets or sets the position of the maximal file size slider.
        /// </summary>
        public int MaximalFileSizeSliderValue
        {
            get { return Settings.MaximalFileSizeSliderValue; }
            set
            {
                Settings.MaximalFileSizeSliderValue = value;
                OnPropertyChanged(nameof(MaximalFileSizeText));
            }
        }

        /// <summary>
        /// Gets the maximal file size as text.
        /// </summary>
        public string MaximalFileSizeText => FileSizeHelper.GetSizeText(FileSizeHelper.GetBytes(Settings.MaximalFileSizeSliderValue));

        /// <summary>
        /// Gets the index of the date mode in its list.
        /// </summary>
        public int DateModeIndex => (int)Settings.DateMode;

        /// <summary>
        /// Gets or sets the index of the copy mode in its list.
        /// </summary>
        public int CopyModeIndex
        {
            get { return (int)Settings.CopyMode; }
            set { Settings.CopyMode = (CopyMode)value; }
        }

        /// <summary>
        /// Gets the number and total size of the found files per file type and in all.
        /// </summary>
        public List<string> AnalyseResults => _files.GroupBy(file => file.FileType.ToString())
            .Select(group => GetResultLine(group.Key, group))
            .Concat(new[] { GetResultLine(Localizations.Total, _files) }).ToList();

        /// <summary>
        /// Gets the number of files to copy.
        /// </summary>
        public int FileCount => _files.Count;

        /// <summary>
        /// Gets the number of handled files while copying.
        /// </summary>
        public int CopyProgress { get; private set; }

        /// <summary>
        /// Gets how many files were copied and how many failed.
        /// </summary>
        public string ResultText => string.Format(Localizations.ResultText, _copiedFiles, _files.Count - _copiedFiles);

        /// <summary>
        /// Looks for external drives again.
        /// </summary>
        public ICommand SearchDrivesCommand { get; }

        /// <summary>
        /// Takes the given drive as target.
        /// </summary>
        public ICommand SelectDriveCommand { get; }

        /// <summary>
        /// Adds a folder chosen in a folder dialog.
        /// </summary>
        public ICommand AddSourceCommand { get; }

        /// <summary>
        /// Moves on from the source folders to the file types and on to the limits.
        /// </summary>
        public ICommand NextCommand { get; }

        /// <summary>
        /// Shows the extensions of the given file type.
        /// </summary>
        public ICommand ShowExtensionsCommand { get; }

        /// <summary>
        /// Saves the settings and analyses the source folders.
        /// </summary>
        public ICommand AnalyseCommand { get; }

        /// <summary>
        /// Copies the found files.
        /// </summary>
        public ICommand CopyCommand { get; }

        #endregion Properties

        #region Events

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Konstruktor

        /// <summary>
        /// Loads the settings and lists the external drives.
        /// </summary>
        public MainViewModel()
        {
            var settingsPath = Path.Combine(ApplicationPathHelper.GetApplicationPath(), "settings.json");
            Settings = D2PSettings.Load(settingsPath) ?? new D2PSettings(settingsPath);

            SearchDrivesCommand = new RelayCommand(p => SearchDrives());
            SelectDriveCommand = new RelayCommand(p => SelectDrive((Drive)p));
            AddSourceCommand = new RelayCommand(p => AddSource());
            NextCommand = new RelayCommand(
                p => CurrentView = CurrentView == ViewModels.View.SourceList ? ViewModels.View.FileExtension : ViewModels.View.LimitSelection,
                p => CurrentView != ViewModels.View.SourceList || Settings.SourceDirectories.Count > 0);
            ShowExtensionsCommand = new RelayCommand(p => ShowExtensions((FileType)p));
            AnalyseCommand = new RelayCommand(p => Analyse());
            CopyCommand = new RelayCommand(p => Copy(), p => CurrentView == ViewModels.View.AnalyseResult);

            SearchDrives();
        }

        #endregion Konstruktor

        #region Methods

        private void SearchDrives()
        {
            Drives = DriveHelper.GetDrives().Where(drive => drive.IsExternal).ToList();
            CurrentView = Drives.Any() ? ViewModels.View.StartView : ViewModels.View.StartError;
        }

        private void SelectDrive(Drive drive)
        {
            Settings.TargetDirectory = drive.DriveLetter + @"\";
            CurrentView = ViewModels.View.SourceList;
        }

        private void AddSource()
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && !Settings.SourceDirectories.Contains(dialog.SelectedPath))
                {
                    Settings.SourceDirectories.Add(dialog.SelectedPath);
                    OnPropertyChanged(nameof(SourceDirectories));
                }
            }
        }

        private void RemoveSource(string directory)
        {
            Settings.SourceDirectories.Remove(directory);
            OnPropertyChanged(nameof(SourceDirectories));
        }

        private void ShowExtensions(FileType type)
        {
            _shownFileType = type;
            OnPropertyChanged(nameof(FileExtensions));
        }

        private void SwitchExtension(string extension)
        {
            var formats = FileCopyHelper.GetFormats(Settings, _shownFileType);
            formats[extension] = !formats[extension];
            OnPropertyChanged(nameof(FileExtensions));
        }

        private async void Analyse()
        {
            Settings.Save();
            CurrentView = ViewModels.View.Analyse;
            _files = await Task.Run(() => FileCopyHelper.Analyse(Settings));
            CurrentView = ViewModels.View.AnalyseResult;
        }

        private async void Copy()
        {
            CopyProgress = 0;
            CurrentView = ViewModels.View.Copy;
            var progress = new Progress<int>(count =>
            {
                CopyProgress = count;
                OnPropertyChanged(nameof(CopyProgress));
            });
            _copiedFiles = await Task.Run(() => FileCopyHelper.Copy(Settings, _files, progress));
            CurrentView = ViewModels.View.Result;
        }

        private static string GetResultLine(string name, IEnumerable<FileInformation> files)
        {
            return string.Format(Localizations.AnalyseResultLine, name, files.Count(), FileSizeHelper.GetSizeText(files.Sum(file => file.SizeInByte)));
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Methods
    }
}
