/* Plainest form of the QuickUpload script, on the fixed client names QuickUpload gives its
   controls: ppuUpload, uplUpload, pgbUpload and pnlProgress. */
function Uploader_OnTextChanged(s, e) {
    // A chosen file is sent at once.
    if (s.GetText()) s.Upload();
}

function Uploader_OnUploadStart(s, e) {
    if (window.pgbUpload) pgbUpload.SetPosition(0);
    if (window.pnlProgress) pnlProgress.SetVisible(true);
}

function Uploader_OnUploadingProgressChanged(s, e) {
    if (window.pgbUpload) pgbUpload.SetPosition(e.progress);
}

function Uploader_OnFileUploadComplete(s, e) {
    if (e.isValid === false && e.errorText) alert(e.errorText);
}

function Uploader_OnFilesUploadComplete(s, e) {
    if (window.pnlProgress) pnlProgress.SetVisible(false);
    if (window.ppuUpload) ppuUpload.Hide();
}

function btnCancel_OnClick(s, e) {
    e.processOnServer = false;
    if (window.ppuUpload) ppuUpload.Hide();
}

function btnAbort_OnClick(s, e) {
    e.processOnServer = false;
    if (window.uplUpload) uplUpload.Cancel();
    if (window.pnlProgress) pnlProgress.SetVisible(false);
}
