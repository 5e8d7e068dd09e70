/*
 * Generated settings class exposing one read-only, application-scoped connection string through a
 * shared instance; FormUser reads it for each database connection.
 */
namespace AC1Play.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.8.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so its settings can be read from more than one thread.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Server=localhost;Uid=ac1play;Pwd=ac1play;Database=app_logs_db;CharSet=utf8")]
        public string ConnString {
            get {
                // Reads the value from the application configuration, falling back to the
                // attribute's default when none is configured.
                return ((string)(this["ConnString"]));
            }
        }
    }
}
