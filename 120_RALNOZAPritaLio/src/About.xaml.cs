using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Reflection;

namespace RALNOZA.PritaLio
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="About"/> class.
        /// </summary>
        public About()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Generic function to get custom assembly attributes of current executing program.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns>T</returns>
        public T GetAssemblyAttribute<T>() where T : class
        {
            // Only attributes declared directly on this executing assembly are read, because
            // inherit is false.
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            // An attribute that is absent, or present more than once, gives null rather than an
            // arbitrary one.
            if (attributes.Length == 1)
                return (T)attributes[0];
            return null;
        }

        /// <summary>
        /// Gets the assembly title.
        /// </summary>
        /// <value>The assembly title.</value>
        public string AssemblyTitle
        {
            get
            {
                // Each property below returns an empty string instead of null when its attribute
                // is missing, so bindings never show null.
                var titleAttribute = GetAssemblyAttribute<AssemblyTitleAttribute>();
                if (titleAttribute != null)
                    return titleAttribute.Title;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the assembly version.
        /// </summary>
        /// <value>The assembly version.</value>
        public string AssemblyVersion
        {
            get
            {
                var versionAttribute = GetAssemblyAttribute<AssemblyInformationalVersionAttribute>();
                if (versionAttribute != null)
                    return versionAttribute.InformationalVersion;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the version of the framework the program is built in.
        /// </summary>
        /// <value>The framework version.</value>
        public string FrameworkVersion
        {
            get
            {
                // The framework display name comes from the compiled target-framework attribute,
                // not from the runtime the program is running on.
                var targetFrameworkAttribute = GetAssemblyAttribute<System.Runtime.Versioning.TargetFrameworkAttribute>();
                if (targetFrameworkAttribute != null)
                    return targetFrameworkAttribute.FrameworkDisplayName;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the assembly description.
        /// </summary>
        /// <value>The assembly description.</value>
        public string AssemblyDescription
        {
            get
            {
                var descriptionAttribute = GetAssemblyAttribute<AssemblyDescriptionAttribute>();
                if (descriptionAttribute != null)
                    return descriptionAttribute.Description;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the assembly product.
        /// </summary>
        /// <value>The assembly product.</value>
        public string AssemblyProduct
        {
            get
            {
                var productAttribute = GetAssemblyAttribute<AssemblyProductAttribute>();
                if (productAttribute != null)
                    return productAttribute.Product;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the assembly copyright.
        /// </summary>
        /// <value>The assembly copyright.</value>
        public string AssemblyCopyright
        {
            get
            {
                var copyrightAttribute = GetAssemblyAttribute<AssemblyCopyrightAttribute>();
                if (copyrightAttribute != null)
                    return copyrightAttribute.Copyright;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the assembly company
        /// </summary>
        /// <value>The assembly company.</value>
        public string AssemblyCompany
        {
            get
            {
                var companyAttribute = GetAssemblyAttribute<AssemblyCompanyAttribute>();
                if (companyAttribute != null)
                    return companyAttribute.Company;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the assembly build date
        /// </summary>
        /// <value>The last write time of the assembly file.</value>
        public string AssemblyBuildDate
        {
            get
            {
                // This is the file's last-write time in local time and the current culture's
                // format, not a stamp taken at build time. Copying or patching the file changes
                // it.
                return new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).LastWriteTime.ToString();
            }
        }

        /// <summary>
        /// Handles the RequestNavigate event of the Hyperlink control, a Hyperlink Click Event Handler.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Navigation.RequestNavigateEventArgs"/> instance containing the event data.</param>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Opening the mailto link through the shared helper, rather than letting WPF navigate,
            // keeps email launching the same in every window.
            PritaLioInterface.CommonFunctions.LaunchEmailClient("mailto:pritalio.help@support.example");//To keep consistency for sending email all across PritaLio Windows
            // Marking the event handled stops the default Hyperlink navigation, so the mail client
            // is not opened a second time.
            e.Handled = true;
        }
    }
}
