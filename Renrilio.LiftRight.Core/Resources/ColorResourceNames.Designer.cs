namespace Renrilio.LiftRight.Core.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ColorResourceNames {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ColorResourceNames() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Renrilio.LiftRight.Core.Resources.ColorResourceNames", typeof(ColorResourceNames).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ResultHighRisk {
            get {
                return ResourceManager.GetString("ResultHighRisk", resourceCulture);
            }
        }

        public static string ResultLowRisk {
            get {
                return ResourceManager.GetString("ResultLowRisk", resourceCulture);
            }
        }

        public static string ResultModerateRisk {
            get {
                return ResourceManager.GetString("ResultModerateRisk", resourceCulture);
            }
        }

        public static string ResultVeryHighRisk {
            get {
                return ResourceManager.GetString("ResultVeryHighRisk", resourceCulture);
            }
        }

        public static string ResultVeryLowRisk {
            get {
                return ResourceManager.GetString("ResultVeryLowRisk", resourceCulture);
            }
        }
    }
}
