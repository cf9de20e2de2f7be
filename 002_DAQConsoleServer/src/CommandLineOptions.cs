/*
 * A definition of the command line options that the Server program may take.
 */
using System.Text;
using CommandLine;
using CommandLine.Text;

namespace DAQConsoleServer
{
    /// <summary>
    /// Parsed by the Command Line Parser Library; DAQRev and SigRev are required, so parsing fails
    /// unless both are given as enum member names such as A5 or A2.
    /// </summary>
    public class CommandLineOptions
    {
        // Options to control the DAQ and signal revs:
        [Option('d', "DAQRev", Required = true, HelpText = "DAQ values: A5 or A6")]
        public DAQBoardRevs DAQRev { get; set; }

        [Option('s', "SigRev", Required = true, HelpText = "Sig values: A2")]
        public SignalBoardsRev SigRev { get; set; }

        /// <summary>
        /// Off unless -p is given; passed as UsePoly to the RPM-scaled magnitude and the poly phase
        /// methods.
        /// </summary>
        [Option('p', "Poly", Default = false, HelpText = "Use poly generated mag and Ang values.")]
        public bool UsePolys { get; set; }

        [Option('v', "Verbose", Default = false, HelpText = "Controls display of API msg details.")]
        public bool Verbose { get; set; }


        /// <summary>
        /// Builds the usage text that Program prints when the command line does not parse.
        /// </summary>
        public string GetUsage()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("FENSATO DAQ Simulator");

            sb.AppendLine("Create sim data values via Polynomials: -p");

            sb.AppendLine("Set Sig board rev to simulate: -s<srev> or --SigRev<srev>");
            sb.AppendLine("     <srev> = A2");

            sb.AppendLine("Set DAQ board rev to simulate: -d<drev> or --DAQRev<drev>");
            sb.AppendLine("     <drev> = A5 | A6");

            sb.AppendLine("Use polynomial gnerated mag and ang values: -p or --Poly");

            sb.AppendLine("Display Verbose msg details: -v or --Verbose");

            return sb.ToString();
        }
    }
}
