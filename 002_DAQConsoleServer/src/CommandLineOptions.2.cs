/*
 * Declares the server's command-line switches with their defaults and help text; Program reads
 * them after parsing and prints GetUsage when parsing fails.
 */
namespace DAQConsoleServer
{
    using CommandLine;
    using CommandLine.Text;
    // Define a class to receive parsed values
    class CommandLineOptions
    {
        [Option(null, "SigRev", DefaultValue = "3", HelpText = "SigBoard rev.")]
        public string SigRev { get; set; }

        [Option(null, "DAQRev", DefaultValue = "3", HelpText = "DAQBoard rev.")]
        public string DAQRev { get; set; }

        [Option(null, "usepolys", DefaultValue = false, HelpText = "Use polynomials for phase calcs.")]
        public bool UsePolys { get; set; }
        
        [Option(null, "v", DefaultValue = false, HelpText = "verbose output.")]
        public bool Verbose { get; set; }

        /// <summary>
        /// The parser uses this as the help handler; AutoBuild builds the text from the Option
        /// attributes and adds any parse errors.
        /// </summary>
        [HelpOption]
        public string GetUsage()
        {
            return HelpText.AutoBuild(this,
              (HelpText current) => HelpText.DefaultParsingErrorsHandler(this, current));
        }
    }

}
