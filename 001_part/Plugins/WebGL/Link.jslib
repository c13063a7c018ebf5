mergeInto(LibraryManager.library, {
    openWindow: function (link) {
        window.open(UTF8ToString(link), "_blank");
    }
});
