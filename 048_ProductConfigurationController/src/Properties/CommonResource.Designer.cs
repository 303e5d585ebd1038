namespace ProductConfigurationController.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class CommonResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal CommonResource()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ProductConfigurationController.Properties.CommonResource", typeof(CommonResource).Assembly);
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

        internal static string BoxMsgInvalidTimeout
        {
            get
            {
                return ResourceManager.GetString("BoxMsgInvalidTimeout", resourceCulture);
            }
        }

        internal static string BoxMsgQsprNotFound
        {
            get
            {
                return ResourceManager.GetString("BoxMsgQsprNotFound", resourceCulture);
            }
        }

        internal static string BoxMsgTreeChanged
        {
            get
            {
                return ResourceManager.GetString("BoxMsgTreeChanged", resourceCulture);
            }
        }

        internal static string BoxMsgTreeNotFound
        {
            get
            {
                return ResourceManager.GetString("BoxMsgTreeNotFound", resourceCulture);
            }
        }

        internal static string ErrMsgLoadConfigFileFailed
        {
            get
            {
                return ResourceManager.GetString("ErrMsgLoadConfigFileFailed", resourceCulture);
            }
        }
    }
}
