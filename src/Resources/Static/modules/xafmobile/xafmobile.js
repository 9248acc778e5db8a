window.xafmobile = window.xafmobile || {};
