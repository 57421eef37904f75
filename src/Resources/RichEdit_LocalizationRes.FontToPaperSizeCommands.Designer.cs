namespace LorraDex.BlazorPlate.Resources {
    public partial class RichEdit_LocalizationRes {
        
        public static string DxBlazorRichEditStringId_Command_FontItalic {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontItalic", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontItalicDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontItalicDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontName {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontName", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontNameDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontNameDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontSize {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontSize", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontSizeDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontSizeDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontStrikeout {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontStrikeout", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontStrikeoutDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontStrikeoutDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontSubscript {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontSubscript", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontSubscriptDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontSubscriptDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontSuperscript {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontSuperscript", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontSuperscriptDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontSuperscriptDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontUnderline {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontUnderline", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FontUnderlineDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FontUnderlineDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FooterOffset {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FooterOffset", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FooterOffsetDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FooterOffsetDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FullScreen {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FullScreen", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_FullScreenDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_FullScreenDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_GoToNextHeaderFooter {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_GoToNextHeaderFooter", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_GoToNextHeaderFooterDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_GoToNextHeaderFooterDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_GoToPageFooter {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_GoToPageFooter", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_GoToPageFooterDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_GoToPageFooterDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_GoToPageHeader {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_GoToPageHeader", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_GoToPageHeaderDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_GoToPageHeaderDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_GoToPreviousHeaderFooter {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_GoToPreviousHeaderFooter", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_GoToPreviousHeaderFooterDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_GoToPreviousHeaderFooterDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_HeaderOffset {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_HeaderOffset", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_HeaderOffsetDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_HeaderOffsetDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_HeaderRow {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_HeaderRow", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_HeaderRowDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_HeaderRowDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_HighlightText {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_HighlightText", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_HighlightTextDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_HighlightTextDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_HorizontalRuler {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_HorizontalRuler", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_HorizontalRulerDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_HorizontalRulerDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_Hyperlink {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_Hyperlink", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_HyperlinkDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_HyperlinkDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_IgnoreAllMisspellings {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_IgnoreAllMisspellings", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_IgnoreMisspelling {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_IgnoreMisspelling", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_IncreaseIndent {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_IncreaseIndent", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_IncreaseIndentDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_IncreaseIndentDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InlinePicture {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InlinePicture", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InlinePictureDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InlinePictureDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertCaptionMenu {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertCaptionMenu", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertCaptionMenuDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertCaptionMenuDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertCells {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertCells", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertMergeField {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertMergeField", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertMergeFieldDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertMergeFieldDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertTableColumnToTheLeft {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertTableColumnToTheLeft", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertTableColumnToTheLeftDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertTableColumnToTheLeftDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertTableColumnToTheRight {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertTableColumnToTheRight", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertTableColumnToTheRightDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertTableColumnToTheRightDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertTableElement {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertTableElement", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertTableElementDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertTableElementDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertTableRowAbove {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertTableRowAbove", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertTableRowAboveDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertTableRowAboveDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertTableRowBelow {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertTableRowBelow", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsertTableRowBelowDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsertTableRowBelowDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsideBorders {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsideBorders", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsideBordersDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsideBordersDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsideHorizontalBorder {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsideHorizontalBorder", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsideHorizontalBorderDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsideHorizontalBorderDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsideVerticalBorder {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsideVerticalBorder", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_InsideVerticalBorderDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_InsideVerticalBorderDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LastColumn {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LastColumn", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LastColumnDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LastColumnDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LastRecord {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LastRecord", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LastRecordDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LastRecordDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LeftBorder {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LeftBorder", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LeftBorderDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LeftBorderDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LineSpacing {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LineSpacing", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LineSpacingDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LineSpacingDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LineStyle {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LineStyle", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LineStyleDashed {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LineStyleDashed", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LineStyleDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LineStyleDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LineStyleDotted {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LineStyleDotted", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LineStyleDouble {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LineStyleDouble", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LineStyleNone {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LineStyleNone", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LineStyleSingle {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LineStyleSingle", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LineWidth {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LineWidth", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LineWidthDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LineWidthDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LinkToPrevious {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LinkToPrevious", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LinkToPreviousDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LinkToPreviousDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_Lowercase {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_Lowercase", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_LowercaseDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_LowercaseDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MailMerge {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MailMerge", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MailMergeDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MailMergeDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MarginsModerate {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MarginsModerate", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MarginsModerateDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MarginsModerateDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MarginsNarrow {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MarginsNarrow", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MarginsNarrowDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MarginsNarrowDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MarginsNormal {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MarginsNormal", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MarginsNormalDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MarginsNormalDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MarginsWide {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MarginsWide", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MarginsWideDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MarginsWideDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MergeCells {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MergeCells", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MergeCellsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MergeCellsDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MergeField {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MergeField", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MergeFieldDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MergeFieldDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MorePaperSizes {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MorePaperSizes", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MorePaperSizesDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MorePaperSizesDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MultilevelList {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MultilevelList", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_MultilevelListDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_MultilevelListDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_NewDocument {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_NewDocument", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_NewDocumentDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_NewDocumentDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_NextRecord {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_NextRecord", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_NextRecordDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_NextRecordDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_NoBorder {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_NoBorder", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_NoBorderDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_NoBorderDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_NoSpellingSuggestions {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_NoSpellingSuggestions", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_NumberedList {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_NumberedList", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_NumberedListDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_NumberedListDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_NumpagesField {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_NumpagesField", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_NumpagesFieldDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_NumpagesFieldDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_OneColumn {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_OneColumn", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_OneColumnDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_OneColumnDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_OpenDocument {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_OpenDocument", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_OpenDocumentDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_OpenDocumentDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_OpenHyperlink {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_OpenHyperlink", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_OutlineColor {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_OutlineColor", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_OutlineColorDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_OutlineColorDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_OutlineWidth {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_OutlineWidth", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_OutlineWidthDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_OutlineWidthDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_OutsideBorders {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_OutsideBorders", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_OutsideBordersDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_OutsideBordersDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageBreak {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageBreak", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageBreakDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageBreakDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageColor {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageColor", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageColorDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageColorDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageCountField {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageCountField", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageCountFieldDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageCountFieldDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageField {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageField", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageFieldDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageFieldDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageFooter {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageFooter", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageFooterDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageFooterDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageHeader {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageHeader", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageHeaderDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageHeaderDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageMargins {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageMargins", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageMarginsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageMarginsDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageNumberField {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageNumberField", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageNumberFieldDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageNumberFieldDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageOrientation {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageOrientation", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageOrientationDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageOrientationDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageOrientationLandscape {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageOrientationLandscape", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageOrientationLandscapeDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageOrientationLandscapeDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageOrientationPortrait {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageOrientationPortrait", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PageOrientationPortraitDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PageOrientationPortraitDescription", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PaperSize {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PaperSize", resourceCulture);
            }
        }
        
        public static string DxBlazorRichEditStringId_Command_PaperSizeA4 {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PaperSizeA4", resourceCulture);
            }
        }
    }
}
