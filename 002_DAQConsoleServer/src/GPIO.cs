/*
 * Simulates three digital inputs and three digital outputs. Each read of an input property draws a
 * fresh random 0 or 1 from this instance's Random, so two reads in a row can differ, and the
 * stored input fields play no part in the result. Outputs keep the last value written, reduced to
 * 0 or 1. Reset clears both inputs and outputs.
 */
using System;

namespace DAQConsoleServer
{
    class GPIO
    {
        int _input1 = 0;
        int _input2 = 0;
        int _input3 = 0;
        int _output1 = 0;
        int _output2 = 0;
        int _output3 = 0;

        Random rng = new Random();

        public GPIO()
        {
            Console.WriteLine("GPIO initialized:");
            Console.WriteLine("\tinput1 = " + _input1);
            Console.WriteLine("\tinput1 = " + _input2);
            Console.WriteLine("\tinput1 = " + _input3);
            Console.WriteLine("\toutput1 = " + _output1);
            Console.WriteLine("\toutput1 = " + _output2);
            Console.WriteLine("\toutput1 = " + _output3);
        }

        public void Reset()
        {
            _input1 = 0;
            _input2 = 0;
            _input3 = 0;
            // Goes through the setters, which store 0 for any value other than 1.
            Output1 = 0;
            Output2 = 0;
            Output3 = 0;
        }

        public int Input1
        {
            get
            {
                // Next(0, 2) excludes its upper bound and so yields 0 or 1, which means this
                // returns 1 about half the time.
                if (rng.Next(0, 2) > 0)
                    return 1;
                else
                    return 0;
 
            }
        }

        public int Input2
        {
            get
            {
                if (rng.Next(0, 2) > 0)
                    return 1;
                else
                    return 0;
 
            }
        }

        public int Input3
        {
            get
            {
                if (rng.Next(0, 2) > 0)
                    return 1;
                else
                    return 0;
 
            }
        }

        public int Output1
        {
            get { return _output1; }
            // Only exactly 1 is kept; 2, -1 or any other value is stored as 0.
            set {
                if (value == 1)
                    _output1 = value;
                else
                    _output1 = 0;
            }
        }
        public int Output2
        {
            get { return _output2; }
            set
            {
                if (value == 1)
                    _output2 = value;
                else
                    _output2 = 0;
            }
        }
        public int Output3
        {
            get { return _output3; }
            set
            {
                if (value == 1)
                    _output3 = value;
                else
                    _output3 = 0;
            }
        }
    }
}
