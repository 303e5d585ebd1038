using System;
using System.Xml.Serialization;
using BUILD;
using QTMDotNetKernelInterface;

	#region [contentsType]

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlRootAttribute("contents", Namespace="", IsNullable=false)]
	public class contentsType {
    	
		private productFlavorsType product_flavorsField;
    
		private productInfoType product_infoField;
    
		private buildType[] builds_flatField;
    
		private buildToolType[] build_toolsField;
    
		private externalToolType[] external_toolsField;
    
		private buildRefType[] builds_nestedField;
    
		private string oem_merge_doneField;
    
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public productFlavorsType product_flavors {
			get {
				return this.product_flavorsField;
			}
			set {
				this.product_flavorsField = value;
			}
		}
    	
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public productInfoType product_info {
			get {
				return this.product_infoField;
			}
			set {
				this.product_infoField = value;
			}
		}
    	
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		[System.Xml.Serialization.XmlArrayItemAttribute("build", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
		public buildType[] builds_flat {
			get {
				return this.builds_flatField;
			}
			set {
				this.builds_flatField = value;
			}
		}
    	
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		[System.Xml.Serialization.XmlArrayItemAttribute("tool", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
		public buildToolType[] build_tools {
			get {
				return this.build_toolsField;
			}
			set {
				this.build_toolsField = value;
			}
		}

		/// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("tool", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public externalToolType[] external_tools
        {
            get
            {
                return this.external_toolsField;
            }
            set
            {
                this.external_toolsField = value;
            }
        }
    	
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		[System.Xml.Serialization.XmlArrayItemAttribute("build_ref", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
		public buildRefType[] builds_nested {
			get {
				return this.builds_nestedField;
			}
			set {
				this.builds_nestedField = value;
			}
		}
    	
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string oem_merge_done {
			get {
				return this.oem_merge_doneField;
			}
			set {
				this.oem_merge_doneField = value;
			}
		}
	}
	#endregion

	#region [productFlavorsType]
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class productFlavorsType {
    	
		private pfType[] pfField;
    
		private string cmm_pf_varField;
    
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("pf", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public pfType[] pf {
			get {
				return this.pfField;
			}
			set {
				this.pfField = value;
			}
		}
    	
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string cmm_pf_var {
			get {
				return this.cmm_pf_varField;
			}
			set {
				this.cmm_pf_varField = value;
			}
		}
	}
	#endregion

	#region [pfType]
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class pfType {
    	
		private nameType nameField;
    
		private componentType[] componentField;
    
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public nameType name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
    	
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("component", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public componentType[] component {
			get {
				return this.componentField;
			}
			set {
				this.componentField = value;
			}
		}
	}
	#endregion

	#region [baseType]
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(buildIdType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(linuxRootPathType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(nameType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(relPathTypeRestriction))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(relPathType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(rootPathType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(windowsRootPathType))]
	public class baseType {
    	
		private string cmm_varField;
    
		private string valueField;
    
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string cmm_var {
			get {
				return this.cmm_varField;
			}
			set {
				this.cmm_varField = value;
			}
		}
    	
		/// <remarks/>
		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
			}
		}
	}
	#endregion

	#region [buildRefType]
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class buildRefType {
    	
		private nameType nameField;
    
		private buildIdType build_idField;
    
		private windowsRootPathType windows_root_pathField;
    
		private linuxRootPathType linux_root_pathField;
    
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public nameType name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
    
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public buildIdType build_id {
			get {
				return this.build_idField;
			}
			set {
				this.build_idField = value;
			}
		}
    
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public windowsRootPathType windows_root_path {
			get {
				return this.windows_root_pathField;
			}
			set {
				this.windows_root_pathField = value;
			}
		}
    
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public linuxRootPathType linux_root_path {
			get {
				return this.linux_root_pathField;
			}
			set {
				this.linux_root_pathField = value;
			}
		}
	}
	#endregion

	#region [rootPathType]
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(linuxRootPathType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(windowsRootPathType))]
	public class rootPathType : baseType {
    	
		private string cmm_root_path_varField;
    
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string cmm_root_path_var {
			get {
				return this.cmm_root_path_varField;
			}
			set {
				this.cmm_root_path_varField = value;
			}
		}
	}
    #endregion

    #region [externalToolType]
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class externalToolType
    {

        private nameType nameField;

        private baseType versionField;

        private relPathType[] pathField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nameType name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public baseType version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("path", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public relPathType[] path
        {
            get
            {
                return this.pathField;
            }
            set
            {
                this.pathField = value;
            }
        }
    }
    #endregion

    #region [buildType]
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class buildType {
    	
		private nameType nameField;
    
		private buildIdType build_idField;
    
		private relPathType short_build_pathField;
    
		private windowsRootPathType windows_root_pathField;
    
		private linuxRootPathType linux_root_pathField;
    
		private nameType image_dirField;
    
		private fileType[] fat_fileField;

        private fileType[] t32_dl_fileField;

        private fileType[] flash_programmerField;

        private fileType[] dload_boot_imageField;

        private fileType[] download_fileField;

        private fileType[] build_fileField;

        private fileType[] partition_fileField;

        private fileType[] partition_patch_fileField;

        private fileType[] file_refField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nameType name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public buildIdType build_id
        {
            get
            {
                return this.build_idField;
            }
            set
            {
                this.build_idField = value;
            }
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public relPathType short_build_path {
			get {
				return this.short_build_pathField;
			}
			set {
				this.short_build_pathField = value;
			}
		}
    
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public windowsRootPathType windows_root_path
        {
            get
            {
                return this.windows_root_pathField;
            }
            set
            {
                this.windows_root_pathField = value;
            }
        }
    
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public linuxRootPathType linux_root_path {
			get {
				return this.linux_root_pathField;
			}
			set {
				this.linux_root_pathField = value;
			}
		}
    
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public nameType image_dir {
			get {
				return this.image_dirField;
			}
			set {
				this.image_dirField = value;
			}
		}
    	
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("fat_file", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public fileType[] fat_file {
			get {
				return this.fat_fileField;
			}
			set {
				this.fat_fileField = value;
			}
		}

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("t32_dl_file", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fileType[] t32_dl_file
        {
            get
            {
                return this.t32_dl_fileField;
            }
            set
            {
                this.t32_dl_fileField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("flash_programmer", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fileType[] flash_programmer
        {
            get
            {
                return this.flash_programmerField;
            }
            set
            {
                this.flash_programmerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dload_boot_image", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fileType[] dload_boot_image
        {
            get
            {
                return this.dload_boot_imageField;
            }
            set
            {
                this.dload_boot_imageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("download_file", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fileType[] download_file
        {
            get
            {
                return this.download_fileField;
            }
            set
            {
                this.download_fileField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("build_file", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fileType[] build_file
        {
            get
            {
                return this.build_fileField;
            }
            set
            {
                this.build_fileField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("partition_file", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fileType[] partition_file
        {
            get
            {
                return this.partition_fileField;
            }
            set
            {
                this.partition_fileField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("partition_patch_file", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fileType[] partition_patch_file
        {
            get
            {
                return this.partition_patch_fileField;
            }
            set
            {
                this.partition_patch_fileField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("file_ref", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public fileType[] file_ref
        {
            get
            {
                return this.file_refField;
            }
            set
            {
                this.file_refField = value;
            }
        }
    }
    #endregion
