namespace LorraDex.BlazorPlate.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class RichEdit_LocalizationRes {
        
        /// <summary>
        ///   Looks up a localized string similar to Grid Table 7 Colorful Accent 4.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStyle_GridTable7ColorfulAccent4 {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStyle_GridTable7ColorfulAccent4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid Table 7 Colorful Accent 5.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStyle_GridTable7ColorfulAccent5 {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStyle_GridTable7ColorfulAccent5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid Table 7 Colorful Accent 6.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStyle_GridTable7ColorfulAccent6 {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStyle_GridTable7ColorfulAccent6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid Table Light.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStyle_GridTableLight {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStyle_GridTableLight", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Normal Table.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStyle_NormalTable {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStyle_NormalTable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Plain Table 1.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStyle_PlainTable1 {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStyle_PlainTable1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Plain Table 2.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStyle_PlainTable2 {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStyle_PlainTable2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Plain Table 3.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStyle_PlainTable3 {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStyle_PlainTable3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plain Table 4.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStyle_PlainTable4 {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStyle_PlainTable4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plain Table 5.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStyle_PlainTable5 {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStyle_PlainTable5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Style Options.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStyleOptionsGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStyleOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Styles.
        /// </summary>
        public static string DxBlazorRichEditStringId_TableStylesGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TableStylesGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alignment.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Alignment {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Alignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Center {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Center", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Clear {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Clear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear All.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_ClearAll {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_ClearAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decimal.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Decimal {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Decimal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Tab Stops:.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_DefaultTabStops {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_DefaultTabStops", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (....) Dots.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Dots {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Dots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (=====) Equal Sign.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_EqualSigns {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_EqualSigns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (------) Hyphens.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Hyphens {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Hyphens", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leader.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Leader {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Leader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Left {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (·····) Middle Dots.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_MiddleDots {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_MiddleDots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (none).
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_None {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Right {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Set {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Set", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab stop position:.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_TabStopPosition {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_TabStopPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab stops to be cleared:.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_TabStopsToBeCleared {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_TabStopsToBeCleared", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thick line.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_ThickLine {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_ThickLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tabs.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Title {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (_____) Underline.
        /// </summary>
        public static string DxBlazorRichEditStringId_TabsDialog_Underline {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TabsDialog_Underline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string DxBlazorRichEditStringId_TextGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.TextGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Picture elements cannot be edited.
        /// </summary>
        public static string DxBlazorRichEditStringId_UnavailableCommand_InlinePicture {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.UnavailableCommand_InlinePicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undo.
        /// </summary>
        public static string DxBlazorRichEditStringId_UndoClipboardGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.UndoClipboardGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Views.
        /// </summary>
        public static string DxBlazorRichEditStringId_ViewGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.ViewGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        public static string DxBlazorRichEditStringId_ViewTab {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.ViewTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string DxBlazorRichEditStringId_WarningDialog_Title {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.WarningDialog_Title", resourceCulture);
            }
        }
    }
}
