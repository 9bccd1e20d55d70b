using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Licence checks. No licence key is issued for this build: every key and every runtime
    /// licence string is refused.
    /// </summary>
    internal static class ibq40dg
    {
        /// <summary>
        /// Checks a runtime licence string for a product; refused.
        /// </summary>
        internal static void a(int product, Type type, string runtimeLicense)
        {
            throw new LicenseException(type);
        }
        /// <summary>
        /// Checks a licence made from a saved key; refused.
        /// </summary>
        internal static void a(int product, Type type, ibq40c0 license)
        {
            throw new LicenseException(type);
        }
        /// <summary>
        /// Looks for an installed key; there is none, so the result is null and the code nonzero.
        /// </summary>
        internal static string a(int product, Type type, ref int result)
        {
            result = 1;
            return null;
        }
        /// <summary>
        /// The installed components for the About box; there are none.
        /// </summary>
        internal static string a(int product, Type type, ref int result, ref string components, bool all)
        {
            result = 1;
            return null;
        }
        internal static string a(int code)
        {
            return "No licence is installed (code " + code + ").";
        }
    }
    /// <summary>
    /// A licence made from key bytes.
    /// </summary>
    internal class ibq40c0 : License
    {
        private readonly byte[] key;
        internal ibq40c0(byte[] key)
        {
            this.key = key;
        }
        public override string LicenseKey
        {
            get { return ""; }
        }
        public override void Dispose()
        {
        }
    }
    internal static class ibq40c7
    {
        /// <summary>
        /// The bytes of a key text.
        /// </summary>
        internal static byte[] b(JavaString key)
        {
            return Encoding.UTF8.GetBytes(JavaString.toText(key) ?? "");
        }
    }
    /// <summary>
    /// The runtime licence context used for web requests.
    /// </summary>
    internal class ibq40co : LicenseContext
    {
    }
    /// <summary>
    /// The About box: shows the installed components or a licence message.
    /// </summary>
    internal class ibq40a0 : Form
    {
        internal ibq40a0(string components)
        {
            Text = "About";
            Controls.Add(new Label { Text = components ?? "", Dock = DockStyle.Fill });
        }
    }
    /// <summary>
    /// Designer metadata of a component's properties (index i of each array describes the i-th
    /// name in _PropertyNames), and its licence provider, which grants no licence.
    /// </summary>
    public class ibq42hm : LicenseProvider
    {
        private const int slots = 64;
        protected string _PropertyNames = "";
        protected string _CollectionNames = "";
        protected Type[] _TypeofValues = new Type[slots];
        protected string[] _EnumeratedTypes = new string[slots];
        protected string[] _DefaultValues = new string[slots];
        protected string[] _ChildProperties = new string[slots];
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}
