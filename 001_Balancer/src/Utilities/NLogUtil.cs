using System;
using System.IO;

using NLog;
using NLog.Targets;
using NLog.Targets.Wrappers;

namespace Balancer.Utilities
{
    /// <summary>
    /// Helpers that find an NLog FileTarget by target name, unwrapping one wrapper level, and act
    /// on the file it writes.
    /// </summary>
    public static class NLogUtil
    {
        /// <summary>
        /// A static class logger shared by all helpers here; it reports only on setting the
        /// environment variable.
        /// </summary>
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Wipe the log output file, but leave the header.
        /// </summary>
        /// <param name="target"></param>
        public static void ResetFileTarget(FileTarget target)
        {
            string fNamePath = GetFileTargetPath(target);
            Directory.CreateDirectory(Path.GetDirectoryName(fNamePath));

            // OpenWrite creates a missing file but does not truncate an existing one, so
            // SetLength(0) is what empties it. Truncating before writing keeps old text from
            // trailing after the header.
            using (FileStream fstream = File.OpenWrite(fNamePath))
            {
                // empty out the contents of the log file
                fstream.SetLength(0);

                // write out the header line

                using (StreamWriter writer = new StreamWriter(fstream))
                {
                    // The header is rendered with an empty event, so layout parts that read event
                    // data get nothing from it. Disposing the writer flushes it and also closes
                    // fstream.
                    string headerText = target.Header.Render(new LogEventInfo());
                    writer.WriteLine(headerText);
                }

            }
        }

        /// <summary>
        /// ResetFileTarget by name
        /// </summary>
        /// <param name="targetName"></param>
        public static void ResetFileTarget(string targetName)
        {
            ResetFileTarget(GetFileTarget(targetName));
        }

        /// <summary>
        /// If a Target is a FileTarget return it.  Otherwise if it's a
        /// WrapperTargetBase, attempt to extract the wrapped target and returnn it if
        /// it's a FileTarget
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static FileTarget GetFileTarget(Target target)
        {
            FileTarget ft = null;

            var fft = target as FileTarget;
            if (fft != null)
            {
                ft = fft;
            }
            else
            {
                // Only one wrapper level is unwrapped. If the wrapped target is not a FileTarget,
                // the cast throws InvalidCastException. A null target, or any other target type,
                // ends at NotImplementedException.
                var wrapper = target as WrapperTargetBase;
                if (wrapper != null)
                {
                    ft = (FileTarget)wrapper.WrappedTarget;
                }
            }

            if (ft == null)
            {
                throw new NotImplementedException("Unsupported target type in GetFileTarget.");
            }
            return ft;
        }

        /// <summary>
        /// Given the logging target's name, find and return the NLog FileTarget
        /// object.
        /// </summary>
        /// <param name="targetName"></param>
        /// <returns></returns>
        public static FileTarget GetFileTarget(string targetName)
        {
            // FindTargetByName returns null for an unknown name, and GetFileTarget then reports
            // that as NotImplementedException.
            Target target = LogManager.Configuration.FindTargetByName(targetName);
            return GetFileTarget(target);
        }

        public static string GetFileTargetPath(FileTarget target)
        {
            // FileName is rendered with an empty event. A relative name resolves against the
            // process's current directory, which can differ between runs, for example under a
            // debugger.
            return Path.GetFullPath(Path.Combine(target.FileName.Render(new LogEventInfo())));
        }

        /// <summary>
        /// Determine the full path for a given NLog logging FileTarget.
        /// </summary>
        /// <param name="targetName"></param>
        /// <returns>The full path to the NLog log file target.</returns>
        public static string GetFileTargetPath(string targetName)
        {
            FileTarget target = GetFileTarget(targetName);
            return GetFileTargetPath(target);
        }


        public static string GetFileTargetPath(Target target)
        {
            return GetFileTargetPath(GetFileTarget(target));
        }

        /// <summary>
        /// Setup an environmental variable with the full path to a FileTarget managed
        /// by NLog so that we can set an external NLog configuration file's Variable
        /// element there to point back at this log file later.
        /// </summary>
        /// <param name="variableName">The name of the environmental variable to create.</param>
        /// <param name="targetName">The name of the logging target we are exporting as an environmental variable.</param>
        public static void SendFileTargetPath(string variableName, string targetName, string errorMessage="Log target does not exist: `{0}'.")
        {
            string fNamePath = GetFileTargetPath(targetName);

            if (fNamePath == "")
            {
                throw new Exception("No logging target by the name: " + targetName);
            }

            // The file must already exist. A target that is configured but has not written
            // anything yet fails here.
            if (!File.Exists(fNamePath))
            {
                // This triggers the first time the application is run because
                // we haven't written a log target, apparently, but it is configured.
                // Or it can also happen when we run Visual Studio in the debugger.
                throw new FileNotFoundException(string.Format(errorMessage, fNamePath));
            }

            try
            {
                // This sets the variable for the current process only; processes started
                // afterwards inherit it. A failure is only traced, and the read-back below turns
                // it into an exception.
                System.Environment.SetEnvironmentVariable(variableName, fNamePath);
            }
            catch (Exception e)
            {
                logger.Trace("Error while setting variable {0} : {1}",
                    variableName, e.Message);
            }


            // The read-back must match fNamePath exactly, by ordinal string comparison.
            string envValue = System.Environment.GetEnvironmentVariable(variableName);

            if (envValue != fNamePath)
            {
                throw new Exception(variableName + " variable not properly set.");
            }

            logger.Debug(variableName + " variable set to `" + fNamePath + "'.");
        }

    }
}
