namespace Belmeza.Main.Properties {
    /// <summary>
    ///   A strongly-typed resource class for the images of the main part.
    ///   The images are embedded as files (resources.props) named
    ///   "Belmeza.Main.Properties.Resources.&lt;name&gt;.png" and read from the assembly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Reads the embedded image file "Belmeza.Main.Properties.Resources.{name}.png" into a new bitmap.
        /// </summary>
        private static global::System.Drawing.Bitmap loadBitmap(string name) {
            using (global::System.IO.Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Belmeza.Main.Properties.Resources." + name + ".png")) {
                // A bitmap needs its stream for its whole life, so a copy detached from the stream is returned.
                using (global::System.Drawing.Bitmap image = new global::System.Drawing.Bitmap(stream)) {
                    return new global::System.Drawing.Bitmap(image);
                }
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap manpower {
            get {
                return loadBitmap("manpower");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap travelCost {
            get {
                return loadBitmap("travelCost");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap zebra_photo {
            get {
                return loadBitmap("zebra_photo");
            }
        }
    }
}
