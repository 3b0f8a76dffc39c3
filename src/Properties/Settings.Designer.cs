namespace Struktograf2.Properties
{


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color Hintergrundfarbe
        {
            get
            {
                return ((global::System.Drawing.Color)(this["Hintergrundfarbe"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 128")]
        public global::System.Drawing.Color Auswahlfarbe
        {
            get
            {
                return ((global::System.Drawing.Color)(this["Auswahlfarbe"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 12pt")]
        public global::System.Drawing.Font Schriftart
        {
            get
            {
                return ((global::System.Drawing.Font)(this["Schriftart"]));
            }
            set
            {
                this["Schriftart"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ja")]
        public string txtLeft
        {
            get
            {
                return ((string)(this["txtLeft"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("nein")]
        public string txtRight
        {
            get
            {
                return ((string)(this["txtRight"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color benutzerHintergrundfarbe
        {
            get
            {
                return ((global::System.Drawing.Color)(this["benutzerHintergrundfarbe"]));
            }
            set
            {
                this["benutzerHintergrundfarbe"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 128")]
        public global::System.Drawing.Color BenutzerAuswahlfarbe
        {
            get
            {
                return ((global::System.Drawing.Color)(this["BenutzerAuswahlfarbe"]));
            }
            set
            {
                this["BenutzerAuswahlfarbe"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ja")]
        public string txtBenutzerLinks
        {
            get
            {
                return ((string)(this["txtBenutzerLinks"]));
            }
            set
            {
                this["txtBenutzerLinks"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("nein")]
        public string txtBenutzerRechts
        {
            get
            {
                return ((string)(this["txtBenutzerRechts"]));
            }
            set
            {
                this["txtBenutzerRechts"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32")]
        public int referenceSize {
            get {
                return ((int)(this["referenceSize"]));
            }
            set {
                this["referenceSize"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("sonst")]
        public string defaultString {
            get {
                return ((string)(this["defaultString"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Dokumente und Einstellungen\\Anwender\\Eigene Dateien\\Visual Studio 2008\\Projects\\" +
            "Kopie von Struktograf2\\doc")]
        public string helpDir {
            get {
                return ((string)(this["helpDir"]));
            }
        }
    }
}
