using System;
using System.Reflection;
using System.Windows.Forms;

namespace ToolboxGui
{
    /// <summary>
    /// The About box (menu Om): the program's name, version, copyright, company and description from the assembly.
    /// </summary>
    partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            this.Text = String.Format("Om {0}", Application.ProductName);
            this.labelProductName.Text = Application.ProductName;
            this.labelVersion.Text = String.Format("Version {0}", Application.ProductVersion);
            this.labelCopyright.Text = AssemblyAttribute<AssemblyCopyrightAttribute>(a => a.Copyright);
            this.labelCompanyName.Text = Application.CompanyName;
            this.textBoxDescription.Text = AssemblyAttribute<AssemblyDescriptionAttribute>(a => a.Description);
        }

        /// <summary>
        /// Looks up the single attribute of type T on the executing assembly and applies the
        /// selector to it. A missing attribute yields an empty string rather than calling the
        /// selector on null.
        /// </summary>
        private static string AssemblyAttribute<T>(Func<T, string> value) where T : Attribute
        {
            var attribute = (T)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
            return attribute == null ? "" : value(attribute);
        }
    }
}
