/*
 * Each digital line is a plain bool that the setter stores and then announces with PropertyChanged
 * under the property's own name, taken from the lambda by the base class. The announcement happens
 * only when the value differs from the stored one, so repeated polling that writes the same state
 * notifies no one. The class reads nothing by itself; every value comes from whoever assigns it.
 */
namespace Balancer.Legacy
{
    /// <summary>
    /// The DAQ controller's digital inputs and outputs (MODEL.GPIO), as last read or set; true is
    /// active (1 on the wire).
    /// </summary>
    public class GPIO : LamdaExpressionINotifyPropertyChanged
    {
        /// <summary>
        /// Fields start false, so each line reads inactive until first assigned.
        /// </summary>
        private bool _input1;
        public bool Input1
        {
            get { return _input1; }
            // Writing true twice raises one PropertyChanged; a first write of false raises none,
            // since the field already holds false.
            set { if (value != _input1) { _input1 = value; NotifyPropertyChanged(() => Input1); } }
        }

        private bool _input2;
        public bool Input2
        {
            get { return _input2; }
            set { if (value != _input2) { _input2 = value; NotifyPropertyChanged(() => Input2); } }
        }

        private bool _input3;
        public bool Input3
        {
            get { return _input3; }
            set { if (value != _input3) { _input3 = value; NotifyPropertyChanged(() => Input3); } }
        }

        /// <summary>
        /// Same pattern as the inputs: listeners see a change only on a press or a release, not on
        /// every read that repeats the state.
        /// </summary>
        private bool _pushButton;
        public bool PushButton
        {
            get { return _pushButton; }
            set { if (value != _pushButton) { _pushButton = value; NotifyPropertyChanged(() => PushButton); } }
        }

        /// <summary>
        /// The four switch fields are independent; setting several of them raises one event per
        /// switch that actually changed.
        /// </summary>
        private bool _dipSwitch1;
        public bool DipSwitch1
        {
            get { return _dipSwitch1; }
            set { if (value != _dipSwitch1) { _dipSwitch1 = value; NotifyPropertyChanged(() => DipSwitch1); } }
        }

        private bool _dipSwitch2;
        public bool DipSwitch2
        {
            get { return _dipSwitch2; }
            set { if (value != _dipSwitch2) { _dipSwitch2 = value; NotifyPropertyChanged(() => DipSwitch2); } }
        }

        private bool _dipSwitch3;
        public bool DipSwitch3
        {
            get { return _dipSwitch3; }
            set { if (value != _dipSwitch3) { _dipSwitch3 = value; NotifyPropertyChanged(() => DipSwitch3); } }
        }

        private bool _dipSwitch4;
        public bool DipSwitch4
        {
            get { return _dipSwitch4; }
            set { if (value != _dipSwitch4) { _dipSwitch4 = value; NotifyPropertyChanged(() => DipSwitch4); } }
        }

        private bool _optoInput;
        public bool OptoInput
        {
            get { return _optoInput; }
            set { if (value != _optoInput) { _optoInput = value; NotifyPropertyChanged(() => OptoInput); } }
        }

        /// <summary>
        /// Phase A, phase B and index are kept as separate flags, so a listener sees each line's
        /// change on its own.
        /// </summary>
        private bool _encoderPhaseA;
        public bool EncoderPhaseA
        {
            get { return _encoderPhaseA; }
            set { if (value != _encoderPhaseA) { _encoderPhaseA = value; NotifyPropertyChanged(() => EncoderPhaseA); } }
        }

        private bool _encoderPhaseB;
        public bool EncoderPhaseB
        {
            get { return _encoderPhaseB; }
            set { if (value != _encoderPhaseB) { _encoderPhaseB = value; NotifyPropertyChanged(() => EncoderPhaseB); } }
        }

        private bool _encoderIndex;
        public bool EncoderIndex
        {
            get { return _encoderIndex; }
            set { if (value != _encoderIndex) { _encoderIndex = value; NotifyPropertyChanged(() => EncoderIndex); } }
        }

        /// <summary>
        /// The output setters only store and raise; nothing in this class passes the value on to
        /// the controller.
        /// </summary>
        private bool _output1;
        public bool Output1
        {
            get { return _output1; }
            set { if (value != _output1) { _output1 = value; NotifyPropertyChanged(() => Output1); } }
        }

        private bool _output2;
        public bool Output2
        {
            get { return _output2; }
            set { if (value != _output2) { _output2 = value; NotifyPropertyChanged(() => Output2); } }
        }

        private bool _output3;
        public bool Output3
        {
            get { return _output3; }
            set { if (value != _output3) { _output3 = value; NotifyPropertyChanged(() => Output3); } }
        }
    }
}
