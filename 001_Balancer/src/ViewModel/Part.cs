/*
 * Binds the part name and description to the model root's job, and saves or loads them as a
 * JobSettingsModel.Part built from the model's JobModelPart. FilePath is held here with a private
 * setter, so only the file methods move it; oldPath keeps the path CopyFile left so that ResetPath
 * can return to it. The constructor also subscribes to the application's load event, which
 * supplies the measurement view model after construction.
 */
using Balancer.JobModel;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using ZALTEMEX.Quantities;
using Utilities;

namespace Balancer.ViewModel
{
    public class Part : INotifyPropertyChanged2
    {
        public static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private Microsoft.Win32.SaveFileDialog savePrompt;

        private Microsoft.Win32.OpenFileDialog loadPrompt;

        private Balancer.Model.ModelRoot model;

        /// <summary>
        /// Null until the application raises LoadViewModelEvent; it is set from the root view model
        /// at that point.
        /// </summary>
        private Measurement measurement;

        /// <summary>
        /// Computed from FilePath on each read and never announced itself, so a binding to Filename
        /// is not told when FilePath changes. Path.GetFileName returns null while FilePath is null.
        /// </summary>
        public String Filename { get { return System.IO.Path.GetFileName(FilePath); } }

        private String filePath;
        public String FilePath { get { return filePath; } private set { filePath = value; NotifyPropertyChanged(); } }

        /// <summary>
        /// Read and written on the model root's job object, the same object the Job view model uses
        /// for its own fields.
        /// </summary>
        public String PartName
        {
            get
            {
                return model.job.partName;
            }
            set
            {
                model.job.partName = value;
                NotifyPropertyChanged();
            }
        }

