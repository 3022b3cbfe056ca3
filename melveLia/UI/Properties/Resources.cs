/*
 * Exposes embedded bitmaps through static properties that all share one lazily created
 * ResourceManager. Each getter asks the manager for an object by key in the current Culture value,
 * then casts the result to Bitmap. A key with no matching resource gives null. A resource of
 * another type makes the cast throw InvalidCastException.
 */
namespace melveLia.UI.Properties
{
    
    
    /// <summary>
    /// Strongly typed access to the embedded icon bitmaps; each property looks its bitmap up by
    /// name in the assembly's "melveLia.UI.Properties.Resources" resource set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Stays null until ResourceManager is first read. Creation is not locked, so concurrent
        /// first reads may each build a manager, and the last assignment is the one kept.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, in which case ResourceManager lookups use the current thread's UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The class is used only through its static members; the attribute stops code analysis
        /// from warning that this constructor has no callers.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the name of the embedded resources. If it does not,
                    // lookups throw MissingManifestResourceException instead of returning bitmaps.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("melveLia.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap AddCellImage32 {
            get {
                // The key is case-sensitive and must equal the resource name exactly. Renaming a
                // resource without updating this literal makes the property return null.
                object obj = ResourceManager.GetObject("AddCellImage32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CellSize32 {
            get {
                object obj = ResourceManager.GetObject("CellSize32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Error32 {
            get {
                object obj = ResourceManager.GetObject("Error32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GridCellHeight32 {
            get {
                object obj = ResourceManager.GetObject("GridCellHeight32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GridCellWidth32 {
            get {
                object obj = ResourceManager.GetObject("GridCellWidth32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap HideCell32 {
            get {
                object obj = ResourceManager.GetObject("HideCell32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        
        /// <summary>
        /// The trailing digits are part of the key itself, not a parameter. Each size is a separate
        /// resource entry, as with MediaPause32 and MediaPause48 below.
        /// </summary>
        internal static System.Drawing.Bitmap MediaFirst24 {
            get {
                object obj = ResourceManager.GetObject("MediaFirst24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MediaLast24 {
            get {
                object obj = ResourceManager.GetObject("MediaLast24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MediaPause32 {
            get {
                object obj = ResourceManager.GetObject("MediaPause32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MediaPause48 {
            get {
                object obj = ResourceManager.GetObject("MediaPause48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MediaPlay32 {
            get {
                object obj = ResourceManager.GetObject("MediaPlay32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MediaPlay48 {
            get {
                object obj = ResourceManager.GetObject("MediaPlay48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ZoomMinus16 {
            get {
                object obj = ResourceManager.GetObject("ZoomMinus16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Every read does a new lookup through the manager; no field in this class holds the
        /// returned Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ZoomPlus16 {
            get {
                object obj = ResourceManager.GetObject("ZoomPlus16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
