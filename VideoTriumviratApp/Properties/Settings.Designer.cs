namespace VideoTriumviratApp.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Medium")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::melveLia.MedullaClr.MediaClr.Service.MediaTranscodeProfile MediaTranscodeProfile {
            get {
                return ((global::melveLia.MedullaClr.MediaClr.Service.MediaTranscodeProfile)(this["MediaTranscodeProfile"]));
            }
            set {
                this["MediaTranscodeProfile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IntoSourcePath")]
        public global::melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.TargetPathModeType MediaTranscodeTargetPathMode {
            get {
                return ((global::melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.TargetPathModeType)(this["MediaTranscodeTargetPathMode"]));
            }
            set {
                this["MediaTranscodeTargetPathMode"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string MediaTranscodeTargetPath {
            get {
                return ((string)(this["MediaTranscodeTargetPath"]));
            }
            set {
                this["MediaTranscodeTargetPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MP4")]
        public global::melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.ContainerFormatType MediaTranscodeVideoContainerFormat {
            get {
                return ((global::melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.ContainerFormatType)(this["MediaTranscodeVideoContainerFormat"]));
            }
            set {
                this["MediaTranscodeVideoContainerFormat"] = value;
            }
        }
    }
}
