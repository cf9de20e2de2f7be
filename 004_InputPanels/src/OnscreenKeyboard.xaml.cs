/*
 * Runs a single shared on-screen keyboard window that edits a copy of a TextBox's text and writes
 * it back on Enter. Setting the Label attached property on a TextBox hooks its mouse, touch,
 * stylus and focus events to Show, which calls AttachTo on the static Instance. AttachTo loads the
 * field text into the output buffer, blocks button input for one second and asks the host window
 * to display the panel. The buttons edit the buffer at the Display caret, Shift changes re-raise
 * every key caption binding, and Submit or Cancel end in Detach, which hides the panel again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using InputPanels.Utilities;

namespace InputPanels {
    public partial class OnscreenKeyboard : Window, INotifyPropertyChanged, IInputPanel {

        /// <summary>
        /// Element being edited; null while detached, and Detach uses that null as its "already
        /// detached" guard.
        /// </summary>
        private UIElement target;
        /// <summary>
        /// Ticks every 25 ms while attached to clear any selection in Display. It keeps ticking
        /// because DeselectField never stops it; only Detach does.
        /// </summary>
        private DispatcherTimer deselectTimer;
        /// <summary>
        /// Host window of target as IOpenInputPanel, captured by AttachTo and focused by
        /// self_GotFocus.
        /// </summary>
        private IOpenInputPanel owner;
        /// <summary>
        /// One-shot delay: Attached stops it after the first tick, so input opens one second after
        /// each AttachTo.
        /// </summary>
        private DispatcherTimer attachTimer;
        private WindowsInput.InputSimulator input;
        /// <summary>
        /// Gate checked by every button handler; false from AttachTo until attachTimer ticks, so
        /// the tap that opened the keyboard cannot also type.
        /// </summary>
        private bool isInputEnabled = false;
        private string labelText;
        private ShiftState shift = ShiftState.Off;
        /// <summary>
        /// Working copy of the field text; edits go here at the caret position and reach Display
        /// only through the Output binding.
        /// </summary>
        private StringBuilder output = new StringBuilder("", 16);

        /// <summary>
        /// The only instance used by Show; closing is cancelled, so this one window is reused for
        /// every field.
        /// </summary>
        private static readonly OnscreenKeyboard Instance = new OnscreenKeyboard();

        public OnscreenKeyboard()
        {
            attachTimer = new DispatcherTimer(new TimeSpan(0, 0, 0, 1, 0), DispatcherPriority.Normal, Attached, Dispatcher.CurrentDispatcher);
            deselectTimer = new DispatcherTimer(new TimeSpan(0, 0, 0, 0, 25), DispatcherPriority.Normal, DeselectField, Dispatcher.CurrentDispatcher);
            input = new WindowsInput.InputSimulator();
            // Listens to its own notifications so that a single "Shift" change fans out to all key
            // captions.
            PropertyChanged += new PropertyChangedEventHandler(OnscreenKeyboard_PropertyChanged);
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ShowInTaskbar = false;
            ResizeMode = ResizeMode.NoResize;
            GotFocus += self_GotFocus;
            InitializeComponent();
        }

        /// <summary>
        /// Enables input and stops the timer, so it fires once per AttachTo.
        /// </summary>
        private void Attached(Object sender, EventArgs e)
        {
            isInputEnabled = true;
            attachTimer.Stop();
        }

        private void DeselectField(Object sender, EventArgs e)
        {
            Display.SelectionLength = 0;
        }

        /// <summary>
        /// When "Shift" is raised, re-raises every key caption and both shift brushes so bindings
        /// fetch new values. Any other property name is ignored, and a new key property must be
        /// added to this list to follow Shift.
        /// </summary>
        private void OnscreenKeyboard_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName) {
                case "Shift":
                    NotifyPropertyChanged(() => A);
                    NotifyPropertyChanged(() => B);
                    NotifyPropertyChanged(() => C);
                    NotifyPropertyChanged(() => D);
                    NotifyPropertyChanged(() => E);
                    NotifyPropertyChanged(() => F);
                    NotifyPropertyChanged(() => G);
                    NotifyPropertyChanged(() => H);
                    NotifyPropertyChanged(() => I);
                    NotifyPropertyChanged(() => J);
                    NotifyPropertyChanged(() => K);
                    NotifyPropertyChanged(() => L);
                    NotifyPropertyChanged(() => M);
                    NotifyPropertyChanged(() => N);
                    NotifyPropertyChanged(() => O);
                    NotifyPropertyChanged(() => P);
                    NotifyPropertyChanged(() => Q);
                    NotifyPropertyChanged(() => R);
                    NotifyPropertyChanged(() => S);
                    NotifyPropertyChanged(() => T);
                    NotifyPropertyChanged(() => U);
                    NotifyPropertyChanged(() => V);
                    NotifyPropertyChanged(() => W);
                    NotifyPropertyChanged(() => X);
                    NotifyPropertyChanged(() => Y);
                    NotifyPropertyChanged(() => Z);
                    NotifyPropertyChanged(() => _0);
                    NotifyPropertyChanged(() => _1);
                    NotifyPropertyChanged(() => _2);
                    NotifyPropertyChanged(() => _3);
                    NotifyPropertyChanged(() => _4);
                    NotifyPropertyChanged(() => _5);
                    NotifyPropertyChanged(() => _6);
                    NotifyPropertyChanged(() => _7);
                    NotifyPropertyChanged(() => _8);
                    NotifyPropertyChanged(() => _9);
                    NotifyPropertyChanged(() => Comma);
                    NotifyPropertyChanged(() => ShiftBackground);
                    NotifyPropertyChanged(() => ShiftForeground);
                    break;
            }
        }

        /// <summary>
        /// Cancels the close and only detaches, keeping the shared Instance alive for the next
        /// AttachTo.
        /// </summary>
        private void self_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Detach();
            e.Cancel = true;
        }

        #region Binding

        /// <summary>
        /// The setter raises "Shift", which OnscreenKeyboard_PropertyChanged turns into caption
        /// updates, then raises ShiftNotOff itself.
        /// </summary>
        private ShiftState Shift
        {
            get { return shift; }
            set {
                shift = value;
                NotifyPropertyChanged("Shift");
                NotifyPropertyChanged(() => ShiftNotOff);
            }
        }

        /// <summary>
        /// True for every state except Off, so On and Lock show the same shifted captions.
        /// </summary>
        private bool ShiftNotOff
        {
            get { return Shift != ShiftState.Off; }
        }

        #region Label Binding

        public string LabelText
        {
            get { return labelText; }
            set {
                labelText = value;
                NotifyPropertyChanged("LabelText");
            }
        }

        #endregion

        #region Input Binding

        /// <summary>
        /// Reading builds a new string from the buffer. Writing replaces the whole buffer and
        /// notifies, and the caret is not moved.
        /// </summary>
        public string Output
        {
            get { return output.ToString(); }
            set {
                output = new StringBuilder(value, 16);
                NotifyPropertyChanged("Output");
            }
        }

        #endregion

        #region Shift Binding

        /// <summary>
        /// Grey for Off, dark blue for On, red for Lock, with a new brush built on each read.
        /// </summary>
        public Brush ShiftBackground
        {
            get {
                var color = Color.FromRgb(221, 221, 221);
                switch (Shift) {
                    case ShiftState.Off:
                        color = Color.FromRgb(221, 221, 221);
                        break;
                    case ShiftState.On:
                        color = Color.FromRgb(  1,  51, 112);
                        break;
                    case ShiftState.Lock:
                        color = Colors.Red;
                        break;
                }
                return new SolidColorBrush(color);
            }
        }

        /// <summary>
        /// Black text on the grey Off background, white on the On and Lock colours.
        /// </summary>
        public Brush ShiftForeground
        {
            get {
                var color = Colors.Black;
                switch (Shift) {
                    case ShiftState.Off:
                        color = Colors.Black;
                        break;
                    case ShiftState.On:
                        color = Colors.White;
                        break;
                    case ShiftState.Lock:
                        color = Colors.White;
                        break;
                }
                return new SolidColorBrush(color);
            }
        }

        #endregion

        #region Key Binding

        /// <summary>
        /// Key captions, also read back by CharacterPressed as the character to insert, so caption
        /// and inserted text always agree.
        /// </summary>
        public string A { get { return ShiftNotOff ? "A" : "a"; } }
        public string B { get { return ShiftNotOff ? "B" : "b"; } }
        public string C { get { return ShiftNotOff ? "C" : "c"; } }
        public string D { get { return ShiftNotOff ? "D" : "d"; } }
        public string E { get { return ShiftNotOff ? "E" : "e"; } }
        public string F { get { return ShiftNotOff ? "F" : "f"; } }
        public string G { get { return ShiftNotOff ? "G" : "g"; } }
        public string H { get { return ShiftNotOff ? "H" : "h"; } }
        public string I { get { return ShiftNotOff ? "I" : "i"; } }
        public string J { get { return ShiftNotOff ? "J" : "j"; } }
        public string K { get { return ShiftNotOff ? "K" : "k"; } }
        public string L { get { return ShiftNotOff ? "L" : "l"; } }
        public string M { get { return ShiftNotOff ? "M" : "m"; } }
        public string N { get { return ShiftNotOff ? "N" : "n"; } }
        public string O { get { return ShiftNotOff ? "O" : "o"; } }
        public string P { get { return ShiftNotOff ? "P" : "p"; } }
        public string Q { get { return ShiftNotOff ? "Q" : "q"; } }
        public string R { get { return ShiftNotOff ? "R" : "r"; } }
        public string S { get { return ShiftNotOff ? "S" : "s"; } }
        public string T { get { return ShiftNotOff ? "T" : "t"; } }
        public string U { get { return ShiftNotOff ? "U" : "u"; } }
        public string V { get { return ShiftNotOff ? "V" : "v"; } }
        public string W { get { return ShiftNotOff ? "W" : "w"; } }
        public string X { get { return ShiftNotOff ? "X" : "x"; } }
        public string Y { get { return ShiftNotOff ? "Y" : "y"; } }
        public string Z { get { return ShiftNotOff ? "Z" : "z"; } }

        /// <summary>
        /// Shifted digits return the symbols listed here, e.g. _4 gives an apostrophe when
        /// ShiftNotOff.
        /// </summary>
        public string _1 { get { return ShiftNotOff ? "!" : "1"; } }
        public string _2 { get { return ShiftNotOff ? "@" : "2"; } }
        public string _3 { get { return ShiftNotOff ? "#" : "3"; } }
        public string _4 { get { return ShiftNotOff ? "'" : "4"; } }
        public string _5 { get { return ShiftNotOff ? "%" : "5"; } }
        public string _6 { get { return ShiftNotOff ? "-" : "6"; } }
        public string _7 { get { return ShiftNotOff ? "&" : "7"; } }
        public string _8 { get { return ShiftNotOff ? "*" : "8"; } }
        public string _9 { get { return ShiftNotOff ? "(" : "9"; } }
        public string _0 { get { return ShiftNotOff ? ")" : "0"; } }

        /// <summary>
        /// Shows "." unshifted and "," shifted.
        /// </summary>
        public string Comma { get { return ShiftNotOff ? "," : "."; } }

        #endregion

        #endregion
        #region Events

        /// <summary>
        /// Starts with an empty handler so raising the event never needs a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Takes the property name from the lambda via MessageUtil, which keeps the name in step
        /// with property renames.
        /// </summary>
        private void NotifyPropertyChanged<T>(Expression<Func<T>> expr)
        {
            NotifyPropertyChanged(MessageUtil.GetPropertyName(expr));
        }

        /// <summary>
        /// CallerMemberName fills in the caller's name when none is given; every call in this class
        /// passes one.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Puts the caret after the last character of Display.
        /// </summary>
        private void ResetCaret() { Display.CaretIndex = Display.Text.Length; }

        private bool IsInputEnabled() { return isInputEnabled; }

        /// <summary>
        /// Caret must be in 0..Length-1, or StringBuilder.Remove throws. The caret is set after the
        /// notification so it applies to the refreshed Display text.
        /// </summary>
        private void DeleteCharacter(int caret)
        {
            output.Remove(caret, 1);
            NotifyPropertyChanged(() => Output);
            Display.CaretIndex = caret;
        }

        /// <summary>
        /// Example: buffer "abcd", caret 2, 'X' gives "abXcd" with caret 3. Shift On lasts one
        /// character and drops to Off, while Lock stays.
        /// </summary>
        private void InsertCharacter(int caret, Char character)
        {
            output.Insert(caret, character);
            if (Shift == ShiftState.On) { Shift = ShiftState.Off; }
            NotifyPropertyChanged(() => Output);
            Display.CaretIndex = caret + 1;
        }

        /// <summary>
        /// Takes the caption from the button's string Content or, failing that, the first TextBlock
        /// inside it. Char.Parse needs exactly one character, and First throws if no TextBlock
        /// exists. The event is marked handled even while input is disabled.
        /// </summary>
        private void CharacterPressed(object sender, RoutedEventArgs e)
        {
            if (IsInputEnabled()) {
                var button = (Button)sender;
                var str = button.Content as String;
                if (str == null)
                {
                    str = FindVisualDescendant<TextBlock>(button).Text;
                }
                InsertCharacter(Display.CaretIndex, Char.Parse(str));
            }
            e.Handled = true;
        }

        /// <summary>
        /// Deletes the character before the caret; caret 0 gives -1 and nothing is removed. The
        /// early returns leave e.Handled unset.
        /// </summary>
        private void BackspacePressed(object sender, RoutedEventArgs e)
        {
            if (IsInputEnabled()) {
                if (output.Length == 0) { return; }
                var caret = Display.CaretIndex - 1;
                if (caret == -1) { return; }
                DeleteCharacter(caret);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Deletes the character after the caret; with the caret at the end of the text nothing is
        /// removed.
        /// </summary>
        private void DeletePressed(object sender, RoutedEventArgs e)
        {
            if (IsInputEnabled()) {
                if (output.Length == 0) { return; }
                var caret = Display.CaretIndex;
                if (caret == Display.Text.Length) { return; }
                DeleteCharacter(caret);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Leaves without writing the buffer back, so the field keeps its old text.
        /// </summary>
        private void CancelPressed(object sender, RoutedEventArgs e)
        {
            if (IsInputEnabled()) {
                Detach();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Empties only the buffer; the field is unchanged until Enter submits.
        /// </summary>
        private void ClearPressed(object sender, RoutedEventArgs e)
        {
            if (IsInputEnabled()) {
                Output = "";

            }
            e.Handled = true;
        }

        private void EnterPressed(object sender, RoutedEventArgs e)
        {
            if (IsInputEnabled()) {
                Submit();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Moves to the next ShiftState by integer value and wraps to Off on reaching EOF, so the
        /// declaration order of the enum defines the cycle.
        /// </summary>
        private void ShiftPressed(object sender, RoutedEventArgs e)
        {
            if (IsInputEnabled()) {
                var next = ((int)Shift) + 1;
                Shift = (ShiftState) next;
                if (Shift == ShiftState.EOF) { Shift = ShiftState.Off; }
                NotifyPropertyChanged(() => ShiftNotOff);
            }
            e.Handled = true;
        }

        private void SpacePressed(object sender, RoutedEventArgs e)
        {
            if (IsInputEnabled()) {
                InsertCharacter(Display.CaretIndex, ' ');
            }
            e.Handled = true;
        }

        /// <summary>
        /// Focuses the owner window first, then takes focus back for this window.
        /// </summary>
        private void self_GotFocus(object sender, RoutedEventArgs e)
        {
            owner.Focus();
            Focus();
        }

        #region Core

        /// <summary>
        /// Order matters: input is disabled and the timers started before anything else. Without an
        /// IOpenInputPanel host the method returns early with target set and the timers running,
        /// but no panel shown. Otherwise it loads the field text and label, puts the caret at the
        /// end and asks the host to show the panel.
        /// </summary>
        public void AttachTo(UIElement element)
        {
            attachTimer.Start();
            isInputEnabled = false;
            deselectTimer.Start();
            target = element;
            Window parent = Window.GetWindow(target);
            owner = parent as IOpenInputPanel;
            if (owner == null) { return; }
            Owner = parent;
            Display.Focus();
            Output = Util.GetFieldText(target);
            // The Label attached property names the element that supplies the label text; without
            // one the field itself is used.
            var label = GetLabel(element) ?? element;
            LabelText = Util.GetLabelText(label);
            ResetCaret();
            owner.ShowInputPanel(this);
        }

        /// <summary>
        /// Repeated calls return at the null-target guard. The host is looked up again from target
        /// rather than taken from the owner field, and target is cleared before the host hides the
        /// panel.
        /// </summary>
        public void Detach()
        {
            if (target == null) { return; }
            deselectTimer.Stop();
            var owner = Window.GetWindow(target) as IOpenInputPanel;
            target = null;
            owner.HideInputPanel(this);
        }

        /// <summary>
        /// Keeps target in t because Detach clears it. For a TextBox the binding is pushed at once,
        /// since a TextBox Text binding by default updates its source only on lost focus.
        /// </summary>
        public void Submit()
        {
            Util.SetFieldText(target, Output);
            var t = target;
            Detach();
            if (t is TextBox) {
                var binding = BindingOperations.GetBindingExpression(t, TextBox.TextProperty);
                if (binding != null) { binding.UpdateSource(); }
            }
        }

        #endregion

        #region Keyboard

        /// <summary>
        /// Does nothing when Options.Enabled is false; otherwise retargets the shared Instance.
        /// </summary>
        public static void Show(UIElement element)
        {
            if (Options.Enabled) {
                Instance.AttachTo(element);
            }
        }

        #endregion

        #region UIElement

        /// <summary>
        /// Attached property holding the element used as a field's label. Setting it on a TextBox
        /// is also what connects that TextBox to the keyboard.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.RegisterAttached("Label", typeof(UIElement), typeof(OnscreenKeyboard),
            new FrameworkPropertyMetadata(null, OnLabelChanged));

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static UIElement GetLabel(DependencyObject element)
        {
            if (element == null) { throw new ArgumentNullException("element"); }
            return (UIElement)element.GetValue(LabelProperty);
        }

        public static void SetLabel(DependencyObject element, UIElement value)
        {
            if (element == null) { throw new ArgumentNullException("element"); }
            element.SetValue(LabelProperty, value);
        }

        /// <summary>
        /// Handlers are added with handledEventsToo true so they run even when the TextBox itself
        /// handles the event. Each change of the value adds another set, and elements that are not
        /// TextBoxes get none.
        /// </summary>
        private static void OnLabelChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var textBox = element as TextBox;
            if (textBox != null) {
                textBox.AddHandler(MouseDownEvent, new MouseButtonEventHandler(FrameworkElement_MouseDown), true);
                textBox.AddHandler(TouchDownEvent, new RoutedEventHandler(UIElement_Selected), true);
                textBox.AddHandler(StylusDownEvent, new RoutedEventHandler(UIElement_Selected), true);
                textBox.AddHandler(GotFocusEvent, new RoutedEventHandler(UIElement_Selected), true);
            }
        }

        /// <summary>
        /// Opens the keyboard on the clicked element.
        /// </summary>
        private static void FrameworkElement_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Show(sender as UIElement);
        }

        /// <summary>
        /// Shared by touch, stylus and focus events; each opens the keyboard on the sender.
        /// </summary>
        private static void UIElement_Selected(object sender, RoutedEventArgs e)
        {
            Show(sender as UIElement);
        }

        #endregion

        #region Utility

        /// <summary>
        /// Returns the first match in depth-first order; throws InvalidOperationException when
        /// there is none.
        /// </summary>
        private static T FindVisualDescendant<T>(DependencyObject depObj) where T : DependencyObject
        {
            return FindVisualDescendants<T>(depObj).First();
        }

        /// <summary>
        /// Lazy depth-first search that yields each child before searching its own subtree, then
        /// moves to the next sibling. A null root yields nothing.
        /// </summary>
        private static IEnumerable<T> FindVisualDescendants<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null) {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++) {
                    var child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T) {
                        yield return (T)child;
                    }
                    foreach (T childOfChild in FindVisualDescendants<T>(child)) {
                        yield return childOfChild;
                    }
                }
            }
        }

        #endregion

    }
}
