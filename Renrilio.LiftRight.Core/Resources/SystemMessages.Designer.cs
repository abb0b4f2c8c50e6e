namespace Renrilio.LiftRight.Core.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SystemMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SystemMessages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Renrilio.LiftRight.Core.Resources.SystemMessages", typeof(SystemMessages).Assembly);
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

        public static string CouplingNotSelected {
            get {
                return ResourceManager.GetString("CouplingNotSelected", resourceCulture);
            }
        }

        public static string DurationNotSelected {
            get {
                return ResourceManager.GetString("DurationNotSelected", resourceCulture);
            }
        }

        public static string EmailNotSupportedMessage {
            get {
                return ResourceManager.GetString("EmailNotSupportedMessage", resourceCulture);
            }
        }

        public static string EmailNotSupportedTitle {
            get {
                return ResourceManager.GetString("EmailNotSupportedTitle", resourceCulture);
            }
        }

        public static string HighRiskMessageLabel {
            get {
                return ResourceManager.GetString("HighRiskMessageLabel", resourceCulture);
            }
        }

        public static string HighRiskWarning {
            get {
                return ResourceManager.GetString("HighRiskWarning", resourceCulture);
            }
        }

        public static string HorizontalDestinationMissing {
            get {
                return ResourceManager.GetString("HorizontalDestinationMissing", resourceCulture);
            }
        }

        public static string HorizontalDestinationNonNumeric {
            get {
                return ResourceManager.GetString("HorizontalDestinationNonNumeric", resourceCulture);
            }
        }

        public static string HorizontalLimitWarning {
            get {
                return ResourceManager.GetString("HorizontalLimitWarning", resourceCulture);
            }
        }

        public static string HorizontalOriginMissing {
            get {
                return ResourceManager.GetString("HorizontalOriginMissing", resourceCulture);
            }
        }

        public static string HorizontalOriginNonNumeric {
            get {
                return ResourceManager.GetString("HorizontalOriginNonNumeric", resourceCulture);
            }
        }

        public static string IOSDatabaseMessage {
            get {
                return ResourceManager.GetString("IOSDatabaseMessage", resourceCulture);
            }
        }

        public static string IOSDatabaseMessageExtension {
            get {
                return ResourceManager.GetString("IOSDatabaseMessageExtension", resourceCulture);
            }
        }

        public static string LiftsPerMinuteGreaterThanEightLimitWarning {
            get {
                return ResourceManager.GetString("LiftsPerMinuteGreaterThanEightLimitWarning", resourceCulture);
            }
        }

        public static string LiftsPerMinuteGreaterThanFifteenLimitWarning {
            get {
                return ResourceManager.GetString("LiftsPerMinuteGreaterThanFifteenLimitWarning", resourceCulture);
            }
        }

        public static string LiftsPerMinuteGreaterThanTenLimitWarning {
            get {
                return ResourceManager.GetString("LiftsPerMinuteGreaterThanTenLimitWarning", resourceCulture);
            }
        }

        public static string LiftsPerMinuteGreaterThanTwelveLimitWarning {
            get {
                return ResourceManager.GetString("LiftsPerMinuteGreaterThanTwelveLimitWarning", resourceCulture);
            }
        }

        public static string LiftsPerMinuteMissing {
            get {
                return ResourceManager.GetString("LiftsPerMinuteMissing", resourceCulture);
            }
        }

        public static string LiftsPerMinuteNonNumeric {
            get {
                return ResourceManager.GetString("LiftsPerMinuteNonNumeric", resourceCulture);
            }
        }

        public static string LowRiskMessageLabel {
            get {
                return ResourceManager.GetString("LowRiskMessageLabel", resourceCulture);
            }
        }

        public static string LowRiskWarning {
            get {
                return ResourceManager.GetString("LowRiskWarning", resourceCulture);
            }
        }

        public static string ModerateRiskMessageLabel {
            get {
                return ResourceManager.GetString("ModerateRiskMessageLabel", resourceCulture);
            }
        }

        public static string ModerateRiskWarning {
            get {
                return ResourceManager.GetString("ModerateRiskWarning", resourceCulture);
            }
        }

        public static string ObjectWeightMissing {
            get {
                return ResourceManager.GetString("ObjectWeightMissing", resourceCulture);
            }
        }

        public static string ObjectWeightNonNumeric {
            get {
                return ResourceManager.GetString("ObjectWeightNonNumeric", resourceCulture);
            }
        }

        public static string RotationDestinationMissing {
            get {
                return ResourceManager.GetString("RotationDestinationMissing", resourceCulture);
            }
        }

        public static string RotationDestinationNonNumeric {
            get {
                return ResourceManager.GetString("RotationDestinationNonNumeric", resourceCulture);
            }
        }

        public static string RotationLimitWarning {
            get {
                return ResourceManager.GetString("RotationLimitWarning", resourceCulture);
            }
        }

        public static string RotationOriginMissing {
            get {
                return ResourceManager.GetString("RotationOriginMissing", resourceCulture);
            }
        }

        public static string RotationOriginNonNumeric {
            get {
                return ResourceManager.GetString("RotationOriginNonNumeric", resourceCulture);
            }
        }

        public static string UnexpectedEmailErrorMessage {
            get {
                return ResourceManager.GetString("UnexpectedEmailErrorMessage", resourceCulture);
            }
        }

        public static string UnexpectedEmailErrorTitle {
            get {
                return ResourceManager.GetString("UnexpectedEmailErrorTitle", resourceCulture);
            }
        }

        public static string VerticalDestinationMissing {
            get {
                return ResourceManager.GetString("VerticalDestinationMissing", resourceCulture);
            }
        }

        public static string VerticalDestinationNonNumeric {
            get {
                return ResourceManager.GetString("VerticalDestinationNonNumeric", resourceCulture);
            }
        }

        public static string VerticalLimitWarning {
            get {
                return ResourceManager.GetString("VerticalLimitWarning", resourceCulture);
            }
        }

        public static string VerticalOriginMissing {
            get {
                return ResourceManager.GetString("VerticalOriginMissing", resourceCulture);
            }
        }

        public static string VerticalOriginNonNumeric {
            get {
                return ResourceManager.GetString("VerticalOriginNonNumeric", resourceCulture);
            }
        }

        public static string VeryHighRiskMessageLabel {
            get {
                return ResourceManager.GetString("VeryHighRiskMessageLabel", resourceCulture);
            }
        }

        public static string VeryHighRiskWarning {
            get {
                return ResourceManager.GetString("VeryHighRiskWarning", resourceCulture);
            }
        }

        public static string VeryLowRiskMessageLabel {
            get {
                return ResourceManager.GetString("VeryLowRiskMessageLabel", resourceCulture);
            }
        }

        public static string VeryLowRiskWarning {
            get {
                return ResourceManager.GetString("VeryLowRiskWarning", resourceCulture);
            }
        }
    }
}
