namespace TORLATIX.App.ValvaRia.VX.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // 此類別是自動產生的，是利用類似 ResGen 或 Visual Studio 這類工具透過
    // 讀取 .ResX 檔案，而由 StronglyTypedResourceBuilder
    // 類別所產生。
    // 若要加入或移除成員，請編輯您的 .ResX 檔案，然後重新執行 ResGen
    // 這會產生此類別的新檔本。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   傳回這個類別所使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TORLATIX.App.ValvaRia.VX.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對象是所有
        ///   使用這個強類型資源類別的資源查閱。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查詢類似 Add Document 1 16 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Add_Document_1_16_h_p {
            get {
                object obj = ResourceManager.GetObject("Add Document 1 16 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Add Document 1 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Add_Document_1_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Add Document 1 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Add Document 4 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Add_Document_4_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Add Document 4 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 add2_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap add2_16x16 {
            get {
                object obj = ResourceManager.GetObject("add2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Administrator128 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Administrator128 {
            get {
                object obj = ResourceManager.GetObject("Administrator128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 box_into 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap box_into {
            get {
                object obj = ResourceManager.GetObject("box_into", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 box_out 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap box_out {
            get {
                object obj = ResourceManager.GetObject("box_out", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 change_document_caption 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap change_document_caption {
            get {
                object obj = ResourceManager.GetObject("change_document_caption", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 client_network32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap client_network32x32 {
            get {
                object obj = ResourceManager.GetObject("client_network32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 clock_axis_lower 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap clock_axis_lower {
            get {
                object obj = ResourceManager.GetObject("clock_axis_lower", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 clock_axis_upper 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap clock_axis_upper {
            get {
                object obj = ResourceManager.GetObject("clock_axis_upper", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Close File or Folder 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Close_File_or_Folder_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Close File or Folder 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 construction2_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap construction2_16x16 {
            get {
                object obj = ResourceManager.GetObject("construction2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ContDefectIcon 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap ContDefectIcon {
            get {
                object obj = ResourceManager.GetObject("ContDefectIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 copy 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap copy {
            get {
                object obj = ResourceManager.GetObject("copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Copy 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Copy_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Copy 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 copy_file_path 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap copy_file_path {
            get {
                object obj = ResourceManager.GetObject("copy_file_path", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 copy_filename 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap copy_filename {
            get {
                object obj = ResourceManager.GetObject("copy_filename", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 coveroval16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap coveroval16x16 {
            get {
                object obj = ResourceManager.GetObject("coveroval16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 cube_blue_add 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap cube_blue_add {
            get {
                object obj = ResourceManager.GetObject("cube_blue_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 data_ok32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap data_ok32x32 {
            get {
                object obj = ResourceManager.GetObject("data_ok32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Delete_32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Delete_32x32 {
            get {
                object obj = ResourceManager.GetObject("Delete_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 delete_document 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap delete_document {
            get {
                object obj = ResourceManager.GetObject("delete_document", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Delete Document 1 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Delete_Document_1_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Delete Document 1 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Delete Document 4 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Delete_Document_4_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Delete Document 4 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 delete2 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap delete2 {
            get {
                object obj = ResourceManager.GetObject("delete2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 delete2_32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap delete2_32x32 {
            get {
                object obj = ResourceManager.GetObject("delete2_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 direction 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap direction {
            get {
                object obj = ResourceManager.GetObject("direction", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 disk_blue 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap disk_blue {
            get {
                object obj = ResourceManager.GetObject("disk_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 disk_blue32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap disk_blue32x32 {
            get {
                object obj = ResourceManager.GetObject("disk_blue32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 disk_green16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap disk_green16x16 {
            get {
                object obj = ResourceManager.GetObject("disk_green16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 document_add 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap document_add {
            get {
                object obj = ResourceManager.GetObject("document_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 document_check 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap document_check {
            get {
                object obj = ResourceManager.GetObject("document_check", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 documents_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap documents_16x16 {
            get {
                object obj = ResourceManager.GetObject("documents_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 documents2_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap documents2_16x16 {
            get {
                object obj = ResourceManager.GetObject("documents2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 documents3_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap documents3_16x16 {
            get {
                object obj = ResourceManager.GetObject("documents3_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 documents3_16x161 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap documents3_16x161 {
            get {
                object obj = ResourceManager.GetObject("documents3_16x161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Edit Record 16 h p8 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Edit_Record_16_h_p8 {
            get {
                object obj = ResourceManager.GetObject("Edit Record 16 h p8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 error64x64 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap error64x64 {
            get {
                object obj = ResourceManager.GetObject("error64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 excel_export 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap excel_export {
            get {
                object obj = ResourceManager.GetObject("excel_export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 excel-reader 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap excel_reader {
            get {
                object obj = ResourceManager.GetObject("excel-reader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 excel-writer 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap excel_writer {
            get {
                object obj = ResourceManager.GetObject("excel-writer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Exit Door Red 2 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Exit_Door_Red_2_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Exit Door Red 2 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Export Doc 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Export_Doc_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Export Doc 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Export from Database 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Export_from_Database_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Export from Database 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Find Document 24 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Find_Document_24_h_p {
            get {
                object obj = ResourceManager.GetObject("Find Document 24 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Find Document 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Find_Document_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Find Document 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 folder_add 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap folder_add {
            get {
                object obj = ResourceManager.GetObject("folder_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 gear_new 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap gear_new {
            get {
                object obj = ResourceManager.GetObject("gear_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Guest128 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Guest128 {
            get {
                object obj = ResourceManager.GetObject("Guest128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 help2_32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap help2_32x32 {
            get {
                object obj = ResourceManager.GetObject("help2_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 history16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap history16x16 {
            get {
                object obj = ResourceManager.GetObject("history16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 hourglass 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap hourglass {
            get {
                object obj = ResourceManager.GetObject("hourglass", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon-1-Papierkorb 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_1_Papierkorb {
            get {
                object obj = ResourceManager.GetObject("icon-1-Papierkorb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_1_pdf_save 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_1_pdf_save {
            get {
                object obj = ResourceManager.GetObject("icon_1_pdf_save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon-15-filter-info 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_15_filter_info {
            get {
                object obj = ResourceManager.GetObject("icon-15-filter-info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_2_abbrechen 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_2_abbrechen {
            get {
                object obj = ResourceManager.GetObject("icon_2_abbrechen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_2_projekt_open 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_2_projekt_open {
            get {
                object obj = ResourceManager.GetObject("icon_2_projekt_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_283_Missing_File 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_283_Missing_File {
            get {
                object obj = ResourceManager.GetObject("icon_283_Missing_File", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_3_excel_save 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_3_excel_save {
            get {
                object obj = ResourceManager.GetObject("icon_3_excel_save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_3_layer_new 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_3_layer_new {
            get {
                object obj = ResourceManager.GetObject("icon_3_layer_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_3_ok 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_3_ok {
            get {
                object obj = ResourceManager.GetObject("icon_3_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_315_Settings_32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_315_Settings_32x32 {
            get {
                object obj = ResourceManager.GetObject("icon_315_Settings_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_316_Preview_32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_316_Preview_32x32 {
            get {
                object obj = ResourceManager.GetObject("icon_316_Preview_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_316_start_3D_measurement 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_316_start_3D_measurement {
            get {
                object obj = ResourceManager.GetObject("icon_316_start_3D_measurement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_317_Open_File_32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_317_Open_File_32x32 {
            get {
                object obj = ResourceManager.GetObject("icon_317_Open_File_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_317_stop_3D_measurement 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_317_stop_3D_measurement {
            get {
                object obj = ResourceManager.GetObject("icon_317_stop_3D_measurement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_318_pause_3D_measurement 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_318_pause_3D_measurement {
            get {
                object obj = ResourceManager.GetObject("icon_318_pause_3D_measurement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_318_Save_32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_318_Save_32x32 {
            get {
                object obj = ResourceManager.GetObject("icon_318_Save_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_319_calibrate_sensor 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_319_calibrate_sensor {
            get {
                object obj = ResourceManager.GetObject("icon_319_calibrate_sensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_4_layer_remove 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_4_layer_remove {
            get {
                object obj = ResourceManager.GetObject("icon_4_layer_remove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon-43-Spare1 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_43_Spare1 {
            get {
                object obj = ResourceManager.GetObject("icon-43-Spare1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_5_save_x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_5_save_x32 {
            get {
                object obj = ResourceManager.GetObject("icon_5_save_x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon-5-speichern 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_5_speichern {
            get {
                object obj = ResourceManager.GetObject("icon-5-speichern", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_add_new 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_add_new {
            get {
                object obj = ResourceManager.GetObject("icon_add_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon-add-new3 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_add_new3 {
            get {
                object obj = ResourceManager.GetObject("icon-add-new3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_bold 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_bold {
            get {
                object obj = ResourceManager.GetObject("icon_bold", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_bold_active 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_bold_active {
            get {
                object obj = ResourceManager.GetObject("icon_bold_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_create_arrow 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_create_arrow {
            get {
                object obj = ResourceManager.GetObject("icon_create_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_create_exclamation 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_create_exclamation {
            get {
                object obj = ResourceManager.GetObject("icon_create_exclamation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_create_label 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_create_label {
            get {
                object obj = ResourceManager.GetObject("icon_create_label", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_db_default 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_db_default {
            get {
                object obj = ResourceManager.GetObject("icon_db_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_db_mssql 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_db_mssql {
            get {
                object obj = ResourceManager.GetObject("icon_db_mssql", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_db_oracle 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_db_oracle {
            get {
                object obj = ResourceManager.GetObject("icon_db_oracle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_db_sqlce 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_db_sqlce {
            get {
                object obj = ResourceManager.GetObject("icon_db_sqlce", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_db_sqlite 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_db_sqlite {
            get {
                object obj = ResourceManager.GetObject("icon_db_sqlite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon-delete_rubbish_x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_delete_rubbish_x16 {
            get {
                object obj = ResourceManager.GetObject("icon-delete_rubbish_x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_import_excel 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_import_excel {
            get {
                object obj = ResourceManager.GetObject("icon_import_excel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_italic 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_italic {
            get {
                object obj = ResourceManager.GetObject("icon_italic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_italic_active 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_italic_active {
            get {
                object obj = ResourceManager.GetObject("icon_italic_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_redo 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_redo {
            get {
                object obj = ResourceManager.GetObject("icon_redo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_switch_to_edit_mode 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_switch_to_edit_mode {
            get {
                object obj = ResourceManager.GetObject("icon_switch_to_edit_mode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 icon_undo 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap icon_undo {
            get {
                object obj = ResourceManager.GetObject("icon_undo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Import Doc 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Import_Doc_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Import Doc 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Import to Database 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Import_to_Database_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Import to Database 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 inspection16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap inspection16x16 {
            get {
                object obj = ResourceManager.GetObject("inspection16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 layout_center16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap layout_center16x16 {
            get {
                object obj = ResourceManager.GetObject("layout_center16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 New Text Document 24 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap New_Text_Document_24_h_p {
            get {
                object obj = ResourceManager.GetObject("New Text Document 24 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 open_containing_folder 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap open_containing_folder {
            get {
                object obj = ResourceManager.GetObject("open_containing_folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 open_document 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap open_document {
            get {
                object obj = ResourceManager.GetObject("open_document", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Open File or Folder 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Open_File_or_Folder_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Open File or Folder 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Operator128 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Operator128 {
            get {
                object obj = ResourceManager.GetObject("Operator128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 package_add 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap package_add {
            get {
                object obj = ResourceManager.GetObject("package_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 package_new 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap package_new {
            get {
                object obj = ResourceManager.GetObject("package_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 part2_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap part2_16x16 {
            get {
                object obj = ResourceManager.GetObject("part2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 part4_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap part4_16x16 {
            get {
                object obj = ResourceManager.GetObject("part4_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 participants16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap participants16x16 {
            get {
                object obj = ResourceManager.GetObject("participants16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 participants3_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap participants3_16x16 {
            get {
                object obj = ResourceManager.GetObject("participants3_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 participants4_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap participants4_16x16 {
            get {
                object obj = ResourceManager.GetObject("participants4_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 pen_blue 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap pen_blue {
            get {
                object obj = ResourceManager.GetObject("pen_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 picture_editor_rotate 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap picture_editor_rotate {
            get {
                object obj = ResourceManager.GetObject("picture_editor_rotate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 pipe16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap pipe16x16 {
            get {
                object obj = ResourceManager.GetObject("pipe16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 polygon2_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap polygon2_16x16 {
            get {
                object obj = ResourceManager.GetObject("polygon2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 preferences 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap preferences {
            get {
                object obj = ResourceManager.GetObject("preferences", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 preferences16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap preferences16x16 {
            get {
                object obj = ResourceManager.GetObject("preferences16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 preferences48x48 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap preferences48x48 {
            get {
                object obj = ResourceManager.GetObject("preferences48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 presentation16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap presentation16x16 {
            get {
                object obj = ResourceManager.GetObject("presentation16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Preview16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Preview16x16 {
            get {
                object obj = ResourceManager.GetObject("Preview16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 print16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap print16x16 {
            get {
                object obj = ResourceManager.GetObject("print16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Red Checkmark 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Red_Checkmark_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Red Checkmark 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 refresh16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap refresh16x16 {
            get {
                object obj = ResourceManager.GetObject("refresh16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Report16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Report16x16 {
            get {
                object obj = ResourceManager.GetObject("Report16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Save_32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Save_32x32 {
            get {
                object obj = ResourceManager.GetObject("Save_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Save As 32 h p 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Save_As_32_h_p {
            get {
                object obj = ResourceManager.GetObject("Save As 32 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 save_document_as 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap save_document_as {
            get {
                object obj = ResourceManager.GetObject("save_document_as", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 scroll_ok32x32 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap scroll_ok32x32 {
            get {
                object obj = ResourceManager.GetObject("scroll_ok32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 statistic16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap statistic16x16 {
            get {
                object obj = ResourceManager.GetObject("statistic16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 statistic2_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap statistic2_16x16 {
            get {
                object obj = ResourceManager.GetObject("statistic2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 table_add 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap table_add {
            get {
                object obj = ResourceManager.GetObject("table_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 udf16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap udf16x16 {
            get {
                object obj = ResourceManager.GetObject("udf16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 udf2_16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap udf2_16x16 {
            get {
                object obj = ResourceManager.GetObject("udf2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 undo16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap undo16x16 {
            get {
                object obj = ResourceManager.GetObject("undo16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 unknow_document 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap unknow_document {
            get {
                object obj = ResourceManager.GetObject("unknow_document", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 User128 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap User128 {
            get {
                object obj = ResourceManager.GetObject("User128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 user16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap user16x16 {
            get {
                object obj = ResourceManager.GetObject("user16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Viewer128 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Viewer128 {
            get {
                object obj = ResourceManager.GetObject("Viewer128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 wall16x16 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap wall16x16 {
            get {
                object obj = ResourceManager.GetObject("wall16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 Wallpaper 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap Wallpaper {
            get {
                object obj = ResourceManager.GetObject("Wallpaper", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 web_ready 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap web_ready {
            get {
                object obj = ResourceManager.GetObject("web_ready", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ValvaRia-Logo-64h 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap ValvaRia_Logo_64h {
            get {
                object obj = ResourceManager.GetObject("ValvaRia-Logo-64h", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 ValvaRia_Logo_RGB_KLEIN_2 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap ValvaRia_Logo_RGB_KLEIN_2 {
            get {
                object obj = ResourceManager.GetObject("ValvaRia_Logo_RGB_KLEIN_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 window_add 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap window_add {
            get {
                object obj = ResourceManager.GetObject("window_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 window_add1 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap window_add1 {
            get {
                object obj = ResourceManager.GetObject("window_add1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 window_delete 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap window_delete {
            get {
                object obj = ResourceManager.GetObject("window_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 window_delete1 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap window_delete1 {
            get {
                object obj = ResourceManager.GetObject("window_delete1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 WorkOrderIcon 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap WorkOrderIcon {
            get {
                object obj = ResourceManager.GetObject("WorkOrderIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 wrench48x48 的 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        public static System.Drawing.Bitmap wrench48x48 {
            get {
                object obj = ResourceManager.GetObject("wrench48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
