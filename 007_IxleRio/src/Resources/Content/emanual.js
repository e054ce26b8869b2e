/* Common script of the document pages shown by the viewer: opens external links in a new window. */
$(function () {
    $('a[href^="http"]').attr('target', '_blank');
});
