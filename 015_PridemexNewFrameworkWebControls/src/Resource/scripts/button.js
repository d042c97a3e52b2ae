/* Plainest form of the Button script: a button whose validation group is valid is blocked after
   its click, so a second click cannot send the request twice; the startup script unblocks it. */
function Block_OnClickValid(id, group) {
    var valid = !group || !window.ASPxClientEdit || ASPxClientEdit.ValidateGroup(group);
    var button = document.getElementById(id);
    if (valid && button) {
        // Blocked after the click has started its postback, so the click itself still posts.
        setTimeout(function () { button.disabled = true; }, 0);
    }
}

function Unblock_OnLoad(id) {
    var button = document.getElementById(id);
    if (button) button.disabled = false;
}
