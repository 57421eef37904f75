namespace LorraDex.BlazorPlate.Resources {
    using System;
    
    
    public partial class RichEdit_LocalizationRes {

        /// <summary>
        ///   Looks up a localized string similar to A5.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PaperSizeA5 {
            get {
                // The key differs from the property name. It keeps the dot after
                // "DxBlazorRichEditStringId" because a C# identifier cannot contain one, so the
                // property uses an underscore there instead. Renaming the property leaves the
                // lookup unchanged, but editing this literal breaks it unless the resource entry
                // is renamed to match.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PaperSizeA5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A6.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PaperSizeA6 {
            get {
                // This follows the same key pattern as PaperSizeA5. Only the suffix after
                // "Command_PaperSize" differs, so each paper size needs its own entry in every
                // localized resource file.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PaperSizeA6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B5.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PaperSizeB5 {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PaperSizeB5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose a paper size for the active section. The new size applies from the current section on..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PaperSizeDescription {
            get {
                // The caption and the tooltip text for one command are separate entries. The
                // tooltip key adds "Description" to the caption key, so a translation that
                // supplies only one of them leaves the other to fall back on its own.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PaperSizeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Executive.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PaperSizeExecutive {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PaperSizeExecutive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folio.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PaperSizeFolio {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PaperSizeFolio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legal.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PaperSizeLegal {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PaperSizeLegal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Letter.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PaperSizeLetter {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PaperSizeLetter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paragraph.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_Paragraph {
            get {
                // "Command_Paragraph" is also the start of many longer keys below. Lookup is by
                // the whole key, so this entry has no effect on "Command_ParagraphAlignmentCenter"
                // or any other longer key.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_Paragraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Center.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphAlignmentCenter {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphAlignmentCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center your text.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphAlignmentCenterDescription {
            get {
                // The tooltip for the center alignment command is its own key. It is resolved
                // independently of the "Command_ParagraphAlignmentCenter" caption just above.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphAlignmentCenterDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Justify.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphAlignmentJustify {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphAlignmentJustify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Justify your text.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphAlignmentJustifyDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphAlignmentJustifyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Left.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphAlignmentLeft {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphAlignmentLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center your text.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphAlignmentLeftDescription {
            get {
                // This tooltip key belongs to the left alignment command. Whatever text the
                // resource file stores for it is returned unchanged, even if it matches another
                // command's text.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphAlignmentLeftDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Right.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphAlignmentRight {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphAlignmentRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right-align your text.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphAlignmentRightDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphAlignmentRightDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Body Text.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphBodyTextLevel {
            get {
                // The body text level is a separate key from the nine heading levels below. It is
                // not part of the numbered "Heading{n}Level" series.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphBodyTextLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set the selected text to Body Text formatting.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphBodyTextLevelDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphBodyTextLevelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heading 1.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphHeading1Level {
            get {
                // The heading levels use keys "Command_ParagraphHeading1Level" to
                // "Command_ParagraphHeading9Level". Each level is a separate property and a
                // separate entry, so there is no computed key to extend the series past nine.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphHeading1Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heading 2.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphHeading2Level {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphHeading2Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heading 3.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphHeading3Level {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphHeading3Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heading 4.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphHeading4Level {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphHeading4Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heading 5.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphHeading5Level {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphHeading5Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heading 6.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphHeading6Level {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphHeading6Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heading 7.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphHeading7Level {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphHeading7Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heading 8.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphHeading8Level {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphHeading8Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heading 9.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphHeading9Level {
            get {
                // This is the last numbered heading key in the series. A tenth level would need
                // both a new resource entry and a new property.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphHeading9Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shading.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphShading {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphShading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select parameters of text shading including a shading color and a shading pattern.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphShadingDescription {
            get {
                // The shading caption and its tooltip are looked up independently, like every
                // other caption and description pair here.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphShadingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Styles.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphStyles {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphStyles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add or change paragraph styles in this document.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ParagraphStylesDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ParagraphStylesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_Paste {
            get {
                // The Paste caption is resolved per culture like the others. The clipboard
                // behaviour it labels is not decided in this class.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_Paste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste the Clipboard content at the insertion point..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PasteDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PasteDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pen Color.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PenColor {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PenColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set the page border color for MS Word.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PenColorDescription {
            get {
                // Only the text is stored here. What the pen color command changes is decided
                // elsewhere, not by this lookup.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PenColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_Position {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_Position", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position Bottom Center with Square Text Wrapping.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionBottomCenter {
            get {
                // The nine position commands follow the pattern "Command_Position" plus a vertical
                // part (Top, Middle, Bottom) plus a horizontal part (Left, Center, Right). That
                // gives 3 × 3 = 9 caption keys and 9 matching Description keys.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionBottomCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Object is positioned in the bottom center of the page; text wraps around it on all sides in a square..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionBottomCenterDescription {
            get {
                // This position tooltip uses the same "Description" suffix as the other caption
                // and tooltip pairs. A translator must supply all nine position descriptions for
                // full coverage.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionBottomCenterDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position Bottom Left with Square Text Wrapping.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionBottomLeft {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionBottomLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Object is positioned in the bottom left of the page; text wraps around it on all sides in a square..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionBottomLeftDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionBottomLeftDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position Bottom Right with Square Text Wrapping.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionBottomRight {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionBottomRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Object is positioned in the bottom right of the page; text wraps around it on all sides in a square..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionBottomRightDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionBottomRightDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionDescription {
            get {
                // "Command_PositionDescription" is the tooltip for the parent "Command_Position"
                // entry. It is separate from the nine per-position descriptions.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position Middle Center with Square Text Wrapping.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionMiddleCenter {
            get {
                // The middle row of the position grid. Its key uses "Middle" for the vertical
                // part, not "Center", which names only the horizontal part.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionMiddleCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Object is positioned in the middle center of the page; text wraps around it on all sides in a square..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionMiddleCenterDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionMiddleCenterDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position Middle Left with Square Text Wrapping.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionMiddleLeft {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionMiddleLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Object is positioned in the middle left of the page; text wraps around it on all sides in a square..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionMiddleLeftDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionMiddleLeftDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position Middle Right with Square Text Wrapping.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionMiddleRight {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionMiddleRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Object is positioned in the middle right of the page; text wraps around it on all sides in a square..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionMiddleRightDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionMiddleRightDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position Top Center with Square Text Wrapping.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionTopCenter {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionTopCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Object is positioned in the top center of the page; text wraps around it on all sides in a square..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionTopCenterDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionTopCenterDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position Top Left with Square Text Wrapping.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionTopLeft {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionTopLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Object is positioned in the top left of the page; text wraps around it on all sides in a square..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionTopLeftDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionTopLeftDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position Top Right with Square Text Wrapping.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionTopRight {
            get {
                // The last caption in the 3 × 3 position grid. Its key uses the same pattern as
                // the other eight.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionTopRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Object is positioned in the top right of the page; text wraps around it on all sides in a square..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PositionTopRightDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PositionTopRightDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Record.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PreviousRecord {
            get {
                // Previous record is a separate key from any next record entry. Each direction has
                // its own caption and tooltip.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PreviousRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to the previous row of a mail merge data source and display it in the mail merge fields..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PreviousRecordDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PreviousRecordDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PrintDocument {
            get {
                // The key says "PrintDocument" while the caption text may be shorter. Lookup uses
                // only the key, never the displayed text.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PrintDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print the document contents..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PrintDocumentDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PrintDocumentDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print Layout.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PrintLayout {
            get {
                // "Command_PrintLayout" is a view caption and is unrelated to the
                // "Command_PrintDocument" key above, even though both start with "Print".
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PrintLayout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print Layout View shows your document as it would appear on a printed page, including all text, graphics, headers and footers..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_PrintLayoutDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_PrintLayoutDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redo.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_Redo {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_Redo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeat the last action.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_RedoDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_RedoDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Hyperlink.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_RemoveHyperlink {
            get {
                // This command has a caption key only; no "Command_RemoveHyperlinkDescription"
                // property exists in this class.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_RemoveHyperlink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Spacing After Paragraph.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_RemoveSpacingAfterParagraph {
            get {
                // The "after" and "before" spacing commands use separate keys, with caption
                // properties only and no matching Description properties in this class.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_RemoveSpacingAfterParagraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Spacing Before Paragraph.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_RemoveSpacingBeforeParagraph {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_RemoveSpacingBeforeParagraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_Replace {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_Replace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find and replace the specified text.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ReplaceDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ReplaceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart Numbering.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_RestartNumbering {
            get {
                // Restart Numbering has a caption property only, with no Description counterpart
                // here.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_RestartNumbering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right Border.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_RightBorder {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_RightBorder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set the right borderline for the selected cells.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_RightBorderDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_RightBorderDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SaveDocument {
            get {
                // The key is "SaveDocument" while the caption text may be just "Save". Lookup uses
                // only the key.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SaveDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save the current document in the DOCX format..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SaveDocumentDescription {
            get {
                // Any file format named in this text is only displayed. The format actually
                // written is not chosen by this lookup.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SaveDocumentDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section Break Even Page.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SectionBreakEvenPage {
            get {
                // The three section break variants (EvenPage, NextPage, OddPage) each have their
                // own caption and Description keys, which differ only in the middle part of the
                // key.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SectionBreakEvenPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert a section break and start the next section on the next even page..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SectionBreakEvenPageDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SectionBreakEvenPageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section Break Next Page.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SectionBreakNextPage {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SectionBreakNextPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert a section break and start the next section on the next page..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SectionBreakNextPageDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SectionBreakNextPageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section Break Odd Page.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SectionBreakOddPage {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SectionBreakOddPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert a section break and start the next section on the next odd page..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SectionBreakOddPageDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SectionBreakOddPageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select All.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SelectAll {
            get {
                // Select All has a caption property only in this class.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Cell.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SelectCell {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SelectCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a table cell to apply operations.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SelectCellDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SelectCellDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Table.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SelectTable {
            get {
                // "Command_SelectTable" and its tooltip "Command_SelectTableDescription" are not
                // next to each other here. The column entries come between them because the
                // members are in alphabetical order.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SelectTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Column.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SelectTableColumn {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SelectTableColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a table column to apply operations.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SelectTableColumnDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SelectTableColumnDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a table to apply operations.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SelectTableDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SelectTableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Table Elements.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SelectTableElements {
            get {
                // "SelectTableElements" is a group caption, separate from the individual cell,
                // row, column and table selection keys.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SelectTableElements", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Select cells, rows, columns or the entire table to apply operations.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SelectTableElementsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SelectTableElementsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Row.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SelectTableRow {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SelectTableRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a table row to apply operations.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SelectTableRowDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SelectTableRowDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send Backward.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SendBackward {
            get {
                // The four ordering commands (SendBackward, SendBehindText, SendToBack, and the
                // related wrap modes) each have their own caption and Description keys. The texts
                // are not shared between them.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SendBackward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move object back one object in the ordering stack, so that it is farther back in the picture.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SendBackwardDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SendBackwardDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send Behind Text.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SendBehindText {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SendBehindText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move object back one object in the ordering stack, so that it is behind the text frame.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SendBehindTextDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SendBehindTextDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send to Back.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SendToBack {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SendToBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move object back in ordering stack, so that it is the last object in the picture.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SendToBackDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SendToBackDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sentence case.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SentenceCase {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SentenceCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Capitalize the first letters in sentences of the selected text..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SentenceCaseDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SentenceCaseDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shape Fill.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ShapeFill {
            get {
                // The shape fill caption and its tooltip are independent entries, like every other
                // pair here.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ShapeFill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specify a shape fill color and other shape fill options, such as the presence of a gradient..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ShapeFillDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ShapeFillDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show All Field Codes.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ShowAllFieldCodes {
            get {
                // Show all field codes and show all field results are two separate commands with
                // separate keys, even though both tooltips describe a toggle between codes and
                // results.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ShowAllFieldCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle between displaying the results and codes for all fields in the document..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ShowAllFieldCodesDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ShowAllFieldCodesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show All Field Results.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ShowAllFieldResults {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ShowAllFieldResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle the display between codes and results for all fields in the document..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ShowAllFieldResultsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ShowAllFieldResultsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Hidden Symbols.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ShowHiddenSymbols {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ShowHiddenSymbols", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show formatting marks, such as paragraph marks, tabs, mail merge fields, and hidden text..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_ShowHiddenSymbolsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_ShowHiddenSymbolsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simple View.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SimpleView {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SimpleView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simple View shows a simplified version of the document, including all text but without formatting..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SimpleViewDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SimpleViewDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spelling.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_Spelling {
            get {
                // Spelling has a caption property only; no Description property exists for it
                // here.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_Spelling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Split Cells.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SplitCells {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SplitCells", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Split each selected cell into a number of columns with the specified width..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_SplitCellsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_SplitCellsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_Table {
            get {
                // "Command_Table" is the insert table caption. Its tooltip is
                // "Command_TableDescription", which sits further down because the members are in
                // alphabetical order.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_Table", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Borders.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableBorders {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableBorders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set the borderlines for the selected cells..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableBordersDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableBordersDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Caption.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableCaption {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add a descriptive caption to the selected table..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableCaptionDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableCaptionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert a table..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert Table Of Contents.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableOfContents {
            get {
                // The four "TableOf..." insert commands (Contents, Equations, Figures, Tables)
                // each have a caption and a Description key of their own.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableOfContents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert a table of contents based on specified heading levels..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableOfContentsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableOfContentsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert Table Of Equations.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableOfEquations {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableOfEquations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert a table of equations based on specified settings..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableOfEquationsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableOfEquationsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert Table Of Figures.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableOfFigures {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableOfFigures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert a table of figures based on specified settings..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableOfFiguresDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableOfFiguresDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert Table Of Figures.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableOfFiguresMenu {
            get {
                // "TableOfFiguresMenu" is a different key from "TableOfFigures". Both may hold the
                // same caption text, but they are looked up and translated separately.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableOfFiguresMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select or insert captioned tables, equations, or figures into the document..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableOfFiguresMenuDescription {
            get {
                // This tooltip belongs to the menu entry, not to the single "TableOfFigures"
                // insert command. That is why it describes tables, equations and figures together.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableOfFiguresMenuDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert Table Of Tables.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableOfTables {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableOfTables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert a table of tables based on specified settings..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableOfTablesDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableOfTablesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Style Options.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableStyleOptions {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableStyleOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specify styling options for rows or columns to highlight..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableStyleOptionsDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableStyleOptionsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Styles.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableStyles {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableStyles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose an existing table style to change the appearance of the selected table..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TableStylesDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TableStylesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Box.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextBox {
            get {
                // The text box caption and its tooltip are separate lookups.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert a text frame into the page..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextBoxDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextBoxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Wrap.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextWrap {
            get {
                // "Command_TextWrap" is the parent caption for the wrap modes. Its tooltip,
                // "Command_TextWrapDescription", comes after "TextWrapBehindText" because the
                // members are in alphabetical order.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Wrap Behind Text.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextWrapBehindText {
            get {
                // Each wrap mode (BehindText, InFrontOfText, Inline, Square, Through) is keyed
                // "Command_TextWrap" plus the mode name, with an optional "Description" suffix.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapBehindText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object is positioned wrapping the text, so that text appears on top of the object..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextWrapBehindTextDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapBehindTextDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determine how text wraps around the object..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextWrapDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Wrap In Front Of Text.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextWrapInFrontOfText {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapInFrontOfText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object is positioned wrapping the text, so that the object appears on top of the text..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextWrapInFrontOfTextDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapInFrontOfTextDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Wrap Inline.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextWrapInline {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapInline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move the frame together with the host paragraph, so that the frame occupies the same space and has the same margins as its host paragraph..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextWrapInlineDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapInlineDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Wrap Square.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextWrapSquare {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapSquare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object is positioned within the text square, so that the text wraps around it on all sides in a square..
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextWrapSquareDescription {
            get {
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapSquareDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Wrap Through.
        /// </summary>
        public static string DxBlazorRichEditStringId_Command_TextWrapThrough {
            get {
                // Text Wrap Through has a caption property but no Description property in this
                // class, so no tooltip text is looked up for it here.
                return ResourceManager.GetString("DxBlazorRichEditStringId.Command_TextWrapThrough", resourceCulture);
            }
        }
    }
}
