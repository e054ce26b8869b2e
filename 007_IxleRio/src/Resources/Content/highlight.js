/* Keyword highlighter of the document pages: highlight("word1[@Split@]word2") marks every match of each keyword. */
function highlight(keywords) {
    clearHighlight();
    $.each(String(keywords).split('[@Split@]'), function (i, keyword) {
        if (keyword.length > 0) {
            highlightNode(document.body, keyword.toLowerCase());
        }
    });
}

function highlightNode(node, keyword) {
    if (node.nodeType === 3) {
        var index = node.data.toLowerCase().indexOf(keyword);
        if (index >= 0) {
            var match = node.splitText(index);
            match.splitText(keyword.length);
            var span = document.createElement('span');
            span.className = 'highlight';
            span.appendChild(match.cloneNode(true));
            match.parentNode.replaceChild(span, match);
            return 1;
        }
    } else if (node.nodeType === 1 && node.childNodes && !/(script|style)/i.test(node.tagName) && node.className !== 'highlight') {
        for (var i = 0; i < node.childNodes.length; i++) {
            i += highlightNode(node.childNodes[i], keyword);
        }
    }
    return 0;
}

function clearHighlight() {
    $('span.highlight').each(function () {
        $(this).replaceWith($(this).text());
    });
}
