#pragma warning disable 1591

namespace ConsoleApplication1.My {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal sealed class MySettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));
        
        public static MySettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string MySQLHost {
            get {
                return ((string)(this["MySQLHost"]));
            }
            set {
                this["MySQLHost"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("root")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string MySQLUser {
            get {
                return ((string)(this["MySQLUser"]));
            }
            set {
                this["MySQLUser"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YOUR_MYSQL_PASSWORD")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string MySQLPassword {
            get {
                return ((string)(this["MySQLPassword"]));
            }
            set {
                this["MySQLPassword"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("rest")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string MySQLDb1 {
            get {
                return ((string)(this["MySQLDb1"]));
            }
            set {
                this["MySQLDb1"] = value;
            }
        }
    }
    
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal static class MySettingsProperty {
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::ConsoleApplication1.My.MySettings Settings {
            get {
                return global::ConsoleApplication1.My.MySettings.Default;
            }
        }
    }
}

#pragma warning restore 1591
