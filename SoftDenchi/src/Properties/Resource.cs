/*
 * Serves localized UI strings from the embedded resource set "SoftDenchi.Properties.Resource" of
 * this assembly. Each string property looks up its own key through one lazily created, shared
 * ResourceManager, passing the culture held in Culture. While that culture is null, the manager
 * falls back to the current thread's UI culture. Both fields are static, so setting Culture once
 * changes every later lookup in the process.
 */
namespace SoftDenchi.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resource {
        /// <summary>
        /// Null until the first read of ResourceManager, then reused for every lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null by default, which makes GetString use the thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Holds no instance state; every member is static.
        /// </summary>
        internal Resource() {
        }

        /// Strongly typed resource manager.
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Builds the manager only on first use; later reads return the cached instance.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's full name, or lookups throw
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SoftDenchi.Properties.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// Overrides the current thread's CurrentUICulture property.
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// GetString returns null when the key exists in no culture of the fallback chain, and each
        /// property below passes that null on.
        /// </summary>
        internal static string CloseCaption {
            get {
                return ResourceManager.GetString("CloseCaption", resourceCulture);
            }
        }

        internal static string SoftDenchiActivatedUsage {
            get {
                return ResourceManager.GetString("SoftDenchiActivatedUsage", resourceCulture);
            }
        }

        internal static string SoftDenchiBuyButton {
            get {
                return ResourceManager.GetString("SoftDenchiBuyButton", resourceCulture);
            }
        }

        internal static string SoftDenchiBuyLaterButton {
            get {
                return ResourceManager.GetString("SoftDenchiBuyLaterButton", resourceCulture);
            }
        }

        internal static string SoftDenchiInActivationUsage {
            get {
                return ResourceManager.GetString("SoftDenchiInActivationUsage", resourceCulture);
            }
        }

        /// <summary>
        /// Used by SoftDenchiManager.Initialize as a composite format string whose placeholder 0
        /// receives the nonzero code from Initialize20.
        /// </summary>
        internal static string SoftDenchiInitializeErrorUsage {
            get {
                return ResourceManager.GetString("SoftDenchiInitializeErrorUsage", resourceCulture);
            }
        }

        internal static string SoftDenchiInputTitle {
            get {
                return ResourceManager.GetString("SoftDenchiInputTitle", resourceCulture);
            }
        }

        internal static string SoftDenchiInputUsage {
            get {
                return ResourceManager.GetString("SoftDenchiInputUsage", resourceCulture);
            }
        }

        internal static string SoftDenchiPassedUsage {
            get {
                return ResourceManager.GetString("SoftDenchiPassedUsage", resourceCulture);
            }
        }

        /// <summary>
        /// Formatted with the combined, rounded-up trial and normal day count.
        /// </summary>
        internal static string SoftDenchiTrialDaysUsage {
            get {
                return ResourceManager.GetString("SoftDenchiTrialDaysUsage", resourceCulture);
            }
        }

        internal static string SoftDenchiUseDayUsage {
            get {
                return ResourceManager.GetString("SoftDenchiUseDayUsage", resourceCulture);
            }
        }

        internal static string SoftDenchiUseProductUsage {
            get {
                return ResourceManager.GetString("SoftDenchiUseProductUsage", resourceCulture);
            }
        }
    }
}
