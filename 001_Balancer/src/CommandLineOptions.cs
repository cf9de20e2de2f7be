using System;
using System.Text;
using CommandLine;
using CommandLine.Text;

namespace Balancer
{
    /// <summary>
    /// Optional command line arguments for Balancer
    /// </summary>
    public class CommandLineOptions
    {
        /// <summary>
        /// ProBal config w/limited config props vs fulll Config w/ most props defined.
        /// </summary>
        [Option
            (   'c', "Config", Default = ControlConfig.Full,
                HelpText = "Balancer Config: ProBal | Full"
            )
        ]
        public ControlConfig BalancerConfig { get; set; }

        /// <summary>
        /// Select which DAQ layer starts by default.
        /// </summary>
        [Option('l', "DAQLayer",
          Default = DAQLayer.DAQDriver,
           HelpText = "DAQ layer to start: DAQDRiver, DAQSim, None"
           )
        ]
        public DAQLayer DAQLayer { get; set; }

        /// <summary>
        /// At startup automatically set DAQ polling to TimerDriven mode w/ default poll periods,
        /// unless this switch is given.
        /// </summary>
        [Option('t', "TimerPollingOff", Default = false,
             HelpText = "Set this Switch to disable Timer Driven DAQ polling at startup"
             )
        ]
        public bool DAQTimerPollingOff { get; set; }

        /// <summary>
        /// Command line args to pass to DAQ layer hardware process.
        /// </summary>
        [Option("DAQArgs", Default = "",
            HelpText = "Additional command line arguments for the DAQ HDW layer."
            )
        ]
        public string DAQCmdLineArgs { get; set; }

        /// <summary>
        /// If set Force DAQ to bring up visible Console window. Unset by default.
        /// </summary>
        [Option("DAQVisible", Default = false,
            HelpText = "Start DAQ layer in visible window."
            )
        ]
        public bool VisibleDAQWindow { get; set; }


        /// <summary>
        /// Switch to show Dev bit test panel at startup - for dev only.
        /// </summary>
        [Option("DevBitsPage", Default = false,
            HelpText = "Show Dev sensor bits moments page."
            )
        ]
        public bool DevBitsPage { get; set; }

        /// <summary>
        /// Switch to show Dev bit test DAQ command message subscriber panel at startup - for dev only.
        /// </summary>
        [Option("DevDAQPage", Default = false,
            HelpText = "Show Dev DAQ command message page."
            )
        ]
        public bool DevDAQPage { get; set; }

        /// <summary>
        /// Switch to preset polynomial compensation for SIM driver w/o simulator correction page.
        /// </summary>
        [Option("PolySim", Default = false,
            HelpText = "Preset polynomial compensation for SIM driver w/o sim -p."
            )
        ]
        public bool SIMPolyCoefs { get; set; }

        /// <summary>
        /// Switch to show FSBC development work
        /// </summary>
        [Option("FSBC", Default = false,
            HelpText = "Enable FullStaticBalanceCorrection pages & code for development work."
            )
        ]
        public bool FSBC { get; set; }

        /// <summary>
        /// Create balancer usage help text.
        /// </summary>
        /// <returns>Balancer usage help text</returns>
        public string GetUsage()
        {
            // App logs this string as the whole help text when the command line does not parse,
            // so a switch is described only if it is added here.
            var usage = new StringBuilder();
            usage.AppendLine("FENSATO Balancer");
            usage.AppendLine("Config name: -c<CName> or -Config<CName> or --Config <CName>");
            usage.AppendLine("     <CName> = ProBal or Full");
            // Hard-coded text; keep it in step with Default on BalancerConfig, since changing
            // the attribute does not update this line.
            usage.AppendLine("     default = Full if switch not specified.");
            // The indented blank line separates one switch's description from the next.
            usage.AppendLine("     ");
            usage.AppendLine("DAQ Layer to start: -l<LayerName> or -DAQLayer<LayerName> or --DAQLayer <LayerName>");
            usage.AppendLine("     <LayerName> = DAQDriver or DAQSim or None");
            // Hard-coded text; keep it in step with Default on DAQLayer.
            usage.AppendLine("     default = DAQDriver if switch not specified.");
            usage.AppendLine("     ");
            return usage.ToString();
        }
   }
 }