        public String PartDescription
        {
            get
            {
                return model.job.partDescription;
            }
            set
            {
                model.job.partDescription = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// The path ResetPath returns to; CopyFile replaces it with the path in use before each
        /// copy.
        /// </summary>
        private string oldPath = Balancer.JobSettingsModel.PartFile.PathDefault;

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public Part(Balancer.Model.ModelRoot model)
        {
            this.model = model;

            // Registered before the dialogs are built. From then on the application's event holds
            // a reference to this object.
            App.Current.LoadViewModelEvent += LoadViewModel;

            // Configured once and reused; the save dialog adds the "prt" extension, requires an
            // existing folder, and asks before overwriting.
            savePrompt = new Microsoft.Win32.SaveFileDialog();
            savePrompt.DefaultExt = "prt";
            savePrompt.Filter = Balancer.JobSettingsModel.PartFile.FileFilter;
            savePrompt.AddExtension = true;
            savePrompt.CheckPathExists = true;
            savePrompt.OverwritePrompt = true;
            loadPrompt = new Microsoft.Win32.OpenFileDialog();
            loadPrompt.DefaultExt = "prt";
            loadPrompt.Filter = Balancer.JobSettingsModel.PartFile.FileFilter;
        }

        #region Load ViewModel

        private void LoadViewModel(object sender, LoadViewModelEventArgs e)
        {
            LoadViewModel(e.viewModel);
        }
        /// <summary>
        /// Only the measurement view model is taken from the root.
        /// </summary>
        private void LoadViewModel(ViewModelRoot viewModelRoot)
        {
            this.measurement = viewModelRoot.measurement;
        }

        #endregion Load ViewModel

        /// <summary>
        /// Written through the retry helper with 5 tries and 1000 ms between them on IOException;
        /// every try number returned in fail is logged as an error.
        /// </summary>
        private void SaveFile_impl(String value)
        {
            // Built from what the model holds now.
            var model = new Balancer.JobSettingsModel.Part(this.model.JobModelPart);
            int[] fail = global::Utilities.Threading.TryWait<IOException>(
                delegate { Balancer.JobSettingsModel.Part.Serialize(value, model); },
                tries: 5,
                delayMillis: 1000);
            foreach (int fTry in fail)
            {
                logger.Error("Failed to save file. Tries: " + fTry + ".");
            }
        }

        /// <summary>
        /// Unlike the job loader, no encoder is needed, and FilePath is neither changed nor
        /// announced here.
        /// </summary>
        private void LoadFile_impl(String value)
        {
            var settings = Balancer.JobSettingsModel.Part.Deserialize(value);
            // The part is applied to the model before the notifications below, so the getters
            // already read the loaded part.
            this.model.JobModelPart = settings.GetModel();

            Messaging.NotifyPropertyChanged(this, () => this.PartName);
            Messaging.NotifyPropertyChanged(this, () => this.PartDescription);
        }

        /// <summary>
        /// Remembers the current path for ResetPath, then points FilePath at the copy and saves
        /// there.
        /// </summary>
        public void CopyFile(String value)
        {
            oldPath = this.FilePath;
            this.FilePath = value;
            //If it fails, so be it.
            SaveFile_impl(value);
        }

        /// <summary>
        /// Goes through SaveFile_noDefault, which moves the default part file instead of leaving a
        /// copy behind.
        /// </summary>
        public void SaveFile(String value)
        {
            SaveFile_noDefault(value);
        }

        public void SaveFile()
        {
            SaveFile_impl(FilePath);
        }

        /// <summary>
        /// The path is set only after a successful load, so a failing file leaves FilePath
        /// unchanged.
        /// </summary>
        public void LoadFile(String value)
        {
            LoadFile_impl(value);
            this.FilePath = value;
        }


        public void ReloadFile()
        {
            LoadFile_impl(this.FilePath);
        }

        /// <summary>
        /// Restores the path from before the last CopyFile and reloads it; FilePath is announced
        /// twice.
        /// </summary>
        public void ResetPath()
        {
            this.FilePath = oldPath;
            this.LoadFile(oldPath);
        }

        /// <summary>
        /// Saves to the current path first so the moved file holds the current state. On
        /// IOException from File.Move the file is copied with overwrite and the original deleted.
        /// Equal paths do nothing.
        /// </summary>
        public void MoveFile(String value)
        {
            var oldPath = this.FilePath;
            if (oldPath != value)
            {
                this.SaveFile();
                try
                {
                    System.IO.File.Move(oldPath, value);
                }
                catch (System.IO.IOException e)
                {
                    System.IO.File.Copy(oldPath, value, true);
                    System.IO.File.Delete(oldPath);
                }

                this.FilePath = value;
            }
        }

        /// <summary>
        /// From the default part path the file is moved to newName; from any other path the old
        /// file stays and the state is saved fresh to newName.
        /// </summary>
        private void SaveFile_noDefault(String newName)
        {
            if (this.FilePath == Balancer.JobSettingsModel.PartFile.PathDefault)
            {
                this.MoveFile(newName);
            }
            else
            {
                this.FilePath = newName;
                this.SaveFile_impl(newName);
            }
        }

        /// <summary>
        /// Suggests PartName plus ".prt" in BalancerParts under the documents folder, falling back
        /// to the default file name for an empty name or the text "Default Part Name".
        /// </summary>
        public SaveFileDialog GetSavePrompt()
        {
            string filename;
            if (this.PartName == "" || this.PartName == "Default Part Name")
            {
                filename = Balancer.JobSettingsModel.PartFile.FilenameDefault;
            }
            else
            {
                filename = this.PartName + ".prt";
            }

            savePrompt.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"BalancerParts");
            savePrompt.FileName = filename;

            return savePrompt;
        }

        /// <summary>
        /// Applies the same naming rule to the open dialog.
        /// </summary>
        public OpenFileDialog GetLoadPrompt()
        {
            string filename;
            if (this.PartName == "" || this.PartName == "Default Part Name")
            {
                filename = Balancer.JobSettingsModel.PartFile.FilenameDefault;
            }
            else
            {
                filename = this.PartName + ".prt";
            }

            loadPrompt.FileName = filename;
            loadPrompt.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"BalancerParts");
            return loadPrompt;
        }

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
