/*
 * Generated strongly typed accessors for two embedded resource sets. Resources holds the bitmaps
 * used by the user interface, and GU holds the raw byte arrays behind the calculation tables. Each
 * class lazily creates one ResourceManager bound to its own base name in this assembly and passes
 * its own Culture value to every lookup. Setting Culture on one class therefore does not affect
 * the other. InMemoryGuFileLocator reads the GU arrays, picking kanton and tariff arrays by
 * GuVersionEnum value.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Drawing;

namespace xGUdll.Properties
{
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {

        /// <summary>
        /// Stays null until ResourceManager is first read, then the same manager is reused for
        /// every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null by default, in which case GetObject looks resources up with the current thread's UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The constructor is internal, so outside code cannot create instances of this class of
        /// static members. The attribute silences the analyzer note that it is never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    // The base name has to match the embedded resources name in this assembly. If
                    // no resource set is found under it, GetObject throws
                    // MissingManifestResourceException in every getter below.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("xGUdll.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                // Changes the culture for all later getters of this class only. GU keeps its own
                // culture field.
                resourceCulture = value;
            }
        }
        /// <summary>
        /// Each bitmap getter looks the entry up again on every read. A missing entry returns null,
        /// because casting a null object to Bitmap yields null. An entry of another type throws
        /// InvalidCastException.
        /// </summary>
        public static System.Drawing.Bitmap help_24x24
        {
            get
            {
                object obj = ResourceManager.GetObject("help_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap lizenzBestellen_64x64
        {
            get
            {
                object obj = ResourceManager.GetObject("lizenzBestellen_64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap lizenzEingeben_64x64
        {
            get
            {
                object obj = ResourceManager.GetObject("lizenzEingeben_64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap lizenzLoeschen_64x64
        {
            get
            {
                object obj = ResourceManager.GetObject("lizenzLoeschen_64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap lizenzTestAnfordern_64x64
        {
            get
            {
                object obj = ResourceManager.GetObject("lizenzTestAnfordern_64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ok_64x64
        {
            get
            {
                object obj = ResourceManager.GetObject("ok_64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xGU_logo_236x79
        {
            get
            {
                object obj = ResourceManager.GetObject("xGU_logo_236x79", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ralromex_logo_74x79
        {
            get
            {
                object obj = ResourceManager.GetObject("ralromex_logo_74x79", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
    /// <summary>
    /// Internal counterpart of Resources for the binary table data. It uses the same lazy manager
    /// and culture pattern with separate static fields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class GU
    {

        /// <summary>
        /// Created on first use of ResourceManager and shared by all byte-array getters of this
        /// class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null unless set, so lookups follow the current UI culture like those in Resources.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GU()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    // The base name differs from the one in Resources, so the two classes read
                    // separate embedded resource sets.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("xGUdll.Properties.GU", typeof(GU).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Distance matrix bytes, returned by InMemoryGuFileLocator for every version.
        /// </summary>
        internal static byte[] dw_dm
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_dm", resourceCulture);
                // A missing entry gives null here. InMemoryGuFileLocator would then pass null to
                // the MemoryStream constructor, which throws ArgumentNullException.
                return ((byte[])(obj));
            }
        }

        /// <summary>
        /// Kanton tables, one per version. InMemoryGuFileLocator maps Gu2015 to dw_kt15 and so on
        /// up to Gu2027 to dw_kt27.
        /// </summary>
        internal static byte[] dw_kt15
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_kt15", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_kt17
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_kt17", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_kt22
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_kt22", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_kt23
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_kt23", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_kt24
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_kt24", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_kt25
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_kt25", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_kt27
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_kt27", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        /// City list bytes, used for every version.
        /// </summary>
        internal static byte[] dw_ol
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_ol", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        /// Tariff tables, one per version, selected by GuVersionEnum the same way as the kanton
        /// tables.
        /// </summary>
        internal static byte[] dw_tt15
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_tt15", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_tt17
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_tt17", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_tt22
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_tt22", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_tt23
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_tt23", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_tt24
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_tt24", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_tt25
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_tt25", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] dw_tt27
        {
            get
            {
                object obj = ResourceManager.GetObject("dw_tt27", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
