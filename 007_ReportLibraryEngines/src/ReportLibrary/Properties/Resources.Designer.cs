namespace ReportLibrary.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings and images.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ReportLibrary.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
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

        internal static global::System.Drawing.Bitmap Adjustment_Set_Help
        {
            get
            {
                object obj = ResourceManager.GetObject("Adjustment_Set_Help", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Adjustment_Set_Help_Hover
        {
            get
            {
                object obj = ResourceManager.GetObject("Adjustment_Set_Help_Hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Arrow_Left
        {
            get
            {
                object obj = ResourceManager.GetObject("Arrow_Left", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Arrow_Left_Hover
        {
            get
            {
                object obj = ResourceManager.GetObject("Arrow_Left_Hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Arrow_Right
        {
            get
            {
                object obj = ResourceManager.GetObject("Arrow_Right", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Arrow_Right_Hover
        {
            get
            {
                object obj = ResourceManager.GetObject("Arrow_Right_Hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap btn_combobox_open_normal
        {
            get
            {
                object obj = ResourceManager.GetObject("btn_combobox_open_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap btn_combobox_open_pressed
        {
            get
            {
                object obj = ResourceManager.GetObject("btn_combobox_open_pressed", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap btn_combobox_open_hover
        {
            get
            {
                object obj = ResourceManager.GetObject("btn_combobox_open_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap AVButton
        {
            get
            {
                object obj = ResourceManager.GetObject("AVButton", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Clear_Adjustment_Set
        {
            get
            {
                object obj = ResourceManager.GetObject("Clear_Adjustment_Set", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Clear_Adjustment_Set_Hover
        {
            get
            {
                object obj = ResourceManager.GetObject("Clear_Adjustment_Set_Hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Copy
        {
            get
            {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Copy_Hover
        {
            get
            {
                object obj = ResourceManager.GetObject("Copy_Hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Delete
        {
            get
            {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Delete_Hover
        {
            get
            {
                object obj = ResourceManager.GetObject("Delete_Hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Detailed_View
        {
            get
            {
                object obj = ResourceManager.GetObject("Detailed_View", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Document_Add
        {
            get
            {
                object obj = ResourceManager.GetObject("Document_Add", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Document_Add_Hover
        {
            get
            {
                object obj = ResourceManager.GetObject("Document_Add_Hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap earth
        {
            get
            {
                object obj = ResourceManager.GetObject("earth", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap earth_hover
        {
            get
            {
                object obj = ResourceManager.GetObject("earth_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap EllipseButton
        {
            get
            {
                object obj = ResourceManager.GetObject("EllipseButton", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Insert_Suggested_Value
        {
            get
            {
                object obj = ResourceManager.GetObject("Insert_Suggested_Value", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Insert_Suggested_Value_Hover
        {
            get
            {
                object obj = ResourceManager.GetObject("Insert_Suggested_Value_Hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Load_Adjustment_Set
        {
            get
            {
                object obj = ResourceManager.GetObject("Load_Adjustment_Set", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Load_Adjustment_Set_Hover
        {
            get
            {
                object obj = ResourceManager.GetObject("Load_Adjustment_Set_Hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ModuleName
        {
            get
            {
                return ResourceManager.GetString("ModuleName", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap Old_Reports
        {
            get
            {
                object obj = ResourceManager.GetObject("Old_Reports", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Save_Adjustment_Set
        {
            get
            {
                object obj = ResourceManager.GetObject("Save_Adjustment_Set", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Save_Adjustment_Set_Hover
        {
            get
            {
                object obj = ResourceManager.GetObject("Save_Adjustment_Set_Hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SmartAdjust
        {
            get
            {
                object obj = ResourceManager.GetObject("SmartAdjust", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SxS_Video
        {
            get
            {
                object obj = ResourceManager.GetObject("SxS_Video", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap table_add
        {
            get
            {
                object obj = ResourceManager.GetObject("table_add", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap THRSButton
        {
            get
            {
                object obj = ResourceManager.GetObject("THRSButton", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
