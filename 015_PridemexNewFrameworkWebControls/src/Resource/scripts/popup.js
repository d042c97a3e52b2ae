/* Plainest form of the Popup script: keeps a shown popup placed when the window is resized. */
function PopUp_OnInit(s, e) {
    window.addEventListener('resize', function () {
        if (s.UpdatePosition) s.UpdatePosition();
    });
}
