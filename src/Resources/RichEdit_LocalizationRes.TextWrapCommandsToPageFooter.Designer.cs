namespace LorraDex.BlazorPlate.Resources {
    public partial class RichEdit_LocalizationRes {

        public static string DxBlazorRichEditStringId_Command_TextWrapThroughDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapThroughDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TextWrapTight {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapTight", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TextWrapTightDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapTightDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TextWrapTopAndBottom {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapTopAndBottom", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TextWrapTopAndBottomDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapTopAndBottomDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_ThreeColumns {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ThreeColumns", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_ThreeColumnsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ThreeColumnsDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TimeField {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TimeField", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TimeFieldDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TimeFieldDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_ToggleCase {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ToggleCase", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_ToggleCaseDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ToggleCaseDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_ToggleFieldCodes {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ToggleFieldCodes", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TopBorder {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TopBorder", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TopBorderDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TopBorderDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TotalRow {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TotalRow", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TotalRowDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TotalRowDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TwoColumns {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TwoColumns", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_TwoColumnsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TwoColumnsDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_Undo {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_Undo", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_UndoDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_UndoDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_UpdateAllFields {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_UpdateAllFields", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_UpdateAllFieldsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_UpdateAllFieldsDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_UpdateField {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_UpdateField", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_UpdateTableOfContents {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_UpdateTableOfContents", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_UpdateTableOfContentsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_UpdateTableOfContentsDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_Uppercase {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_Uppercase", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_UppercaseDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_UppercaseDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_ViewGridlines {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ViewGridlines", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_ViewGridlinesDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ViewGridlinesDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_ViewMergedData {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ViewMergedData", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_ViewMergedDataDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ViewMergedDataDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_CommonGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.CommonGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_CurrentDocumentHyperlinkTooltip {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.CurrentDocumentHyperlinkTooltip", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_CurrentRecordGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.CurrentRecordGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_DeleteCellsDialog_DeleteEntireColumn {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.DeleteCellsDialog_DeleteEntireColumn", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_DeleteCellsDialog_DeleteEntireRow {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.DeleteCellsDialog_DeleteEntireRow", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_DeleteCellsDialog_ShiftCellsLeft {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.DeleteCellsDialog_ShiftCellsLeft", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_DeleteCellsDialog_ShiftCellsUp {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.DeleteCellsDialog_ShiftCellsUp", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_DeleteCellsDialog_Title {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.DeleteCellsDialog_Title", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_DesignTab {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.DesignTab", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_DocumentViewsGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.DocumentViewsGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_EditingGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.EditingGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_ErrorDialog_Title {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.ErrorDialog_Title", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_EvenPageFooter {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.EvenPageFooter", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_EvenPageHeader {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.EvenPageHeader", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FileIsCorrupt {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FileIsCorrupt", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FileTab {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FileTab", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FindAndReplaceDialog_Close {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FindAndReplaceDialog_Close", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FindAndReplaceDialog_Find {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FindAndReplaceDialog_Find", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FindAndReplaceDialog_MatchCase {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FindAndReplaceDialog_MatchCase", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FindAndReplaceDialog_Next {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FindAndReplaceDialog_Next", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FindAndReplaceDialog_Previous {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FindAndReplaceDialog_Previous", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FindAndReplaceDialog_Replace {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FindAndReplaceDialog_Replace", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FindAndReplaceDialog_ReplaceAll {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FindAndReplaceDialog_ReplaceAll", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FindAndReplaceDialog_ReplaceWith {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FindAndReplaceDialog_ReplaceWith", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FinishGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FinishGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FirstPageFooter {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FirstPageFooter", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FirstPageHeader {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FirstPageHeader", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_AllCaps {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_AllCaps", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Bold {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Bold", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_BoldItalic {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_BoldItalic", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_DashDotDotted {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_DashDotDotted", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_DashDotted {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_DashDotted", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Dashed {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Dashed", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_DashSmallGap {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_DashSmallGap", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Dotted {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Dotted", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Double {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Double", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_DoubleStrikethrough {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_DoubleStrikethrough", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_DoubleWave {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_DoubleWave", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Font {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Font", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_FontColor {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_FontColor", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_FontSize {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_FontSize", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_FontStyle {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_FontStyle", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_HeavyWave {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_HeavyWave", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Hidden {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Hidden", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Italic {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Italic", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_LongDashed {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_LongDashed", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_None {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_None", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Normal {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Normal", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Single {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Single", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_SmallCaps {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_SmallCaps", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Strikethrough {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Strikethrough", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Subscript {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Subscript", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Superscript {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Superscript", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_ThickDashDotDotted {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_ThickDashDotDotted", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_ThickDashDotted {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_ThickDashDotted", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_ThickDashed {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_ThickDashed", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_ThickDotted {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_ThickDotted", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_ThickLongDashed {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_ThickLongDashed", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_ThickSingle {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_ThickSingle", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Title {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Title", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_UnderlineColor {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_UnderlineColor", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_UnderlineStyle {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_UnderlineStyle", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_Wave {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_Wave", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontDialog_WordsOnly {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontDialog_WordsOnly", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FontGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FontGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FormatTab {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FormatTab", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_FullScreenGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.FullScreenGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HeaderFooterGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HeaderFooterGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HeaderFooterTab {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HeaderFooterTab", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HomeTab {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HomeTab", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkDialog_Bookmark {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkDialog_Bookmark", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkDialog_EmailAddress {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkDialog_EmailAddress", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkDialog_EmailTo {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkDialog_EmailTo", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkDialog_PlaceInThisDocument {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkDialog_PlaceInThisDocument", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkDialog_Select {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkDialog_Select", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkDialog_Subject {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkDialog_Subject", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkDialog_Text {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkDialog_Text", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkDialog_Title {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkDialog_Title", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkDialog_Tooltip {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkDialog_Tooltip", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkDialog_Url {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkDialog_Url", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkDialog_WebPage {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkDialog_WebPage", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_HyperlinkGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.HyperlinkGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_IllustrationsGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.IllustrationsGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InformationDialog_Title {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InformationDialog_Title", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertCellsDialog_InsertEntireColumn {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertCellsDialog_InsertEntireColumn", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertCellsDialog_InsertEntireRow {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertCellsDialog_InsertEntireRow", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertCellsDialog_ShiftCellsDown {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertCellsDialog_ShiftCellsDown", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertCellsDialog_ShiftCellsRight {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertCellsDialog_ShiftCellsRight", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertCellsDialog_Title {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertCellsDialog_Title", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertFieldsGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertFieldsGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertMergeFieldDialog_Find {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertMergeFieldDialog_Find", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertMergeFieldDialog_Title {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertMergeFieldDialog_Title", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertTab {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertTab", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertTableDialog_NumberOfColumns {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertTableDialog_NumberOfColumns", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertTableDialog_NumberOfRows {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertTableDialog_NumberOfRows", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_InsertTableDialog_Title {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.InsertTableDialog_Title", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_LayoutTab {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.LayoutTab", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MailMergeDialog_AllRecords {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MailMergeDialog_AllRecords", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MailMergeDialog_Count {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MailMergeDialog_Count", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MailMergeDialog_CurrentRecord {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MailMergeDialog_CurrentRecord", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MailMergeDialog_DocumentFormat {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MailMergeDialog_DocumentFormat", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MailMergeDialog_From {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MailMergeDialog_From", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MailMergeDialog_MergeMode {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MailMergeDialog_MergeMode", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MailMergeDialog_MergeMode_NewParagraph {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MailMergeDialog_MergeMode_NewParagraph", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MailMergeDialog_MergeMode_NewSection {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MailMergeDialog_MergeMode_NewSection", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MailMergeDialog_Range {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MailMergeDialog_Range", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MailMergeDialog_Title {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MailMergeDialog_Title", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MailMergeTab {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MailMergeTab", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_MergeGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.MergeGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_NavigationGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.NavigationGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_NoTocEntriesFound {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.NoTocEntriesFound", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_OddPageFooter {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.OddPageFooter", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_OddPageHeader {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.OddPageHeader", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_OptionsGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.OptionsGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_PageBackgroundGroup {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.PageBackgroundGroup", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_PageFooter {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.PageFooter", resourceCulture);
            }
        }
    }
}
