// Saves the file at url under fileName, as a link with a download attribute does (ViewReportDialog's Download).
window.triggerFileDownload = (fileName, url) => {
    const anchor = document.createElement('a');
    anchor.href = url;
    anchor.download = fileName ?? '';
    anchor.click();
    anchor.remove();
};
