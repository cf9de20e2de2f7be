/*
 * Loads the Colors resource dictionary's XAML from its relative component URI, at most once per
 * instance, and turns off the missing-XML-comment warning (CS1591) for the file. The
 * _contentLoaded flag is shared by InitializeComponent and the Connect method.
 */
#pragma warning disable 1591

namespace Balancer.Resources {
    
    
    /// <summary>
    /// Colors
    /// </summary>
    public partial class Colors : global::System.Windows.ResourceDictionary, global::System.Windows.Markup.IComponentConnector {
        
        /// <summary>
        /// Once true, InitializeComponent returns early, so the XAML is never loaded a second time
        /// into the same dictionary.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            global::System.Uri resourceLocater = new global::System.Uri("/Balancer;component/resources/colors.xaml", global::System.UriKind.Relative);
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            // connectionId and target are ignored; only the loaded flag is set, so a later
            // InitializeComponent call does nothing.
            this._contentLoaded = true;
        }
    }
}
