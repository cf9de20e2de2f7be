/*
 * Simulates two machine inputs. The e-stop reads "Inactive" on every get, and the VFD mode reads
 * "VFD" or "Manual" at random on each get. Values written to either setter are stored but never
 * read back by the getters.
 */
using System;

namespace DAQConsoleServer
{
    class MachineInputs
    {
        string _estop;
        string _vfdmode;

        Random rng = new Random();

        public MachineInputs()
        {
            Console.WriteLine("MachineInputs initialized:");
            Console.WriteLine("\tEStopInput = " + EStopInput);
            Console.WriteLine("\tVFDModeInput = " + VFDModeInput);
        }


        public string EStopInput
        {
            get
            {
                return "Inactive";
            }
            set
            {
                _estop = value;
            }
        }

        public string VFDModeInput
        {
            get
            {
                if (rng.Next(0, 2) > 0)
                    return "VFD";
                else
                    return "Manual";
            }
            set
            {
                _vfdmode = value;
            }
        }
    }
}
