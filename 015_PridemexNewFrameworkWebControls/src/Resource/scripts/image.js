/* Plainest form of the Image script: the clear button shows while the pointer is on the image. */
function mouseOver(id) {
    var button = document.getElementById(id);
    if (button) button.style.visibility = 'visible';
}

function mouseOut(id) {
    var button = document.getElementById(id);
    if (button) button.style.visibility = 'hidden';
}
