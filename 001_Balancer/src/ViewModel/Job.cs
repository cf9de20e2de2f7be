/*
 * Exposes the current job's settings for binding and handles the job file. Properties write
 * through to the job and machine objects of the model root. The file methods serialize a
 * JobSettingsModel.Job built from the model's JobModelJob, or deserialize one and install the
 * model it produces. FilePath is this view model's own state; the save, copy, move and reset
 * methods keep it in step with the file on disk and with oldPath, the path CopyFile remembers for
 * ResetPath. The two file dialogs are created once in the constructor and reused by the prompt
 * methods.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using Utilities;

namespace Balancer.ViewModel
{
    public class Job : INotifyPropertyChanged2
    {
        public static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Read-only shortcuts into the shared model root, so changes made here are seen by other
        /// holders of the same root.
        /// </summary>
        private Balancer.Model.Encoder Encoder { get { return model.encoder; } }

        private Balancer.Model.Machine Machine { get { return model.machine; } }
        private Balancer.Model.Job ModelJob { get { return model.job; } set { model.job = value; NotifyPropertyChanged(); } }
        /// <summary>
        /// Replacing the job model raises a change for "JobModelJob"; the dependent properties are
        /// then re-announced one by one in LoadFile_impl.
        /// </summary>
        private Balancer.JobModel.Job JobModelJob { get { return model.JobModelJob; } set { model.JobModelJob = value; NotifyPropertyChanged(); } }

        public String FilePath { get { return filePath; } set { filePath = value; NotifyPropertyChanged(); } }
        public int PositionResolution
        {
            get
            {
                return ModelJob.positionResolution;
            }
            set
            {
                ModelJob.positionResolution = value;
                NotifyPropertyChanged();
            }
        }

        public String JobName
        {
            get
            {
                return ModelJob.jobName;
            }
            set
            {
                ModelJob.jobName = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Stored on the machine object rather than on the job, although it is edited and announced
        /// together with the job fields.
        /// </summary>
        public String OperatorName
        {
            get
            {
                return Machine.operatorName;
            }
            set
            {
                Machine.operatorName = value;
                NotifyPropertyChanged();
            }
        }


        public String CustomerName
        {
            get
            {
                return ModelJob.customerName;
            }
            set
            {
                ModelJob.customerName = value;
                NotifyPropertyChanged();
            }
        }
        

        /// <summary>
        /// The path ResetPath returns to; only CopyFile changes it, setting it to the path in use
        /// before the copy.
        /// </summary>
        private string oldPath = Balancer.JobSettingsModel.PartFile.PathDefault;

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Both dialogs share the job file filter. The save dialog adds the "job" extension when
        /// the user omits it, requires an existing folder, and asks before overwriting.
        /// </summary>
        public Job(Balancer.Model.ModelRoot model)
        {
            this.model = model;

            savePrompt = new Microsoft.Win32.SaveFileDialog();
            savePrompt.DefaultExt = "job";
            savePrompt.Filter = Balancer.JobSettingsModel.JobFile.FileFilter;
            savePrompt.AddExtension = true;
            savePrompt.CheckPathExists = true;
            savePrompt.OverwritePrompt = true;
            loadPrompt = new Microsoft.Win32.OpenFileDialog();
            loadPrompt.DefaultExt = "job";
            loadPrompt.Filter = Balancer.JobSettingsModel.JobFile.FileFilter;
        }

        private Microsoft.Win32.SaveFileDialog savePrompt;

        private Microsoft.Win32.OpenFileDialog loadPrompt;

        private Balancer.Model.ModelRoot model;

        private String filePath;

        /// <summary>
        /// Sets the defaults through the setters so each raises PropertyChanged. The text "Default
        /// Job Name" is what GetSavePrompt and GetLoadPrompt test for when choosing a file name.
        /// </summary>
        public void Reset()
        {
            this.PositionResolution = 360;
            this.JobName = "Default Job Name";
            this.CustomerName = "Default Customer Name";
            this.OperatorName = "Default Operator Name";
        }

        /// <summary>
        /// Serializes a settings object built from the model's current JobModelJob to the path
        /// value. The write goes through the retry helper with 5 tries and 1000 ms between them on
        /// IOException, and every try number the helper returns in fail is logged as an error.
        /// </summary>
        private void SaveFile_impl(String value)
        {
            var model = new Balancer.JobSettingsModel.Job(this.model.JobModelJob);
            int[] fail = global::Utilities.Threading.TryWait<IOException>(
                delegate { Balancer.JobSettingsModel.Job.Serialize(value, model); },
                tries: 5,
                delayMillis: 1000);
            foreach (int fTry in fail)
            {
                logger.Error("Failed to save file. Tries: " + fTry + ".");
            }
        }

        /// <summary>
        /// The settings are turned back into a job model using the machine's encoder and installed
        /// before the notifications, so bound views reread the loaded values. FilePath is announced
        /// here but not changed; LoadFile sets it once this method returns.
        /// </summary>
        private void LoadFile_impl(String value)
        {
            var settings = Balancer.JobSettingsModel.Job.Deserialize(value);
            JobModelJob = settings.GetModel(model.encoder);

            Messaging.NotifyPropertyChanged(this, () => this.FilePath);
            Messaging.NotifyPropertyChanged(this, () => this.OperatorName);
            Messaging.NotifyPropertyChanged(this, () => this.CustomerName);
            Messaging.NotifyPropertyChanged(this, () => this.JobName);
            Messaging.NotifyPropertyChanged(this, () => this.PositionResolution);
        }

        /// <summary>
        /// Remembers the current path for ResetPath, switches FilePath to the copy and saves there,
        /// so later saves go to the copy and the original file keeps its last saved contents.
        /// </summary>
        public void CopyFile(String value)
        {
            oldPath = this.FilePath;
            this.FilePath = value;
            //If it fails, so be it.
            SaveFile_impl(value);
        }

        /// <summary>
        /// Naming a save target goes through MoveFileIfSaved, so the outcome depends on whether the
        /// current path is the default job file.
        /// </summary>
        public void SaveFile(String value)
        {
            MoveFileIfSaved(value);
        }

        /// <summary>
        /// Saves to the current FilePath without changing it.
        /// </summary>
        public void SaveFile()
        {
            SaveFile_impl(FilePath);
        }

        /// <summary>
        /// FilePath is updated only after LoadFile_impl returns, so if deserialising throws, the
        /// path still names the previously loaded file.
        /// </summary>
        public void LoadFile(String value)
        {
            LoadFile_impl(value);
            this.FilePath = value;
        }

        /// <summary>
        /// Rereads the current file into a new job model, replacing any edits made since the last
        /// save.
        /// </summary>
        public void ReloadFile()
        {
            LoadFile_impl(this.FilePath);
        }

        /// <summary>
        /// Goes back to the path CopyFile remembered and loads that file; LoadFile sets FilePath
        /// again, so the path is announced twice.
        /// </summary>
        public void ResetPath()
        {
            this.FilePath = oldPath;
            this.LoadFile(oldPath);
        }

        /// <summary>
        /// Does nothing when value equals the current path. Otherwise the current state is saved to
        /// the old path first so the moved file carries it. File.Move throws IOException when, for
        /// example, the target already exists; the fallback then copies with overwrite and deletes
        /// the original. FilePath changes only after the file is in place.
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
        /// When the current path is the default job file, that file is moved to newName, so nothing
        /// is left at the default path. Any other current file stays where it is, and the state is
        /// written fresh to newName.
        /// </summary>
        private void MoveFileIfSaved(String newName)
        {
            if (this.FilePath == Balancer.JobSettingsModel.JobFile.PathDefault)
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
        /// Suggests JobName plus ".job", so a job named Pump7 gives Pump7.job. The default file
        /// name is used when the name is empty or still the Reset text. The folder is BalancerJobs
        /// inside the user's documents folder.
        /// </summary>
        public SaveFileDialog GetSavePrompt()
        {
            var filename = savePrompt.FileName;
            if (this.JobName == "" || this.JobName == "Default Job Name")
            {
                filename = Balancer.JobSettingsModel.JobFile.FilenameDefault;
            }
            else
            {
                filename = this.JobName + ".job";
            }

            savePrompt.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"BalancerJobs");
            savePrompt.FileName = filename;

            return savePrompt;
        }

        /// <summary>
        /// Picks the name by the same rule as GetSavePrompt; the dialog's own settings from the
        /// constructor are kept.
        /// </summary>
        public OpenFileDialog GetLoadPrompt()
        {
            var filename = loadPrompt.FileName;
            if (this.JobName == "" || this.JobName == "Default Job Name")
            {
                filename = Balancer.JobSettingsModel.JobFile.FilenameDefault;
            }
            else
            {
                filename = this.JobName + ".job";
            }

            loadPrompt.FileName = filename;
            loadPrompt.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"BalancerJobs");
            return loadPrompt;
        }

        /// <summary>
        /// Raises the change for the calling member's name through CallerMemberName; the event's
        /// empty delegate means Invoke never meets null.
        /// </summary>
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
