/*
 * Holds a settings dictionary that XmlSerializer writes as a Data element, and offers typed reads
 * from it plus helpers that start external programs. Settings are written to a file, standard
 * output or any stream through ToStream, and read back through FromStream from a file or standard
 * input. The public RunApplication overloads fill in defaults and all end in one private method.
 * That method starts the process, can wait for it, and can capture its standard output.
 */
using System ;
using System. Collections ;
using System. Collections . Generic ;
using System. ComponentModel ;
using System. Data ;
using System. Diagnostics ;
using System. IO ;
using System. Linq ;
using System. Reflection ;
using System. Text ;
using System. Threading . Tasks ;
using System. Xml. Serialization ;
using System. Xml.Linq ;

namespace eldefen.Common.Library
{
    public partial class StartupSettings
    {
        /// <summary>
        /// Backing field for Data; it stays null until set or deserialized, so reads before then
        /// throw.
        /// </summary>
        private StartupSettingsDictionary m_data;
        [XmlElement("Data")]
        public StartupSettingsDictionary Data
        {
            get { return m_data; }
            set { m_data = value; }
        }


        #region Run an application
        /// <summary>
        /// Returns the exit code when bWaitForExit is true and 0 otherwise, and strOutput stays
        /// empty unless output is read. Output is read to the end before WaitForExit, so the child
        /// can't block on a full pipe while this waits.
        /// </summary>
        private int RunApplication(string strExecutablePath, bool bWaitForExit, string strArguments, string strWorkingDirectory, ProcessWindowStyle windowStyle, bool bReadOutput, out string strOutput)
        {
            int exitCode = 0;
            strOutput = "";
            Process process = new Process();
            if(strArguments != null)
                process.StartInfo.Arguments = strArguments;
            process.StartInfo.WindowStyle = windowStyle;
            process.StartInfo.FileName = strExecutablePath;
            if(strWorkingDirectory != null)
                process.StartInfo.WorkingDirectory = strWorkingDirectory;
            // Redirecting standard output needs UseShellExecute false, and it is done only when
            // the call both waits and reads.
            if(bWaitForExit && bReadOutput)
            {
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
            }
            process.Start();
            if(bWaitForExit)
            {
                if(bReadOutput)
                    strOutput = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                exitCode = process.ExitCode;
            }

            return exitCode;
        }
        #endregion

        #region Get a setting value
        public TItem GetSetting<TItem>(string strKey)
        {
            // The cast throws when the stored value isn't a TItem, and a null value can't be cast
            // to a value type.
            var item = m_data[strKey];
            return (TItem)item;
        }
        #endregion

        #region Try to get a setting.
        /// <summary>
        /// Try to get a setting.  If this fails, return the default value.
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <param name="strKey"></param>
        /// <returns>The Value for strKey type TItem, else default (TItem)</returns>
        /// <remarks></remarks>
        public TItem TryGetSetting<TItem>(string strKey)
        {
            object item = null;
            m_data.TryGetValue(strKey, out item);
            // A missing key, a null value and a value of another type all fail the is test and
            // return default(TItem), such as 0 for int.
            if(item is TItem)
            {
                return (TItem)item;
            }

            return default(TItem);
        }
        #endregion

        #region  Constructors 
        public StartupSettings()
        {
        }
        #endregion

        #region Write settings
        /// <summary>
        /// FileMode.Create replaces an existing file. ToStream already closes the stream through
        /// its writer.
        /// </summary>
        public void ToFile(string strFilePath)
        {
            using(var stream = new FileStream(strFilePath, FileMode.Create, FileAccess.Write))
            {
                ToStream(stream);
                stream.Close();
                stream.Dispose();
            }
        }

        public void ToStandardOut()
        {
            ToStream(Console.OpenStandardOutput());
            Console.Out.Flush();
        }

        /// <summary>
        /// Disposing the StreamWriter also closes the stream passed in, so it can't be used
        /// afterwards, and the same holds for standard output in ToStandardOut.
        /// </summary>
        public void ToStream(Stream stream)
        {
            using(var writer = new StreamWriter(stream))
            {
                var ser = new XmlSerializer(typeof(StartupSettings));
                ser.Serialize(writer, this);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Waits for the program to exit and drops its exit code.
        /// </summary>
        public void RunApplication(string strExecutablePath)
        {
            RunApplication(strExecutablePath, true);
        }

        /// <summary>
        /// Each overload in this chain fills one more parameter with its default: no arguments, no
        /// working directory set, a normal window and no captured output.
        /// </summary>
        public int RunApplication(string strExecutablePath, bool bWaitForExit)
        {
            return RunApplication(strExecutablePath, bWaitForExit, null);
        }

        public int RunApplication(string strExecutablePath, bool bWaitForExit, string strArguments)
        {
            return RunApplication(strExecutablePath, bWaitForExit, strArguments, null);
        }

        public int RunApplication(string strExecutablePath, bool bWaitForExit, string strArguments, string strWorkingDirectory)
        {
            return RunApplication(strExecutablePath, bWaitForExit, strArguments, strWorkingDirectory, ProcessWindowStyle.Normal);
        }

        public int RunApplication(string strExecutablePath, bool bWaitForExit, string strArguments, string strWorkingDirectory, ProcessWindowStyle windowStyle)
        {
            string strOutput;
            return RunApplication(strExecutablePath, bWaitForExit, strArguments, strWorkingDirectory, windowStyle, false, out strOutput);
        }

        /// <summary>
        /// strOutput gets the program's standard output only when bWaitForExit is true.
        /// </summary>
        public int RunApplicationWithOutput(string strExecutablePath, bool bWaitForExit, string strArguments, string strWorkingDirectory, ProcessWindowStyle windowStyle, out string strOutput)
        {
            return RunApplication(strExecutablePath, bWaitForExit, strArguments, strWorkingDirectory, windowStyle, true, out strOutput);
        }

        #region Load settings from a file
        /// <summary>
        /// The file is opened read-only, and parsing is left to FromStream.
        /// </summary>
        public static StartupSettings FromFile(string strFilePath)
        {
            using(var stream = new FileStream(strFilePath, FileMode.OpenOrCreate, FileAccess.Read))
            {
                var objReturn = default(StartupSettings);
                objReturn = FromStream (stream);
                stream.Close();
                stream.Dispose();
                return objReturn;
            }
        }

        public static StartupSettings FromStandardIn()
        {
            return FromStream (Console.OpenStandardInput());
        }
        #endregion
        #endregion
    }
}
