mergeInto(LibraryManager.library, {
	openWindow: function (link) {
		var url = UTF8ToString(link);
		window.open(url);
	}
});
