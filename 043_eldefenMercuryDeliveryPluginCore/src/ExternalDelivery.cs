using System;
using System.Diagnostics;
using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Configuration;

namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    /// <summary>
    /// <para>Class that validates events for external delivery.</para>
    /// </summary>
    public class ExternalDelivery : DeliveryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalDelivery"/> class.
        /// </summary>
        /// <param name="destinationPlugin">Destination plugin specified in the XML configuration file.</param>
        public ExternalDelivery(AvailablePlugin destinationPlugin, string strXapPath, DeliveryInitiateReturn diReturn)
            : base(destinationPlugin, strXapPath, diReturn)
        {
        }

        /// <summary>
        /// <para>Starts delivery.</para>
        /// </summary>
        public override void Deliver()
        {
            // The destination names its program in the custom property ExternalProgram; the program
            // is given the XAP's path and must end with exit code 0 (within Timeout, when one is set).
            string strProgram = DestinationPlugin.GetCustomPropertyValue(ExternalProgramProperty);
            if (String.IsNullOrWhiteSpace(strProgram))
                throw new ApplicationException("The destination names no external program (" + ExternalProgramProperty + ").");

            ProcessStartInfo startInfo = new ProcessStartInfo(strProgram, "\"" + XapPath + "\"") { UseShellExecute = false };
            if (DiReturn != null)
                DiReturn.WriteEntry(String.Format("Starting {0} {1}", startInfo.FileName, startInfo.Arguments), "debug");
            using (Process process = Process.Start(startInfo))
            {
                if (!process.WaitForExit(Timeout > 0 ? TimeoutInMilliseconds : -1))
                    throw new TimeoutException("The external program did not end in time: " + strProgram);
                if (process.ExitCode != 0)
                    throw new ApplicationException(String.Format("The external program {0} ended with exit code {1}.", strProgram, process.ExitCode));
            }
        }

        /// <summary>The custom property of the destination that names its program.</summary>
        public const string ExternalProgramProperty = "ExternalProgram";
    }
}
